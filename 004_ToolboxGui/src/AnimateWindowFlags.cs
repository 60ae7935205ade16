using System;

namespace ToolboxGui
{
    /// <summary>
    /// The dwFlags of user32's AnimateWindow.
    /// </summary>
    [Flags]
    public enum AnimateWindowFlags
    {
        AW_CENTER = 0x00000010,
        AW_HIDE = 0x00010000,
        AW_BLEND = 0x00080000
    }
}
