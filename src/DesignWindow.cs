using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    /// <summary>
    /// A document of the main window's DockPanel holding one design screen. Closing the window
    /// keeps the screen, so the project explorer can open it again.
    /// </summary>
    public class DesignWindow : DockContent
    {
        private DesignScreen screen;

        private DesignWindow(DesignScreen screen)
        {
            this.screen = screen;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            DockAreas = DockAreas.Document | DockAreas.Float;
            Text = screen.ElementName;
            Controls.Add(screen);
        }

        /// <summary>
        /// Shows the screen's window in the main window, or brings it forward when it is open.
        /// </summary>
        public static void ShowDesignWindow(DesignScreen screen)
        {
            DesignWindow window = screen.Parent as DesignWindow;
            if (window == null)
                window = new DesignWindow(screen);

            window.Show(MainForm.Instance.DockPanel, DockState.Document);
        }

        protected override void Dispose(bool disposing)
        {
            // The screen outlives its window; DesignProject.RemoveScreen disposes it itself.
            if (disposing)
                Controls.Remove(screen);
            base.Dispose(disposing);
        }
    }
}
