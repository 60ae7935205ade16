/*
 * xUnit tests that pin down the Utilz helpers: encryption round trips, TStringlist file, section,
 * search and block handling, string helpers, command-line parsing, XML and tree file handling, and
 * an HTTP download. Each test builds its own objects and temporary files and deletes them at the
 * end, so no state is shared and the tests can run in any order. Several tests check failure
 * paths: a failed write must leave existing data and in-memory state intact, and errors must
 * either reach the caller or come back as a false result.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Utilz;
using Xunit;

namespace Tests
{
    /// <summary>Utilz: the encryption, string and string list rules the jobs rest on.</summary>
    public class UtilzTests
    {
        [Fact]
        public void EncDecRoundTripsAndRefusesWrongPassword()
        {
            // Non-ASCII text and key check that the text encoding survives the round trip, and the
            // ciphertext must not contain the plain text.
            string crypted = EncDec.Encrypt("Portalkode æøå 123", "nøgle");
            Assert.DoesNotContain("Portalkode", crypted);
            Assert.Equal("Portalkode æøå 123", crypted.Decrypt("nøgle"));
            // A key differing by one character must throw CryptographicException rather than
            // return garbled text.
            Assert.Throws<CryptographicException>(() => EncDec.Decrypt(crypted, "nøglx"));

            byte[] data = Encoding.UTF8.GetBytes("binære data");
            Assert.Equal(data, EncDec.Decrypt(EncDec.Encrypt(data, "pw"), "pw"));
        }

        [Fact]
        public void StringlistFileRoundTrip()
        {
            string file = Path.GetTempFileName();
            TStringlist sl = new TStringlist();
            sl.Add("[Værktøjer]");
            sl.Add("navn=Ålborg kloak");
            sl.Add("");
            sl.SaveToFile(file);

            // The empty last line survives saving and reloading, so three entries come back, not
            // two.
            Assert.Equal(new[] { "[Værktøjer]", "navn=Ålborg kloak", "" }, new TStringlist(file).AsList.ToArray());
            File.Delete(file);
        }

        [Fact]
        public void GetQuotedTextTakesTextBetweenMarks()
        {
            Assert.Equal("Min menu", "updatemenu:*Min menu*".GetQuotedText('*', '*'));
            Assert.Equal("Elvavan A/S", "Kontakt [Elvavan A/S] tlf".GetQuotedText('[', ']'));
            // A missing closing mark gives an empty string, not the rest of the text.
            Assert.Equal("", "updatetool:*ingen slut".GetQuotedText('*', '*'));
        }

        [Fact]
        public void MakeValidFileNameReplacesWindowsInvalidChars()
        {
            // Each invalid character becomes one '_', so "?*" turns into "__".
            Assert.Equal("a_b_c__d_e_f", "a:b/c?*d\\e|f".MakeValidFileName('_'));
            // With the flag set, the surrounding spaces and the trailing dot are dropped as well,
            // leaving "menu".
            Assert.Equal("menu", " menu. ".MakeValidFileName('_', true));
        }

        [Fact]
        public void TrialNeedsARealEmail()
        {
            Assert.True("navn@firma.dk".IsValidEmail());
            // The default contact email is the user name followed by "@".
            Assert.False("navn@".IsValidEmail());
        }

        [Fact]
        public void StringlistSectionsSearchesAndBlocks()
        {
            TStringlist sl = new TStringlist();
            sl.AddRange(new[] { "[a]", "x=1", "[b]" });
            // The new key goes at the end of section "a", before "[b]", not at the end of the
            // list.
            sl.SetValueByKey("y", "2", "a");
            Assert.Equal(new[] { "[a]", "x=1", "y=2", "[b]" }, sl.AsList.ToArray());
            // The lookup is limited to the section, so "x" in "[a]" is not found under "c" and the
            // default comes back.
            Assert.Equal("ingen", sl.ValueByKey("x", "ingen", "c"));

            int index;
            string text;
            // The start index is included in the search: backward from 2 finds "[a]" at 0, and
            // forward from 3 finds "[b]" at 3 itself.
            Assert.Equal(0, sl.FindText("[a]", 2, TStringlist.SearchDirection.backward, out index, out text).linienr);
            Assert.Equal(3, sl.FindText("[b]", 3, TStringlist.SearchDirection.forward, out index, out text).linienr);

            sl.Text = "--\r\nm=1\r\n--";
            System.Collections.Generic.List<TStringlist> blocks = null;
            // The read runs on a background thread with a 5000 ms join, so a hang fails the test
            // instead of blocking the run.
            Thread reader = new Thread(() => blocks = sl.ReadBlocks("--", "--", true)) { IsBackground = true };
            reader.Start();
            Assert.True(reader.Join(5000));
            // With true, the marker lines stay inside the one block returned.
            Assert.Equal(new[] { "--", "m=1", "--" }, blocks.Single().AsList.ToArray());
        }

        [Fact]
        public void StringlistEncryptedRoundTripAndFailedSave()
        {
            string file = Path.GetTempFileName();
            TStringlist sl = new TStringlist();
            // The key is set before saving, so the file is written encrypted and only the
            // constructor given the same key gets the lines back.
            sl.SecureKey("nøgle");
            sl.Add("navn=Ålborg kloak");
            sl.Add("");
            sl.SaveToFile(file);

            TStringlist loaded = new TStringlist(file, "nøgle");
            Assert.Equal(new[] { "navn=Ålborg kloak", "" }, loaded.AsList.ToArray());
            // An exclusive lock on the file makes saving fail, and SaveToFile must report this as
            // false rather than throw.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.False(loaded.SaveToFile());
            File.Delete(file);
        }

        [Fact]
        public void CommandLineValueMayHoldColon()
        {
            // "-fil" takes its value, which holds a colon, from the next argument;
            // "-UpdateBox:false" carries its value inline; a bare switch reads as "true".
            var args = new Utilz.CommandLine.Arguments(new[] { "Toolboxen.exe", "-fil", "C:\\data\\måling.xml", "-UpdateBox:false", "-RestartToolbox" });
            Assert.Equal("C:\\data\\måling.xml", args["fil"]);
            Assert.Equal("false", args["UpdateBox"]);
            Assert.Equal("true", args["RestartToolbox"]);
        }

        /// <summary>
        /// There is no parameterless constructor, so XML serialization of this type fails, which
        /// the next test relies on.
        /// </summary>
        public class Maaling
        {
            public Maaling(int værdi) { }
        }

        [Fact]
        public void FilesKeepTheirDataWhenWritingFails()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<gemt />");
            Assert.ThrowsAny<Exception>(() => XMLSerialize.SerializeObjectToFile(new Maaling(1), file));
            Assert.Equal("<gemt />", File.ReadAllText(file));

            Assert.NotNull(c_OS.GetInstalledSoftwareList());

            // The bytes are written in code page 1252 under an ISO-8859-1 declaration; after
            // conversion, XmlDocument must read back æøå.
            File.WriteAllBytes(file, Encoding.GetEncoding(1252).GetBytes("<?xml version=\"1.0\" encoding=\"Iso-8859-1\"?>\r\n<a>æøå</a>\r\n"));
            CL_XML.Convert_ISO8859ToUTF8(file);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("æøå", doc.DocumentElement.InnerText);
            File.Delete(file);
        }

        [Fact]
        public void TreeFileFailuresReachTheCallerAndTagsStay()
        {
            string file = Path.GetTempFileName();
            TreeNode child = new TreeNode("barn") { Tag = "kundedata" };
            TreeView tree = new TreeView();
            tree.Nodes.Add(new TreeNode("rod", new[] { child }));
            // Saving must not change the nodes' Tag values.
            tree.SaveTree(file);
            Assert.Equal("kundedata", child.Tag);

            // The directory does not exist, so saving must throw; loading a missing file must
            // throw too and leave the one root node in place.
            Assert.ThrowsAny<Exception>(() => tree.SaveTree(Path.Combine(file + "_mangler", "træ.dat")));
            Assert.ThrowsAny<Exception>(() => tree.LoadTree(file + "_mangler"));
            Assert.Single(tree.Nodes);
            tree.LoadTree(file);
            Assert.Equal("rod", tree.Nodes[0].Text);
            tree.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void DownloadToBareFileName()
        {
            // Port 0 makes the system pick a free port, which is released at once for HttpListener
            // to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Only one request is served, answered with three bytes.
            server.BeginGetContext(ar =>
            {
                HttpListenerContext context = server.EndGetContext(ar);
                context.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                context.Response.Close();
            }, null);

            // A bare file name with no directory, made unique by a GUID, is resolved against the
            // working directory.
            string name = "download_" + Guid.NewGuid().ToString("N") + ".dat";
            HttpDownload download = new HttpDownload { WWWAdress = "http://127.0.0.1:" + port + "/fil.dat", localFile = name };
            download.Download();
            // Download returns before it finishes, so the test polls every 20 ms until the
            // transfer ends.
            while (download.DownloadInProgress)
                Thread.Sleep(20);
            server.Stop();
            Assert.True(download.DownloadSucces);
            File.Delete(name);
        }
    }
}
