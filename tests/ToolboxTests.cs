/*
 * Tests the Toolbox library: reading tool folders and manifests at start, settings in
 * ToolBoxInfo.xml, installing, updating and deleting tools, own tools made by AdminTool, and
 * filling a tool page from an HTML template. Each test gets a fresh temp root with the shipped
 * default images copied in, because tools created without images receive those. MakeTool writes an
 * exe whose content is the version, so an update can be checked by reading the exe. ClosingBoxes
 * closes the message boxes a call opens and returns their texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Toolbox;
using Xunit;

namespace Tests
{
    /// <summary>Toolbox: the tool folders, ToolBoxInfo.xml, signing and the Toolboxen calls the window makes.</summary>
    [Collection("ToolBoxData")]
    public class ToolboxTests : IDisposable
    {
        private readonly string oldPath = ToolBoxFolders.toolboxPath;
        private readonly string dir;

        public ToolboxTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "tb" + Path.GetRandomFileName());
            // Folder properties are built on this root by concatenation, so it ends in a
            // separator.
            ToolBoxFolders.toolboxPath = dir + Path.DirectorySeparatorChar;
            // The images that ship with the program (the default tool images).
            string images = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ToolBoxData", "Settings", "Images");
            Directory.CreateDirectory(ToolBoxFolders.images);
            foreach (string file in Directory.GetFiles(images))
                File.Copy(file, ToolBoxFolders.images + Path.GetFileName(file));
        }

        public void Dispose()
        {
            ToolBoxFolders.toolboxPath = oldPath;
            Directory.Delete(dir, true);
        }

        private static ToolInfo MakeTool(string folder, string name, string guid, string version = "1.0", string type = "Beregning")
        {
            string root = folder + name;
            Directory.CreateDirectory(root + ToolFolders.xml);
            // The exe's content is its version, so tests can tell which copy ended up installed.
            File.WriteAllText(root + "\\" + name + ".exe", version);
            var tool = new ToolInfo { toolName = name, toolGUID = guid, version = version, toolType = type, Free = true, nativeTool = true, executeFile = name + ".exe", rootFolder = root + "\\" };
            new ToolsXMLReader().writeToolXML(tool, root + ToolFile.xmlfile);
            return tool;
        }

        /// <summary>Runs the action and closes the message boxes it opens; returns their texts.</summary>
        private static List<string> ClosingBoxes(Action action)
        {
            var texts = new List<string>();
            // The timer ticks on this thread's message loop, including inside any message box that
            // action opens.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only message boxes are matched, by runtime type name. Each is closed
                    // directly rather than through a button.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) ?? box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void StartReadsSignedToolsAndLeavesOutAlteredManifest()
        {
            MakeTool(ToolBoxFolders.installedTools, "Alpha", "a-1");
            MakeTool(ToolBoxFolders.installedTools, "Beta", "b-1", "1.0", "Tegning");
            MakeTool(ToolBoxFolders.availableTools, "Gamma", "g-1");
            string beta = ToolBoxFolders.installedTools + "Beta" + ToolFile.xmlfile;
            // Changing the version inside Beta's manifest after it was written is expected to make
            // the manifest fail its signature check.
            File.WriteAllText(beta, File.ReadAllText(beta).Replace("<version>1.0</version>", "<version>9.9</version>"));

            // One "Not signed" box is expected, naming the changed manifest, and Beta is expected
            // to be skipped.
            List<string> boxes = ClosingBoxes(() => Toolboxen.InitToolboxInfo("", "", true, true, true));

            Assert.StartsWith("Not signed : ", boxes.Single());
            // Substring(13) drops the 13-character prefix "Not signed : ", and the remainder is
            // compared as a full path.
            Assert.Equal(Path.GetFullPath(beta), Path.GetFullPath(boxes.Single().Substring(13)));
            Assert.Equal(new[] { "Alpha" }, Toolboxen.ToolsInstalled.Select(t => t.toolName));
            Assert.True(Toolboxen.ToolsInstalled[0].installed);
            Assert.Equal(new[] { "Gamma" }, Toolboxen.ToolsAvailable.Select(t => t.toolName));
            // Alle comes first, then each type once. Tegning is absent because Beta was skipped.
            Assert.Equal(new[] { "Alle", "Beregning" }, Toolboxen.GetDistinctToolTypeList());
            // Starting writes ToolBoxInfo.xml.
            Assert.True(File.Exists(ToolBoxFile.xmlfile));
        }

        [Fact]
        public void SettingsAndPortalCodeRoundTripThroughToolBoxInfoXml()
        {
            Toolboxen.InitToolboxInfo("", "", true, true, true);
            ToolboxSettings.KontaktNavn = "Test Navn";
            ToolboxSettings.CoolStuff = true;
            ToolboxSettings.PortalLogin = true;
            Toolboxen.PortalBruger = "bruger";
            Toolboxen.PortalKode = "hemmelig kode";
            // The password is expected to be stored in encrypted form only.
            Toolboxen.SaveToolboxXML("");
            Assert.DoesNotContain("hemmelig", File.ReadAllText(ToolBoxFile.xmlfile));

            ToolboxSettings.KontaktNavn = "";
            ToolboxSettings.CoolStuff = false;
            Toolboxen.PortalBruger = Toolboxen.PortalKode = "";
            // Values are cleared in memory, so this reread must take them from the file.
            Toolboxen.InitToolboxInfo("", "", true, true, true);

            Assert.Equal("Test Navn", ToolboxSettings.KontaktNavn);
            Assert.True(ToolboxSettings.CoolStuff);
            Assert.Equal("bruger", Toolboxen.PortalBruger);
            Assert.Equal("hemmelig kode", Toolboxen.PortalKode);

            string crypted = License.EncryptPassword("hemmelig kode");
            Assert.DoesNotContain("hemmelig", crypted);
            Assert.Equal("hemmelig kode", License.DecryptPassword(crypted));
            // Dropping the first four characters of a ciphertext is expected to decrypt to an
            // empty string rather than throw.
            Assert.Equal("", License.DecryptPassword(License.EncryptPassword("x").Substring(4)));
        }

        [Fact]
        public void FreeToolIsInstalledFromAvailableToolsAndRecorded()
        {
            MakeTool(ToolBoxFolders.availableTools, "Gratis", "f-1");
            Toolboxen.InitToolboxInfo("", "", true, true, true);

            Assert.True(Toolboxen.InstallTool(Toolboxen.ToolsAvailable.Single(), false));

            // "F-1" finds the tool installed as "f-1", so the lookup is expected to ignore case.
            ToolInfo installed = Toolboxen.FindToolInfo("F-1", Toolboxen.ToolsInstalled);
            Assert.NotNull(installed);
            Assert.True(File.Exists(ToolBoxFolders.installedTools + "Gratis\\Gratis.exe"));
            // Installing also records the tool in ToolBoxInfo.xml.
            Assert.Contains("<toolGUID>f-1</toolGUID>", File.ReadAllText(ToolBoxFile.xmlfile));
        }

        [Fact]
        public void NewerVersionIsOfferedAndReplacesTheInstalledFiles()
        {
            MakeTool(ToolBoxFolders.installedTools, "Tool", "u-1", "1.9");
            MakeTool(ToolBoxFolders.availableTools, "Tool", "u-1", "1.10");
            Toolboxen.InitToolboxInfo("", "", true, true, true);
            ToolInfo tool = Toolboxen.ToolsInstalled.Single();

            // 1.10 is expected to count as newer than 1.9, which a plain string comparison would
            // not give.
            Assert.True(Toolboxen.UpdateAvailable(tool));
            Assert.Equal(1, Toolboxen.UpdatesAvailable());
            // The offered update is also attached to the tool as an Update notification.
            Assert.Contains(tool.Notifications, n => n.type == "Update");

            Assert.True(Toolboxen.UpdateTool(tool, tool.TokenFile));

            Assert.Equal("1.10", Toolboxen.ToolsInstalled.Single().version);
            Assert.Equal("1.10", File.ReadAllText(ToolBoxFolders.installedTools + "Tool\\Tool.exe"));
            Assert.Equal(0, Toolboxen.UpdatesAvailable());
            // With the newer version installed, a second update is expected to fail.
            Assert.False(Toolboxen.UpdateTool(tool, tool.TokenFile));
        }

        [Fact]
        public void DeletingEveryInstalledToolInALoopRemovesFoldersAndRecords()
        {
            MakeTool(ToolBoxFolders.availableTools, "Et", "d-1");
            MakeTool(ToolBoxFolders.availableTools, "To", "d-2");
            Toolboxen.InitToolboxInfo("", "", true, true, true);
            foreach (ToolInfo available in Toolboxen.ToolsAvailable)
                Toolboxen.InstallTool(available, false);

            // As the window's "remove all personal data" does: looping over the list it deletes from.
            foreach (ToolInfo tool in Toolboxen.ToolsInstalled)
            {
                // A local copy is made because DeleteTool takes the tool by ref, and a foreach
                // variable can't be passed by ref.
                ToolInfo t = tool;
                Assert.True(Toolboxen.DeleteTool(ref t, Toolboxen.ToolsInstalled, false));
            }

            Assert.Empty(Toolboxen.ToolsInstalled);
            Assert.Empty(Directory.GetDirectories(ToolBoxFolders.installedTools));
            Assert.DoesNotContain("d-1", File.ReadAllText(ToolBoxFile.xmlfile));
        }

        [Fact]
        public void OwnToolsOfEachKindAreMadeSignedWithDefaultImages()
        {
            Toolboxen.InitToolboxInfo("", "", true, true, true);
            string file = Path.Combine(dir, "Noter.txt");
            File.WriteAllText(file, "x");
            string folder = Directory.CreateDirectory(Path.Combine(dir, "Dokumenter")).FullName;
            var admin = new AdminTool();

            // CreateNewExternTool takes a file, a folder or a web address, and the kind decides
            // which default images the tool gets.
            ToolInfo fileTool = admin.CreateNewExternTool(file, "Extern");
            ToolInfo folderTool = admin.CreateNewExternTool(folder, "Extern");
            ToolInfo webTool = admin.CreateNewExternTool("www.example.dk", "Extern-HTML");

            // The reread is expected to accept all three new tools.
            Toolboxen.InitToolboxInfo("", "", true, true);
            // Sorted by name; the file tool is named by its file name without the extension.
            Assert.Equal(new[] { "Dokumenter", "Noter", "www.example.dk" }, Toolboxen.ToolsInstalled.Select(t => t.toolName));
            // The file tool keeps the full path of the chosen file as its target.
            Assert.Equal(file, Toolboxen.FindToolInfo(fileTool.toolGUID, Toolboxen.ToolsInstalled).notNativeExecuteFile);
            Assert.Equal("DefaultUserApp_32.png", fileTool.imageSmall);
            Assert.Equal("DefaultFolder_128.png", folderTool.imageLarge);
            Assert.Equal("Extern-HTML", webTool.toolType);
            Assert.True(File.Exists(webTool.rootFolder + ToolFolders.images + "DefaultHTML_128.png"));
        }

        [Fact]
        public void IconMakeOverGivesDefaultImagesAndKeepsTheManifestSigned()
        {
            MakeTool(ToolBoxFolders.installedTools, "Uden", "i-1");
            Toolboxen.InitToolboxInfo("", "", true, true, true);

            // Tools without images get the default tool images, and the manifest is rewritten; the
            // reread must still accept it.
            new AdminTool().IconMakeOver(Toolboxen.ToolsInstalled);
            Toolboxen.InitToolboxInfo("", "", true, true);

            ToolInfo tool = Toolboxen.ToolsInstalled.Single();
            Assert.Equal("DefaultTool_32.png", tool.imageSmall);
            Assert.True(File.Exists(tool.rootFolder + ToolFolders.images + "DefaultTool_128.png"));
        }

        [Fact]
        public void ToolPageIsFilledFromTheTemplate()
        {
            ToolInfo tool = MakeTool(ToolBoxFolders.installedTools, "Side", "s-1");
            tool.appDescription = "<b>Beskrivelse</b>";
            Directory.CreateDirectory(ToolBoxFolders.HTML);
            // Placeholders in braces are replaced by the style file's content and by the tool's
            // fields.
            File.WriteAllText(ToolBoxFolders.HTML + "T.tmp", "<html>{style}<h1>{toolName} {version}</h1>{appDescription}</html>");
            File.WriteAllText(ToolBoxFile.styleHTML, "<style>h1{}</style>");

            // Returns the path of the filled page, which is read back below.
            string page = Toolboxen.StyleHtml(tool, false, ToolBoxFolders.HTML + "T.tmp", ToolBoxFile.styleHTML);

            Assert.Equal("<html><style>h1{}</style><h1>Side 1.0</h1><b>Beskrivelse</b></html>", File.ReadAllText(page));
            // A missing template gives an empty string instead of a path.
            Assert.Equal("", Toolboxen.StyleHtml(tool, false, ToolBoxFolders.HTML + "none.tmp"));
        }
    }
}
