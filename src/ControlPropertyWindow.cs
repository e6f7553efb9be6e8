/*
 * Keeps a single docked property grid window for the application and lets callers load any object
 * into it. GetInstance builds the window on first use and bumps InstanceCounter, and
 * ShowPropertyWindow works only after that. A user close just hides the window, so the same
 * instance and grid survive; any other close reason lowers the counter and clears Instance, so the
 * next GetInstance builds a fresh window.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace EmbedUIResEditor
{
    public partial class ControlPropertyWindow : DockContent
    {
        public static ControlPropertyWindow GetInstance ()
        {
            if ( 0 == InstanceCounter )
            {
                Instance = new ControlPropertyWindow ();
                InstanceCounter++;
            }

            return Instance;
        }

        public static bool HasInstance
        {
            get
            {
                if ( InstanceCounter > 0 )
                {
                    return true;
                }
                return false;
            }
        }

        public static bool IsInstanceActive
        {
            get
            {
                if ( InstanceCounter > 0 && Instance.Visible )
                {
                    return true;
                }
                return false;
            }
        }

        private ControlPropertyWindow ()
        {
            InitializeComponent ();
        }

        public static void ShowPropertyWindow (object ObjectToShow)
        {
            // Does nothing until GetInstance has created the window, or after a non-user close has
            // cleared it.
            if ( HasInstance )
            {
                Classes.MiscUtils.ResetControlAttributes ();
                Instance.controlpropertyGrid.SelectedObject = ObjectToShow;
                Instance.Show ();
            }
        }

        private void ControlPropertyWindow_FormClosing (object sender, FormClosingEventArgs e)
        {
            if ( e.CloseReason == CloseReason.UserClosing )
            {
                // Without the cancel, the closed form would be disposed while the counter stays at
                // one and Instance still points at it.
                e.Cancel = true;
                Hide ();
            }
            else
            {
                InstanceCounter--;
                if ( InstanceCounter == 0 )
                {
                    Instance = null;
                }
            }
        }

        private static int InstanceCounter;
        public static ControlPropertyWindow Instance;
    }
}
