using System;
using System.Windows.Forms;
using Toolbox;

namespace ToolboxGui
{
    /// <summary>
    /// The portal's page (ToolboxWebFile.WebAdress) in a browser pane. Closing only hides the form,
    /// so menu Portal can show it again.
    /// </summary>
    public partial class FormPortal : Form
    {
        public FormPortal()
        {
            InitializeComponent();
        }

        private void FormPortal_Shown(object sender, EventArgs e)
        {
            try
            {
                webBrowserPortal.Source = new Uri(ToolboxWebFile.WebAdress);
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("FormPortal : " + ex.Message, ToolboxLog.LogType.Catch);
            }
        }

        private void FormPortal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
