namespace Toolbox
{
    /// <summary>
    /// Only xmlfile carries a folder; the rest are bare file names to be joined with a folder by
    /// the caller.
    /// </summary>
    public static class ToolFile
    {
        /// <summary>
        /// This file is the tool files.
        /// </summary>
        public static string xmlfile => ToolFolders.xml + "ToolInfo.xml";
        /// <summary>
        /// This file is the tool files.
        /// </summary>
        public static string messagesFile => "Messages.zip";
        /// <summary>
        /// This file is the tool files.
        /// </summary>
        public static string messagesUpdateFile => "Updates.zip";
        /// <summary>
        /// This file is the tool files.
        /// </summary>
        public static string messagesCleanUpFile => "NotificationCleanup.txt";
    }
}
