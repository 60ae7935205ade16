namespace ToolboxControls
{
    partial class FormSettings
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
            this.labelKontaktNavn = new System.Windows.Forms.Label();
            this.textBoxKontaktNavn = new System.Windows.Forms.TextBox();
            this.labelKontaktEmail = new System.Windows.Forms.Label();
            this.textBoxKontaktEmail = new System.Windows.Forms.TextBox();
            this.checkBoxNotifikation = new System.Windows.Forms.CheckBox();
            this.checkBoxAnimationToolbox = new System.Windows.Forms.CheckBox();
            this.checkBoxAnimationQMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxCoolStuff = new System.Windows.Forms.CheckBox();
            this.labelBrowserEmulering = new System.Windows.Forms.Label();
            this.comboBoxBrowserEmulering = new System.Windows.Forms.ComboBox();
            this.checkBoxQuickMenuStart = new System.Windows.Forms.CheckBox();
            this.checkBoxTrayIconInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxUploadLogging = new System.Windows.Forms.CheckBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butAnnuller = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelKontaktNavn
            // 
            this.labelKontaktNavn.Location = new System.Drawing.Point(12, 12);
            this.labelKontaktNavn.Name = "labelKontaktNavn";
            this.labelKontaktNavn.Size = new System.Drawing.Size(360, 17);
            this.labelKontaktNavn.TabIndex = 0;
            this.labelKontaktNavn.Text = "Kontakt navn";
            // 
            // textBoxKontaktNavn
            // 
            this.textBoxKontaktNavn.Location = new System.Drawing.Point(12, 31);
            this.textBoxKontaktNavn.Name = "textBoxKontaktNavn";
            this.textBoxKontaktNavn.Size = new System.Drawing.Size(360, 23);
            this.textBoxKontaktNavn.TabIndex = 1;
            // 
            // labelKontaktEmail
            // 
            this.labelKontaktEmail.Location = new System.Drawing.Point(12, 62);
            this.labelKontaktEmail.Name = "labelKontaktEmail";
            this.labelKontaktEmail.Size = new System.Drawing.Size(360, 17);
            this.labelKontaktEmail.TabIndex = 2;
            this.labelKontaktEmail.Text = "Kontakt email";
            // 
            // textBoxKontaktEmail
            // 
            this.textBoxKontaktEmail.Location = new System.Drawing.Point(12, 81);
            this.textBoxKontaktEmail.Name = "textBoxKontaktEmail";
            this.textBoxKontaktEmail.Size = new System.Drawing.Size(360, 23);
            this.textBoxKontaktEmail.TabIndex = 3;
            // 
            // checkBoxNotifikation
            // 
            this.checkBoxNotifikation.Location = new System.Drawing.Point(12, 112);
            this.checkBoxNotifikation.Name = "checkBoxNotifikation";
            this.checkBoxNotifikation.Size = new System.Drawing.Size(360, 24);
            this.checkBoxNotifikation.TabIndex = 4;
            this.checkBoxNotifikation.Text = "Vis notifikationer";
            this.checkBoxNotifikation.UseVisualStyleBackColor = true;
            // 
            // checkBoxAnimationToolbox
            // 
            this.checkBoxAnimationToolbox.Location = new System.Drawing.Point(12, 144);
            this.checkBoxAnimationToolbox.Name = "checkBoxAnimationToolbox";
            this.checkBoxAnimationToolbox.Size = new System.Drawing.Size(360, 24);
            this.checkBoxAnimationToolbox.TabIndex = 5;
            this.checkBoxAnimationToolbox.Text = "Animation af Toolbox";
            this.checkBoxAnimationToolbox.UseVisualStyleBackColor = true;
            // 
            // checkBoxAnimationQMenu
            // 
            this.checkBoxAnimationQMenu.Location = new System.Drawing.Point(12, 176);
            this.checkBoxAnimationQMenu.Name = "checkBoxAnimationQMenu";
            this.checkBoxAnimationQMenu.Size = new System.Drawing.Size(360, 24);
            this.checkBoxAnimationQMenu.TabIndex = 6;
            this.checkBoxAnimationQMenu.Text = "Animation af QuickMenu";
            this.checkBoxAnimationQMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxCoolStuff
            // 
            this.checkBoxCoolStuff.Location = new System.Drawing.Point(12, 208);
            this.checkBoxCoolStuff.Name = "checkBoxCoolStuff";
            this.checkBoxCoolStuff.Size = new System.Drawing.Size(360, 24);
            this.checkBoxCoolStuff.TabIndex = 7;
            this.checkBoxCoolStuff.Text = "Cool stuff (animationer ved start og installation)";
            this.checkBoxCoolStuff.UseVisualStyleBackColor = true;
            // 
            // labelBrowserEmulering
            // 
            this.labelBrowserEmulering.Location = new System.Drawing.Point(12, 240);
            this.labelBrowserEmulering.Name = "labelBrowserEmulering";
            this.labelBrowserEmulering.Size = new System.Drawing.Size(360, 17);
            this.labelBrowserEmulering.TabIndex = 8;
            this.labelBrowserEmulering.Text = "Browser emulering (IE version)";
            // 
            // comboBoxBrowserEmulering
            // 
            this.comboBoxBrowserEmulering.Location = new System.Drawing.Point(12, 259);
            this.comboBoxBrowserEmulering.Name = "comboBoxBrowserEmulering";
            this.comboBoxBrowserEmulering.Size = new System.Drawing.Size(360, 23);
            this.comboBoxBrowserEmulering.TabIndex = 9;
            this.comboBoxBrowserEmulering.Items.AddRange(new object[] { "11001", "11000", "10001", "10000", "9999", "9000", "8888", "8000", "7000" });
            // 
            // checkBoxQuickMenuStart
            // 
            this.checkBoxQuickMenuStart.Location = new System.Drawing.Point(12, 290);
            this.checkBoxQuickMenuStart.Name = "checkBoxQuickMenuStart";
            this.checkBoxQuickMenuStart.Size = new System.Drawing.Size(360, 24);
            this.checkBoxQuickMenuStart.TabIndex = 10;
            this.checkBoxQuickMenuStart.Text = "Start QuickMenu ved opstart af Windows";
            this.checkBoxQuickMenuStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrayIconInfo
            // 
            this.checkBoxTrayIconInfo.Location = new System.Drawing.Point(12, 322);
            this.checkBoxTrayIconInfo.Name = "checkBoxTrayIconInfo";
            this.checkBoxTrayIconInfo.Size = new System.Drawing.Size(360, 24);
            this.checkBoxTrayIconInfo.TabIndex = 11;
            this.checkBoxTrayIconInfo.Text = "Vis info i proceslinjen (tray)";
            this.checkBoxTrayIconInfo.UseVisualStyleBackColor = true;
            // 
            // checkBoxUploadLogging
            // 
            this.checkBoxUploadLogging.Location = new System.Drawing.Point(12, 354);
            this.checkBoxUploadLogging.Name = "checkBoxUploadLogging";
            this.checkBoxUploadLogging.Size = new System.Drawing.Size(360, 24);
            this.checkBoxUploadLogging.TabIndex = 12;
            this.checkBoxUploadLogging.Text = "Send brugslog til Elvavan";
            this.checkBoxUploadLogging.UseVisualStyleBackColor = true;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.butOK.Location = new System.Drawing.Point(216, 394);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 25);
            this.butOK.TabIndex = 13;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butAnnuller
            // 
            this.butAnnuller.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnnuller.Location = new System.Drawing.Point(297, 394);
            this.butAnnuller.Name = "butAnnuller";
            this.butAnnuller.Size = new System.Drawing.Size(75, 25);
            this.butAnnuller.TabIndex = 14;
            this.butAnnuller.Text = "Annuller";
            this.butAnnuller.UseVisualStyleBackColor = true;
            // 
            // FormSettings
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnnuller;
            this.ClientSize = new System.Drawing.Size(384, 431);
            this.Controls.Add(this.labelKontaktNavn);
            this.Controls.Add(this.textBoxKontaktNavn);
            this.Controls.Add(this.labelKontaktEmail);
            this.Controls.Add(this.textBoxKontaktEmail);
            this.Controls.Add(this.checkBoxNotifikation);
            this.Controls.Add(this.checkBoxAnimationToolbox);
            this.Controls.Add(this.checkBoxAnimationQMenu);
            this.Controls.Add(this.checkBoxCoolStuff);
            this.Controls.Add(this.labelBrowserEmulering);
            this.Controls.Add(this.comboBoxBrowserEmulering);
            this.Controls.Add(this.checkBoxQuickMenuStart);
            this.Controls.Add(this.checkBoxTrayIconInfo);
            this.Controls.Add(this.checkBoxUploadLogging);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butAnnuller);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Opsætning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelKontaktNavn;
        private System.Windows.Forms.TextBox textBoxKontaktNavn;
        private System.Windows.Forms.Label labelKontaktEmail;
        private System.Windows.Forms.TextBox textBoxKontaktEmail;
        private System.Windows.Forms.CheckBox checkBoxNotifikation;
        private System.Windows.Forms.CheckBox checkBoxAnimationToolbox;
        private System.Windows.Forms.CheckBox checkBoxAnimationQMenu;
        private System.Windows.Forms.CheckBox checkBoxCoolStuff;
        private System.Windows.Forms.Label labelBrowserEmulering;
        private System.Windows.Forms.ComboBox comboBoxBrowserEmulering;
        private System.Windows.Forms.CheckBox checkBoxQuickMenuStart;
        private System.Windows.Forms.CheckBox checkBoxTrayIconInfo;
        private System.Windows.Forms.CheckBox checkBoxUploadLogging;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butAnnuller;
    }
}
