namespace Toolbox
{
    /// <summary>
    /// Every local folder ends with a backslash so that names can be appended by plain
    /// concatenation. This only works if Appdir itself ends with a separator.
    /// </summary>
    public static class ToolBoxFolders
    {
        /// <summary>
        /// toolboxPath and ExecutablePath are read once at type initialisation. Reassigning
        /// toolboxPath moves every derived folder, while ExecutablePath keeps the old value.
        /// </summary>
        public static string toolboxPath = Utilz.c_.Appdir;
        public static string ExecutablePath = Utilz.c_.Appdir;
        public static string toolboxPathIntern = @"n:\WelbeTia\Toolbox\InternToolbox\";

        /// <summary>
        /// Unlike the local folders, this share path has no trailing backslash, so callers must add
        /// a separator before a file name.
        /// </summary>
        public static string ElvavanQuickMenuer = @"\\fileserver.example\filer\Produktion\Diverse\Toolbox - Quick menuer";
        /// <summary>
        /// This folder all the data belonging to the toolbox.
        /// </summary>
        public static string toolboxData => toolboxPath + @"ToolBoxData\";
        /// <summary>
        /// This upload staging folder sits directly under ToolBoxData, not under UploadsFolder.
        /// </summary>
        public static string UploadToolboxData => toolboxData + @"Temp\";
        /// <summary>
        /// Staging folder for quick-menu zip archives.
        /// </summary>
        public static string TempQmenuZip => toolboxData + @"TempQmenuZip\";
        /// <summary>
        /// This folder is for all the downloads for the toolbox.
        /// </summary>
        public static string Downloads => toolboxData + "Downloads\\";
        /// <summary>
        /// This folder is nested inside Downloads, so it is part of whatever the downloads folder
        /// holds.
        /// </summary>
        public static string ToolboxUpdates => Downloads + "ToolBoxUpdates\\";
        /// <summary>
        /// This folder all the uploads folder for the toolbox.
        /// </summary>
        public static string UploadsFolder => toolboxData + "Uploads\\";
        /// <summary>
        /// This folder is for the uploaded tools of the toolbox.
        /// </summary>
        public static string UploadToolFolder => UploadsFolder + @"Tools\";
        /// <summary>
        /// This folder is the join for the stylesheets for the toolbox.
        /// </summary>
        public static string stylesheets => toolboxPath + "Stylesheets\\";
        /// <summary>
        /// This folder is the join for all the downloaded tools.
        /// </summary>
        public static string installedTools => toolboxPath + "Tools\\";
        /// <summary>
        /// This folder is the join for the programs settings.
        /// </summary>
        public static string settings => toolboxData + "Settings\\";
        /// <summary>
        /// This folder is the join for the programs Logs.
        /// </summary>
        public static string Logs => settings + "Logs\\";
        /// <summary>
        /// This folder is the join for the programs images.
        /// </summary>
        public static string images => settings + "Images\\";
        /// <summary>
        /// This folder is the join for the programs XML.
        /// </summary>
        public static string xml => settings + "XML\\";
        public static string Tokens => settings + "Tokens\\";
        /// <summary>
        /// This folder is the join for the programs HTML.
        /// </summary>
        public static string HTML => settings + "HTML\\";
        /// <summary>
        /// This folder is all the available tools, that are attached to the toolbox.
        /// </summary>
        public static string availableTools => toolboxData + "AvailableTools\\";
        /// <summary>
        /// Local quick menus are kept under settings, next to XML and Logs.
        /// </summary>
        public static string quickMenus => settings + "QuickMenus\\";
    }
}
