using System.Drawing;
using System.Windows.Forms;
using Toolbox;

namespace ToolboxControls
{
    /// <summary>
    /// Viser et tools egenskaber fra dets ToolInfo.
    /// </summary>
    public class FormEgenskaber : Form
    {
        public FormEgenskaber(ToolInfo tool)
        {
            InitializeComponent();
            Text = "Egenskaber - " + tool.toolName;
            Tilføj("Navn", tool.toolName);
            Tilføj("Version", tool.version);
            Tilføj("Type", tool.toolType);
            Tilføj("GUID", tool.toolGUID);
            Tilføj("Copyright", tool.copyright);
            Tilføj("Kontakt", tool.contacts);
            Tilføj("Beskrivelse", tool.appDescription);
            Tilføj("Mappe", tool.rootFolder);
            Tilføj("Programfil", tool.executeFile);
            Tilføj("Egen fil / adresse", tool.notNativeExecuteFile);
            Tilføj("Vejledning", tool.tutorialLink);
            Tilføj("Tilgængelig for", tool.availableTo);
            Tilføj("ElvaVan tool", tool.nativeTool ? "Ja" : "Nej");
            Tilføj("Internt tool", tool.interntTool ? "Ja" : "Nej");
            Tilføj("Gratis", tool.Free ? "Ja" : "Nej");
            Tilføj("Trial", tool.Trial ? "Ja" : "Nej");
            Tilføj("Installeret", tool.installed ? "Ja" : "Nej");
        }

        private void Tilføj(string egenskab, string værdi)
        {
            listViewEgenskaber.Items.Add(new ListViewItem(new[] { egenskab, værdi ?? "" }));
        }

        private void InitializeComponent()
        {
            this.listViewEgenskaber = new ListView();
            this.butLuk = new Button();
            this.SuspendLayout();
            this.listViewEgenskaber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewEgenskaber.Columns.Add("Egenskab", 130);
            this.listViewEgenskaber.Columns.Add("Værdi", 330);
            this.listViewEgenskaber.FullRowSelect = true;
            this.listViewEgenskaber.Location = new Point(12, 12);
            this.listViewEgenskaber.Name = "listViewEgenskaber";
            this.listViewEgenskaber.Size = new Size(470, 360);
            this.listViewEgenskaber.TabIndex = 0;
            this.listViewEgenskaber.View = View.Details;
            this.butLuk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butLuk.DialogResult = DialogResult.OK;
            this.butLuk.Location = new Point(407, 380);
            this.butLuk.Name = "butLuk";
            this.butLuk.Size = new Size(75, 25);
            this.butLuk.TabIndex = 1;
            this.butLuk.Text = "Luk";
            this.AcceptButton = this.butLuk;
            this.CancelButton = this.butLuk;
            this.ClientSize = new Size(494, 417);
            this.Controls.AddRange(new Control[] { listViewEgenskaber, butLuk });
            this.MinimizeBox = false;
            this.Name = "FormEgenskaber";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private ListView listViewEgenskaber;
        private Button butLuk;
    }
}
