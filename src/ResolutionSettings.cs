/*
 * Asks for a screen width and height in pixels, 320 by 240 by default, and returns them through
 * the static SelectedSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    public partial class ResolutionSettings : Form
    {
        public static Size SelectedSize = Size.Empty;

        public ResolutionSettings ()
        {
            InitializeComponent ();
            // Reset so that a cancelled dialog leaves Size.Empty rather than an earlier choice.
            SelectedSize = Size.Empty;
        }

        public void createbutton_Click (object sender, EventArgs e)
        {
            // The text is parsed only after both boxes validate; otherwise the dialog stays open.
            if ( tHorizontal.Validate () && tVertical.Validate () )
            {
                var height = int.Parse (tVertical.Text);
                var width = int.Parse (tHorizontal.Text);

                SelectedSize = new Size (width, height);
                Close ();
            }
        }

        private void bCancel_Click (object sender, EventArgs e)
        {
            Close ();
        }
    }
}
