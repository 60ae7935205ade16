using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Job 1: ElvavanFiles.exe closes a running Toolboxen and moves the downloaded toolbox updates into the program folder.</summary>
    [Collection("ToolBoxData")]
    public class CopyFilesTests
    {
        [Fact]
        public void UpdaterClosesToolboxMovesDownloadsIntoProgramFolderAndRestartsToolbox()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cf" + Path.GetRandomFileName());
            string downloads = Path.Combine(dir, "ToolBoxData", "Downloads", "ToolBoxUpdates");
            Directory.CreateDirectory(Path.Combine(downloads, "lang"));
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ElvavanFiles.exe"), Path.Combine(dir, "ElvavanFiles.exe"));
            File.WriteAllText(Path.Combine(downloads, "Utilz.dll"), "new");
            File.WriteAllText(Path.Combine(downloads, "lang", "da.xml"), "da");
            File.WriteAllText(Path.Combine(dir, "Utilz.dll"), "old");

            // A Toolboxen that Mono runs, and so lists as mono, is running.
            var toolbox = Process.Start(new ProcessStartInfo("mono", "Toolboxen.exe -UpdateBox:false") { WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false });
            Assert.False(toolbox.WaitForExit(1000));

            var p = Process.Start(new ProcessStartInfo("mono", "ElvavanFiles.exe -restarttoolbox") { WorkingDirectory = dir, UseShellExecute = false });
            Assert.True(p.WaitForExit(30000));

            bool closed = toolbox.HasExited;
            if (!closed) toolbox.Kill();
            Assert.True(closed);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Utilz.dll")));
            Assert.Equal("da", File.ReadAllText(Path.Combine(dir, "lang", "da.xml")));
            Assert.False(File.Exists(Path.Combine(downloads, "Utilz.dll")));
            // No Toolboxen.exe stands beside it here, so the restart it tried is logged.
            Assert.Contains("genstart af Toolboxen.exe", File.ReadAllText(Path.Combine(dir, "Logfil.nil")));
            Directory.Delete(dir, true);
        }
    }
}
