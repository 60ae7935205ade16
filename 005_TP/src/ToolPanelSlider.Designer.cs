namespace TP
{
    partial class ToolPanelSlider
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayout_pnl = new System.Windows.Forms.FlowLayoutPanel();
            this.scrollbar_pnl = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayout_pnl
            // 
            this.flowLayout_pnl.AutoScroll = true;
            this.flowLayout_pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayout_pnl.Location = new System.Drawing.Point(0, 0);
            this.flowLayout_pnl.Name = "flowLayout_pnl";
            this.flowLayout_pnl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.flowLayout_pnl.Size = new System.Drawing.Size(425, 182);
            this.flowLayout_pnl.TabIndex = 0;
            this.flowLayout_pnl.WrapContents = false;
            this.flowLayout_pnl.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayout_pnl_Scroll);
            this.flowLayout_pnl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.flowLayout_pnl_PreviewKeyDown);
            // 
            // scrollbar_pnl
            // 
            this.scrollbar_pnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scrollbar_pnl.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.scrollbar_pnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scrollbar_pnl.Location = new System.Drawing.Point(0, 182);
            this.scrollbar_pnl.Name = "scrollbar_pnl";
            this.scrollbar_pnl.Size = new System.Drawing.Size(425, 2);
            this.scrollbar_pnl.TabIndex = 1;
            this.scrollbar_pnl.Visible = false;
            // 
            // ToolPanelSlider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.flowLayout_pnl);
            this.Controls.Add(this.scrollbar_pnl);
            this.Name = "ToolPanelSlider";
            this.Size = new System.Drawing.Size(425, 184);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel scrollbar_pnl;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.FlowLayoutPanel flowLayout_pnl;
    }
}
