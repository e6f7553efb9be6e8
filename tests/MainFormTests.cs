/*
 * End-to-end tests through the shared main form: a saved project opened again, closing and
 * deleting reloaded option buttons, a build's six output files and their copies, a failed open and
 * failed builds, screen renaming, and menu commands with no project open. Each test starts with
 * NewProject and ends with CloseProject, because the screen list, the screen size and the home
 * screen are static and carry from one test to the next. Results are read from the static
 * DesignScreen members, from the output folder and from the first status strip item.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EmbedUIResEditor.DesignElements;
using EmbedUIResEditor.Properties;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void SavedProjectOpensWithItsScreensControlsScreenSizeAndHomeScreen()
        {
            MainForm form = TestApp.MainForm;
            string file = TestApp.ProjectFile("Demo");
            form.NewProject(file, new Size(320, 240));
            DesignScreen first = DesignScreen.HomeScreen;
            first.DropNewControl(TestApp.Template<DesignButton>(), new Point(10, 20), false);
            DesignScreen second = form.AddScreen();
            second.DropNewControl(TestApp.Template<DesignLabel>(), new Point(30, 40), false);
            second.DropNewControl(TestApp.Template<DesignGraph>(), new Point(0, 0), false);
            // The home screen is set by name to the second screen, so opening has to restore a
            // home that is not the first screen.
            form.Project.HomeScreenName = second.ElementName;
            string[] names = { first.ElementName, second.ElementName };
            Assert.True(form.SaveProject());

            form.CloseProject();
            // The size is set to a wrong value after closing, so the check below shows that
            // opening reads it back from the project.
            DesignScreen.ScreenSize = new Size(1, 1);
            // Closing empties the static screen list and closes every document tab.
            Assert.Empty(DesignScreen.ScreenList);
            Assert.Empty(form.DockPanel.Documents);
            Assert.True(form.OpenProject(file));

            // Screens come back in their saved order and under their saved names.
            Assert.Equal(names, DesignScreen.ScreenList.Select(s => s.ElementName).ToArray());
            Assert.Equal(new Size(320, 240), DesignScreen.ScreenSize);
            Assert.Equal(new Size(320, 240), DesignScreen.ScreenList[0].Size);
            Assert.Equal(names[1], form.Project.HomeScreenName);
            // Single also proves no extra control was loaded onto the first screen.
            Assert.IsType<DesignButton>(DesignScreen.ScreenList[0].Controls.Cast<Control>().Single());
            Assert.Equal(new Point(10, 20), ((DesignElement)DesignScreen.ScreenList[0].Controls[0]).ElementLocation);
            Assert.Equal(new[] { typeof(DesignLabel), typeof(DesignGraph) }, DesignScreen.ScreenList[1].Controls.Cast<Control>().Select(c => c.GetType()).ToArray());
            Assert.Equal(new Point(30, 40), ((DesignElement)DesignScreen.ScreenList[1].Controls[0]).ElementLocation);
            form.CloseProject();
        }

        [Fact]
        public void OpenedOptionButtonsOfOneGroupCloseAndDeleteWithoutLosingTheirGroup()
        {
            MainForm form = TestApp.MainForm;
            string file = TestApp.ProjectFile("Options");
            form.NewProject(file, new Size(320, 240));
            DesignScreen.HomeScreen.DropNewControl(TestApp.Template<DesignOptionButton>(), new Point(10, 10), false);
            DesignScreen.HomeScreen.DropNewControl(TestApp.Template<DesignOptionButton>(), new Point(10, 40), false);
            Assert.True(form.SaveProject());

            // The project is opened again over itself, then closed, to check that closing the
            // reloaded grouped option buttons succeeds.
            Assert.True(form.OpenProject(file));
            form.CloseProject();
            Assert.Empty(DesignScreen.ScreenList);

            Assert.True(form.OpenProject(file));
            DesignScreen home = DesignScreen.HomeScreen;
            // The buttons are copied to an array first, because removing them from Controls while
            // enumerating it would change the collection.
            foreach (DesignOptionButton button in home.Controls.OfType<DesignOptionButton>().ToArray())
            {
                // Each button is removed from the screen and then disposed. The test passes if
                // that raises nothing and the screen ends empty.
                home.Controls.Remove(button);
                button.Dispose();
            }
            Assert.Empty(home.Controls);
            form.CloseProject();
        }

        [Fact]
        public void BuildWritesTheSixFilesAndCopiesThemToTheBuildSettingsFolders()
        {
            MainForm form = TestApp.MainForm;
            form.NewProject(TestApp.ProjectFile("Board"), new Size(320, 240));
            DesignScreen main = DesignScreen.HomeScreen;
            DesignScreen chart = form.AddScreen();
            // There is one control of each type. The histogram goes on the second screen, because
            // a screen refuses a second graph or histogram.
            DesignElement[] controls = {
                main.DropNewControl(TestApp.Template<DesignButton>(), new Point(1, 2), false),
                main.DropNewControl(TestApp.Template<DesignCheckBox>(), new Point(3, 4), false),
                main.DropNewControl(TestApp.Template<DesignOptionButton>(), new Point(5, 6), false),
                main.DropNewControl(TestApp.Template<DesignSlideBar>(), new Point(7, 8), false),
                main.DropNewControl(TestApp.Template<DesignSwitch>(), new Point(9, 10), false),
                main.DropNewControl(TestApp.Template<DesignComboBox>(), new Point(11, 12), false),
                main.DropNewControl(TestApp.Template<DesignLabel>(), new Point(13, 14), false),
                main.DropNewControl(TestApp.Template<DesignGraph>(), new Point(0, 0), false),
                chart.DropNewControl(TestApp.Template<DesignHistogram>(), new Point(0, 0), false) };
            string include = TestApp.NewFolder();
            string source = TestApp.NewFolder();
            // The build copies headers to the include folder and sources to the source folder. The
            // finally block clears both settings so later builds copy nothing.
            Settings.Default.IncludeFilePath = include;
            Settings.Default.SourceFilePath = source;
            try
            {
                Assert.True(form.BuildProject());
            }
            finally
            {
                Settings.Default.IncludeFilePath = "";
                Settings.Default.SourceFilePath = "";
            }

            string[] files = { "uiframework.c", "uiframework.h", "uiappuser.c", "uiappuser.h", "pictures.c", "pictures.h" };
            // The output folder holds exactly these six files.
            Assert.Equal(files.OrderBy(f => f), Directory.GetFiles(form.Project.OutputFolder).Select(Path.GetFileName).OrderBy(f => f));
            string framework = File.ReadAllText(Path.Combine(form.Project.OutputFolder, "uiframework.c"));
            foreach (DesignScreen screen in new[] { main, chart })
            {
                Assert.Contains("void Create_" + screen.ElementName + "()", framework);
                Assert.Contains("void Show_" + screen.ElementName + "()", framework);
            }
            foreach (DesignElement control in controls)
                Assert.Single(Regex.Matches(framework, @"GL_PageControls_TypeDef\* " + control.ElementName + @"\s*=").Cast<Match>());
            Assert.Contains("void Show_HomeScreen()", framework);

            // Headers and sources are split between the two folders.
            Assert.Equal(new[] { "pictures.h", "uiappuser.h", "uiframework.h" }, Directory.GetFiles(include).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "pictures.c", "uiappuser.c", "uiframework.c" }, Directory.GetFiles(source).Select(Path.GetFileName).OrderBy(f => f));
            form.CloseProject();
        }

        [Fact]
        public void FailedOpenKeepsTheOpenProjectAndBuildWithoutItsFolderFails()
        {
            MainForm form = TestApp.MainForm;
            string file = TestApp.ProjectFile("Kept");
            form.NewProject(file, new Size(320, 240));
            DesignScreen home = DesignScreen.HomeScreen;

            // A project whose screen file is missing does not load.
            string broken = TestApp.ProjectFile("Broken");
            Directory.CreateDirectory(Path.GetDirectoryName(broken));
            // Only the project file is copied, without its screen files, so opening the copy
            // fails.
            File.Copy(file, broken);
            Assert.False(form.OpenProject(broken));
            // A failed open leaves the current project and its home screen in place.
            Assert.Same(home, DesignScreen.HomeScreen);
            Assert.Equal("Kept", form.Project.ProjectName);

            // Without a home screen the build stops after its message and leaves the last output.
            Assert.True(form.BuildProject());
            form.Project.RemoveScreen(home.ElementName);
            // The build shows a message box when there is no home screen. It is queued to close so
            // the test is not blocked.
            TestApp.CloseNextMessageBox();
            Assert.False(form.BuildProject());
            Assert.Equal("Error in building project", form.Controls.OfType<StatusStrip>().Single().Items[0].Text);
            // The earlier uiframework.c is still there, so the failed build did not overwrite it.
            Assert.Contains("void Show_HomeScreen()", File.ReadAllText(Path.Combine(form.Project.OutputFolder, "uiframework.c")));

            // With the project folder gone, the build fails with its own status text.
            Directory.Delete(form.Project.ProjectFolder, true);
            Assert.False(form.BuildProject());
            Assert.Equal("Directory not found !", form.Controls.OfType<StatusStrip>().Single().Items[0].Text);
            form.CloseProject();
        }

        [Fact]
        public void RenamedScreenKeepsTheNameRulesAndItsTabFollows()
        {
            MainForm form = TestApp.MainForm;
            form.NewProject(TestApp.ProjectFile("Names"), new Size(320, 240));
            DesignScreen home = DesignScreen.HomeScreen;
            DesignScreen other = form.AddScreen();

            // Renaming is refused for a name already in use, a name with a space and a name that
            // starts with a digit.
            Assert.False(home.Rename(other.ElementName));
            Assert.False(home.Rename("Two words"));
            Assert.False(home.Rename("1st"));
            Assert.True(home.Rename("Main"));

            // The tab's form text follows the new name, and the registry finds the screen under
            // it.
            Assert.Equal("Main", home.FindForm().Text);
            Assert.Same(home, DesignElement.GetElementByName("Main"));
            form.CloseProject();
        }

        [Fact]
        public void ProjectCommandsWithoutAnOpenProjectSaySoInTheStatusStrip()
        {
            MainForm form = TestApp.MainForm;
            // The form is closed first, so every command runs with no project open.
            form.CloseProject();
            ToolStripItem status = form.Controls.OfType<StatusStrip>().Single().Items[0];
            ToolStripMenuItem[] menus = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().ToArray();

            foreach (string command in new[] { "&Save Project", "&Close Project", "&Add Screen", "&Build" })
            {
                status.Text = "";
                // Each menu item is found by its text, ampersand accelerator included, and
                // clicked.
                menus.SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == command).PerformClick();
                Assert.Equal("No project is open", status.Text);
            }
            // None of the commands opened a project.
            Assert.False(form.IsProjectOpen);
        }
    }
}
