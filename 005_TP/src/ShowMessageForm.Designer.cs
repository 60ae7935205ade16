namespace TP
{
    partial class ShowMessageForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messages_lv = new System.Windows.Forms.ListView();
            this.date_col = new System.Windows.Forms.ColumnHeader();
            this.message_col = new System.Windows.Forms.ColumnHeader();
            this.message_txt = new System.Windows.Forms.TextBox();
            this.luk_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messages_lv
            // 
            this.messages_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.date_col, this.message_col });
            this.messages_lv.Dock = System.Windows.Forms.DockStyle.Top;
            this.messages_lv.FullRowSelect = true;
            this.messages_lv.HideSelection = false;
            this.messages_lv.MultiSelect = false;
            this.messages_lv.Name = "messages_lv";
            this.messages_lv.Size = new System.Drawing.Size(384, 130);
            this.messages_lv.TabIndex = 0;
            this.messages_lv.UseCompatibleStateImageBehavior = false;
            this.messages_lv.View = System.Windows.Forms.View.Details;
            this.messages_lv.SelectedIndexChanged += new System.EventHandler(this.messages_lv_SelectedIndexChanged);
            // 
            // date_col
            // 
            this.date_col.Text = "Dato";
            this.date_col.Width = 110;
            // 
            // message_col
            // 
            this.message_col.Text = "Besked";
            this.message_col.Width = 250;
            // 
            // message_txt
            // 
            this.message_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.message_txt.Multiline = true;
            this.message_txt.Name = "message_txt";
            this.message_txt.ReadOnly = true;
            this.message_txt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.message_txt.TabIndex = 1;
            // 
            // luk_btn
            // 
            this.luk_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.luk_btn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.luk_btn.Name = "luk_btn";
            this.luk_btn.Size = new System.Drawing.Size(384, 26);
            this.luk_btn.TabIndex = 2;
            this.luk_btn.Text = "Luk";
            this.luk_btn.Click += new System.EventHandler(this.luk_btn_Click);
            // 
            // ShowMessageForm
            // 
            this.AcceptButton = this.luk_btn;
            this.CancelButton = this.luk_btn;
            this.ClientSize = new System.Drawing.Size(384, 280);
            this.Controls.Add(this.message_txt);
            this.Controls.Add(this.messages_lv);
            this.Controls.Add(this.luk_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ShowMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Beskeder";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView messages_lv;
        private System.Windows.Forms.ColumnHeader date_col;
        private System.Windows.Forms.ColumnHeader message_col;
        private System.Windows.Forms.TextBox message_txt;
        private System.Windows.Forms.Button luk_btn;
    }
}
