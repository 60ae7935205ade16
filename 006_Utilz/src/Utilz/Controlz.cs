using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Utilz
{
    /// <summary>
    /// Control helpers: input box, bitmap loading, hints, covering a control while it is rebuilt, DPI scaling.
    /// </summary>
    public static class Controlz
    {
        private static readonly Dictionary<Control, PictureBox> covers = new Dictionary<Control, PictureBox>();

        /// <summary>
        /// Small dialog asking for one text. <paramref name="value"/> is shown and, on OK, set to the text typed.
        /// <paramref name="requireText"/>: OK is only possible with a non blank text.
        /// <paramref name="passwordChar"/>: the typed text is masked.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value, bool requireText, bool passwordChar = false)
        {
            using (Form form = new Form())
            using (Label label = new Label())
            using (TextBox textBox = new TextBox())
            using (Button buttonOk = new Button())
            using (Button buttonCancel = new Button())
            {
                form.Text = title;
                label.Text = promptText;
                textBox.Text = value ?? "";
                if (passwordChar) textBox.UseSystemPasswordChar = true;

                buttonOk.Text = "OK";
                buttonCancel.Text = "Annuller";
                buttonOk.DialogResult = DialogResult.OK;
                buttonCancel.DialogResult = DialogResult.Cancel;

                label.SetBounds(9, 12, 372, 13);
                label.AutoSize = true;
                textBox.SetBounds(12, 32, 372, 20);
                textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
                buttonOk.SetBounds(228, 68, 75, 23);
                buttonCancel.SetBounds(309, 68, 75, 23);
                buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                if (requireText)
                {
                    buttonOk.Enabled = textBox.Text.Trim() != "";
                    textBox.TextChanged += (s, e) => buttonOk.Enabled = textBox.Text.Trim() != "";
                }

                form.ClientSize = new Size(396, 103);
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
                form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult dialogResult = form.ShowDialog();
                if (dialogResult == DialogResult.OK)
                    value = textBox.Text;
                return dialogResult;
            }
        }

        /// <summary>
        /// Loads a bitmap without keeping the file locked. Throws if the file is missing or no image.
        /// </summary>
        public static Bitmap LoadBitmap(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (Image img = Image.FromStream(fs))
            {
                return new Bitmap(img);
            }
        }

        public static void SetControlHint(ToolTip toolTip, Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        /// <summary>
        /// Lays a picture of the control over it, so the rebuild under it is not seen. <see cref="CoverRemove"/> takes it away.
        /// </summary>
        public static void CoverControl(Control control)
        {
            if (covers.ContainsKey(control)) return;
            if (control.Width <= 0 || control.Height <= 0) return;

            Bitmap bmp = new Bitmap(control.Width, control.Height);
            try
            {
                control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
            }
            catch (Exception)
            {
                //Drawing not possible (not shown yet): the cover is then the back color
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(control.BackColor);
            }

            //Laid inside the control, so it works for any container (a TabPage's parent takes only TabPages)
            PictureBox cover = new PictureBox
            {
                Image = bmp,
                Dock = DockStyle.Fill
            };
            covers.Add(control, cover);
            control.Controls.Add(cover);
            cover.BringToFront();
            cover.Refresh();
        }

        public static void CoverRemove(Control control)
        {
            PictureBox cover;
            if (!covers.TryGetValue(control, out cover)) return;
            covers.Remove(control);
            cover.Parent?.Controls.Remove(cover);
            cover.Image?.Dispose();
            cover.Dispose();
        }

        /// <summary>
        /// Scales bounds from 96 dpi to the screen's dpi
        /// </summary>
        public static Rectangle GetBoundsScale(Rectangle bounds)
        {
            float scaleX = 1f, scaleY = 1f;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    scaleX = g.DpiX / 96f;
                    scaleY = g.DpiY / 96f;
                }
            }
            catch (Exception)
            {
                //No screen: no scaling
            }
            return new Rectangle((int)Math.Round(bounds.X * scaleX), (int)Math.Round(bounds.Y * scaleY),
                                 (int)Math.Round(bounds.Width * scaleX), (int)Math.Round(bounds.Height * scaleY));
        }
    }
}
