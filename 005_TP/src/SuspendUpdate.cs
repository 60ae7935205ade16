using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TP
{
    /// <summary>
    /// Stops a control from redrawing while it is rebuilt. On Windows WM_SETREDRAW is sent to the
    /// control; elsewhere (Mono) user32 is absent, so layout is suspended instead.
    /// </summary>
    public static class SuspendUpdate
    {
        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool windows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static void Suspend(Control control)
        {
            if (windows)
                SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            else
                control.SuspendLayout();
        }

        public static void Resume(Control control)
        {
            if (windows)
                SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            else
                control.ResumeLayout(true);
            control.Invalidate(true);
        }
    }
}
