/*
 * Exercises the ToolboxControls entry points against a fresh toolbox folder under a randomly named
 * temporary directory. The constructor snapshots every public static field of ToolboxSettings and
 * the toolbox path, and Dispose writes them back, clears the portal login fields and deletes the
 * directory. Modal dialogs and message boxes are driven by Run: a WinForms timer fires while the
 * dialog runs, records and closes each message box, and hands every other new form to the test's
 * answer callback. The xUnit collection ToolBoxData keeps these tests from running in parallel
 * with the other tests of that collection, which share the same static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Toolbox;
using ToolboxControls;
using Utilz.Controls;
using Xunit;

namespace Tests
{
    /// <summary>ToolboxControls as the window calls it: the tool start, the dialogs and the quick-menu export/import.</summary>
    [Collection("ToolBoxData")]
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// All public static settings fields, read by reflection; oldSettings holds their values at
        /// the same indexes, so Dispose can restore each one.
        /// </summary>
        private static readonly FieldInfo[] settings = typeof(ToolboxSettings).GetFields(BindingFlags.Public | BindingFlags.Static);
        /// <summary>
        /// Field initialisers run before the constructor body, so these snapshots are taken before
        /// UseToolbox reloads the settings from the test folder.
        /// </summary>
        private readonly object[] oldSettings = settings.Select(f => f.GetValue(null)).ToArray();
        private readonly string oldPath = ToolBoxFolders.toolboxPath;
        private readonly string dir;
        /// <summary>
        /// Passed by ref to the ToolboxControl calls, which may replace it.
        /// </summary>
        private NamedPipeCommunicationControl pipe = new NamedPipeCommunicationControl();

        public ControlsTests()
        {
            // xUnit creates a new instance for each test, so each test gets its own random folder,
            // and its toolboxes, script files and portal data stay apart from the other tests'.
            dir = Path.Combine(Path.GetTempPath(), "ct" + Path.GetRandomFileName());
            // Every test starts in toolbox a; the menu test later switches to b to get an empty
            // toolbox.
            UseToolbox("a");
        }

        public void Dispose()
        {
            // Restores field i from oldSettings[i], undoing both the tests' direct assignments and
            // what InitToolboxInfo loaded.
            for (int i = 0; i < settings.Length; i++) settings[i].SetValue(null, oldSettings[i]);
            ToolBoxFolders.toolboxPath = oldPath;
            // Clears the portal account that the login test stores, so no later test starts logged
            // in.
            Toolboxen.PortalBruger = Toolboxen.PortalKode = Toolboxen.PortalFuldtnavn = Toolboxen.PortalVærtKundenavn = "";
            // The recursive delete removes both toolboxes, the script folder and the portal data
            // folder at once.
            Directory.Delete(dir, true);
        }

        private void UseToolbox(string name)
        {
            ToolBoxFolders.toolboxPath = Path.Combine(dir, name) + Path.DirectorySeparatorChar;
            // Reloads the toolbox information from the new path, so Toolboxen.ToolsInstalled and
            // the settings describe that folder.
            Toolboxen.InitToolboxInfo("", "", true, true, true);
        }

        /// <summary>A shell script that leaves a marker file when it runs.</summary>
        private string Script(string marker)
        {
            Directory.CreateDirectory(Path.Combine(dir, "files"));
            string script = Path.Combine(dir, "files", "run.sh");
            // The script only writes the marker, so the marker's existence proves that the tool's
            // process really ran.
            File.WriteAllText(script, "#!/bin/sh\necho ran > '" + marker + "'\n");
            // A shell script must be executable to be started directly; WaitForExit makes sure the
            // bit is set before the test uses the script.
            Process.Start("chmod", "+x " + script).WaitForExit();
            return script;
        }

        /// <summary>Runs the action; each dialog it opens is answered once, each message box is closed. Returns the boxes' texts.</summary>
        private static List<string> Run(Action action, Action<Form> answer = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            // A System.Windows.Forms.Timer ticks through the message loop, so it keeps firing
            // while a modal dialog or message box opened inside action() runs its own loop;
            // leaving the using block stops it.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // seen.Add is true only the first time a form is met, so each form is handled
                    // once even if it stays open over several ticks; NotificationForm is skipped
                    // because tests create it as the info box. ToList copies the list, as closing
                    // a form changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is NotificationForm) && seen.Add(f)).ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The text is read from the private field msgbox_text; when that field
                            // does not exist, the form's title is used instead.
                            texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) ?? form.Text);
                            form.Close();
                        }
                        else answer?.Invoke(form);
                    }
                };
                timer.Start();
                action();
            }
            // The texts appear in the order the boxes were first seen.
            return texts;
        }

        /// <summary>
        /// Find with true also searches nested containers; Single throws, and so fails the test,
        /// when the name is missing or occurs twice.
        /// </summary>
        private static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Unlike Get, this looks only at buttons placed directly on the form; First throws when no
        /// button has the text.
        /// </summary>
        private static void Click(Form form, string text) => form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();

        private static bool WaitFor(string file)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, because the started tool runs in
            // another process and writes its marker later.
            for (int i = 0; i < 100 && !File.Exists(file); i++) System.Threading.Thread.Sleep(100);
            return File.Exists(file);
        }

        [Fact]
        public void FreeOwnToolStartsItsFileAndTheUseIsLogged()
        {
            string marker = Path.Combine(dir, "files", "ran.txt");
            ToolInfo tool = new AdminTool().CreateNewExternTool(Script(marker), "Extern");

            // The using block disposes the info box once startClientProgram has returned whether
            // the start went ahead.
            using (var infoBox = new NotificationForm())
                Assert.True(ToolboxControl.startClientProgram(tool, infoBox, ref pipe));

            Assert.True(WaitFor(marker));
            // The tool's GUID in the application use log shows that the start was logged.
            Assert.Contains(tool.toolGUID, File.ReadAllText(ToolBoxFile.AppUseLogFile));
        }

        [Fact]
        public void PaidToolWithoutTicketIsNotStarted()
        {
            string marker = Path.Combine(dir, "files", "ran.txt");
            string script = Script(marker);
            // Free is false and no ticket exists, while the tool points at a working script, so a
            // missing marker shows that the licence refusal stopped the start.
            var tool = new ToolInfo { toolName = "Betalt", toolGUID = Guid.NewGuid().ToString(), nativeTool = true, Free = false,
                                      rootFolder = Path.GetDirectoryName(script) + "/", executeFile = "run.sh" };
            // Starts as true, so the later assertion proves that startClientProgram returned
            // false.
            bool started = true;

            // Run is needed because the refusal opens a message box, which would otherwise block
            // the test.
            List<string> boxes = Run(() => started = ToolboxControl.startClientProgram(tool, new NotificationForm(), ref pipe));

            Assert.False(started);
            Assert.Contains("ingen gyldig licens til Betalt", boxes.Single());
            // Waits a second so that a start which had gone ahead would have had time to write its
            // marker.
            System.Threading.Thread.Sleep(1000);
            Assert.False(File.Exists(marker));
        }

        [Fact]
        public void RenameIsSavedAndTheManifestStaysSigned()
        {
            ToolInfo tool = new AdminTool().CreateNewExternTool(Path.Combine(dir, "Rapport.txt"), "Extern");
            bool renamed = false;

            // The rename dialog has a single text box; the answer enters the new name and presses
            // OK.
            Run(() => renamed = ToolboxControl.RenameTool(ref tool), form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = "Min rapport";
                Click(form, "OK");
            });

            Assert.True(renamed);
            // The rewritten manifest is read back from disk; NotNull checks that readToolXML
            // accepted it.
            ToolInfo read = new ToolsXMLReader().readToolXML(tool.toolXMLPath);
            Assert.NotNull(read);
            Assert.Equal("Min rapport", read.toolName);
        }

        [Fact]
        public void SettingsDialogSavesToToolBoxInfoAndTheyReadBack()
        {
            // Known starting values, so both the dialog's prefilled name and the saved changes can
            // be checked.
            ToolboxSettings.UploadLoggingAccepted = false;
            ToolboxSettings.KontaktNavn = "Gammel";
            DialogResult result = DialogResult.None;

            using (var dialog = new FormSettings())
                Run(() => result = dialog.ShowDialog(), form =>
                {
                    // Checked inside the answer, because that is when the open dialog shows the
                    // current settings, before any edit.
                    Assert.Equal("Gammel", Get<TextBox>(form, "textBoxKontaktNavn").Text);
                    Get<TextBox>(form, "textBoxKontaktNavn").Text = "Jens Jensen";
                    Get<TextBox>(form, "textBoxKontaktEmail").Text = "jj@firma.dk";
                    Get<CheckBox>(form, "checkBoxUploadLogging").Checked = true;
                    Get<ComboBox>(form, "comboBoxBrowserEmulering").Text = "10001";
                    Click(form, "OK");
                });

            Assert.Equal(DialogResult.OK, result);
            // Blanks the values in memory, so the following asserts pass only if InitToolboxInfo
            // reads back what the dialog saved.
            ToolboxSettings.KontaktNavn = ToolboxSettings.KontaktEmail = ToolboxSettings.BrowserEmulering = "";
            ToolboxSettings.UploadLoggingAccepted = false;
            Toolboxen.InitToolboxInfo("", "", false, false, true, false);
            Assert.Equal("Jens Jensen", ToolboxSettings.KontaktNavn);
            Assert.Equal("jj@firma.dk", ToolboxSettings.KontaktEmail);
            Assert.Equal("10001", ToolboxSettings.BrowserEmulering);
            Assert.True(ToolboxSettings.UploadLoggingAccepted);
        }

        [Fact]
        public void MenuIsExportedAndImportedIntoAnEmptyToolbox()
        {
            ToolInfo tool = new AdminTool().CreateNewExternTool(Path.Combine(dir, "Tegning.dwg"), "Extern");
            // The menu still names a tool that is gone: the import drops that line.
            File.WriteAllText(ToolBoxFolders.quickMenus + "Tegninger.qmenu", tool.toolGUID + "\r\nslettet-tool\r\n");
            // Reloads the toolbox so the export sees the new tool and the menu file just written.
            Toolboxen.InitToolboxInfo("", "", true, true);
            string qed = Path.Combine(dir, "export", "Tegninger.qed");

            var export = new QmenuImportExportClass();
            bool exported = false;
            Run(() => exported = export.ExportQMenu(Toolboxen.ToolsInstalled, "Tegninger"), form =>
            {
                // The save dialog's combo box first shows the menu name; replacing it with the
                // full .qed path chooses where the export is written.
                form.Controls.OfType<ComboBox>().First(c => c.Text == "Tegninger").Text = qed;
                Click(form, "Save");
            });
            Assert.True(exported);
            // The returned path is compared with the chosen one, ignoring case.
            Assert.Equal(qed, export.QmenunavnEksporteret, StringComparer.OrdinalIgnoreCase);

            // Toolbox b has no tools, so the import must bring the tool with it.
            UseToolbox("b");
            Assert.Empty(Toolboxen.ToolsInstalled);
            var import = new QmenuImportExportClass();
            // Validation comes first, and its ImportList is what ImportQMenu is then given.
            Assert.True(import.Validate_ImportQMenu(export.QmenunavnEksporteret));
            Assert.True(import.ImportQMenu(import.ImportList, "", true));

            Toolboxen.InitToolboxInfo("", "", true, true);
            ToolInfo imported = Toolboxen.ToolsInstalled.Single();
            Assert.Equal(tool.toolGUID, imported.toolGUID);
            // Slashes are normalised before the check; the root folder must lie under toolbox b's
            // Tools folder, which shows the tool was copied there instead of still pointing into
            // toolbox a.
            Assert.StartsWith(Path.Combine(dir, "b", "Tools"), imported.rootFolder.Replace('\\', '/'));
            string[] menu = File.ReadAllLines(ToolBoxFolders.quickMenus + "Tegninger.qmenu");
            Assert.Contains(tool.toolGUID, menu);
            Assert.DoesNotContain("slettet-tool", menu);

            // Appended to another menu, that menu keeps its own tools.
            File.WriteAllText(ToolBoxFolders.quickMenus + "Andet.qmenu", "andet-tool\r\n");
            // The menu name Andet makes the import add the tool to that existing menu.
            Assert.True(import.ImportQMenu(import.ImportList, "Andet", true));
            menu = File.ReadAllLines(ToolBoxFolders.quickMenus + "Andet.qmenu");
            Assert.Contains("andet-tool", menu);
            Assert.Contains(tool.toolGUID, menu);
        }

        [Fact]
        public void PortalLoginHoldsOnlyWithTheRightPassword()
        {
            // Port 0 lets the operating system pick a free port, which is released at once so that
            // the portal can listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            FieldInfo endPoint = typeof(WebService).GetField("endPointAdress", BindingFlags.NonPublic | BindingFlags.Static);
            object oldEndPoint = endPoint.GetValue(null);
            using (var portal = new PortalStandIn.PortalServer(port, Path.Combine(dir, "portal"), "bruger", "kode", "Hans Hansen", "Kunde A/S"))
            {
                portal.Start();
                endPoint.SetValue(null, portal.ServiceAddress);
                try
                {
                    // Two input boxes: the user name, then the masked password.
                    Func<string, Action<Form>> login = kode => form =>
                    {
                        TextBox box = form.Controls.OfType<TextBox>().Single();
                        // UseSystemPasswordChar tells the masked password box from the user name
                        // box, so one answer serves both dialogs.
                        box.Text = box.UseSystemPasswordChar ? kode : "bruger";
                        Click(form, "OK");
                    };
                    bool ok = true;
                    List<string> boxes = Run(() => ok = ToolboxControl.PortalLogin("EnviPortal", ref pipe), login("forkert"));
                    Assert.False(ok);
                    Assert.Contains("Login mislykkedes", boxes.Single());
                    // After the failed login, the password must not have been stored.
                    Assert.Equal("", Toolboxen.PortalKode);

                    Run(() => ok = ToolboxControl.PortalLogin("EnviPortal", ref pipe), login("kode"));
                    Assert.True(ok);
                    // Clears the values in memory, so the asserts below prove the login was saved
                    // and is read back by InitToolboxInfo.
                    Toolboxen.PortalBruger = Toolboxen.PortalKode = "";
                    Toolboxen.InitToolboxInfo("", "", false, false, true, false);
                    Assert.Equal("bruger", Toolboxen.PortalBruger);
                    Assert.Equal("kode", Toolboxen.PortalKode);
                }
                finally
                {
                    endPoint.SetValue(null, oldEndPoint);
                }
            }
        }
    }
}
