/*
 * Runs the update as an invisible form: on load it waits two seconds, closes the two apps named in
 * CopyToolBoxFiles, moves the downloaded files into place through CopyTool, restarts the apps
 * named by command-line flags and exits. KilledRunningProcess closes an app, asking first and
 * killing as a fallback, and relies on RunningProcesses, which finds instances by process name
 * and, under Mono, by the .exe on the process command line. The copy starts only after a loop
 * finds neither app running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CopyFiles
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.Visible = false;
            try
            {
                // The form has zero opacity and is hidden, so the user sees only message boxes;
                // the pause comes before any process check.
                Thread.Sleep(TimeSpan.FromSeconds(2));

                CopyToolBoxFiles();
            }
            catch (Exception)
            {
                // Any exception escaping the update ends the application without a message.
                Application.Exit();
            }
        }

        void CopyToolBoxFiles()
        {
            string appnameIntra = "Toolboxen";
            string appnameQM = "QuickMenu";

            // Clear env by closing Toolbox apps
            while (RunningProcesses(appnameIntra).Count() > 0 || RunningProcesses(appnameQM).Count() > 0)
            {
                // Each pass asks an app to close its main window and kills it only if instances
                // remain after the two-second wait in KilledRunningProcess.
                if (RunningProcesses(appnameIntra).Count() > 0)
                {
                    bool CloseOK = KilledRunningProcess(appnameIntra);
                    if (!CloseOK)
                    {
                        KilledRunningProcess(appnameIntra, true);
                    }
                }
                if (RunningProcesses(appnameQM).Count() > 0)
                {
                    bool CloseOK = KilledRunningProcess(appnameQM);
                    if (!CloseOK)
                    {
                        KilledRunningProcess(appnameQM, true);
                    }
                }

                // Are apps still open?
                string shutdown = "";
                // Apps still running after the kill attempt are named in a message; the box blocks
                // until OK, then the loop checks again, so the copy never starts while either app
                // runs.
                if (RunningProcesses(appnameIntra).Count() > 0)
                    shutdown = shutdown + appnameIntra + " (Filer/Exit)";
                if (RunningProcesses(appnameQM).Count() > 0)
                {
                    if (shutdown.Length > 0)
                    {
                        shutdown = shutdown + " og " + appnameQM + " (Alt+t og Luk)";
                        MessageBox.Show(appnameIntra + " og " + appnameQM + " skal opdateres. " + Environment.NewLine + "Luk: " + shutdown, "ToolBox opdatering", MessageBoxButtons.OK);
                    }
                    else
                    {
                        shutdown = shutdown + appnameQM + " (Alt+t og Luk)";
                        MessageBox.Show(appnameIntra + " og " + appnameQM + " skal opdateres. " + Environment.NewLine + "Luk: " + shutdown, "ToolBox opdatering", MessageBoxButtons.OK);
                    }
                }
                else if (shutdown.Length > 0)
                    MessageBox.Show(appnameIntra + " skal opdateres. " + Environment.NewLine + "Luk: " + shutdown, "ToolBox opdatering", MessageBoxButtons.OK);
            }

            this.Cursor = Cursors.WaitCursor;

            // Copy updated files
            CopyTool CT = new CopyTool();
            
            bool Copy_OK;
            // Copy returns false after logging its exception; the user is told and the run still
            // goes on to the restart step.
            Copy_OK = CT.Copy();
            if (Copy_OK == false)
            {
                MessageBox.Show("CyraLio.CopyToolBoxFiles() fejlede. Fejl under opdatering af ToolBox filer." + Environment.NewLine + "Kontakt ToolBox forhandleren...", "Opdaterings fejl", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;

            // more than 1 commandline arg (executable.exe and at least one argument)
            if (Environment.GetCommandLineArgs().Count() > 1)
            {
                // Environment.GetCommandLineArgs has the executable path as its first element,
                // hence the count above 1; each flag is checked on its own, so both apps may be
                // started.
                if (ShouldRestart("-RestartToolbox"))
                    StartToolBoxIgen();

                if (ShouldRestart("-RestartQuickmenu"))
                    StartQuickMenu();
            }

            Application.Exit();
        }

        private static bool KilledRunningProcess(string exename, bool kill = false)
        {
            // Process names carry no folder or extension, so a value like C:\Apps\X.exe is reduced
            // to X before the lookup.
            exename = ExtractFilenameNoExtension(exename, false);

            bool KillInstance = false;

            // get the running instances
            Process[] localByName = RunningProcesses(exename);
            // CloseMainWindow only sends a close request the app may refuse or handle slowly; Kill
            // ends the process at once.
            foreach (Process p in localByName)
            {
                if (kill)
                    p.Kill();
                else
                    p.CloseMainWindow();

                KillInstance = true;
            }

            // The wait runs only when some instance was found, so with none running the method
            // returns true straight away; true means no instance is left.
            if (KillInstance)
            {
                Delay(2000);
            }

            // If still not closed - report failure
            if (RunningProcesses(exename).GetLength(0) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The running copies of an app, by process name and, as Mono lists every program it runs as
        /// mono / mono-sgen, by the .exe that such a process's command line (Linux's /proc) runs.
        /// </summary>
        private static Process[] RunningProcesses(string exename)
        {
            // Native runs are matched by process name, which has no .exe suffix.
            var found = Process.GetProcessesByName(exename).ToList();
            foreach (Process p in Process.GetProcessesByName("mono").Concat(Process.GetProcessesByName("mono-sgen")))
            {
                try
                {
                    // /proc/<pid>/cmdline holds the arguments separated by NUL characters; only
                    // the file-name part is compared, ignoring case, so mono /opt/app/X.exe
                    // matches exename X.
                    if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0').Any(a => Path.GetFileName(a).Equals(exename + ".exe", StringComparison.OrdinalIgnoreCase)))
                        found.Add(p);
                }
                catch (Exception)
                {
                    // The process has gone, or there is no /proc.
                }
            }
            return found.ToArray();
        }

        private static System.DateTime Delay(int MilliSecondsToPauseFor)
        {
            System.DateTime ThisMoment = System.DateTime.Now;
            System.TimeSpan duration = new System.TimeSpan(0, 0, 0, 0, MilliSecondsToPauseFor);
            System.DateTime AfterWards = ThisMoment.Add(duration);

            // Busy-waits until the clock passes start plus the delay, calling DoEvents each pass
            // so the message loop keeps running; with 2000 it returns just after two seconds.
            while (AfterWards >= ThisMoment)
            {
                System.Windows.Forms.Application.DoEvents();
                ThisMoment = System.DateTime.Now;
            }
            return System.DateTime.Now;
        }

        private static string ExtractFilenameNoExtension(string Filename, bool returnPath)
        {
            if (Filename != "")
            {
                try
                {
                    string path;
                    string extractedFilename;

                    path = System.IO.Path.GetDirectoryName(Filename);
                    extractedFilename = System.IO.Path.GetFileNameWithoutExtension(Filename);
                    // For C:\Apps\X.exe this returns X, or C:\Apps\X when returnPath is true.
                    if (returnPath == true)
                        return path + @"\" + extractedFilename;
                    else
                        return extractedFilename;
                }
                catch (Exception)
                {
                    // A path the Path methods reject is returned unchanged.
                    return Filename;
                }
            }
            else
            {
                return Filename;
            }
        }

        bool ShouldRestart(string APPidentfier)
        {
            string[] args = Environment.GetCommandLineArgs();

            // loop to get ALL CommandLine args (like autoupdate and such)
            foreach (string item in args)
            {
                // A case-insensitive substring test on every argument, the executable path
                // included, so -restarttoolbox and -RestartToolboxNow both match -RestartToolbox.
                if (item.ToUpper().Contains(APPidentfier.ToUpper()))
                {
                    return true;
                }
            }

            return false;
        }

        void StartToolBoxIgen()
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.UseShellExecute = true;
            // The app is looked for beside this executable; a failed start is logged without a
            // time stamp to Logfil.nil and does not stop the run.
            start.FileName = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), @"Toolboxen.exe");
            start.Arguments = @"-UpdateBox:false";

            try
            {
                Process.Start(start);
            }
            catch (Exception exx)
            {
                CopyTool.Log("Fejl under genstart af Toolboxen.exe efter update af filer..." + Environment.NewLine + exx.ToString());
            }
        }

        void StartQuickMenu()
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.UseShellExecute = true;
            // Same start as above for the other app, with the same argument and the same logging
            // on failure.
            start.FileName = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), @"QuickMenu.exe");
            start.Arguments = @"-UpdateBox:false";

            try
            {
                Process.Start(start);
            }
            catch (Exception exx)
            {
                CopyTool.Log("Fejl under genstart af QuickMenu.exe efter update af filer..." + Environment.NewLine + exx.ToString());
            }
        }

        private void Form1_LocationChanged(object sender, EventArgs e)
        {

        }
    }
}
