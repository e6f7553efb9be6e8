/*
 * Manual test form whose button opens a new FormResizingInDockWindowMDIParent window, without
 * blocking, on each click.
 */
using System;
using System.Windows.Forms;

namespace EmbedUIResEditor.TestCases
{
    public partial class StartTest : Form
    {
        public StartTest ()
        {
            InitializeComponent ();
        }

        private void bFormResize_Click (object sender, EventArgs e)
        {
            var frm = new FormResizingInDockWindowMDIParent ();
            frm.Show ();
        }
    }
}
