using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EmbedUIResEditor.Tests
{
    /// <summary>
    /// The program's main window, made once as Program.Main makes it, and temporary folders.
    /// </summary>
    static class TestApp
    {
        private static MainForm mainForm;

        public static MainForm MainForm
        {
            get
            {
                if (mainForm == null)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                    Application.DoEvents();
                }
                return mainForm;
            }
        }

        /// <summary>
        /// The tool box's sample of a control type, which ToolBox.Control_MouseDown hands to a
        /// screen when the user drags it.
        /// </summary>
        public static T Template<T>() where T : DesignElement
        {
            // The main window docks the tool box when it loads.
            MainForm form = MainForm;
            return ToolBox.GetInstance().Controls.OfType<T>().First();
        }

        /// <summary>
        /// Closes the next message box, which under Xvfb would wait for a click that never comes.
        /// </summary>
        public static void CloseNextMessageBox()
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    timer.Dispose();
                    box.Close();
                }
            };
            timer.Start();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "EmbedUIResEditorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A project file in a folder named after the project, as New Project places it.
        /// </summary>
        public static string ProjectFile(string name)
        {
            return Path.Combine(NewFolder(), name, name + DesignProject.ProjectFileExtension);
        }
    }
}
