using System;
using System.Windows.Forms;

namespace ToolboxGui
{
    static class Program
    {
        /// <summary>
        /// Set when the program ends at once after an error (Quit in the error dialog): MainGUI_FormClosing
        /// then skips its shutdown work (bug reports, log upload, saving ToolBoxInfo.xml).
        /// </summary>
        public static bool RestartOrExit = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The framework's own answer to an error in an event handler (the error dialog with Continue/Quit):
            // Mono only gives it to an interactive session and otherwise lets the error end the program.
            Application.ThreadException += (sender, e) =>
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
                {
                    // Set before the dialog shows: under Mono, Quit calls Application.Exit itself before ShowDialog returns.
                    RestartOrExit = true;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                        Application.Exit();
                    else
                        RestartOrExit = false;
                }
            };
            Application.Run(new MainGUI());
        }
    }
}
