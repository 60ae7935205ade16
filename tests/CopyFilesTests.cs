using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Job 1: ElvavanFiles.exe moves the downloaded toolbox updates into the program folder.</summary>
    public class CopyFilesTests
    {
        [Fact]
        public void UpdaterMovesDownloadsIntoProgramFolderAndRestartsToolbox()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cf" + Path.GetRandomFileName());
            string downloads = Path.Combine(dir, "ToolBoxData", "Downloads", "ToolBoxUpdates");
            Directory.CreateDirectory(Path.Combine(downloads, "lang"));
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ElvavanFiles.exe"), Path.Combine(dir, "ElvavanFiles.exe"));
            File.WriteAllText(Path.Combine(downloads, "Utilz.dll"), "new");
            File.WriteAllText(Path.Combine(downloads, "lang", "da.xml"), "da");
            File.WriteAllText(Path.Combine(dir, "Utilz.dll"), "old");

            var p = Process.Start(new ProcessStartInfo("mono", "ElvavanFiles.exe -restarttoolbox") { WorkingDirectory = dir, UseShellExecute = false });
            Assert.True(p.WaitForExit(30000));

            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Utilz.dll")));
            Assert.Equal("da", File.ReadAllText(Path.Combine(dir, "lang", "da.xml")));
            Assert.False(File.Exists(Path.Combine(downloads, "Utilz.dll")));
            // No Toolboxen.exe stands beside it here, so the restart it tried is logged.
            Assert.Contains("genstart af Toolboxen.exe", File.ReadAllText(Path.Combine(dir, "Logfil.nil")));
            Directory.Delete(dir, true);
        }
    }
}
