/*
 * Lets the user edit the shared static ToolboxSettings. Each time the dialog becomes visible, the
 * controls are filled from those values. The OK handler copies every control back, trims the text
 * entries, saves the toolbox XML and sets DialogResult.OK. Closing any other way writes nothing,
 * and the next showing reloads the stored values over any unsaved edits.
 */
using System;
using System.Windows.Forms;
using Toolbox;

namespace ToolboxControls
{
    /// <summary>
    /// Opsætning af Toolbox: viser ToolboxSettings, og OK gemmer dem i ToolBoxInfo.xml.
    /// </summary>
    public partial class FormSettings : Form
    {
        public FormSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dialogen genbruges af MainGUI, så værdierne hentes hver gang den vises.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The Visible check skips reloading when the form is being hidden, so loading happens
            // only on the way to being shown.
            if (Visible) LoadSettings();
        }

        private void LoadSettings()
        {
            textBoxKontaktNavn.Text = ToolboxSettings.KontaktNavn;
            textBoxKontaktEmail.Text = ToolboxSettings.KontaktEmail;
            checkBoxNotifikation.Checked = ToolboxSettings.ToolboxNotifikation;
            checkBoxAnimationToolbox.Checked = ToolboxSettings.AnimationToolbox;
            checkBoxAnimationQMenu.Checked = ToolboxSettings.AnimationQMenu;
            checkBoxCoolStuff.Checked = ToolboxSettings.CoolStuff;
            comboBoxBrowserEmulering.Text = ToolboxSettings.BrowserEmulering;
            checkBoxQuickMenuStart.Checked = ToolboxSettings.RunQuickMenuOnStartUp;
            checkBoxTrayIconInfo.Checked = ToolboxSettings.TrayIconInfo;
            checkBoxUploadLogging.Checked = ToolboxSettings.UploadLoggingAccepted;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Trimming here keeps stray spaces around the name, email and browser choice out of
            // the saved settings.
            ToolboxSettings.KontaktNavn = textBoxKontaktNavn.Text.Trim();
            ToolboxSettings.KontaktEmail = textBoxKontaktEmail.Text.Trim();
            ToolboxSettings.ToolboxNotifikation = checkBoxNotifikation.Checked;
            ToolboxSettings.AnimationToolbox = checkBoxAnimationToolbox.Checked;
            ToolboxSettings.AnimationQMenu = checkBoxAnimationQMenu.Checked;
            ToolboxSettings.CoolStuff = checkBoxCoolStuff.Checked;
            ToolboxSettings.BrowserEmulering = comboBoxBrowserEmulering.Text.Trim();
            ToolboxSettings.RunQuickMenuOnStartUp = checkBoxQuickMenuStart.Checked;
            ToolboxSettings.TrayIconInfo = checkBoxTrayIconInfo.Checked;
            ToolboxSettings.UploadLoggingAccepted = checkBoxUploadLogging.Checked;
            // Saving comes after all fields are assigned, so the file gets the complete new set.
            // When the dialog was opened with ShowDialog, setting DialogResult next closes it.
            Toolboxen.SaveToolboxXML();
            DialogResult = DialogResult.OK;
        }
    }
}
