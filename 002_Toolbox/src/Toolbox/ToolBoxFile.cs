namespace Toolbox
{
    /// <summary>
    /// Every path is recomputed on each read from ToolBoxFolders, so it follows any change to
    /// toolboxPath. UploadAvailableToolsFile spells out the Uploads folder by hand and must stay in
    /// step with UploadsFolder.
    /// </summary>
    public static class ToolBoxFile
    {
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string UploadAvailableToolsFile => ToolBoxFolders.toolboxData + @"Uploads\AvaliableTools.zip";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string styleXML => ToolBoxFolders.stylesheets + "Tool.xml";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string styleHTML => ToolBoxFolders.HTML + "StyleHTML.htm";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string xmlfile => ToolBoxFolders.xml + "ToolBoxInfo.xml";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string messagesFile => ToolBoxFolders.xml + "ToolBoxMessages.xml";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string DownloadAvailableToolsFile => ToolBoxFolders.Downloads + "AvaliableTools.zip";
        /// <summary>
        /// This file is the toolbox files.
        /// </summary>
        public static string AppUseLogFile => ToolBoxFolders.Logs + "AppUseLog.xml";

        /// <summary>
        /// The updater executable sits next to the application, not under ToolBoxData.
        /// </summary>
        public static string UpdateToolboxDLLApp => ToolBoxFolders.ExecutablePath + "ElvavanFiles.exe";

        /// <summary>
        /// These two are plain mutable fields, not computed properties.
        /// </summary>
        public static string ToolBoxGuiName = "Toolboxen";
        public static string QuickMenuName = "QuickMenu";  
    }
}
