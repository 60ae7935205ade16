namespace TP
{
    partial class Notification
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                animation_timer.Stop();
                notificationPictureBox.Image = null;
                foreach (System.Drawing.Image icon in icons)
                    icon.Dispose();
                icons.Clear();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notificationPictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.animation_timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.notificationPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // notificationPictureBox
            // 
            this.notificationPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.notificationPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.notificationPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationPictureBox.Image = global::TP.Properties.Resources.Droplet00;
            this.notificationPictureBox.Location = new System.Drawing.Point(0, 0);
            this.notificationPictureBox.Name = "notificationPictureBox";
            this.notificationPictureBox.Size = new System.Drawing.Size(24, 31);
            this.notificationPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.notificationPictureBox.TabIndex = 0;
            this.notificationPictureBox.TabStop = false;
            this.notificationPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.notificationPictureBox_Paint);
            // 
            // animation_timer
            // 
            this.animation_timer.Interval = 120;
            this.animation_timer.Tick += new System.EventHandler(this.animation_timer_Tick);
            // 
            // Notification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.notificationPictureBox);
            this.Name = "Notification";
            this.Size = new System.Drawing.Size(24, 31);
            ((System.ComponentModel.ISupportInitialize)(this.notificationPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.PictureBox notificationPictureBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer animation_timer;
    }
}
