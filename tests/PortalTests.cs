/*
 * Calls the portal functions of Toolboxen, License and ToolboxLog against
 * PortalStandIn.PortalServer, run in this process on a loopback port found free at construction.
 * The constructor builds the server's data folder, starts the server on it and redirects
 * WebService's private endPointAdress and ToolboxWebFile.WebAdress to it. The data folder holds a
 * free and a paid tool, one message for the free tool and two update files. The toolbox root and
 * executable path both point at an app folder in the same temp tree, and the credentials
 * bruger/kode are set in advance. Dispose stops the server, restores the statics it replaced and
 * deletes the temp tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Toolbox;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The portal calls of Toolboxen, License and ToolboxLog, made as the window makes them, against the
    /// portal stand-in (stubs/Portal) started in this process on a free loopback port.
    /// </summary>
    [Collection("ToolBoxData")]
    public class PortalTests : IDisposable
    {
        /// <summary>
        /// Fixed GUIDs the tests look tools up by; the free one also names its message folder on
        /// the server.
        /// </summary>
        private const string FreeGuid = "11111111-2222-3333-4444-555555555555", PaidGuid = "99999999-8888-7777-6666-555555555555";
        /// <summary>
        /// The service address sits in a private static field, so it is swapped by reflection and
        /// saved in oldEndPoint for Dispose.
        /// </summary>
        private static readonly FieldInfo endPoint = typeof(WebService).GetField("endPointAdress", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string oldPath = ToolBoxFolders.toolboxPath, oldExe = ToolBoxFolders.ExecutablePath, oldWeb = ToolboxWebFile.WebAdress;
        private readonly object oldEndPoint = endPoint.GetValue(null);
        private readonly string dir, data;
        private readonly PortalStandIn.PortalServer portal;

        public PortalTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "po" + Path.GetRandomFileName());
            // Server-side files live under portal; the client's files live under app.
            data = Path.Combine(dir, "portal");
            // Toolbox root and executable path share one folder, so downloaded updates land under
            // it as well.
            ToolBoxFolders.toolboxPath = ToolBoxFolders.ExecutablePath = Path.Combine(dir, "app") + Path.DirectorySeparatorChar;

            // The portal's data: a free and a paid tool, a message for the free one, two toolbox files.
            string tools = Path.Combine(data, "www", "AvaliableTools");
            WriteTool(Path.Combine(tools, "Gratis"), "Gratis", FreeGuid, true);
            WriteTool(Path.Combine(tools, "Betalt"), "Betalt", PaidGuid, false);
            // Messages on the server are stored per tool GUID under Notifications/<guid>/Messages.
            string messages = Path.Combine(data, "www", "Notifications", FreeGuid, "Messages");
            Directory.CreateDirectory(messages);
            // The server copy carries no local path. The downloaded copy gets one, and the
            // content-update test writes back to it.
            new ToolsXMLReader().writeMessageXML(new ToolMessage { message = "Ny vejledning", type = "Message", date = DateTime.Now, toolGUID = FreeGuid, xmlMessagePath = "" }, Path.Combine(messages, "m1.xml"));
            Directory.CreateDirectory(Path.Combine(data, "ToolboxUpdates", "lang"));
            // Same.txt matches the client's copy made in the self-update test, while lang/da.xml
            // differs from it.
            File.WriteAllText(Path.Combine(data, "ToolboxUpdates", "Same.txt"), "same");
            File.WriteAllText(Path.Combine(data, "ToolboxUpdates", "lang", "da.xml"), "ny");

            int port;
            // Port 0 lets the OS choose a free port. The listener is stopped at once so
            // PortalServer can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Arguments are the port, the data folder, the user name and password the server
            // accepts, then the full name and customer name it returns on login.
            portal = new PortalStandIn.PortalServer(port, data, "bruger", "kode", "Hans Hansen", "Kunde A/S");
            portal.Start();
            endPoint.SetValue(null, portal.ServiceAddress);
            ToolboxWebFile.WebAdress = portal.WebAddress;
            // Most calls send these credentials; tests that need a wrong password change
            // PortalKode.
            Toolboxen.PortalBruger = "bruger";
            Toolboxen.PortalKode = "kode";
        }

        public void Dispose()
        {
            portal.Dispose();
            ToolBoxFolders.toolboxPath = oldPath;
            ToolBoxFolders.ExecutablePath = oldExe;
            ToolboxWebFile.WebAdress = oldWeb;
            endPoint.SetValue(null, oldEndPoint);
            Toolboxen.PortalBruger = Toolboxen.PortalKode = Toolboxen.PortalFuldtnavn = Toolboxen.PortalVærtKundenavn = "";
            ToolboxSettings.UploadLoggingAccepted = false;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a tool folder with an xml subfolder, an exe holding the tool's name and a
        /// manifest without rootFolder. free decides whether the server lets the tool be installed
        /// without a licence.
        /// </summary>
        private static void WriteTool(string root, string name, string guid, bool free)
        {
            Directory.CreateDirectory(root + ToolFolders.xml);
            File.WriteAllText(Path.Combine(root, name + ".exe"), name);
            var tool = new ToolInfo { toolName = name, toolGUID = guid, version = "1.0", toolType = "Beregning", Free = free, nativeTool = true, executeFile = name + ".exe" };
            new ToolsXMLReader().writeToolXML(tool, root + ToolFile.xmlfile);
        }

        /// <summary>
        /// A successful login is expected to fill the full name and customer name, and a failed one
        /// to clear them.
        /// </summary>
        [Fact]
        public void LoginHoldsOnlyWithTheRightPasswordAndBringsThePortalNames()
        {
            Assert.True(License.PortalUserValid("bruger", "kode"));
            Assert.Equal("Hans Hansen", Toolboxen.PortalFuldtnavn);
            Assert.Equal("Kunde A/S", Toolboxen.PortalVærtKundenavn);

            // The later upper-case user name shows the expected login also ignores the user name's
            // case.
            Assert.False(License.PortalUserValid("bruger", "forkert"));
            Assert.Equal("", Toolboxen.PortalFuldtnavn);

            // The portal goes on serving after the rejected call.
            Assert.True(License.PortalUserValid("BRUGER", "kode"));
        }

        [Fact]
        public void ContentUpdateUnpacksAvailableToolsAndReadsTheToolsMessages()
        {
            Assert.True(Toolboxen.PortalIsOnline());
            // Downloads the available-tools file from the web address and unpacks it into
            // availableTools.
            Assert.True(Toolboxen.DownloadAvaliableTools(ToolboxWebFile.AvaliableToolsFile, true));
            Assert.True(File.Exists(ToolBoxFolders.availableTools + "Gratis" + ToolFile.xmlfile));

            // Reread so ToolsAvailable holds the unpacked tools, listed by name.
            Toolboxen.InitToolboxInfo("", "", true, true);
            Assert.Equal(new[] { "Betalt", "Gratis" }, Toolboxen.ToolsAvailable.Select(t => t.toolName));
            Assert.True(Toolboxen.InstallTool(Toolboxen.FindToolInfo(FreeGuid, Toolboxen.ToolsAvailable), false));

            // Fetches the server messages for each installed tool into that tool's local folder.
            Toolboxen.DownloadMessages(Toolboxen.ToolsInstalled);
            ToolMessage message = Toolboxen.FindToolInfo(FreeGuid, Toolboxen.ToolsInstalled).Notifications.Single();
            Assert.Equal("Ny vejledning", message.message);

            // A message read stays read when the messages come again, and the repaint reads it from disk.
            message.check = true;
            // The read flag is saved into the local file at the path the download assigned.
            new ToolsXMLReader().writeMessageXML(message, message.xmlMessagePath);
            // A second download is expected to keep the local read flag, and the reread to pick it
            // up from disk.
            Toolboxen.DownloadMessages(Toolboxen.ToolsInstalled);
            Toolboxen.InitToolboxInfo("", "", true, true);
            Assert.True(Toolboxen.FindToolInfo(FreeGuid, Toolboxen.ToolsInstalled).Notifications.Single(m => m.type == "Message").check);
        }

        /// <summary>
        /// The server's update list is compared with files under ExecutablePath. Only lang\da.xml
        /// differs, so only it is offered, and downloading puts it under
        /// ToolBoxData\Downloads\ToolBoxUpdates.
        /// </summary>
        [Fact]
        public void SelfUpdateFetchesOnlyTheFilesThatDiffer()
        {
            Directory.CreateDirectory(ToolBoxFolders.ExecutablePath + "lang");
            File.WriteAllText(ToolBoxFolders.ExecutablePath + "Same.txt", "same");
            File.WriteAllText(ToolBoxFolders.ExecutablePath + "lang\\da.xml", "gammel");

            var updates = Toolboxen.GetToolboxUpdatesList();
            Assert.Equal(new[] { "lang\\da.xml" }, updates.Select(f => f.FileName));
            Assert.True(Toolboxen.DownloadToolBoxUpdates(updates));
            Assert.Equal("ny", File.ReadAllText(Path.Combine(ToolBoxFolders.ExecutablePath, "ToolBoxData", "Downloads", "ToolBoxUpdates", "lang", "da.xml")));

            // Under a wrong password the portal gives no list.
            Toolboxen.PortalKode = "forkert";
            // A wrong password is expected to give an empty list, not an exception.
            Assert.Empty(Toolboxen.GetToolboxUpdatesList());
        }

        /// <summary>
        /// Log stores a use entry locally. UploadLog is expected to refuse while
        /// UploadLoggingAccepted is false. Once it is accepted, the entry should reach
        /// Logs/UseLog.txt on the server and the local AppUseLogFile should be removed.
        /// </summary>
        [Fact]
        public void UseLogIsUploadedOnlyWhenAccepted()
        {
            var tool = new ToolInfo { toolName = "Gratis", toolGUID = FreeGuid };
            ToolboxLog.Log(tool, ToolboxLog.LogType.Use, "Startet fra test");
            string received = Path.Combine(data, "Logs", "UseLog.txt");

            ToolboxSettings.UploadLoggingAccepted = false;
            Assert.False(ToolboxLog.UploadLog());
            Assert.False(File.Exists(received));

            ToolboxSettings.UploadLoggingAccepted = true;
            Assert.True(ToolboxLog.UploadLog());
            Assert.Contains("Startet fra test", File.ReadAllText(received));
            Assert.False(File.Exists(ToolBoxFile.AppUseLogFile));
        }

        /// <summary>
        /// For the tool marked not free, both a normal install and the call with true are expected
        /// to fail. Neither should leave a folder or token file, and the refusal is logged.
        /// ValidateTicket then reports the tool's name in its error text.
        /// </summary>
        [Fact]
        public void PaidInstallAndTrialAreRefusedByThePortal()
        {
            Assert.True(Toolboxen.DownloadAvaliableTools(ToolboxWebFile.AvaliableToolsFile, true));
            Toolboxen.InitToolboxInfo("", "", true, true);
            ToolInfo paid = Toolboxen.FindToolInfo(PaidGuid, Toolboxen.ToolsAvailable);

            Assert.False(Toolboxen.InstallTool(paid, false));
            Assert.False(Toolboxen.InstallTool(paid, true));
            Assert.False(Directory.Exists(ToolBoxFolders.installedTools + "Betalt"));
            Assert.False(File.Exists(paid.TokenFile));
            Assert.Contains("ingen licens", File.ReadAllText(ToolBoxFolders.Logs + "ToolboxLog.txt"));

            string error = "";
            Assert.False(Toolboxen.ValidateTicket(ref paid, false, ref error));
            Assert.Contains("Betalt", error);
        }
    }
}
