namespace TP
{
    partial class ToolPanelComponent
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
            this.LowerPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.Install_btn = new System.Windows.Forms.Button();
            this.toolPanelSlider = new TP.ToolPanelSlider();
            this.UpperPanel = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.LowerPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.UpperPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LowerPanel
            // 
            this.LowerPanel.Controls.Add(this.buttonPanel);
            this.LowerPanel.Controls.Add(this.toolPanelSlider);
            this.LowerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LowerPanel.Location = new System.Drawing.Point(0, 301);
            this.LowerPanel.Name = "LowerPanel";
            this.LowerPanel.Size = new System.Drawing.Size(618, 237);
            this.LowerPanel.TabIndex = 2;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.buttonPanel.Controls.Add(this.button2);
            this.buttonPanel.Controls.Add(this.Install_btn);
            this.buttonPanel.Location = new System.Drawing.Point(1, 13);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(5);
            this.buttonPanel.Size = new System.Drawing.Size(613, 33);
            this.buttonPanel.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(89, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Trial";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // Install_btn
            // 
            this.Install_btn.Location = new System.Drawing.Point(8, 4);
            this.Install_btn.Name = "Install_btn";
            this.Install_btn.Size = new System.Drawing.Size(75, 23);
            this.Install_btn.TabIndex = 0;
            this.Install_btn.Text = "Installér";
            this.Install_btn.UseVisualStyleBackColor = true;
            this.Install_btn.Click += new System.EventHandler(this.Install_btn_Click);
            // 
            // toolPanelSlider
            // 
            this.toolPanelSlider.AutoScroll = true;
            this.toolPanelSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolPanelSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolPanelSlider.Location = new System.Drawing.Point(0, 56);
            this.toolPanelSlider.Name = "toolPanelSlider";
            this.toolPanelSlider.Size = new System.Drawing.Size(618, 181);
            this.toolPanelSlider.TabIndex = 0;
            this.toolPanelSlider.vertical = false;
            // 
            // UpperPanel
            // 
            this.UpperPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UpperPanel.Controls.Add(this.webBrowser);
            this.UpperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpperPanel.Location = new System.Drawing.Point(0, 0);
            this.UpperPanel.Name = "UpperPanel";
            this.UpperPanel.Size = new System.Drawing.Size(618, 301);
            this.UpperPanel.TabIndex = 3;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(616, 299);
            this.webBrowser.TabIndex = 0;
            // 
            // ToolPanelComponent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.UpperPanel);
            this.Controls.Add(this.LowerPanel);
            this.Name = "ToolPanelComponent";
            this.Size = new System.Drawing.Size(618, 538);
            this.LowerPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.UpperPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel LowerPanel;
        private ToolPanelSlider toolPanelSlider;
        private System.Windows.Forms.Panel UpperPanel;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button Install_btn;
    }
}
