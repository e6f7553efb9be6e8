/*
 * Lets the user pick the folders for the include and source files and keeps them in the
 * application settings. Both text boxes are data-bound to Settings.Default, so when a browse
 * handler writes their Text, the setting changes at once. A chosen folder is taken only if
 * MiscUtils.CheckFolderPermission accepts it; otherwise its error text goes to
 * MainForm.StatusMessage. The settings are written to disk both by the Save button and on any
 * close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using POSApplication.Classes;

namespace EmbedUIResEditor.Forms
{
    public partial class BuildSettings : Form
    {
        public BuildSettings ()
        {
            InitializeComponent ();
        }

        #region Events

        private void BuildSettings_Resize (object sender, EventArgs e)
        {
            // The form has a fixed size, so a maximize request is undone by going back to the
            // normal state.
            if ( WindowState == FormWindowState.Maximized )
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void bBrowseIncludePath_Click (object sender, EventArgs e)
        {
            var folderDlg = new FolderBrowserDialog ();

            var dlgResult = folderDlg.ShowDialog ();
            if ( DialogResult.OK == dlgResult )
            {
                var errorStr = "";
                // A rejected folder leaves the current path and setting unchanged.
                if ( Classes.MiscUtils.CheckFolderPermission (folderDlg.SelectedPath, out errorStr) )
                {
                    tIncPath.Text = folderDlg.SelectedPath;
                }
                else
                {
                    MainForm.StatusMessage (errorStr, true);
                }
            }
        }

        private void bBrowseSourcePath_Click (object sender, EventArgs e)
        {
            var folderDlg = new FolderBrowserDialog ();
            // Check if inlude path is selected or not
            if ( !string.IsNullOrEmpty (tIncPath.Text) )
            {
                var parentFolder = "";
                try
                {
                    // Starts the dialog at the include folder's parent, e.g. C:\proj\inc opens at
                    // C:\proj. An invalid path, or a root with no parent, throws here and is
                    // ignored, so the dialog opens at its default folder.
                    var parentDirInfo = Directory.GetParent (tIncPath.Text);
                    parentFolder = parentDirInfo.FullName;
                    folderDlg.SelectedPath = parentFolder;
                }
                catch (Exception)
                {
                }
            }

            var dlgResult = folderDlg.ShowDialog ();
            if ( DialogResult.OK == dlgResult )
            {
                // Windember only, to make file creatin in this folder for writing the build file
                var errorStr = "";
                if ( Classes.MiscUtils.CheckFolderPermission (folderDlg.SelectedPath, out errorStr) )
                {
                    tSrcPath.Text = folderDlg.SelectedPath;
                }
                else
                {
                    MainForm.StatusMessage (errorStr, true);
                }
            }
        }

        private void BuildSettings_FormClosing (object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saving here covers every way of closing the form; a failed save is reported but
                // does not stop the close.
                Properties.Settings.Default.Save ();
            }
            catch (Exception)
            {
                MainForm.StatusMessage ("Settings could not be saved", true);
            }
        }

        private void bSaveSettings_Click (object sender, EventArgs e)
        {
            try
            {
                // The form closes only after a successful save, and closing then saves once more
                // through FormClosing.
                Properties.Settings.Default.Save ();
                Close ();
            }
            catch (Exception)
            {
                MainForm.StatusMessage ("Settings could not be saved", true);
            }
        }

        #endregion
    }
}
