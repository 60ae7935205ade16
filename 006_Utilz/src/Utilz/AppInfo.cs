using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Utilz
{
    /// <summary>
    /// Info about / housekeeping of the running program.
    /// </summary>
    public static class AppInfo
    {
        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize, IntPtr maximumWorkingSetSize);

        /// <summary>
        /// Collects garbage and, on Windows, trims the working set of the process
        /// </summary>
        public static void FreeMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
                }
                catch (Exception)
                {
                    //Ignore
                }
            }
        }
    }
}
