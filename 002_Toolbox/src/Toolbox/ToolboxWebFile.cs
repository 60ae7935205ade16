using System.Configuration;

namespace Toolbox
{
    /// <summary>
    /// The toolbox portal's web files. The address is the appSettings key "PortalWebAddress" of the
    /// program's .config; without it the portal's own address is used. It ends with a slash, so
    /// names are appended by plain concatenation.
    /// </summary>
    public static class ToolboxWebFile
    {
        public static string WebAdress = ConfigurationManager.AppSettings["PortalWebAddress"] ?? "http://toolboxportal.example/ToolboxWeb/";
        /// <summary>
        /// This file is the zip of all the tools the portal offers (unpacked into AvailableTools).
        /// </summary>
        public static string AvaliableToolsFile => WebAdress + "AvaliableTools.zip";
        /// <summary>
        /// This folder holds a folder per tool GUID with the tool's Messages.zip, Updates.zip and
        /// NotificationCleanup.txt.
        /// </summary>
        public static string ToolMessagesFolder => WebAdress + "Notifications/";
    }
}
