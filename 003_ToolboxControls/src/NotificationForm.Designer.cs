namespace ToolboxControls
{
    partial class NotificationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxGif = new System.Windows.Forms.PictureBox();
            this.labelText = new System.Windows.Forms.Label();
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGif)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxGif
            // 
            this.pictureBoxGif.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxGif.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxGif.Name = "pictureBoxGif";
            this.pictureBoxGif.Size = new System.Drawing.Size(64, 90);
            this.pictureBoxGif.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGif.TabIndex = 0;
            this.pictureBoxGif.TabStop = false;
            // 
            // labelText
            // 
            this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText.Location = new System.Drawing.Point(64, 0);
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(6);
            this.labelText.Size = new System.Drawing.Size(296, 90);
            this.labelText.TabIndex = 1;
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerHide
            // 
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // NotificationForm
            // 
            this.ClientSize = new System.Drawing.Size(360, 90);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.pictureBoxGif);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Toolbox";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGif)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBoxGif;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Timer timerHide;
    }
}
