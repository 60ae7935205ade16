using System.Drawing;
using System.Windows.Forms;

namespace ToolboxControls
{
    /// <summary>
    /// Login dialog til portalen: brugernavn og adgangskode.
    /// </summary>
    public class FormPortalLogin : Form
    {
        public string Bruger => textBoxBruger.Text.Trim();
        public string Kode => textBoxKode.Text;

        public FormPortalLogin(string portalNavn, string bruger)
        {
            InitializeComponent();
            Text = "Login - " + portalNavn;
            textBoxBruger.Text = bruger ?? "";
            ActiveControl = textBoxBruger.Text == "" ? (Control)textBoxBruger : textBoxKode;
        }

        private void InitializeComponent()
        {
            this.labelBruger = new Label();
            this.textBoxBruger = new TextBox();
            this.labelKode = new Label();
            this.textBoxKode = new TextBox();
            this.butOK = new Button();
            this.butAnnuller = new Button();
            this.SuspendLayout();
            this.labelBruger.Location = new Point(12, 12);
            this.labelBruger.Size = new Size(260, 17);
            this.labelBruger.Text = "Brugernavn";
            this.textBoxBruger.Location = new Point(12, 31);
            this.textBoxBruger.Name = "textBoxBruger";
            this.textBoxBruger.Size = new Size(260, 23);
            this.textBoxBruger.TabIndex = 0;
            this.labelKode.Location = new Point(12, 62);
            this.labelKode.Size = new Size(260, 17);
            this.labelKode.Text = "Adgangskode";
            this.textBoxKode.Location = new Point(12, 81);
            this.textBoxKode.Name = "textBoxKode";
            this.textBoxKode.PasswordChar = '*';
            this.textBoxKode.Size = new Size(260, 23);
            this.textBoxKode.TabIndex = 1;
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new Point(116, 118);
            this.butOK.Name = "butOK";
            this.butOK.Size = new Size(75, 25);
            this.butOK.TabIndex = 2;
            this.butOK.Text = "Login";
            this.butAnnuller.DialogResult = DialogResult.Cancel;
            this.butAnnuller.Location = new Point(197, 118);
            this.butAnnuller.Name = "butAnnuller";
            this.butAnnuller.Size = new Size(75, 25);
            this.butAnnuller.TabIndex = 3;
            this.butAnnuller.Text = "Annuller";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnnuller;
            this.ClientSize = new Size(284, 155);
            this.Controls.AddRange(new Control[] { labelBruger, textBoxBruger, labelKode, textBoxKode, butOK, butAnnuller });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPortalLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelBruger;
        private TextBox textBoxBruger;
        private Label labelKode;
        private TextBox textBoxKode;
        private Button butOK;
        private Button butAnnuller;
    }
}
