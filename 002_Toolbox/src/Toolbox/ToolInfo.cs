using System.Collections.Generic;
using System.IO;
using System.Xml;
using Utilz;

namespace Toolbox
{
    /// <summary>
    /// One tool as its Settings\XML\ToolInfo.xml describes it (read and written by ToolsXMLReader).
    /// rootFolder ends with a backslash; the image names are file names in rootFolder + ToolFolders.images.
    /// </summary>
    public class ToolInfo
    {
        public string rootFolder = "";
        public string toolName = "";
        public string contacts = "";
        public string appDescription = "";
        public bool nativeTool = false;
        public bool Trial = false;
        public bool Free = false;
        public bool interntTool = false;
        public bool available = false;
        public string availableTo = "";
        public string toolGUID = "";
        public string toolType = "";
        public string version = "";
        public string copyright = "";
        public string imageSmall = "";
        public string imageLarge = "";
        public string executeFile = "";
        public string notNativeExecuteFile = "";
        public string MD5HashExeFile = "";
        public string tutorialLink = "";
        public string toolXMLPath = "";

        /// <summary>
        /// Set for the tools read from the Tools folder, and by the window for available tools that are installed.
        /// </summary>
        public bool installed = false;

        /// <summary>
        /// The tool's messages and updates (type "Message" / "Update").
        /// </summary>
        public List<ToolMessage> Notifications = new List<ToolMessage>();

        /// <summary>
        /// The tool's ticket: Settings\Tokens\&lt;toolGUID&gt;.key
        /// </summary>
        public string TokenFile => ToolBoxFolders.Tokens + toolGUID + ".key";

        /// <summary>
        /// Writes the tool's ToolInfo.xml (signed) at toolXMLPath, or under rootFolder when no path is set.
        /// </summary>
        public void SaveToolXML()
        {
            if (toolXMLPath == "")
            {
                toolXMLPath = rootFolder.RemoveTrailingSlash() + ToolFile.xmlfile;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(toolXMLPath));
            new ToolsXMLReader().writeToolXML(this, toolXMLPath);
        }

        /// <summary>
        /// Writes the tool's XML to ToolBoxFile.styleXML (Stylesheets\Tool.xml) with an xml-stylesheet
        /// instruction to the given xslt, so the browser pane shows it formatted.
        /// </summary>
        public void AddStylesheetDefToToolInfo(string xslt)
        {
            Directory.CreateDirectory(ToolBoxFolders.stylesheets);
            new ToolsXMLReader().writeToolXML(this, ToolBoxFile.styleXML);

            XmlDocument doc = new XmlDocument();
            doc.Load(ToolBoxFile.styleXML);
            XmlProcessingInstruction stylesheet = doc.CreateProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xslt + "\"");
            doc.InsertBefore(stylesheet, doc.DocumentElement);
            doc.Save(ToolBoxFile.styleXML);
        }
    }
}
