/*
 * Drives the MainGUI window in this process without showing it. Before each test,
 * ToolBoxFolders.toolboxPath points at a fresh temp folder holding copies of the shipped images
 * and start page. MakeTool writes tool folders with manifests, Start builds the window, and Field
 * and Call reach its private controls and handlers by reflection. Answer replies to modal boxes
 * from a WinForms timer while a handler runs, and Pump spins the message loop until a condition
 * holds. Dispose restores the public static ToolboxSettings fields, the toolbox path and the
 * portal credentials, then deletes the temp tree, so later tests in the ToolBoxData collection
 * start from the earlier state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Toolbox;
using ToolboxGui;
using TP;
using Utilz.Controls;
using Xunit;

namespace Tests
{
    /// <summary>Toolboxen.exe: the main window as Program creates it (jobs 2, 5, 10, 11, 12, 19).</summary>
    [Collection("ToolBoxData")]
    public class GuiTests : IDisposable
    {
        /// <summary>
        /// Every public static field of ToolboxSettings, read once per type. The per-instance
        /// snapshot below and Dispose both walk this array by index, so element i of the snapshot
        /// always belongs to settings[i].
        /// </summary>
        private static readonly FieldInfo[] settings = typeof(ToolboxSettings).GetFields(BindingFlags.Public | BindingFlags.Static);
        /// <summary>
        /// Taken as each test instance is constructed, before any window exists, so Dispose can
        /// write back the values the test started with.
        /// </summary>
        private readonly object[] oldSettings = settings.Select(f => f.GetValue(null)).ToArray();
        /// <summary>
        /// Kept so Dispose can point the shared static root back where it was.
        /// </summary>
        private readonly string oldPath = ToolBoxFolders.toolboxPath;
        private readonly string dir;
        /// <summary>
        /// Set by Start; it stays null in a test that never calls Start, hence the null-conditional
        /// in Dispose.
        /// </summary>
        private MainGUI gui;

        public GuiTests()
        {
            // A random folder name per test, so each test begins with an empty toolbox root.
            dir = Path.Combine(Path.GetTempPath(), "gui" + Path.GetRandomFileName());
            // The folder properties used below are built on this root and joined by plain string
            // concatenation, so the root must end in a separator.
            ToolBoxFolders.toolboxPath = dir + Path.DirectorySeparatorChar;
            // The files that ship with the program: the default images and the start page.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ToolBoxData", "Settings");
            // Created first because File.Copy does not create missing target folders.
            Directory.CreateDirectory(ToolBoxFolders.images);
            Directory.CreateDirectory(ToolBoxFolders.HTML);
            foreach (string file in Directory.GetFiles(Path.Combine(data, "Images")))
                File.Copy(file, ToolBoxFolders.images + Path.GetFileName(file));
            // Only the start page is copied from the HTML folder; the start test expects the
            // browser to point at this copy.
            File.Copy(Path.Combine(data, "HTML", "Startup.htm"), ToolBoxFolders.HTML + "Startup.htm");
        }

        public void Dispose()
        {
            // Null when the test never called Start.
            gui?.Dispose();
            // Writes each snapshot value back into its field by index, undoing setting changes
            // made by the window or the test.
            for (int i = 0; i < settings.Length; i++) settings[i].SetValue(null, oldSettings[i]);
            ToolBoxFolders.toolboxPath = oldPath;
            // The pipe test sets PortalBruger through a message; clearing both credentials keeps
            // them from reaching other tests in the collection.
            Toolboxen.PortalBruger = Toolboxen.PortalKode = "";
            // Recursive delete, taking the tools, menus and copied files written during the test.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a minimal tool under folder + name: an xml subfolder, a stub exe whose text is
        /// "1.0", and a manifest written by ToolsXMLReader.writeToolXML. The start test expects the
        /// window to list tools written this way. type and native vary the type and kind filters.
        /// </summary>
        private static void MakeTool(string folder, string name, string guid, string type = "Beregning", bool native = true)
        {
            // The ToolBoxFolders paths passed in already end in a separator, so this gives for
            // example installedTools + "Zulu".
            string root = folder + name;
            Directory.CreateDirectory(root + ToolFolders.xml);
            // Joined with a literal backslash, so these paths assume Windows.
            File.WriteAllText(root + "\\" + name + ".exe", "1.0");
            var tool = new ToolInfo { toolName = name, toolGUID = guid, version = "1.0", toolType = type, Free = true, nativeTool = native, executeFile = name + ".exe", rootFolder = root + "\\" };
            new ToolsXMLReader().writeToolXML(tool, root + ToolFile.xmlfile);
        }

        /// <summary>The window as Program.Main makes it. It is not shown (Load would ask the portal), so its buttons are
        /// clicked through the handlers the designer wires to them.</summary>
        private MainGUI Start()
        {
            // Stored in the field so Field, Call and Dispose all work on this one instance.
            gui = new MainGUI();
            return gui;
        }

        /// <summary>
        /// Reads a public or private instance field of the current window by name. With a wrong
        /// name, GetField returns null and the GetValue call throws.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(MainGUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(gui);

        /// <summary>
        /// Invokes a non-public instance method, normally an event handler, with the sender and
        /// event args a test supplies.
        /// </summary>
        private void Call(string method, params object[] args) =>
            typeof(MainGUI).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, args);

        /// <summary>
        /// Sorted by name so the asserts don't depend on the order of the tiles.
        /// </summary>
        private List<string> Installed() => Field<ToolPanelSlider>("toolPanelSliderInstalled").ToolsList.Select(t => t.toolName).OrderBy(n => n).ToList();

        /// <summary>
        /// For example, Menu("Test") gives quickMenus + "Test.qmenu".
        /// </summary>
        private static string Menu(string name) => ToolBoxFolders.quickMenus + name + ".qmenu";

        /// <summary>
        /// Processes queued window messages in 50 ms steps until done() is true or ms has passed,
        /// which is at most 200 rounds for the 10000 default. On timeout it returns quietly and
        /// leaves the failure to the assert that follows.
        /// </summary>
        private static void Pump(Func<bool> done, int ms = 10000)
        {
            for (int waited = 0; !done() && waited < ms; waited += 50)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>Runs the action and answers each box it opens: Yes/OK on message boxes (their texts are returned), the text into an input box.</summary>
        private static List<string> Answer(Action action, string input = null)
        {
            // Collects message-box texts in the order the boxes are found.
            var texts = new List<string>();
            // Forms already handled. HashSet.Add returns false for a form seen on an earlier tick,
            // so a box that is still closing is not clicked twice.
            var seen = new HashSet<Form>();
            // A WinForms timer ticks on this thread's message loop, so it also ticks inside the
            // modal loop of any box that action() opens. The using block stops and disposes it
            // when action returns.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes only visible modal forms not handled yet. ToList copies them first,
                    // because clicking a button closes a form and changes OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && seen.Add(f)).ToList())
                    {
                        // Only direct children are searched, so a TextBox or Button nested inside
                        // a panel is not found.
                        List<Control> controls = form.Controls.Cast<Control>().ToList();
                        // Message boxes are recognised by their runtime type name and read through
                        // a private msgbox_text field, falling back to the caption. Any other
                        // modal form has each top-level TextBox set to input.
                        if (form.GetType().Name == "MessageBoxForm")
                            texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) ?? form.Text);
                        else
                            foreach (TextBox box in controls.OfType<TextBox>()) box.Text = input;
                        // The confirming button is found by its DialogResult (Yes or OK) or by an
                        // English caption. When none matches, the form is closed instead.
                        Button yes = controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.DialogResult == DialogResult.OK
                                                                                   || b.Text == "Yes" || b.Text == "OK");
                        if (yes != null) yes.PerformClick(); else form.Close();
                    }
                };
                // Started before action so boxes opened synchronously inside it are answered.
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Zulu is both installed and available under one GUID. The available slider is expected to
        /// hold the installed Zulu before Alfa. Start is also expected to write the Installed menu
        /// file, list it in the combo box and load the copied start page.
        /// </summary>
        [Fact]
        public void StartShowsSignedToolsInstalledFirstTheMenusAndTheStartPage()
        {
            MakeTool(ToolBoxFolders.installedTools, "Zulu", "z-1");
            MakeTool(ToolBoxFolders.availableTools, "Alfa", "a-1");
            MakeTool(ToolBoxFolders.availableTools, "Zulu", "z-1");

            Start();

            Assert.Equal(new[] { "Zulu" }, Installed());
            // Not sorted, because this assert checks the order the slider holds.
            Assert.Equal(new[] { "Zulu", "Alfa" }, Field<ToolPanelSlider>("toolPanelSliderAvailable").ToolsList.Select(t => t.toolName));
            Assert.True(File.Exists(Menu("Installed")));
            Assert.Contains("Installed", Field<ComboBox>("comboBoxQuickMenus").Items.Cast<string>());
            var browser = Field<Microsoft.Web.WebView2.WinForms.WebView2>("webBrowserEdge");
            Assert.Equal((ToolBoxFolders.HTML + "Startup.htm").Replace('\\', '/'), browser.Source.LocalPath);
        }

        /// <summary>
        /// Type and kind filters act as soon as the selection changes. The name box works through
        /// timerUpdateSearch, so the test pumps until that timer has stopped before reading the
        /// list.
        /// </summary>
        [Fact]
        public void InstalledToolsAreFilteredByTypeKindAndNameAndTheFilterIsRemoved()
        {
            MakeTool(ToolBoxFolders.installedTools, "Beregner", "b-1");
            MakeTool(ToolBoxFolders.installedTools, "Tegner", "t-1", "Tegning");
            MakeTool(ToolBoxFolders.installedTools, "Min side", "m-1", "Tegning", false);
            Start();
            var type = Field<ComboBox>("cbToolTypeFilter");
            var kind = Field<ComboBox>("cbNativeToolFilter");
            var name = Field<TextBox>("tbToolNameFilter");

            type.SelectedItem = "Tegning";
            // Both Tegning tools remain, sorted by Installed().
            Assert.Equal(new[] { "Min side", "Tegner" }, Installed());
            // This kind keeps only the tool made with native false.
            kind.SelectedItem = "Egne tools";
            Assert.Equal(new[] { "Min side" }, Installed());
            kind.SelectedItem = "ElvaVan tools";
            // "TEG" finds Tegner, so the name match is expected to ignore case.
            name.Text = "TEG";
            Pump(() => !Field<System.Windows.Forms.Timer>("timerUpdateSearch").Enabled);
            Assert.Equal(new[] { "Tegner" }, Installed());
            // No installed tool name contains x, so nothing is shown.
            name.Text = "x";
            Pump(() => !Field<System.Windows.Forms.Timer>("timerUpdateSearch").Enabled);
            Assert.Empty(Installed());

            // Removing the filter is expected to set both combos back to Alle and clear the name,
            // which again runs through the search timer.
            Call("butFjernInstalledFilter_Click", null, EventArgs.Empty);
            Pump(() => !Field<System.Windows.Forms.Timer>("timerUpdateSearch").Enabled);

            Assert.Equal(new[] { "Beregner", "Min side", "Tegner" }, Installed());
            Assert.Equal("Alle", type.SelectedItem);
            Assert.Equal("Alle", kind.SelectedItem);
        }

        [Fact]
        public void QuickMenuIsMadeFilledFromTheToolListByDragReorderedAndEmptiedAgain()
        {
            MakeTool(ToolBoxFolders.installedTools, "Alfa", "a-1");
            MakeTool(ToolBoxFolders.installedTools, "Beta", "b-1");
            MakeTool(ToolBoxFolders.installedTools, "Gamma", "c-1");
            Start();
            var menuSlider = Field<ToolPanelSlider>("QuickMtoolPanelSlider");
            var list = Field<CheckedListBox>("checkedListBox1");
            Call("button3_Click", null, EventArgs.Empty); // Tool liste

            // Answer types "Test" into the box the new-menu button opens. The new file is expected
            // to hold no GUIDs, only blank lines at most.
            Answer(() => Call("button8_Click", null, EventArgs.Empty), "Test"); // Ny menu
            Assert.Equal("Test", Field<ComboBox>("comboBoxQuickMenus").Text);
            Assert.Empty(File.ReadAllLines(Menu("Test")).Where(l => l != ""));
            // The same name again is expected to raise exactly one message box, whose text is
            // compared.
            Assert.Equal(new[] { "En menu med dette navn findes allerede..!" }, Answer(() => Call("button8_Click", null, EventArgs.Empty), "Test"));

            // Ticking Beta and Gamma in the tool list puts them in the menu.
            Assert.Equal(3, list.Items.Count);
            // Checking items changes nothing in the file by itself. The menu is updated in the
            // mouse-up handler, which is invoked after both checks.
            list.SetItemChecked(1, true);
            list.SetItemChecked(2, true);
            Call("checkedListBox1_MouseUp", list, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(new[] { "b-1", "c-1" }, File.ReadAllLines(Menu("Test")).Where(l => l != ""));

            // Alfa dragged from the installed slider onto the menu slider, outside its panels, is added.
            Call("QuickMtoolPanelSlider_DragDrop", menuSlider, new DragEventArgs(new DataObject("a-1"), 0, -10000, -10000, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(new[] { "b-1", "c-1", "a-1" }, File.ReadAllLines(Menu("Test")).Where(l => l != ""));
            // The tool list follows the menu, so all three items are now checked.
            Assert.Equal(new[] { true, true, true }, Enumerable.Range(0, 3).Select(list.GetItemChecked));

            // Alfa dropped onto Beta's tile moves in front of it: the file keeps the order the slider shows.
            Control beta = menuSlider.flowLayout_pnl.Controls[0];
            // A point one pixel inside Beta's tile: the tile's offset plus the flow panel's offset
            // in the slider, converted to screen coordinates because DragEventArgs carries screen
            // points.
            Point drop = menuSlider.PointToScreen(new Point(beta.Left + menuSlider.flowLayout_pnl.Left + 1, beta.Top + menuSlider.flowLayout_pnl.Top + 1));
            // a-1 is already in the menu, so this drop moves it rather than adding it again.
            Call("QuickMtoolPanelSlider_DragDrop", menuSlider, new DragEventArgs(new DataObject("a-1"), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(new[] { "a-1", "b-1", "c-1" }, menuSlider.flowLayout_pnl.Controls.Cast<ToolPanel>().Select(t => t.tool.toolGUID));
            Assert.Equal(new[] { "a-1", "b-1", "c-1" }, File.ReadAllLines(Menu("Test")).Where(l => l != ""));

            // "Fjern fra menu" on the panel under the mouse.
            menuSlider.MouseEnterTool = menuSlider.ToolsList.First(t => t.toolGUID == "b-1");
            Call("toolStripMenuItem1_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "a-1", "c-1" }, File.ReadAllLines(Menu("Test")).Where(l => l != ""));
            Assert.Equal(new[] { "Alfa", "Gamma" }, menuSlider.ToolsList.Select(t => t.toolName));
        }

        [Fact]
        public void FreeToolIsInstalledFromTheAvailableListWhileTheToolListIsShownAndDeletedAgain()
        {
            MakeTool(ToolBoxFolders.availableTools, "Gratis", "g-1");
            Start();
            Call("button3_Click", null, EventArgs.Empty); // Tool liste
            var available = Field<ToolPanelSlider>("toolPanelSliderAvailable");
            var panel = available.flowLayout_pnl.Controls.Cast<ToolPanel>().Single();
            // The event args a real double-click on the tile would carry.
            var click = new ToolBoxEventArgs { toolInfo = panel.tool, toolPanel = panel };

            // Two boxes are expected: the install question, answered Yes, and the confirmation
            // that follows.
            List<string> boxes = Answer(() => available.OnToolPanelDoubleClickedEvent(panel, click));

            Assert.Equal(new[] { "Ønsker du at installere følgende program:  GRATIS", "Værktøjet er installeret!" }, boxes);
            Assert.True(File.Exists(ToolBoxFolders.installedTools + "Gratis\\Gratis.exe"));
            Assert.Equal(new[] { "Gratis" }, Installed());
            // Installing also appends the tool's GUID to the Installed menu file.
            Assert.Equal(new[] { "g-1" }, File.ReadAllLines(Menu("Installed")).Where(l => l != ""));

            // Slet on the tile clicked in the installed slider: the last tool goes, and its tile with it.
            var installed = Field<ToolPanelSlider>("toolPanelSliderInstalled");
            panel = installed.flowLayout_pnl.Controls.Cast<ToolPanel>().Single();
            // A click on the tile selects the tool that the delete button then acts on.
            installed.OnToolPanelClickedEvent(panel, new ToolBoxEventArgs { toolInfo = panel.tool, toolPanel = panel });
            // Only the removal question is expected, answered Yes.
            boxes = Answer(() => Call("butSletTool_Click", null, EventArgs.Empty));

            Assert.Equal(new[] { "Vil du fjerne Gratis fra Toolboxen?" }, boxes);
            Assert.False(Directory.Exists(ToolBoxFolders.installedTools + "Gratis"));
            Assert.Empty(Installed());
            Assert.Empty(installed.flowLayout_pnl.Controls);
        }

        [Fact]
        public void PipeMessagesFromQuickMenuAreHandledOnTheWindowsThread()
        {
            Start();
            var pipe = Field<NamedPipeCommunicationControl>("namedPipeCommunicationControl1");
            // A random pipe name per run, so no earlier server holds the same name.
            pipe.ServerPipeName = "gui" + Path.GetRandomFileName();
            // Reading Handle creates the window handle without showing the form. The test expects
            // pipe messages to be handled on this window's thread.
            IntPtr handle = gui.Handle;
            pipe.RunPipeServer();
            // The user name is encrypted with today's date as a string, the key the test expects
            // the receiving side to use.
            string key = DateTime.Now.Date.ToString();

            // Sent from another thread so this thread stays free to pump messages.
            new Thread(() => new Utilz.IO.Pipes.PipeClient().Send("portalbruger:" + Utilz.EncDec.Encrypt("bruger", key), pipe.ServerPipeName)).Start();
            // Without pumping, the value is expected to stay empty.
            Thread.Sleep(1500);
            Assert.Equal("", Toolboxen.PortalBruger); // it waits for the window's thread
            Pump(() => Toolboxen.PortalBruger != "");
            // An importedtool message is expected to switch tabControl2 to the available-tools
            // tab.
            new Thread(() => new Utilz.IO.Pipes.PipeClient().Send("importedtool:", pipe.ServerPipeName)).Start();
            Pump(() => Field<TabControl>("tabControl2").SelectedTab == Field<TabPage>("tabPageAvailable"));

            Assert.Equal("bruger", Toolboxen.PortalBruger);
            Assert.Same(Field<TabPage>("tabPageAvailable"), Field<TabControl>("tabControl2").SelectedTab);
        }
    }
}
