/*
 * Starts the WinForms application: the single argument StartTest runs the StartTest window, and
 * any other arguments run the main editor window.
 */
using System;
using System.Windows.Forms;
using EmbedUIResEditor.TestCases;

namespace EmbedUIResEditor
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 1 && args[0] == "StartTest")
                Application.Run(new StartTest());
            else
                Application.Run(new MainForm());
        }
    }
}
