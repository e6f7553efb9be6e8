  /*
   * Shows a dockable palette of sample design elements: a button, check box, option button, slide
   * bar, switch, combo box, icon, label, graph and histogram, each at a fixed position. Pressing
   * the mouse on any of them stores that element in glblvar.ToolBoxControl and starts a
   * drag-and-drop with the Move effect, so a drop target can read the element from there. The
   * window follows the same single-instance pattern as the project explorer: GetInstance creates
   * it, a user close hides it, and FormClosed resets the counter.
   */
  using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    public class ToolBox : DockContent
    {
        // components
        private System.ComponentModel.IContainer components;
        private DesignComboBox ComboboxVisualControl;
        private DesignSwitch SwitchVisualControl;
        private DesignButton ButtonVisualControl;
        private DesignCheckBox CheckboxVisualControl;
        private DesignOptionButton OptionbuttonVisualControl;
        private DesignSlideBar SlidebarVisualControl;
        private DesignIcon IconVisualControl;
        private DesignLabel stringusercontrol1;
        private EmbedUIResEditor.DesignElements.DesignGraph GraphVisualControl;
        private EmbedUIResEditor.DesignElements.DesignHistogram HistogramVisualControl;

        public static  int InstanceCounter = 0;
        public static ToolBox Instance;

        private ToolBox()
        {
            InitializeComponent();
            // Requests a repaint once the designer has placed every sample element.
            this.Invalidate();
        }

        public static ToolBox GetInstance()
        {
            if (InstanceCounter == 0)
            {
                Instance = new ToolBox();
                // The width is applied only when the window is first created.
                Instance.Width = 170;
                InstanceCounter++;
            }
            return Instance;
        }

        public static bool HasInstance
        {
            get
            {
                if (InstanceCounter > 0) return true;
                else return false;
            }
        }

        public static bool IsInstanceActive
        {
            get
            {
                if(InstanceCounter > 0 && Instance.Visible == true)
                    return true;
                else
                    return false;
            }
        }

        private void ToolBox_MouseLeave(object sender, EventArgs e)
        {
            // The elements themselves show the NoMove2D cursor set in the designer; the form
            // returns to Hand when the mouse or a drag leaves it.
            this.Cursor = Cursors.Hand;
        }

        private void ToolBox_DragLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBox));
            this.stringusercontrol1 = new EmbedUIResEditor.DesignLabel();
            this.IconVisualControl = new EmbedUIResEditor.DesignIcon();
            this.SlidebarVisualControl = new EmbedUIResEditor.DesignSlideBar();
            this.OptionbuttonVisualControl = new EmbedUIResEditor.DesignOptionButton();
            this.CheckboxVisualControl = new EmbedUIResEditor.DesignCheckBox();
            this.SwitchVisualControl = new EmbedUIResEditor.DesignSwitch();
            this.ButtonVisualControl = new EmbedUIResEditor.DesignButton();
            this.ComboboxVisualControl = new EmbedUIResEditor.DesignComboBox();
            this.GraphVisualControl = new EmbedUIResEditor.DesignElements.DesignGraph();
            this.HistogramVisualControl = new EmbedUIResEditor.DesignElements.DesignHistogram();
            this.SuspendLayout();
            // 
            // stringusercontrol1
            // 
            this.stringusercontrol1.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.stringusercontrol1.ElementLocation = new System.Drawing.Point(24, 412);
            this.stringusercontrol1.ElementName = "DesignLabel00";
            this.stringusercontrol1.ElementText = "Label";
            this.stringusercontrol1.FontColor = System.Drawing.Color.Red;
            this.stringusercontrol1.FontOrientation = EmbedUIResEditor.Classes.FontOrientations.GL_HORIZONTAL;
            this.stringusercontrol1.FontSize = EmbedUIResEditor.Classes.STM32FontSizes.FONT_SMALL;
            this.stringusercontrol1.ForeColor = System.Drawing.Color.Red;
            this.stringusercontrol1.IsBorderVisible = true;
            this.stringusercontrol1.IsSelected = false;
            this.stringusercontrol1.Location = new System.Drawing.Point(24, 412);
            this.stringusercontrol1.LockControl = false;
            this.stringusercontrol1.Name = "stringusercontrol1";
            this.stringusercontrol1.Size = new System.Drawing.Size(113, 35);
            this.stringusercontrol1.TabIndex = 7;
            this.stringusercontrol1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // IconVisualControl
            // 
            this.IconVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.IconVisualControl.ElementLocation = new System.Drawing.Point(24, 357);
            this.IconVisualControl.ElementName = "DesignIcon00";
            this.IconVisualControl.ElementText = "Icon";
            this.IconVisualControl.Image = ((System.Drawing.Image)(resources.GetObject("IconVisualControl.Image")));
            this.IconVisualControl.IsBorderVisible = true;
            this.IconVisualControl.IsSelected = false;
            this.IconVisualControl.Location = new System.Drawing.Point(24, 357);
            this.IconVisualControl.LockControl = false;
            this.IconVisualControl.Name = "IconVisualControl";
            this.IconVisualControl.Size = new System.Drawing.Size(113, 35);
            this.IconVisualControl.TabIndex = 6;
            this.IconVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // SlidebarVisualControl
            // 
            this.SlidebarVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.SlidebarVisualControl.ElementLocation = new System.Drawing.Point(24, 192);
            this.SlidebarVisualControl.ElementName = "DesignSlideBar00";
            this.SlidebarVisualControl.ElementText = "SlideBar";
            this.SlidebarVisualControl.IsBorderVisible = true;
            this.SlidebarVisualControl.IsSelected = false;
            this.SlidebarVisualControl.Location = new System.Drawing.Point(24, 192);
            this.SlidebarVisualControl.LockControl = false;
            this.SlidebarVisualControl.Name = "SlidebarVisualControl";
            this.SlidebarVisualControl.Size = new System.Drawing.Size(113, 35);
            this.SlidebarVisualControl.SliderOrientation = EmbedUIResEditor.Classes.FontOrientations.GL_HORIZONTAL;
            this.SlidebarVisualControl.TabIndex = 3;
            this.SlidebarVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // OptionbuttonVisualControl
            // 
            this.OptionbuttonVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.OptionbuttonVisualControl.ElementLocation = new System.Drawing.Point(24, 137);
            this.OptionbuttonVisualControl.ElementName = "DesignOptionButton00";
            this.OptionbuttonVisualControl.ElementText = "OptionBtn";
            this.OptionbuttonVisualControl.IsBorderVisible = true;
            this.OptionbuttonVisualControl.IsSelected = false;
            this.OptionbuttonVisualControl.Location = new System.Drawing.Point(24, 137);
            this.OptionbuttonVisualControl.LockControl = false;
            this.OptionbuttonVisualControl.Name = "OptionbuttonVisualControl";
            this.OptionbuttonVisualControl.OptionButtonGroup = "Group01";
            this.OptionbuttonVisualControl.Size = new System.Drawing.Size(113, 35);
            this.OptionbuttonVisualControl.TabIndex = 2;
            this.OptionbuttonVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // CheckboxVisualControl
            // 
            this.CheckboxVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.CheckboxVisualControl.ElementLocation = new System.Drawing.Point(24, 82);
            this.CheckboxVisualControl.ElementName = "DesignCheckBox00";
            this.CheckboxVisualControl.ElementText = "CheckBox";
            this.CheckboxVisualControl.IsBorderVisible = true;
            this.CheckboxVisualControl.IsSelected = false;
            this.CheckboxVisualControl.Location = new System.Drawing.Point(24, 82);
            this.CheckboxVisualControl.LockControl = false;
            this.CheckboxVisualControl.Name = "CheckboxVisualControl";
            this.CheckboxVisualControl.Size = new System.Drawing.Size(113, 35);
            this.CheckboxVisualControl.TabIndex = 1;
            this.CheckboxVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // SwitchVisualControl
            // 
            this.SwitchVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.SwitchVisualControl.DisabledStateText = "";
            this.SwitchVisualControl.ElementLocation = new System.Drawing.Point(24, 247);
            this.SwitchVisualControl.ElementName = "DesignSwitch00";
            this.SwitchVisualControl.ElementText = "Switch";
            this.SwitchVisualControl.IsBorderVisible = true;
            this.SwitchVisualControl.IsSelected = false;
            this.SwitchVisualControl.Location = new System.Drawing.Point(24, 247);
            this.SwitchVisualControl.LockControl = false;
            this.SwitchVisualControl.Name = "SwitchVisualControl";
            this.SwitchVisualControl.Size = new System.Drawing.Size(113, 35);
            this.SwitchVisualControl.TabIndex = 4;
            this.SwitchVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // ButtonVisualControl
            // 
            this.ButtonVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.ButtonVisualControl.ElementLocation = new System.Drawing.Point(24, 27);
            this.ButtonVisualControl.ElementName = "DesignButton00";
            this.ButtonVisualControl.ElementText = "Button";
            this.ButtonVisualControl.IsBorderVisible = true;
            this.ButtonVisualControl.IsSelected = false;
            this.ButtonVisualControl.LinkScreen = "";
            this.ButtonVisualControl.Location = new System.Drawing.Point(24, 27);
            this.ButtonVisualControl.LockControl = false;
            this.ButtonVisualControl.Name = "ButtonVisualControl";
            this.ButtonVisualControl.Size = new System.Drawing.Size(113, 35);
            this.ButtonVisualControl.TabIndex = 0;
            this.ButtonVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // ComboboxVisualControl
            // 
            this.ComboboxVisualControl.ComboBoxOptions = null;
            this.ComboboxVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.ComboboxVisualControl.ElementLocation = new System.Drawing.Point(24, 302);
            this.ComboboxVisualControl.ElementName = "DesignComboBox00";
            this.ComboboxVisualControl.ElementText = "ComboBox";
            this.ComboboxVisualControl.IsBorderVisible = true;
            this.ComboboxVisualControl.IsSelected = false;
            this.ComboboxVisualControl.Location = new System.Drawing.Point(24, 302);
            this.ComboboxVisualControl.LockControl = false;
            this.ComboboxVisualControl.Name = "ComboboxVisualControl";
            this.ComboboxVisualControl.Size = new System.Drawing.Size(113, 35);
            this.ComboboxVisualControl.TabIndex = 5;
            this.ComboboxVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // GraphVisualControl
            // 
            this.GraphVisualControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GraphVisualControl.BackgroundImage")));
            this.GraphVisualControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.GraphVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.GraphVisualControl.ElementLocation = new System.Drawing.Point(24, 467);
            this.GraphVisualControl.ElementName = "DesignGraph00";
            this.GraphVisualControl.ElementText = "Graph";
            this.GraphVisualControl.IsBorderVisible = true;
            this.GraphVisualControl.IsSelected = false;
            this.GraphVisualControl.LegendX = "";
            this.GraphVisualControl.LegendY = "";
            this.GraphVisualControl.Location = new System.Drawing.Point(24, 467);
            this.GraphVisualControl.LockControl = false;
            this.GraphVisualControl.Name = "GraphVisualControl";
            this.GraphVisualControl.Size = new System.Drawing.Size(113, 35);
            this.GraphVisualControl.TabIndex = 6;
            this.GraphVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // HistogramVisualControl
            // 
            this.HistogramVisualControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HistogramVisualControl.BackgroundImage")));
            this.HistogramVisualControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.HistogramVisualControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.HistogramVisualControl.ElementLocation = new System.Drawing.Point(24, 522);
            this.HistogramVisualControl.ElementName = "DesignHistogram00";
            this.HistogramVisualControl.ElementText = "Histogram";
            this.HistogramVisualControl.IsBorderVisible = true;
            this.HistogramVisualControl.IsSelected = false;
            this.HistogramVisualControl.LegendX = "";
            this.HistogramVisualControl.LegendY = "";
            this.HistogramVisualControl.Location = new System.Drawing.Point(24, 522);
            this.HistogramVisualControl.LockControl = false;
            this.HistogramVisualControl.Name = "HistogramVisualControl";
            this.HistogramVisualControl.Size = new System.Drawing.Size(113, 35);
            this.HistogramVisualControl.TabIndex = 5;
            this.HistogramVisualControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // ToolBox
            // 
            this.AccessibleDescription = "Tool Box";
            this.AccessibleName = "ToolBox";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(162, 568);
            this.Controls.Add(this.stringusercontrol1);
            this.Controls.Add(this.IconVisualControl);
            this.Controls.Add(this.SlidebarVisualControl);
            this.Controls.Add(this.OptionbuttonVisualControl);
            this.Controls.Add(this.CheckboxVisualControl);
            this.Controls.Add(this.SwitchVisualControl);
            this.Controls.Add(this.ButtonVisualControl);
            this.Controls.Add(this.ComboboxVisualControl);
            this.Controls.Add(this.GraphVisualControl);
            this.Controls.Add(this.HistogramVisualControl);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Location = new System.Drawing.Point(10, 10);
            this.Name = "ToolBox";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tool Box";
            this.DragLeave += new System.EventHandler(this.ToolBox_DragLeave);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ToolBox_FormClosed);
            this.MouseLeave += new System.EventHandler(this.ToolBox_MouseLeave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolBox_FormClosing);
            this.Resize += new System.EventHandler(this.ToolBox_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // All ten sample elements share this handler, and any mouse button starts the drag.
            // The element is stored globally before DoDragDrop so that drop handlers can reach it
            // while the drag runs.
            if (sender is DesignElement)
            {
                //stores the sender as the global tool box control
                glblvar.ToolBoxControl = (DesignElement)sender;
                //does the drag and drop
                DoDragDrop(glblvar.ToolBoxControl, DragDropEffects.Move);
            }
        }

        private void ToolBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the palette, which keeps the single instance alive.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void ToolBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (HasInstance)
                GetInstance().Close();

            // When the counter reaches zero, the reference is cleared so that GetInstance builds a
            // new palette.
            InstanceCounter -= 1;
            if (InstanceCounter == 0)
            {
                Instance = null;
            }
        }

        private void ToolBox_Resize(object sender, EventArgs e)
        {

        }
    }
}
