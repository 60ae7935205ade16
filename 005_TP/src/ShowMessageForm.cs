using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Toolbox;
using Utilz;

namespace TP
{
    /// <summary>
    /// Lists a tool's messages in the order given, unread ones in bold. Selecting a message shows its
    /// text and marks it read (check = true), saved back to its message file, so the panel's
    /// unread count drops when the sliders are repainted.
    /// </summary>
    public partial class ShowMessageForm : Form
    {
        private List<ToolMessage> messageList = new List<ToolMessage>();

        public ShowMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list; with onlyUnread only the messages not yet read are listed.
        /// </summary>
        public void Init(List<ToolMessage> messages, bool onlyUnread)
        {
            messageList = (messages ?? new List<ToolMessage>()).Where(x => !onlyUnread || x.check == false).ToList();

            messages_lv.BeginUpdate();
            messages_lv.Items.Clear();
            foreach (ToolMessage msg in messageList)
            {
                ListViewItem item = new ListViewItem(msg.date.ToString("dd-MM-yyyy HH:mm"));
                item.SubItems.Add(firstLine(msg.message));
                item.Tag = msg;
                if (msg.check == false)
                    item.Font = new Font(messages_lv.Font, FontStyle.Bold);
                messages_lv.Items.Add(item);
            }
            messages_lv.EndUpdate();

            message_txt.Text = messageList.Count == 0 ? "Der findes ingen beskeder" : "";
        }

        private static string firstLine(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            return text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
        }

        private void markAsRead(ListViewItem item)
        {
            ToolMessage msg = (ToolMessage)item.Tag;
            message_txt.Text = msg.message;
            if (msg.check)
                return;

            msg.check = true;
            item.Font = messages_lv.Font;
            try
            {
                if (File.Exists(msg.xmlMessagePath))
                    new ToolsXMLReader().writeMessageXML(msg, msg.xmlMessagePath);
            }
            catch (Exception e)
            {
                c_.Log_Exception("Exception in ShowMessageForm: ", e, "");
            }
        }

        private void messages_lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (messages_lv.SelectedItems.Count > 0)
                markAsRead(messages_lv.SelectedItems[0]);
        }

        private void luk_btn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
