/*
 * Two xunit tests drive the program's windows in-process. The first calls stabout.ShowSTAboutBox
 * on the shared main window while the process's standard output descriptor points at a file
 * through libc dup/dup2/close, then checks the return code and the printed text. The second clicks
 * StartTest's single button, finds the opened FormResizingInDockWindowMDIParent, and checks that
 * clicking its button widens the left-docked content.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EmbedUIResEditor.TestCases;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class StandInTests
    {
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        private static extern int close(int fd);

        [Fact]
        public void AboutFromTheMainWindowCompletesAndPrintsTheBox()
        {
            MainForm form = TestApp.MainForm;
            string file = Path.Combine(TestApp.NewFolder(), "about.txt");
            int result;

            // The stand-in prints to the process's standard output, so it is sent to a file.
            Console.Out.Flush();
            // Keeps a duplicate of descriptor 1 so the real standard output can be put back
            // afterwards.
            int saved = dup(1);
            using (FileStream output = new FileStream(file, FileMode.Create))
            {
                // From here until restored, anything written to descriptor 1 lands in the file.
                dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    result = stabout.ShowSTAboutBox(form);
                }
                finally
                {
                    // Restoring in finally, still inside the using, means descriptor 1 never
                    // refers to the file after it is closed, even if the call throws.
                    dup2(saved, 1);
                    close(saved);
                }
            }

            Assert.Equal(0, result);
            string text = File.ReadAllText(file);
            Assert.Contains("EmbedUIResEditor.exe", text);
            Assert.Contains("support@vendor.example", text);
            Assert.Contains("Module: EmbedUIResEditor.exe", text);
        }

        [Fact]
        public void StartTestButtonOpensTheDockTestFormWhoseButtonResizesItsDockedWindow()
        {
            StartTest start = new StartTest();
            start.Show();
            start.Controls.OfType<Button>().Single().PerformClick();
            // Lets the click's work run before OpenForms is searched.
            Application.DoEvents();

            FormResizingInDockWindowMDIParent test = Application.OpenForms.OfType<FormResizingInDockWindowMDIParent>().Single();
            Assert.True(test.IsMdiContainer);
            DockContent docked = (DockContent)test.Controls.OfType<DockPanel>().Single().Contents.Single();
            Assert.Equal(DockState.DockLeft, docked.DockState);
            int width = docked.Width;

            test.Controls.OfType<Button>().Single().PerformClick();
            Application.DoEvents();

            // On failure the message shows both widths, such as "width 200 -> 230".
            Assert.True(docked.Width >= width + 40, "width " + width + " -> " + docked.Width);
            test.Close();
            start.Close();
        }
    }
}
