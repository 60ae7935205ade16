using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Utilz;
using Xunit;

namespace Tests
{
    /// <summary>Utilz: the encryption, string and string list rules the jobs rest on.</summary>
    public class UtilzTests
    {
        private static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "uz" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void EncDecRoundTripsAndRefusesWrongPassword()
        {
            string key = Environment.UserName + DateTime.Now.Date.ToString();
            string crypted = EncDec.Encrypt("Portalkode æøå 123", key);

            Assert.DoesNotContain("Portalkode", crypted);
            Assert.Equal("Portalkode æøå 123", EncDec.Decrypt(crypted, key));
            Assert.Equal("Portalkode æøå 123", crypted.Decrypt(key));
            Assert.Throws<CryptographicException>(() => EncDec.Decrypt(crypted, key + "x"));

            byte[] data = Encoding.UTF8.GetBytes("binære data");
            byte[] cryptedData = EncDec.Encrypt(data, "pw");
            Assert.Equal(data, EncDec.Decrypt(cryptedData, "pw"));
            Assert.Throws<CryptographicException>(() => EncDec.Decrypt(cryptedData, "PW"));
        }

        [Fact]
        public void StringlistFileRoundTripPlainAndEncrypted()
        {
            string dir = TempFolder();
            try
            {
                string plainFile = Path.Combine(dir, "menu.qmenu");
                TStringlist sl = new TStringlist();
                sl.Add("[Værktøjer]");
                sl.Add("navn=Ålborg kloak");
                sl.Add("");
                sl.SaveToFile(plainFile);

                TStringlist read = new TStringlist(plainFile);
                Assert.Equal(new[] { "[Værktøjer]", "navn=Ålborg kloak", "" }, read.AsList.ToArray());

                string secureFile = Path.Combine(dir, "licens.lic");
                TStringlist secure = new TStringlist();
                secure.SecureKey("hemmelig");
                secure.Text = sl.Text;
                secure.SaveToFile(secureFile);
                Assert.DoesNotContain("Ålborg", File.ReadAllText(secureFile));

                TStringlist readSecure = new TStringlist(secureFile, "hemmelig");
                Assert.Equal("Ålborg kloak", readSecure.ValueByKey("navn"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GetQuotedTextTakesTextBetweenMarks()
        {
            Assert.Equal("Min menu", "updatemenu:*Min menu*".GetQuotedText('*', '*'));
            Assert.Equal("Elvavan A/S", "Kontakt [Elvavan A/S] tlf".GetQuotedText('[', ']'));
            Assert.Equal("", "updatetool:*ingen slut".GetQuotedText('*', '*'));
            Assert.Equal("", "ingen mærker".GetQuotedText('[', ']'));

            TStringlist sl = new TStringlist();
            sl.Text = "[Menu1]\r\na=1\r\n\r\n[Menu2]";
            Assert.Equal(new[] { "Menu1", "Menu2" }, sl.GetSections().ToArray());
        }

        [Fact]
        public void SectionsMatchIgnoringCase()
        {
            Assert.True("[MENU]".IsSameText("[menu]"));
            Assert.False("[menu]".IsSameText("[menu2]"));

            TStringlist sl = new TStringlist();
            sl.Text = "[MENU]\r\nværktøj=A\r\n\r\n[Andet]\r\nværktøj=B";
            Assert.Equal("A", sl.ValueByKey("værktøj", "•", "menu"));
            sl.RemoveSection("menu");
            Assert.Equal(new[] { "", "[Andet]", "værktøj=B" }, sl.AsList.ToArray());
        }

        [Fact]
        public void MakeValidFileNameReplacesWindowsInvalidChars()
        {
            Assert.Equal("a_b_c__d", "a:b/c?*d".MakeValidFileName('_'));
            Assert.Equal("x_y_z", "x\\y|z".MakeValidFileName('_'));
            Assert.Equal(" menu. ", " menu. ".MakeValidFileName('_'));
            Assert.Equal("menu", " menu. ".MakeValidFileName('_', true));
        }

        [Fact]
        public void TrailingSlashIsRemovedBeforeSubFolder()
        {
            Assert.Equal("C:\\Tools\\A\\Settings\\", "C:\\Tools\\A\\".RemoveTrailingSlash() + "\\Settings\\");
            Assert.Equal("C:\\Tools\\A", "C:\\Tools\\A".RemoveTrailingSlash());
        }

        [Fact]
        public void TrialNeedsARealEmail()
        {
            Assert.True("navn@firma.dk".IsValidEmail());
            // The default contact email is the user name followed by "@".
            Assert.False("navn@".IsValidEmail());
            Assert.False("navn@firma".IsValidEmail());
            Assert.False("".IsValidEmail());
        }

        [Fact]
        public void BugReportIsWrittenWhereWmiIsAbsent()
        {
            string dir = TempFolder();
            try
            {
                string report;
                try { throw new InvalidOperationException("boom"); }
                catch (Exception e) { report = c_.Log_Exception("Toolbox", e, Path.Combine(dir, "Bugreport.txt")); }

                Assert.Contains("Message : boom", report);
                Assert.Contains("pcGUID", File.ReadAllText(Path.Combine(dir, "Bugreport.txt")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
