using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ToolboxControls
{
    /// <summary>
    /// Lille statusboks som MainGUI viser mens længere opgaver kører (opdatering, installation, sletning).
    /// Med UseNotificationForm slået fra vises intet.
    /// </summary>
    public partial class NotificationForm : Form
    {
        /// <summary>
        /// Styres af ToolboxSettings.ToolboxNotifikation (ApplySettings i MainGUI).
        /// </summary>
        public bool UseNotificationForm { get; set; } = true;

        public NotificationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Viser boksen med tekst, billede (gif) og overskrift. Med autoHide skjules den igen efter ms millisekunder,
        /// ellers står den til HideFormx kaldes.
        /// </summary>
        public void ShowFormx(string text, string gifPath, bool autoHide, int ms, string caption)
        {
            timerHide.Stop();
            if (!UseNotificationForm) return;

            Text = caption;
            labelText.Text = text;
            SetImage(gifPath);
            if (!Visible) Show();
            BringToFront();
            Refresh();
            Application.DoEvents();

            if (autoHide) HideFormx(ms);
        }

        /// <summary>
        /// Skifter teksten (og overskriften, når den gives). Med opdater tegnes boksen med det samme, så teksten ses mens arbejdet fortsætter.
        /// </summary>
        public void SetText(string text, bool opdater = false, string caption = null)
        {
            if (!UseNotificationForm) return;
            if (caption != null) Text = caption;
            labelText.Text = text;
            labelText.Refresh();
            if (opdater) Application.DoEvents();
        }

        /// <summary>
        /// Skjuler boksen efter ms millisekunder; -1 (eller 0) skjuler med det samme.
        /// </summary>
        public void HideFormx(int ms)
        {
            timerHide.Stop();
            if (ms <= 0)
            {
                Hide();
                return;
            }
            timerHide.Interval = ms;
            timerHide.Start();
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            timerHide.Stop();
            Hide();
        }

        private void SetImage(string gifPath)
        {
            Image old = pictureBoxGif.Image;
            pictureBoxGif.Image = null;
            if (old != null) old.Dispose();
            try
            {
                // Indlæses via en strøm, så stier med backslash også virker; strømmen skal leve med billedet (gif-animation).
                if (!string.IsNullOrEmpty(gifPath) && File.Exists(gifPath))
                    pictureBoxGif.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(gifPath)));
            }
            catch (Exception)
            {
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Boksen genbruges: lukkes den af brugeren, skjules den kun.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HideFormx(-1);
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
