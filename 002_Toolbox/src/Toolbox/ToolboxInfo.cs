using System;

namespace Toolbox
{
    /// <summary>
    /// The record of an installed tool in ToolBoxInfo.xml (ToolsXMLReader.readToolBoxInfo / writeToolBoxInfo).
    /// </summary>
    public class ToolboxInfo
    {
        public string toolGUID = "";
        public DateTime InstallDate = DateTime.Now;
        public string InstallFileMD5 = "";
        public string toolName = "";
        public string toolFolderName = "";
        public string updateURL = "";
        public string installURL = "";
        public string toolXML_path = "";
        public bool installed = false;
    }
}
