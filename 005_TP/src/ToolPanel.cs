/*
 * A WinForms user control that shows one tool as a tile: a picture, a name label, an optional
 * "Installed" badge, a download overlay and message and update badges. The constructor builds all
 * of this from a ToolInfo, choosing the image by height and filling the notification lists once.
 * Mouse handlers invert the label colours on hover, start a drag-and-drop carrying the control's
 * Name, and turn presses on the picture into ToolPanel events. Each event carries the tool and
 * this panel in a ToolBoxEventArgs. Enter and Leave swap the border style, and the message dialog
 * reads the lists the constructor filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Toolbox;
using Utilz;
using System.Reflection;
using System.Linq;
using TP.Properties;


namespace TP
{
    public partial class ToolPanel : UserControl
    {
        /// <summary>
        /// Each event is raised only through its matching On... method, which does nothing when no
        /// handler is attached.
        /// </summary>
        public event ToolPanelEvent ToolPanelClickedEvent;
        public event ToolPanelEvent ToolPanelMouseEnterEvent;
        public event ToolPanelEvent ToolPanelDoubleClickedEvent;

        public event ToolPanelEvent ToolPanelUpdateClickedEvent;
        public event ToolPanelEvent ToolPanelNotificationChangedEvent;

        /// <summary>
        /// Border saved by ToolPanel_Enter and put back by ToolPanel_Leave.
        /// </summary>
        private BorderStyle BorderStyleOriginal = BorderStyle.FixedSingle;
        /// <summary>
        /// These two colours are overwritten by SetMouseEnter before SetMoueseLeave reads them, so
        /// their starting values are only used if a leave arrives before any enter.
        /// </summary>
        private Color labelBackColor = Color.AliceBlue;
        private Color labelForeColor = Color.AliceBlue;

        private ToolInfo _tool { get; set; }
        public ToolInfo tool
        {
            get { return _tool; }
            set { _tool = value; ;}
        }
        /// <summary>
        /// The constructor reads its own parameter of the same name, not this property, so setting
        /// this property has no effect on an already built panel.
        /// </summary>
        public bool notificationOn { get; set; }

        public bool toolTipOn { get; set; }

        /// <summary>
        /// A new form is made for each showNotificationMessages call and disposed when its dialog
        /// closes.
        /// </summary>
        private ShowMessageForm selectionListForm;
        /// <summary>
        /// Filled only in the constructor's notification branch: every "Message" notification, and
        /// the subset whose check is false, both sorted by date ascending.
        /// </summary>
        private List<ToolMessage> messageListAll { get; set; }
        private List<ToolMessage> messageListUnread { get; set; }

        private List<ToolMessage> updateList { get; set; }

        private BorderStyle BorderStyleFocus = BorderStyle.FixedSingle;

        /// <summary>
        /// Gives an empty ToolInfo with no image loading, notifications or tooltips.
        /// </summary>
        public ToolPanel()
        {
            InitializeComponent();
            _tool = new ToolInfo();
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The size defaults of 148 match the designer size.
        /// </summary>
        public ToolPanel(ToolInfo tool, bool notificationOn, bool _toolTipOn, int TPheight = 148, int TPwidth = 148)
        {
            InitializeComponent();

            try
            {
                _tool = tool;
                toolTipOn = _toolTipOn;
                Height = TPheight;
                Width = TPwidth;

                // Runs after Height and Width are set, so the scaling starts from the requested
                // size rather than the designer size.
                this.Bounds = Controlz.GetBoundsScale(this.Bounds);

                string imagePath = "";
                // Any height above 105 takes imageLarge: 148 picks the large image, 100 the small
                // one. The path is plain string concatenation, so any separators must already be
                // in rootFolder, ToolFolders.images or the file name.
                if (TPheight > 105)
                {
                    imagePath = _tool.rootFolder + ToolFolders.images + _tool.imageLarge;
                }
                else
                {
                    imagePath = _tool.rootFolder + ToolFolders.images + _tool.imageSmall;
                }
                // When the file is missing, the picture box keeps the designer's Edge resource
                // image.
                if (File.Exists(imagePath))
                    ToolPanel_PicBox.Image = Controlz.LoadBitmap(imagePath);

                installed_lbl.Visible = false;

                if (_tool.installed)
                {
                    installed_lbl.Text = "Installed";
                    installed_lbl.Visible = true;
                }
                if (_tool.nativeTool)
                {
                    // Reparenting the overlay into the picture box and filling it makes it cover
                    // the tool image once SetIconImage shows it.
                    DownloadPicture.Parent = ToolPanel_PicBox;
                    DownloadPicture.Dock = DockStyle.Fill;
                    DownloadPicture.Visible = false;
                }
                // notification stuff
                if (notificationOn && tool.Notifications != null && tool.Notifications.Count > 0)
                {
                    // Making the picture box the parent lets the badges' transparent backgrounds
                    // show the tool image beneath them.
                    messages.Parent = ToolPanel_PicBox;
                    updates.Parent = ToolPanel_PicBox;

                    messages.Visible = true;
                    updates.Visible = true;

                    // Only the exact type strings "Message" and "Update" are picked up;
                    // notifications of any other type appear in neither list.
                    messageListAll = tool.Notifications.Where(x => x.type == "Message").OrderBy(x => x.date).ToList();
                    messageListUnread = messageListAll.Where(x => x.check == false).OrderBy(x => x.date).ToList();
                    updateList = tool.Notifications.Where(x => x.type == "Update").OrderBy(x => x.date).ToList();

                    // Each badge gets its own fresh set of bitmaps, because
                    // retrieveNotificationIcons builds new ones on every call.
                    messages.init(messageListUnread, retrieveNotificationIcons());
                    updates.init(updateList, retrieveNotificationIcons());
                    messages.notificationPictureBox.Click += MessageNotification_click;
                    // The designer already wires the updates control's own Click, so clicks on its
                    // outer area and on its inner picture box both end in OnToolPanelUpdateClick.
                    updates.notificationPictureBox.Click += UpdateNotification_click;
                    // Plural wording is used only when the count is above 1: 3 unread messages get
                    // the plural text, while 1 or 0 get the singular.
                    messages.toolTip = "Du har " + messageListUnread.Count.ToString() + (messageListUnread.Count > 1 ? " ulæste beskeder." : " ulæst besked.") + " Klik for at læse!";
                    updates.toolTip = "Du har " + updateList.Count.ToString() + (updateList.Count > 1 ? " opdateringer." : " opdatering.") + " Klik for at installere!";
                }
                else
                {
                    // Only the message badge is changed here; the update badge keeps the
                    // designer's hidden state.
                    messages.Visible = false;
                    messages.Enabled = false;

                }
                ToolPanel_lbl.Text = tool.toolName;
                // The tooltip title is set whether or not toolTipOn is true; the texts below are
                // set only when it is.
                toolTip1.ToolTipTitle = tool.toolName;

                if (toolTipOn)
                {

                    toolTip1.SetToolTip(this.messages, "klik for at læse beskeder");
                    toolTip1.SetToolTip(this.updates, "klik for at opdaterer");
                    toolTip1.SetToolTip(ToolPanel_PicBox, "Db-klik for at starte");
                    toolTip1.SetToolTip(ToolPanel_lbl, "Hold museknappen nede for at trække");
                    toolTip1.SetToolTip(upper_pnl, "Hold museknappen nede for at trække");

                }

                this.Refresh();
            }
            catch (Exception e)
            {
                // The exception is logged and then rethrown, so the code creating the panel still
                // sees the failure.
                c_.Log_Exception("Exception in ToolPanel class: ", e, "");
                throw e;
            }
        }
        #region Events-------------------------------------------

        /// <summary>
        /// Single clicks, both left and right, come here from ToolPanel_PicBox_MouseDown.
        /// </summary>
        protected virtual void OnToolPanelClick()
        {
            if (ToolPanelClickedEvent != null)
            {
                var ev = new ToolBoxEventArgs();
                ev.toolInfo = tool;
                ev.toolPanel = this;

                ToolPanelClickedEvent(this, ev);
            }
        }
        
        protected virtual void OnToolPanelDoubleClick()
        {
            if (ToolPanelDoubleClickedEvent != null)
            {
                var ev = new ToolBoxEventArgs();
                ev.toolInfo = tool;
                ev.toolPanel = this;

                ToolPanelDoubleClickedEvent(this, ev);
            }
        }


        protected virtual void OnToolPanelUpdateClick()
        {
            if (ToolPanelUpdateClickedEvent != null)
            {
                var ev = new ToolBoxEventArgs();
                ev.toolInfo = tool;
                ev.toolPanel = this;

                ToolPanelUpdateClickedEvent(this, ev);
            }
        }

        /// <summary>
        /// Raised after the message dialog closes, so listeners can refresh state the dialog may
        /// have changed.
        /// </summary>
        protected virtual void OnToolPanelNotificationChanged()
        {
            if (ToolPanelNotificationChangedEvent != null)
            {
                var ev = new ToolBoxEventArgs();
                ev.toolInfo = tool;
                ev.toolPanel = this;

                ToolPanelNotificationChangedEvent(this, ev);
            }
        }


        protected virtual void OnToolPanelMouseEnter()
        {
            if (ToolPanelMouseEnterEvent != null)
            {
                var ev = new ToolBoxEventArgs();
                ev.toolInfo = tool;
                ev.toolPanel = this;

                ToolPanelMouseEnterEvent(this, ev);
            }
        }
        #endregion  Events-------------------------------------

        #region Notification -------------------------
        /// <summary>
        /// Returns ten new Bitmap copies in the order Droplet01 to Droplet10, and the caller owns
        /// them.
        /// </summary>
        private List<Image> retrieveNotificationIcons()
        {
            List<Image> iconList = new List<Image>();

            Bitmap b1 = new Bitmap(global::TP.Properties.Resources.Droplet01);
            Bitmap b2 = new Bitmap(global::TP.Properties.Resources.Droplet02);
            Bitmap b3 = new Bitmap(global::TP.Properties.Resources.Droplet03);
            Bitmap b4 = new Bitmap(global::TP.Properties.Resources.Droplet04);
            Bitmap b5 = new Bitmap(global::TP.Properties.Resources.Droplet05);
            Bitmap b6 = new Bitmap(global::TP.Properties.Resources.Droplet06);
            Bitmap b7 = new Bitmap(global::TP.Properties.Resources.Droplet07);
            Bitmap b8 = new Bitmap(global::TP.Properties.Resources.Droplet08);
            Bitmap b9 = new Bitmap(global::TP.Properties.Resources.Droplet09);
            Bitmap b10 = new Bitmap(global::TP.Properties.Resources.Droplet10);

            iconList.Add(b1);
            iconList.Add(b2);
            iconList.Add(b3);
            iconList.Add(b4);
            iconList.Add(b5);
            iconList.Add(b6);
            iconList.Add(b7);
            iconList.Add(b8);
            iconList.Add(b9);
            iconList.Add(b10);

            return iconList;

        }
        private void getRessources()
        {
            // Shows one message box for each manifest resource name in the entry assembly.
            String[] resources = Assembly.GetEntryAssembly().GetManifestResourceNames();

            foreach (String resource in resources)
            {

                MessageBox.Show(resource);
            }
        }
        /// <summary>
        /// The check uses the tool's notifications, but the dialog is filled from messageListAll,
        /// so it relies on the constructor's notification branch having run. It shows read and
        /// unread messages alike.
        /// </summary>
        public void showNotificationMessages()
        {
            if (_tool.Notifications != null && _tool.Notifications.Count > 0)
            {
                selectionListForm = new ShowMessageForm();
                selectionListForm.Init(messageListAll, false);

                int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
                int mouseX = MousePosition.X;
                int mouseY = MousePosition.Y;

                // The dialog opens at the mouse, pulled back only to the right or bottom edge of
                // the primary screen's working area. For example, with a width of 1920, a form 400
                // wide and the mouse at x 1700, x becomes 1520.
                if (selectionListForm.Width + mouseX > screenWidth)
                {
                    mouseX = screenWidth - selectionListForm.Width;
                }
                if (selectionListForm.Height + mouseY > screenHeight)
                {
                    mouseY = screenHeight - selectionListForm.Height;
                }
                selectionListForm.SetDesktopLocation(mouseX, mouseY);


                // ShowDialog blocks until the form closes, so the dispose and the change event run
                // only afterwards.
                selectionListForm.ShowDialog();
                selectionListForm.Dispose();
                OnToolPanelNotificationChanged();
            }
            else
            {
                c_.Info("I", "Der findes ingen beskeder", _tool.toolName);
            }
        }
        public void MessageNotification_click(object sender, EventArgs e)
        {
            showNotificationMessages();
        }
        public void UpdateNotification_click(object sender, EventArgs e)
        {
            OnToolPanelUpdateClick();
        }
        #endregion Notification-------------------------

        #region Methode ------------------------------
        private void ToolPanel_PicBox_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// An empty string hides the overlay and disposes its image, then falls through to the
        /// File.Exists check, which hides it again. An existing file replaces the image and
        /// disposes the old one only after the new one is assigned. Any other path hides the
        /// overlay.
        /// </summary>
        public void SetIconImage(String ImageFile, PictureBoxSizeMode _SizeMode)
        {
            if (ImageFile == "")
            {
                this.DownloadPicture.Visible = false;
                if (this.DownloadPicture.Image != null)
                    this.DownloadPicture.Image.Dispose();
            }

            if (File.Exists(ImageFile))
            {
                this.DownloadPicture.SizeMode = _SizeMode;
                Image oldImage = this.DownloadPicture.Image;
                this.DownloadPicture.Image = Controlz.LoadBitmap(ImageFile);
                oldImage?.Dispose();
                this.Invalidate(true);
                this.DownloadPicture.Visible = true;
            }
            else
                this.DownloadPicture.Visible = false;
        }
        /// <summary>
        /// Saves the label's current colours, then swaps them, which inverts the label until
        /// SetMoueseLeave restores the saved pair.
        /// </summary>
        private void SetMouseEnter()
        {
            labelBackColor = ToolPanel_lbl.BackColor;
            labelForeColor = ToolPanel_lbl.ForeColor;
            ToolPanel_lbl.BackColor = this.labelForeColor;
            ToolPanel_lbl.ForeColor = this.labelBackColor;
        }
        private void SetMoueseLeave()
        {
            ToolPanel_lbl.BackColor = this.labelBackColor;
            ToolPanel_lbl.ForeColor = this.labelForeColor;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Shared by the label and the upper panel: a single left press starts a copy drag whose
        /// data is this control's Name string.
        /// </summary>
        private void ToolPanel_lbl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                this.DoDragDrop(this.Name, DragDropEffects.Copy);
            }
        }
        /// <summary>
        /// Also wired to the lower panel and the label, so hovering anywhere on the tile inverts
        /// the label and raises ToolPanelMouseEnterEvent.
        /// </summary>
        private void upper_pnl_MouseEnter(object sender, EventArgs e)
        {
            SetMouseEnter();
            OnToolPanelMouseEnter();
        }
        private void upper_pnl_MouseLeave(object sender, EventArgs e)
        {
            SetMoueseLeave();
        }
        /// <summary>
        /// Clicks counts presses: 2 raises the double-click event. A single left press raises the
        /// click event and then starts a drag. A single right press raises only the click event.
        /// Any other single press starts a drag with no allowed effect.
        /// </summary>
        private void ToolPanel_PicBox_MouseDown(object sender, MouseEventArgs e)
        {

            switch (e.Clicks)
            {
                case 2:
                    OnToolPanelDoubleClick();
                    break;
                case 1:
                    if (e.Button == MouseButtons.Right)
                    {
                        OnToolPanelClick();
                    }
                    else if (e.Button == MouseButtons.Left)
                    {
                        OnToolPanelClick();
                        // DoDragDrop blocks until the drag ends, so the click event must be raised
                        // before it.
                        this.DoDragDrop(this.Name, DragDropEffects.Copy);
                    }
                    else
                    {
                        this.DoDragDrop(this.Name, DragDropEffects.None);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The hand cursor is set only over the picture; SetMoueseLeave resets it to Default.
        /// </summary>
        private void ToolPanel_PicBox_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
            SetMouseEnter();
            OnToolPanelMouseEnter();

        }
        private void ToolPanel_PicBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }
        private void ToolPanel_PicBox_MouseLeave(object sender, EventArgs e)
        {
            SetMoueseLeave();
        }
        private void ToolPanel_lbl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        private void ToolPanel_KeyUp(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// The current border is saved only when it differs from the focus style, so a repeated
        /// Enter cannot overwrite the saved style with the focus style.
        /// </summary>
        private void ToolPanel_Enter(object sender, EventArgs e)
        {
            if (BorderStyleFocus != BorderStyle)
            {
                BorderStyleOriginal = BorderStyle;
            }
            BorderStyle = BorderStyleFocus;
            Invalidate();
        }

        private void ToolPanel_Leave(object sender, EventArgs e)
        {
            BorderStyle = BorderStyleOriginal;
            Invalidate();
        }

        private void ToolPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Write-only. true drops the background colour and both border styles; false applies
        /// ActiveCaption, Fixed3D and OutsetPartial, which differ from the designer's FixedSingle
        /// and InsetDouble.
        /// </summary>
        public bool transparentPanel
        {
            set
            {
                if (value == true)
                {
                    ToolPanel_BblLOPnl.BackColor = Color.Transparent;
                    BorderStyle = BorderStyle.None;
                    ToolPanel_BblLOPnl.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;

                }
                else
                {
                    ToolPanel_BblLOPnl.BackColor = SystemColors.ActiveCaption ;
                    BorderStyle = BorderStyle.Fixed3D;
                    ToolPanel_BblLOPnl.CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetPartial;
                }


            }

        }
        #endregion
    }
}
