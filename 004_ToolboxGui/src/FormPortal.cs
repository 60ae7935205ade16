using System;
using System.Windows.Forms;
using Toolbox;

namespace ToolboxGui
{
    /// <summary>
    /// Portalens side i en browser-rude (ToolboxWebFile.WebAdress, portalens adresse fra programmets .config).
    /// Formen genbruges: lukkes den, skjules den blot, så menuen Portal kan vise den igen.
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
