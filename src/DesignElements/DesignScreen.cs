using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;

namespace EmbedUIResEditor.DesignElements
{
    /// <summary>
    /// One screen (page) of the project, drawn at ScreenSize in its back colour. It holds the
    /// design controls that the user drops from the tool box, selects, moves, copies and deletes
    /// with the mouse.
    /// </summary>
    public class DesignScreen : DesignElement
    {
        /// <summary>
        /// Every live screen in creation order; a disposed screen leaves it.
        /// </summary>
        public static List<DesignScreen> ScreenList = new List<DesignScreen>();

        public static DesignScreen HomeScreen;

        /// <summary>
        /// The control last copied from any screen, pasted by the screen menu.
        /// </summary>
        private static DesignElement CopiedControl;

        private Color screenBckColor = Color.White;
        private Color screenTextColor = Color.Black;
        private ContextMenuStrip controlMenu = new ContextMenuStrip();
        private ContextMenuStrip screenMenu = new ContextMenuStrip();
        private DesignControl menuControl;
        private Point menuLocation;
        private Point dragStart;

        /// <summary>
        /// The size of every screen. It is EmbeddedScreen.ScreenSize, which the project file
        /// loads, under the name the design classes use.
        /// </summary>
        public static Size ScreenSize
        {
            get { return EmbeddedScreen.ScreenSize; }
            set { EmbeddedScreen.ScreenSize = value; }
        }

        public DesignScreen()
        {
            BackColor = screenBckColor;
            Size = ScreenSize;
            AllowDrop = true;

            controlMenu.Items.Add("Copy", Properties.Resources.copy, CopyMenu_Click);
            controlMenu.Items.Add("Delete", Properties.Resources.delete, DeleteMenu_Click);
            screenMenu.Items.Add("Paste", Properties.Resources.paste, PasteMenu_Click);

            ScreenList.Add(this);
        }

        [ScreenEditable(true)]
        [Browsable(true)]
        public Color ScreenBckColor
        {
            get { return screenBckColor; }
            set
            {
                screenBckColor = value;
                BackColor = value;
            }
        }

        [ScreenEditable(true)]
        [Browsable(true)]
        public Color ScreenTextColor
        {
            get { return screenTextColor; }
            set { screenTextColor = value; }
        }

        public Point ScreenLocation
        {
            get { return Location; }
            set { Location = value; }
        }

        public bool IsHomeScreen
        {
            get { return HomeScreen == this; }
        }

        public override bool IsParentElement
        {
            get { return true; }
        }

        public override string NamePrefix
        {
            get { return "DesignScreen"; }
        }

        public override string TextPrefix
        {
            get { return "Screen"; }
        }

        /// <summary>
        /// Forgets every screen and the home screen.
        /// </summary>
        public static new void Reset()
        {
            ScreenList.Clear();
            HomeScreen = null;
        }

        public void AddNewControl(DesignControl control)
        {
            Controls.Add(control);
            control.MouseDown += Control_MouseDown;
            control.MouseMove += Control_MouseMove;
        }

        /// <summary>
        /// Places a new control of the template's type at the location, with the template's
        /// properties when withProperties is set. A second graph or histogram is refused.
        /// </summary>
        public DesignControl DropNewControl(DesignElement template, Point location, bool withProperties)
        {
            ISingleControl single = template as ISingleControl;
            if (single != null && !single.IsNewInstanceAllowed(this))
            {
                MainForm.StatusMessage("A screen holds only one graph or histogram", true);
                return null;
            }

            DesignControl control = (withProperties ? MiscUtils.GetNewDesignControlWithProperties(template) : MiscUtils.GetNewDesignControl(template)) as DesignControl;
            if (control != null)
            {
                control.ElementLocation = location;
                AddNewControl(control);
                SelectElement(control);
            }
            return control;
        }

        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);

            EmbeddedScreen screen = embeddedElement as EmbeddedScreen;
            if (screen != null)
            {
                screen.ScreenBackColor = ScreenBckColor;
                screen.ScreenTextColor = ScreenTextColor;
                screen.Children.Clear();

                foreach (Control c in Controls)
                {
                    DesignControl control = c as DesignControl;
                    if (control != null)
                    {
                        EmbeddedElement child = MiscUtils.GetNewEmbeddedElement(control);
                        control.UpdateEmbeddedElement(child);
                        child.Parent = screen;
                        screen.Children.Add(child);
                    }
                }
            }
        }

        protected override void OnElementNameChange()
        {
            base.OnElementNameChange();

            // The window's tab shows the screen's name.
            Form window = FindForm();
            if (window != null)
                window.Text = ElementName;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (glblvar.ToolBoxControl != null)
                e.Effect = DragDropEffects.Move;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            DropNewControl(glblvar.ToolBoxControl, PointToClient(new Point(e.X, e.Y)), false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectElement(this);

            if (e.Button == MouseButtons.Right)
            {
                menuLocation = e.Location;
                screenMenu.Show(this, e.Location);
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            DesignControl control = (DesignControl)sender;
            SelectElement(control);
            dragStart = e.Location;

            if (e.Button == MouseButtons.Right)
            {
                menuControl = control;
                controlMenu.Show(control, e.Location);
            }
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            DesignControl control = (DesignControl)sender;
            if (e.Button == MouseButtons.Left && control.IsSelected)
            {
                control.ElementLocation = new Point(control.Left + e.X - dragStart.X, control.Top + e.Y - dragStart.Y);
            }
        }

        /// <summary>
        /// Marks the control as the selected one (none for the screen itself) and shows the
        /// element in the property window.
        /// </summary>
        private void SelectElement(DesignElement element)
        {
            foreach (Control c in Controls)
            {
                DesignControl control = c as DesignControl;
                if (control != null)
                    control.IsSelected = (control == element);
            }
            ControlPropertyWindow.ShowPropertyWindow(element);
        }

        private void CopyMenu_Click(object sender, EventArgs e)
        {
            CopiedControl = menuControl;
        }

        private void DeleteMenu_Click(object sender, EventArgs e)
        {
            Controls.Remove(menuControl);
            menuControl.Dispose();
            SelectElement(this);
        }

        private void PasteMenu_Click(object sender, EventArgs e)
        {
            if (CopiedControl != null)
                DropNewControl(CopiedControl, menuLocation, true);
        }

        /// <summary>
        /// A disposed screen leaves ScreenList; DesignElement.Dispose takes it out of the element
        /// registry, so it is no longer found by name and its name is free again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ScreenList.Remove(this);
            base.Dispose(disposing);
        }
    }
}
