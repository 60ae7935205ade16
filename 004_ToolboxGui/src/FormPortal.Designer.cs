namespace ToolboxGui
{
    partial class FormPortal
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Web.WebView2.WinForms.WebView2 webBrowserPortal;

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
            this.webBrowserPortal = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.SuspendLayout();
            // 
            // webBrowserPortal
            // 
            this.webBrowserPortal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserPortal.Location = new System.Drawing.Point(0, 0);
            this.webBrowserPortal.Name = "webBrowserPortal";
            this.webBrowserPortal.Size = new System.Drawing.Size(1024, 700);
            this.webBrowserPortal.TabIndex = 0;
            // 
            // FormPortal
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.webBrowserPortal);
            this.Name = "FormPortal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Portal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPortal_FormClosing);
            this.Shown += new System.EventHandler(this.FormPortal_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
