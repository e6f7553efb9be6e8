using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace EmbedUIResEditor.TestCases
{
    /// <summary>
    /// Test window: an MDI parent whose DockPanel holds one docked window, which the button
    /// resizes from code.
    /// </summary>
    public class FormResizingInDockWindowMDIParent : Form
    {
        private DockPanel dockPanel = new DockPanel();
        private DockContent dockedWindow = new DockContent();
        private Button bResize = new Button();

        public FormResizingInDockWindowMDIParent()
        {
            IsMdiContainer = true;
            Text = "FormResizingInDockWindowMDIParent";
            Size = new Size(600, 400);

            bResize.Text = "Resize Docked Window";
            bResize.Dock = DockStyle.Top;
            bResize.Click += new EventHandler(bResize_Click);

            dockPanel.Dock = DockStyle.Fill;
            dockPanel.Theme = new PlainDockTheme();
            Controls.Add(dockPanel);
            Controls.Add(bResize);

            dockedWindow.Text = "Docked Window";
            dockedWindow.Show(dockPanel, DockState.DockLeft);
        }

        private void bResize_Click(object sender, EventArgs e)
        {
            // A portion above 1 is in pixels: the docked window grows by 50 pixels a click.
            dockPanel.DockLeftPortion = dockedWindow.Width + 50;
        }
    }
}
