using System;

namespace Toolbox
{
    /// <summary>
    /// The user's settings, kept in the toolboxSettings element of ToolBoxInfo.xml. The values here are
    /// those of a first start, before ToolBoxInfo.xml exists.
    /// </summary>
    public static class ToolboxSettings
    {
        public static string BrowserEmulering = "11000";
        /// <summary>
        /// The portal code is stored (encrypted) in ToolBoxInfo.xml only while this is on.
        /// </summary>
        public static bool PortalLogin = true;
        public static DateTime LastLogin = DateTime.Now;
        public static bool AnimationToolbox = false;
        public static bool AnimationQMenu = false;
        public static bool CoolStuff = false;
        public static bool ToolboxNotifikation = true;
        public static bool TrayIconInfo = true;
        public static bool RunQuickMenuOnStartUp = false;
        public static bool UploadLoggingAccepted = false;
        public static string KontaktNavn = "";
        public static string KontaktEmail = "";
    }
}
