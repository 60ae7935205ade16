/*
 * Event data carrying a tool's XML, its ToolInfo, and a ToolPanel.
 */
using System;
using Toolbox;

namespace TP
{
    public class ToolBoxEventArgs : EventArgs
    {
        public ToolBoxEventArgs() { }

        public string toolXml;
        public ToolInfo toolInfo { get; set; }


        public ToolPanel toolPanel;

    }
}
