using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Toolbox;

namespace TP
{
    /// <summary>
    /// The droplet badge on a ToolPanel: shows how many messages or updates a list holds, cycling
    /// through the droplet images it is given. Hidden when the list is empty.
    /// </summary>
    public partial class Notification : UserControl
    {
        private List<ToolMessage> notificationList = new List<ToolMessage>();
        private List<Image> icons = new List<Image>();
        private int iconIndex = 0;
        private string _toolTip = "";

        public string toolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                toolTip1.SetToolTip(notificationPictureBox, _toolTip);
            }
        }

        public Notification()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the notifications to count and the animation frames; the control owns the images
        /// and disposes them with itself.
        /// </summary>
        public void init(List<ToolMessage> list, List<Image> _icons)
        {
            animation_timer.Stop();
            notificationList = list;
            icons = _icons;
            iconIndex = 0;
            notificationPictureBox.Image = icons[0];

            bool show = notificationList.Count > 0;
            Visible = show;
            if (show)
                animation_timer.Start();
            notificationPictureBox.Invalidate();
        }

        private void animation_timer_Tick(object sender, EventArgs e)
        {
            // A panel taken off its slider (clear) is not disposed: the animation stops so it can go.
            if (FindForm() == null)
            {
                animation_timer.Stop();
                return;
            }
            iconIndex = (iconIndex + 1) % icons.Count;
            notificationPictureBox.Image = icons[iconIndex];
        }

        private void notificationPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (notificationList.Count == 0)
                return;

            string count = notificationList.Count > 99 ? "99" : notificationList.Count.ToString();
            using (Font font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, count, font, notificationPictureBox.ClientRectangle, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }
}
