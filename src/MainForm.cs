/*
 * Runs the editor's main window and owns the open project. Most menu items lead to the project
 * methods below, after CheckProjectOpen confirms that a project exists. The static Instance, set
 * by the constructor, lets other classes reach the DockPanel and the status label. Design screens
 * live in DesignScreen.ScreenList and in static EmbeddedScreen state, so creating, opening or
 * closing a project first closes the current one and resets that state. Saving and building both
 * copy the design project into a fresh EmbeddedProject, which then writes either the project file
 * or the generated C sources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using EmbedUIResEditor.DesignElements;
using EmbedUIResEditor.Forms;
using EmbedUIResEditor.Properties;

namespace EmbedUIResEditor
{
    /// <summary>
    /// The main window: the menus, a DockPanel with the tool windows and the screens' windows, and
    /// a status strip.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Set by the constructor, so the last MainForm made is the one used; StatusMessage does
        /// nothing while this is null.
        /// </summary>
        public static MainForm Instance;

        public DockPanel DockPanel = new DockPanel();
        public DesignProject Project;

        private MenuStrip menuStrip = new MenuStrip();
        private StatusStrip statusStrip = new StatusStrip();
        private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        public MainForm()
        {
            Instance = this;
            Text = "EmbedUIResEditor";
            Size = new Size(1024, 768);

            DockPanel.Dock = DockStyle.Fill;
            DockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            DockPanel.Theme = new PlainDockTheme();
            statusStrip.Items.Add(statusLabel);

            menuStrip.Items.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("&File", null,
                    new ToolStripMenuItem("&New Project", Resources.newpro, NewProject_Click),
                    new ToolStripMenuItem("&Open Project", Resources.open, OpenProject_Click),
                    new ToolStripMenuItem("&Save Project", Resources.saveicon, (s, e) => { if (CheckProjectOpen()) SaveProject(); }),
                    new ToolStripMenuItem("&Close Project", null, (s, e) => { if (CheckProjectOpen()) CloseProject(); }),
                    new ToolStripMenuItem("E&xit", Resources.exit, (s, e) => Close())),
                new ToolStripMenuItem("&Project", null,
                    new ToolStripMenuItem("&Add Screen", Resources.newfile, (s, e) => { if (CheckProjectOpen()) AddScreen(); }),
                    new ToolStripMenuItem("&Build", Resources.build, (s, e) => { if (CheckProjectOpen()) BuildProject(); }),
                    new ToolStripMenuItem("Build &Settings", null, (s, e) => new BuildSettings().ShowDialog(this))),
                new ToolStripMenuItem("&View", null,
                    new ToolStripMenuItem("&Tool Box", Resources.toolbox, (s, e) => ToolBox.GetInstance().Show(DockPanel)),
                    new ToolStripMenuItem("Project &Explorer", Resources.prowin, (s, e) => ProjectExplorer.GetInstance().Show(DockPanel)),
                    new ToolStripMenuItem("&Properties", null, (s, e) => ControlPropertyWindow.GetInstance().Show(DockPanel))),
                new ToolStripMenuItem("&Tools", null,
                    new ToolStripMenuItem("&Image 565 Converter", Resources.Image565Converter_32x32, (s, e) => Image565Converter.GetInstance().ShowDialog(this))),
                new ToolStripMenuItem("&Help", null,
                    new ToolStripMenuItem("&About", Resources.about, (s, e) => stabout.ShowSTAboutBox(this)))
            });

            // Order matters for docking: the control added last is docked first, so the menu strip
            // takes the top, the status strip takes the bottom, and the DockPanel fills what is
            // left.
            Controls.Add(DockPanel);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ToolBox.GetInstance().Show(DockPanel);
            ProjectExplorer.GetInstance().Show(DockPanel);
            // The explorer is shown first because the property window splits the explorer's Pane,
            // taking its lower half (0.5).
            ControlPropertyWindow.GetInstance().Show(ProjectExplorer.Instance.Pane, DockAlignment.Bottom, 0.5);
        }

        public bool IsProjectOpen
        {
            get { return Project != null; }
        }

        public static void StatusMessage(string text, bool isError)
        {
            if (Instance == null)
                return;

            Instance.statusLabel.Text = text;
            Instance.statusLabel.ForeColor = isError ? Color.Red : SystemColors.ControlText;
        }

        public static void NotificationMessage(string title, string text)
        {
            MessageBox.Show(text, title);
        }

        private bool CheckProjectOpen()
        {
            if (!IsProjectOpen)
                StatusMessage("No project is open", true);

            return IsProjectOpen;
        }

        private void NewProject_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Name and place of the new project";
            dialog.Filter = "Project (*.erj)|*.erj";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            new ResolutionSettings().ShowDialog(this);
            // An empty SelectedSize means no resolution was chosen, and no project is created.
            if (ResolutionSettings.SelectedSize.IsEmpty)
                return;

            // The project file sits in a folder named after the project, as DesignProject expects.
            string name = Path.GetFileNameWithoutExtension(dialog.FileName);
            // Example: a dialog answer of Work\Demo.erj gives the file Work\Demo\Demo followed by
            // DesignProject.ProjectFileExtension, whatever extension the dialog answer had.
            NewProject(Path.Combine(Path.GetDirectoryName(dialog.FileName), name, name + DesignProject.ProjectFileExtension), ResolutionSettings.SelectedSize);
        }

        private void OpenProject_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Project (*.erj)|*.erj";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                OpenProject(dialog.FileName);
        }

        /// <summary>
        /// Starts a project with one screen of the given size, which is the home screen, and saves
        /// it as projectFile.
        /// </summary>
        public void NewProject(string projectFile, Size screenSize)
        {
            // The old project is closed and the static screen state reset before anything new is
            // built.
            CloseProject();
            Project = new DesignProject(projectFile);
            Project.Reset();
            EmbeddedScreen.Reset();
            // ScreenSize is set before the first DesignScreen is made, because the DesignScreen
            // constructor takes its size from ScreenSize.
            DesignScreen.ScreenSize = screenSize;

            Project.HomeScreen = new DesignScreen();
            DesignWindow.ShowDesignWindow(Project.HomeScreen);
            ProjectExplorer.GetInstance().Update(Project);
            // A new project is written to disk at once, so its file exists from the start.
            SaveProject();
        }

        public bool OpenProject(string projectFile)
        {
            // The file is read before the current project closes, so a file that yields null
            // leaves the open project as it was and returns false.
            EmbeddedProject embeddedProject = EmbeddedProject.DeserializeProjects(projectFile);
            if (embeddedProject == null)
                return false;

            CloseProject();
            Project = new DesignProject(projectFile);
            embeddedProject.UpdateDesignProject(Project);

            if (Project.HomeScreen != null)
                DesignWindow.ShowDesignWindow(Project.HomeScreen);
            ProjectExplorer.GetInstance().Update(Project);
            StatusMessage("Project opened", false);
            return true;
        }

        public bool SaveProject()
        {
            EmbeddedProject embeddedProject = new EmbeddedProject();
            // Needs Project to be set: the menu checks this first, and NewProject calls this only
            // after creating one. A failed save returns false without a status message.
            Project.UpdateEmebddedProject(embeddedProject);

            bool saved = embeddedProject.SerializeProject();
            if (saved)
                StatusMessage("Project saved", false);
            return saved;
        }

        /// <summary>
        /// Closes the screens' windows and forgets the project.
        /// </summary>
        public void CloseProject()
        {
            if (Project == null)
                return;

            // ToArray takes a copy because removing a screen disposes it, and DesignScreen.Dispose
            // takes it out of ScreenList during the loop. Every screen in ScreenList is removed.
            foreach (DesignScreen screen in DesignScreen.ScreenList.ToArray())
                Project.RemoveScreen(screen);

            Project.Reset();
            EmbeddedScreen.Reset();
            Project = null;
            ProjectExplorer.GetInstance().Reset();
        }

        public DesignScreen AddScreen()
        {
            // The new screen enters DesignScreen.ScreenList in its constructor and takes the
            // current ScreenSize.
            DesignScreen screen = new DesignScreen();
            DesignWindow.ShowDesignWindow(screen);
            ProjectExplorer.GetInstance().Update(Project);
            return screen;
        }

        /// <summary>
        /// Generates the C sources into the project's Output folder, then copies the .h files to
        /// the include path and the .c files to the source path of the build settings.
        /// </summary>
        public bool BuildProject()
        {
            EmbeddedProject embeddedProject = new EmbeddedProject();
            Project.UpdateEmebddedProject(embeddedProject);
            // A failed build returns false here without setting a status message.
            if (!embeddedProject.Build())
                return false;

            try
            {
                // Headers are copied before sources, so if a header copy throws, no .c file is
                // copied. Any exception from the copies ends the build with a red status message.
                CopyOutput(embeddedProject.OutputFolder, "*.h", Settings.Default.IncludeFilePath);
                CopyOutput(embeddedProject.OutputFolder, "*.c", Settings.Default.SourceFilePath);
            }
            catch (Exception ex)
            {
                StatusMessage("Built, but the files could not be copied: " + ex.Message, true);
                return false;
            }

            StatusMessage("Build succeeded", false);
            return true;
        }

        private static void CopyOutput(string outputFolder, string pattern, string targetFolder)
        {
            // An empty path in the build settings skips that kind of file without notice.
            if (string.IsNullOrEmpty(targetFolder))
                return;

            // Files of the same name are overwritten. A missing target folder makes File.Copy
            // throw, and BuildProject catches that.
            foreach (string file in Directory.GetFiles(outputFolder, pattern))
                File.Copy(file, Path.Combine(targetFolder, Path.GetFileName(file)), true);
        }
    }
}
