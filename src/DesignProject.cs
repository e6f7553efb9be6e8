/*
 * Derives a project's folder layout from the path of its project file. The home-screen choice
 * lives in the static DesignScreen.HomeScreen, so every instance shares it. Screens can be removed
 * by name or by instance. UpdateEmebddedProject copies the file path, the home-screen name and a
 * freshly built EmbeddedScreen for each design screen into an EmbeddedProject for export.
 */
using EmbedUIResEditor.DesignElements;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    public class DesignProject
    {
        public const string ProjectFileExtension = ".erj";

        private string projectPath;
        private string projectName;

        public DesignScreen HomeScreen
        {
            get { return DesignScreen.HomeScreen; }
            set { DesignScreen.HomeScreen = value; }
        }

        public string HomeScreenName
        {
            get
            {
                if (HomeScreen != null)
                    return HomeScreen.ElementName;

                return "";
            }
            set
            {
                // A name that does not resolve to a DesignScreen leaves the current home screen
                // unchanged.
                DesignScreen screen = DesignElement.GetElementByName(value) as DesignScreen;
                if (screen != null)
                {
                    this.HomeScreen = screen;
                }
            }
        }

        public string ProjectPath { get { return this.projectPath; } }

        public string ProjectName { get { return this.projectName; } }

        public string ProjectFile
        {
            get { return System.IO.Path.Combine(this.ProjectFolder, this.projectName + DesignProject.ProjectFileExtension); }
            set
            {
                this.projectName = System.IO.Path.GetFileNameWithoutExtension(value);
                // The project path is the parent of the folder that holds the file. For
                // Work\Demo\Demo.erj the name is Demo, ProjectPath is Work and ProjectFolder is
                // Work\Demo, and the getter rebuilds Work\Demo\Demo.erj. The getter returns the
                // assigned path only when the containing folder has the same name as the file.
                this.projectPath = System.IO.Directory.GetParent(System.IO.Path.GetDirectoryName(value)).FullName;
            }
        }

        public string ProjectFolder
        {
            get
            {
                return System.IO.Path.Combine(this.ProjectPath, this.ProjectName);
            }
        }

        public string ScreensFolder
        {
            get
            {
                return System.IO.Path.Combine(this.ProjectFolder, "Screens");
            }
        }

        public string OutputFolder
        {
            get
            {
                return System.IO.Path.Combine(this.ProjectFolder, "Output");
            }
        }

        public DesignProject(string ProjectFile)
        {
            this.ProjectFile = ProjectFile;
        }

        public bool RemoveScreen(string ScreenName)
        {
            DesignScreen screen = DesignElement.GetElementByName(ScreenName) as DesignScreen;
            if (screen != null)
            {
                // The home-screen flag is read before disposal. Afterwards the first entry of
                // DesignScreen.ScreenList becomes home, and an empty list leaves the setting
                // untouched.
                bool changeHomeScreen = screen.IsHomeScreen;
                this.RemoveScreen(screen);
                if (changeHomeScreen)
                {
                    if (DesignScreen.ScreenList.Count > 0)
                        DesignScreen.HomeScreen = DesignScreen.ScreenList[0];
                }
                return true;
            }
            return false;
        }

        public bool RemoveScreen(DesignScreen designScreen)
        {
            // The hosting form is closed first unless it is absent or already disposed. This
            // overload returns true in every case.
            if ((designScreen.ParentForm != null) && (!designScreen.ParentForm.IsDisposed))
                designScreen.ParentForm.Close();

            designScreen.Dispose();

            return true;
        }

        public bool UpdateEmebddedProject(EmbeddedProject embeddedProject)
        {
            if (embeddedProject != null)
            {
                embeddedProject.ProjectFile = this.ProjectFile;
                embeddedProject.HomeScreenName = this.HomeScreenName;
                // The old list is cleared so repeated exports do not accumulate screens, and the
                // new list keeps ScreenList order. A null project is skipped, and true is still
                // returned.
                embeddedProject.ScreenList.Clear();

                for (int i = 0; i < DesignScreen.ScreenList.Count; i++)
                {
                    EmbeddedScreen escreen = new EmbeddedScreen();
                    DesignScreen.ScreenList[i].UpdateEmbeddedElement(escreen);
                    embeddedProject.ScreenList.Add(escreen);
                }
            }
            return true;
        }

        public void Reset()
        {
            DesignScreen.Reset();
            DesignElement.Reset();
            DesignElement.Reset();
        }
    }
}
