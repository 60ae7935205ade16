using System;

namespace Toolbox
{
    /// <summary>
    /// A message or update notice for a tool (ToolsXMLReader.readMessageXML / writeMessageXML).
    /// type is "Message" or "Update"; check is true once the message is read.
    /// </summary>
    public class ToolMessage
    {
        public string xmlMessagePath = "";
        public string message = "";
        public string type = "";
        public bool check = false;
        public DateTime date = DateTime.Now;
        public string toolGUID = "";
        public bool forceupdate = false;
    }
}
