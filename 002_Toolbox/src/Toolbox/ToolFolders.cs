namespace Toolbox
{
    /// <summary>
    /// All paths are relative and start with a backslash. Append them to a tool root that has no
    /// trailing separator, for example "C:\T\A" plus updates gives "C:\T\A\Updates\". Path.Combine
    /// treats a leading backslash as rooted and drops the root.
    /// </summary>
    public static class ToolFolders
    {
        /// <summary>
        /// This folder is for all the updates belonging to the tool.
        /// </summary>
        public static string updates => @"\Updates\";
        /// <summary>
        /// This folder is for the application data of the tool.
        /// </summary>
        public static string appData => @"\AppData\";
        /// <summary>
        /// This folder is the join for the programs settings.
        /// </summary>
        public static string settings => @"\Settings\";
        /// <summary>
        /// This folder is the join for the programs images.
        /// </summary>
        public static string images => settings + "Images\\";
        /// <summary>
        /// This folder is the join for the programs XML.
        /// </summary>
        public static string xml => settings + "XML\\";
        /// <summary>
        /// This folder is the join for the programs HTML.
        /// </summary>
        public static string HTML => settings + "HTML\\";
        /// <summary>
        /// This folder is for all the notifications for the tool.
        /// </summary>
        public static string notifications => @"\Notifications\";
        /// <summary>
        /// This folder is for all the non read messages for the app. 
        /// </summary>
        public static string notificationMessages => notifications + "Messages\\";
        /// <summary>
        /// This folder is for all the not installed updates for the app.
        /// </summary>
        public static string notificationUpdates => notifications + "Updates\\";
    }
}
