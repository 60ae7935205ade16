/*
 * Tests QuickMenus, ToolPanelSlider and the message badge on tool tiles against a temp toolbox
 * root made per test. Only the quickMenus folder is created up front. MakeTool writes installed
 * tools with manifests through ToolsXMLReader. Mouse input is simulated by invoking Control's
 * protected OnMouseDown or OnClick through reflection. Dispose restores toolboxPath and deletes
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Toolbox;
using TP;
using Xunit;

namespace Tests
{
    /// <summary>TP: the quick-menu files, the tool sliders and a tool's messages (jobs 2, 7, 11, 15).</summary>
    [Collection("ToolBoxData")]
    public class TPTests : IDisposable
    {
        private readonly string oldPath = ToolBoxFolders.toolboxPath;
        private readonly string dir;

        public TPTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "tp" + Path.GetRandomFileName());
            // The trailing separator is needed because the folder properties are built on this
            // root by concatenation.
            ToolBoxFolders.toolboxPath = dir + Path.DirectorySeparatorChar;
            // Made at start by InitToolboxInfo(..., readSettings: true).
            Directory.CreateDirectory(ToolBoxFolders.quickMenus);
        }

        public void Dispose()
        {
            ToolBoxFolders.toolboxPath = oldPath;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the tool folder without a trailing separator, so callers can append ToolFolders
        /// paths to it.
        /// </summary>
        private static string MakeTool(string name, string guid)
        {
            string root = ToolBoxFolders.installedTools + name;
            Directory.CreateDirectory(root + ToolFolders.xml);
            File.WriteAllText(root + "\\" + name + ".exe", "1.0");
            var tool = new ToolInfo { toolName = name, toolGUID = guid, version = "1.0", toolType = "Beregning", Free = true, nativeTool = true, executeFile = name + ".exe", rootFolder = root + "\\" };
            new ToolsXMLReader().writeToolXML(tool, root + ToolFile.xmlfile);
            return root;
        }

        private static string Menu(string name) => ToolBoxFolders.quickMenus + name + ".qmenu";

        /// <summary>
        /// OnMouseDown is protected, so it is reached by reflection. The point 5,5 lies inside the
        /// control, and clicks sets the click count.
        /// </summary>
        private static void MouseDown(Control control, MouseButtons button, int clicks) =>
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, clicks, 5, 5, 0) });

        [Fact]
        public void QuickMenusWritesInstalledMenuAndLoadsSavesAndEditsMenuFiles()
        {
            MakeTool("Alpha", "a-1");
            MakeTool("Beta", "b-1");
            var slider = new ToolPanelSlider();

            // Constructing QuickMenus is expected to write the Installed menu with each installed
            // GUID and register it in QuickMenusList.
            var menus = new QuickMenus(ref slider);

            Assert.Equal(new[] { "a-1", "b-1" }, File.ReadAllLines(Menu("Installed")).Where(l => l != ""));
            Assert.Contains("Installed", menus.QuickMenusList);

            // A menu file with an unknown GUID and a setting line: both are dropped.
            File.WriteAllLines(Menu("Mine"), new[] { "b-1", "ukendt-guid", "Navn=Mine", "a-1" });
            // Loading keeps the file's order, Beta before Alpha, and hands the same list instance
            // to the slider.
            Assert.True(menus.LoadMenuFil("Mine"));
            Assert.Equal(new[] { "Beta", "Alpha" }, menus.QuickMenuToolList.Select(t => t.toolName));
            Assert.Same(menus.QuickMenuToolList, slider.ToolsList);

            // SaveMenuFil writes the list under the new name and makes it the current file, which
            // the later add and remove calls edit.
            menus.SaveMenuFil("Kopi");
            Assert.Equal("Kopi", menus.menufil);
            Assert.Equal(new[] { "b-1", "a-1" }, File.ReadAllLines(Menu("Kopi")).Where(l => l != ""));

            menus.fjernToolFraListeFil("b-1");
            Assert.Equal(new[] { "a-1" }, File.ReadAllLines(Menu("Kopi")).Where(l => l != ""));
            menus.TilføjToolTilListeFil("b-1");
            // Adding a GUID that is already present is expected to leave a single line.
            menus.TilføjToolTilListeFil("b-1");
            Assert.Equal(new[] { "a-1", "b-1" }, File.ReadAllLines(Menu("Kopi")).Where(l => l != ""));

            // A missing file returns false and empties the current list.
            Assert.False(menus.LoadMenuFil("Findes ikke"));
            Assert.Empty(menus.QuickMenuToolList);
        }

        [Fact]
        public void SliderMakesOnePanelPerToolAndRaisesClickAndDoubleClickWithTheTool()
        {
            var tools = new List<ToolInfo> { new ToolInfo { toolGUID = "a-1", toolName = "Alpha" }, new ToolInfo { toolGUID = "b-1", toolName = "Beta" } };
            // ToolsList is set before init. init builds one ToolPanel per tool, named by its GUID.
            var slider = new ToolPanelSlider { ToolsList = tools };
            ToolInfo clicked = null, started = null;
            slider.toolPanelSliderClickedEvent += (s, e) => clicked = e.toolInfo;
            slider.toolPanelSliderDoubleClickedEvent += (s, e) => started = e.toolInfo;

            slider.init();

            List<ToolPanel> panels = slider.flowLayout_pnl.Controls.Cast<ToolPanel>().ToList();
            Assert.Equal(new[] { "a-1", "b-1" }, panels.Select(p => p.Name));
            Assert.Equal("Beta", panels[1].ToolPanel_lbl.Text);

            // One right click raises the click event with Beta and selects it at index 1.
            MouseDown(panels[1].ToolPanel_PicBox, MouseButtons.Right, 1);
            Assert.Same(tools[1], clicked);
            Assert.Same(tools[1], slider.SelectedTool);
            Assert.Equal(1, slider.ToolPanelIndex);

            // A click count of 2 in the event args is treated as a double-click and raises the
            // double-click event.
            MouseDown(panels[0].ToolPanel_PicBox, MouseButtons.Left, 2);
            Assert.Same(tools[0], started);

            // A rebuild with fewer tools drops the selection of a tool that is gone.
            slider.ToolsList = new List<ToolInfo> { tools[0] };
            // Rebuilding with only Alpha is expected to clear the selection of Beta and dispose
            // the old panels instead of reusing them.
            slider.init();
            Assert.Single(slider.flowLayout_pnl.Controls);
            Assert.Null(slider.SelectedTool);
            Assert.True(panels.All(p => p.IsDisposed)); // the earlier tiles are disposed
        }

        [Fact]
        public void PanelShowsUnreadMessagesAndTheMessageFormListsThemAndMarksOneRead()
        {
            // MakeTool returns the folder without a separator, so notificationMessages is appended
            // directly.
            string messages = MakeTool("Alpha", "a-1") + ToolFolders.notificationMessages;
            Directory.CreateDirectory(messages);
            Directory.CreateDirectory(ToolBoxFolders.installedTools + "Alpha" + ToolFolders.notificationUpdates);
            var writer = new ToolsXMLReader();
            // Each message records its own file path, so a read flag set later can be saved back
            // to that file.
            void Write(string folder, string file, string type, string text, bool read, int day) =>
                writer.writeMessageXML(new ToolMessage { xmlMessagePath = folder + file, message = text, type = type, check = read, date = new DateTime(2024, 1, day), toolGUID = "a-1" }, folder + file);
            // Two unread messages, one already read, and an Update notification kept in a separate
            // folder.
            Write(messages, "m1.xml", "Message", "Første", false, 1);
            Write(messages, "m2.xml", "Message", "Anden", false, 2);
            Write(messages, "m3.xml", "Message", "Læst", true, 3);
            Write(ToolBoxFolders.installedTools + "Alpha" + ToolFolders.notificationUpdates, "u1.xml", "Update", "Ny version", false, 4);
            // Loads ToolsInstalled together with the notifications read from these folders.
            Toolboxen.InitToolboxInfo("", "", true, false);

            using (var window = new Form())
            {
                var slider = new ToolPanelSlider { notificationOn = true, ToolsList = Toolboxen.ToolsInstalled };
                window.Controls.Add(slider);
                // The slider is hosted in a shown form so its panels and badge get handles and
                // report Visible as true.
                window.Show();
                slider.init();
                ToolInfo changed = null;
                slider.toolPanelSliderNotificationUpdateEvent += (s, e) => changed = e.toolInfo;

                var panel = (ToolPanel)slider.flowLayout_pnl.Controls[0];
                // Found by control name anywhere under the panel.
                var badge = (Notification)panel.Controls.Find("messages", true).Single();
                Assert.True(badge.Visible);
                // Counts only the two unread Message notifications; the read message and the
                // Update are left out.
                Assert.Equal("Du har 2 ulæste beskeder. Klik for at læse!", badge.toolTip);

                // The badge's click opens the message form as a dialog: read the list, pick the first message, close.
                var listed = new List<string>();
                // The badge opens the message form modally, so the test inspects it from a timer
                // tick inside that modal loop. The timer stops on the first find, so the form is
                // handled once.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form form = Application.OpenForms.OfType<ShowMessageForm>().FirstOrDefault();
                        if (form == null) return;
                        timer.Stop();
                        var list = (ListView)form.Controls.Find("messages_lv", true).Single();
                        // Column 1 of each row holds the message text. All three messages are
                        // listed, the read one included, in the order m1, m2, m3.
                        listed.AddRange(list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                        // Selecting the first row is expected to mark that message read. Closing
                        // the form then raises the slider's notification-update event.
                        list.Items[0].Selected = true;
                        form.Close();
                    };
                    timer.Start();
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(badge.notificationPictureBox, new object[] { EventArgs.Empty });
                }

                Assert.Equal(new[] { "Første", "Anden", "Læst" }, listed);
                Assert.Same(Toolboxen.ToolsInstalled[0], changed);
                Assert.True(writer.readMessageXML(messages + "m1.xml").check);
                Assert.False(writer.readMessageXML(messages + "m2.xml").check);
                // One unread message remains in memory, matching the files on disk.
                Assert.Equal(1, Toolboxen.ToolsInstalled[0].Notifications.Count(n => n.type == "Message" && !n.check));
            }
        }
    }
}
