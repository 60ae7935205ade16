/*
 * Shows a web browser above a horizontal tool slider. init passes a tool list to the slider,
 * subscribes to the slider's click event and builds the tiles. A click then loads the style XML
 * location into the browser and records the clicked tool as Toolboxen's active tool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TP
{
    [DockingAttribute(DockingBehavior.Ask)]
    public partial class ToolPanelComponent : UserControl
    {
        private List<Toolbox.ToolInfo> toolsList = null;

        private Toolbox.AdminTool admin = new Toolbox.AdminTool();

        #region properties
        public List<Toolbox.ToolInfo> ToolsList { set { toolsList = value; } }

        public string URL
        {
            // Accepts relative or absolute strings; a string that is not a valid URI makes the Uri
            // constructor throw.
            set { this.webBrowser.Url = new Uri(value, System.UriKind.RelativeOrAbsolute); }
        }
        #endregion properties

        public ToolPanelComponent()
        {
            InitializeComponent();

        }

        public void init(List<Toolbox.ToolInfo> toolsList)
        {
            this.toolPanelSlider.toolPanelSliderClickedEvent += new ToolPanelSliderEvent(setWebbrowserURL);
            this.toolPanelSlider.ToolsList = toolsList;
            this.toolPanelSlider.init();
        }

        public void setWebbrowserURL(object sender, ToolBoxEventArgs e)
        {
            // The page loaded is the same style XML location whichever tile was clicked; only
            // ActiveTool depends on the event's tool.
            string url = Toolbox.ToolBoxFile.styleXML;
            this.webBrowser.Url = new Uri(url, System.UriKind.RelativeOrAbsolute);

            Toolbox.Toolboxen.ActiveTool = e.toolInfo;
        }

        public void clearToolPanelSlider()
        {
            this.toolPanelSlider.clear();
        }

        private void Install_btn_Click(object sender, EventArgs e)
        {
        }
    }
}
