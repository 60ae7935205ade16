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
        [Fact]
        public void EncDecRoundTripsAndRefusesWrongPassword()
        {
            string crypted = EncDec.Encrypt("Portalkode æøå 123", "nøgle");
            Assert.DoesNotContain("Portalkode", crypted);
            Assert.Equal("Portalkode æøå 123", crypted.Decrypt("nøgle"));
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

            Assert.Equal(new[] { "[Værktøjer]", "navn=Ålborg kloak", "" }, new TStringlist(file).AsList.ToArray());
            File.Delete(file);
        }

        [Fact]
        public void GetQuotedTextTakesTextBetweenMarks()
        {
            Assert.Equal("Min menu", "updatemenu:*Min menu*".GetQuotedText('*', '*'));
            Assert.Equal("Elvavan A/S", "Kontakt [Elvavan A/S] tlf".GetQuotedText('[', ']'));
            Assert.Equal("", "updatetool:*ingen slut".GetQuotedText('*', '*'));
        }

        [Fact]
        public void MakeValidFileNameReplacesWindowsInvalidChars()
        {
            Assert.Equal("a_b_c__d_e_f", "a:b/c?*d\\e|f".MakeValidFileName('_'));
            Assert.Equal("menu", " menu. ".MakeValidFileName('_', true));
        }

        [Fact]
        public void TrialNeedsARealEmail()
        {
            Assert.True("navn@firma.dk".IsValidEmail());
            // The default contact email is the user name followed by "@".
            Assert.False("navn@".IsValidEmail());
        }
    }
}
