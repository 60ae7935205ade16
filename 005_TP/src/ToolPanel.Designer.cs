namespace TP
{
    partial class ToolPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ToolPanel_BblLOPnl = new System.Windows.Forms.TableLayoutPanel();
            this.lower_pnl = new System.Windows.Forms.Panel();
            this.ToolPanel_lbl = new System.Windows.Forms.Label();
            this.upper_pnl = new System.Windows.Forms.Panel();
            this.DownloadPicture = new System.Windows.Forms.PictureBox();
            this.installed_lbl = new System.Windows.Forms.Label();
            this.ToolPanel_PicBox = new System.Windows.Forms.PictureBox();
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.updates = new Notification();
            this.messages = new Notification();
            this.ToolPanel_BblLOPnl.SuspendLayout();
            this.lower_pnl.SuspendLayout();
            this.upper_pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolPanel_PicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolPanel_BblLOPnl
            // 
            this.ToolPanel_BblLOPnl.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ToolPanel_BblLOPnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolPanel_BblLOPnl.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.ToolPanel_BblLOPnl.ColumnCount = 1;
            this.ToolPanel_BblLOPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ToolPanel_BblLOPnl.Controls.Add(this.lower_pnl, 0, 1);
            this.ToolPanel_BblLOPnl.Controls.Add(this.upper_pnl, 0, 0);
            this.ToolPanel_BblLOPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolPanel_BblLOPnl.Location = new System.Drawing.Point(0, 0);
            this.ToolPanel_BblLOPnl.Name = "ToolPanel_BblLOPnl";
            this.ToolPanel_BblLOPnl.RowCount = 2;
            this.ToolPanel_BblLOPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ToolPanel_BblLOPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ToolPanel_BblLOPnl.Size = new System.Drawing.Size(148, 148);
            this.ToolPanel_BblLOPnl.TabIndex = 0;
            // 
            // lower_pnl
            // 
            this.lower_pnl.BackColor = System.Drawing.Color.Transparent;
            this.lower_pnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lower_pnl.Controls.Add(this.ToolPanel_lbl);
            this.lower_pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lower_pnl.Location = new System.Drawing.Point(6, 121);
            this.lower_pnl.Name = "lower_pnl";
            this.lower_pnl.Size = new System.Drawing.Size(136, 21);
            this.lower_pnl.TabIndex = 1;
            this.lower_pnl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_PicBox_MouseDoubleClick);
            this.lower_pnl.MouseEnter += new System.EventHandler(this.upper_pnl_MouseEnter);
            this.lower_pnl.MouseLeave += new System.EventHandler(this.upper_pnl_MouseLeave);
            // 
            // ToolPanel_lbl
            // 
            this.ToolPanel_lbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ToolPanel_lbl.AutoEllipsis = true;
            this.ToolPanel_lbl.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolPanel_lbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ToolPanel_lbl.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ToolPanel_lbl.ForeColor = System.Drawing.Color.Black;
            this.ToolPanel_lbl.Location = new System.Drawing.Point(0, 0);
            this.ToolPanel_lbl.Name = "ToolPanel_lbl";
            this.ToolPanel_lbl.Size = new System.Drawing.Size(136, 21);
            this.ToolPanel_lbl.TabIndex = 3;
            this.ToolPanel_lbl.Text = "Default Text dfgdfgdfgdfgdfgdf";
            this.ToolPanel_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ToolPanel_lbl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_lbl_MouseDoubleClick);
            this.ToolPanel_lbl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_lbl_MouseDown);
            this.ToolPanel_lbl.MouseEnter += new System.EventHandler(this.upper_pnl_MouseEnter);
            this.ToolPanel_lbl.MouseLeave += new System.EventHandler(this.upper_pnl_MouseLeave);
            // 
            // upper_pnl
            // 
            this.upper_pnl.BackColor = System.Drawing.Color.Transparent;
            this.upper_pnl.Controls.Add(this.DownloadPicture);
            this.upper_pnl.Controls.Add(this.updates);
            this.upper_pnl.Controls.Add(this.installed_lbl);
            this.upper_pnl.Controls.Add(this.messages);
            this.upper_pnl.Controls.Add(this.ToolPanel_PicBox);
            this.upper_pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upper_pnl.Location = new System.Drawing.Point(6, 6);
            this.upper_pnl.Name = "upper_pnl";
            this.upper_pnl.Size = new System.Drawing.Size(136, 106);
            this.upper_pnl.TabIndex = 2;
            this.upper_pnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_lbl_MouseDown);
            this.upper_pnl.MouseEnter += new System.EventHandler(this.upper_pnl_MouseEnter);
            this.upper_pnl.MouseLeave += new System.EventHandler(this.upper_pnl_MouseLeave);
            // 
            // DownloadPicture
            // 
            this.DownloadPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.DownloadPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DownloadPicture.Location = new System.Drawing.Point(50, 37);
            this.DownloadPicture.Name = "DownloadPicture";
            this.DownloadPicture.Size = new System.Drawing.Size(35, 30);
            this.DownloadPicture.TabIndex = 6;
            this.DownloadPicture.TabStop = false;
            this.DownloadPicture.Visible = false;
            // 
            // installed_lbl
            // 
            this.installed_lbl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.installed_lbl.AutoSize = true;
            this.installed_lbl.BackColor = System.Drawing.Color.FromArgb(37, 39, 71);
            this.installed_lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.installed_lbl.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.installed_lbl.ForeColor = System.Drawing.Color.White;
            this.installed_lbl.Location = new System.Drawing.Point(4, 86);
            this.installed_lbl.Name = "installed_lbl";
            this.installed_lbl.Size = new System.Drawing.Size(72, 16);
            this.installed_lbl.TabIndex = 3;
            this.installed_lbl.Text = "Installed";
            this.installed_lbl.Visible = false;
            // 
            // ToolPanel_PicBox
            // 
            this.ToolPanel_PicBox.BackColor = System.Drawing.Color.Transparent;
            this.ToolPanel_PicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolPanel_PicBox.Image = global::TP.Properties.Resources.Edge;
            this.ToolPanel_PicBox.Location = new System.Drawing.Point(0, 0);
            this.ToolPanel_PicBox.Margin = new System.Windows.Forms.Padding(15);
            this.ToolPanel_PicBox.Name = "ToolPanel_PicBox";
            this.ToolPanel_PicBox.Size = new System.Drawing.Size(136, 106);
            this.ToolPanel_PicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ToolPanel_PicBox.TabIndex = 1;
            this.ToolPanel_PicBox.TabStop = false;
            this.ToolPanel_PicBox.Click += new System.EventHandler(this.ToolPanel_PicBox_Click);
            this.ToolPanel_PicBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_PicBox_MouseDoubleClick);
            this.ToolPanel_PicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolPanel_PicBox_MouseDown);
            this.ToolPanel_PicBox.MouseEnter += new System.EventHandler(this.ToolPanel_PicBox_MouseEnter);
            this.ToolPanel_PicBox.MouseLeave += new System.EventHandler(this.ToolPanel_PicBox_MouseLeave);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 1000;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 200;
            // 
            // updates
            // 
            this.updates.BackColor = System.Drawing.Color.Transparent;
            this.updates.Location = new System.Drawing.Point(4, 4);
            this.updates.Name = "updates";
            this.updates.Size = new System.Drawing.Size(25, 31);
            this.updates.TabIndex = 5;
            this.updates.toolTip = "";
            this.updates.Visible = false;
            this.updates.Click += new System.EventHandler(this.UpdateNotification_click);
            // 
            // messages
            // 
            this.messages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.messages.BackColor = System.Drawing.Color.Transparent;
            this.messages.Location = new System.Drawing.Point(108, 4);
            this.messages.Name = "messages";
            this.messages.Size = new System.Drawing.Size(24, 31);
            this.messages.TabIndex = 4;
            this.messages.toolTip = "";
            this.messages.Visible = false;
            // 
            // ToolPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ToolPanel_BblLOPnl);
            this.Name = "ToolPanel";
            this.Size = new System.Drawing.Size(148, 148);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolPanel_Paint);
            this.Enter += new System.EventHandler(this.ToolPanel_Enter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ToolPanel_KeyUp);
            this.Leave += new System.EventHandler(this.ToolPanel_Leave);
            this.ToolPanel_BblLOPnl.ResumeLayout(false);
            this.lower_pnl.ResumeLayout(false);
            this.upper_pnl.ResumeLayout(false);
            this.upper_pnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolPanel_PicBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel lower_pnl;
        private System.Windows.Forms.Panel upper_pnl;
        private Notification updates;
        public System.Windows.Forms.Label ToolPanel_lbl;
        private System.Windows.Forms.TableLayoutPanel ToolPanel_BblLOPnl;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Label installed_lbl;
        private Notification messages;
        public System.Windows.Forms.PictureBox ToolPanel_PicBox;
        public System.Windows.Forms.PictureBox DownloadPicture;
    }
}
