/*
 * Wraps process and window operations for a WinForms application. It can end processes by name,
 * bring a process's main window to the front through user32 calls, search window titles for a
 * text, and set one cursor on all open forms. Process lookups go through
 * Process.GetProcessesByName, which matches names without an extension.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Utilz
{
    /// <summary>
    /// App Process C# helperclass/namespace
    /// </summary>
    public static class AppProcess
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        private const int SW_MAXIMIZE = 3;
        [DllImport("user32.DLL")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("USER32.DLL")]
        public static extern Int32 FindWindow(String lpClassName, String lpWindowName);

        /// <summary>
        /// KilledRunningProcess
        /// </summary>
        /// <param name="exename">program name</param>
        /// <param name="kill">kill or just closemainwindow</param>
        public static bool KilledRunningProcess(string exename, bool kill = false)
        {
            exename = c_.ExtractFilenameNoExtension(exename, false);
            bool result = false;
            foreach (var process in System.Diagnostics.Process.GetProcessesByName(exename))
            {

                // Kill ends the process at once, while CloseMainWindow only asks its main window
                // to close, so the process may still be running at the check below.
                if (kill)
                    process.Kill();
                else
                    process.CloseMainWindow();

                result = true;
                process.Dispose();
            }
            // The wait happens only when at least one matching process was found.
            if (result)
                c_.Delay(2000);

            // Success means no process of that name remains, so the result is also true when none
            // was running to begin with.
            if (System.Diagnostics.Process.GetProcessesByName(exename).GetLength(0) > 0)
                return false;
            else
                return true;
        }


        /// <summary>
        /// Set Curor on all openforms, and return the old one
        /// </summary>
        /// <param name="_Cur"></param>
        /// <returns></returns>
        public static Cursor SetGlobalCursor(Cursor _Cur)
        {
            // Returns the cursor of the last form in Application.OpenForms, or null when no form
            // is open; the earlier forms' cursors are overwritten without being kept.
            Cursor cr = null;
            foreach (Form item in Application.OpenForms)
            {
                cr = item.Cursor;

                item.Cursor = (_Cur);
            }
            return cr;
        }
        // Pass the process name without extension (just pass'notepad' instead of 'notepad.exe')
        public static bool ActivateApp(string processName)
        {
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(processName);

            // Activate the first application we find with this name
            if (p.Count() > 0)
            {
                // 9 is the Windows SW_RESTORE show command, which restores a minimised window
                // before it is brought forward.
                ShowWindow(p[0].MainWindowHandle, 9);
                return SetForegroundWindow(p[0].MainWindowHandle);
            }
            else
                return false;
        }
        public static bool FindWindowByPartName(string WindowTitel, int Max)
        {

            // Max is clamped so that Substring cannot run past the end. For example, "Notepad"
            // with Max 20 searches for all seven characters, while Max 3 matches any title
            // containing "NOT".
            if (Max > WindowTitel.Length)
                Max = WindowTitel.Length;
            WindowTitel = WindowTitel.Substring(0, Max).ToUpper();
            return System.Diagnostics.Process.GetProcesses().Where(process => process.MainWindowTitle.ToUpper().Contains(WindowTitel)).Count() > 0;

        }

    }
}
