/*
 * Carries out tool actions for the window, working on a ToolInfo passed in. Results go to the user
 * through c_.Info message boxes, failures are written through ToolboxLog, and progress shows in
 * the shared NotificationForm. Starting a tool may first validate a license and then hands the
 * target to the shell. Portal login stores the credentials in Toolboxen and ToolboxSettings, saves
 * the toolbox XML, and only then sends the credentials over the named pipe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Toolbox;
using Utilz;
using Utilz.Controls;

namespace ToolboxControls
{
    /// <summary>
    /// Fælles handlinger på et tool som vinduet kalder: start, omdøb, egenskaber, portal login og hentning af licens.
    /// </summary>
    public static class ToolboxControl
    {
        /// <summary>
        /// Starter et installeret tool. Et betalings-tool skal have en gyldig licens (ticket) først.
        /// ElvaVan tools startes fra deres executeFile i tool-mappen; egne tools fra den fil, mappe eller web adresse de peger på.
        /// </summary>
        public static bool startClientProgram(ToolInfo tool, NotificationForm infoBox, ref NamedPipeCommunicationControl pipeControl)
        {
            // A tool is the user's own when it is neither native nor internal. Own tools skip the
            // license check and start from notNativeExecuteFile as given; all others start from
            // executeFile under rootFolder.
            bool egetTool = !tool.nativeTool && !tool.interntTool;
            // Example: Free false with nativeTool true must pass ValidateTicket, while Free false
            // with both flags false starts without any check.
            if (!tool.Free && !egetTool)
            {
                string error = "";
                // The tool goes by ref, so validation may replace the reference used for the rest
                // of the start; error holds the reason shown to the user.
                if (!Toolboxen.ValidateTicket(ref tool, false, ref error))
                {
                    ToolboxLog.LogToolBoxError("Ingen gyldig licens til " + tool.toolName + " : " + error, ToolboxLog.LogType.Log);
                    c_.Info("W", "Der er ingen gyldig licens til " + tool.toolName + ".\n\n" + error, "Licens");
                    return false;
                }
            }

            string startFil = egetTool ? tool.notNativeExecuteFile : tool.executeFile;
            if (string.IsNullOrWhiteSpace(startFil))
            {
                c_.Info("W", "Der er ikke angivet noget program til " + tool.toolName, "Start");
                return false;
            }
            // This is plain concatenation with no separator inserted, so rootFolder has to end
            // with one. For example, C:\Tools\A\ plus run.exe gives C:\Tools\A\run.exe.
            if (!egetTool) startFil = tool.rootFolder + startFil;

            try
            {
                // The box hides itself after 2000 ms; if starting throws, the catch hides it at
                // once instead.
                infoBox.ShowFormx("Starter " + tool.toolName, ToolBoxFolders.HTML + "c_loader.gif", true, 2000, "Start");

                ProcessStartInfo psi = new ProcessStartInfo(startFil);
                // With shell execute, Process.Start can open targets that are not executables
                // through their associated handler.
                psi.UseShellExecute = true;
                // File.Exists is false for folders and web addresses, so only an existing file
                // gets its own folder as working directory.
                if (File.Exists(startFil))
                {
                    psi.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(startFil));
                }
                Process.Start(psi);

                // Use is logged only when Process.Start returned without throwing.
                ToolboxLog.Log(tool, ToolboxLog.LogType.Use, "Start");
                return true;
            }
            catch (Exception ex)
            {
                infoBox.HideFormx(-1);
                ToolboxLog.LogToolBoxError(c_.Log_Exception("startClientProgram : " + startFil, ex, ""), ToolboxLog.LogType.Error);
                c_.Info("E", tool.toolName + " kunne ikke startes.\n\n" + startFil + "\n\n" + ex.Message, "Start");
                return false;
            }
        }

        /// <summary>
        /// Omdøber et tool. OK med et navn gemmer ToolInfo.xml (signeret igen).
        /// </summary>
        public static bool RenameTool(ref ToolInfo tool)
        {
            // The input box opens with the current name. Cancel, or an empty or all-space answer,
            // leaves the tool untouched and returns false.
            string navn = tool.toolName;
            if (Controlz.InputBox("Omdøb", "Angiv nyt navn", ref navn, true) == DialogResult.OK && navn.Trim() != "")
            {
                tool.toolName = navn.Trim();
                tool.SaveToolXML();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Viser et tools egenskaber.
        /// </summary>
        public static void VisEgenskaber(ToolInfo tool)
        {
            c_.Info("I", "Navn: " + tool.toolName
                + "\nVersion: " + tool.version
                + "\nType: " + tool.toolType
                + "\nGUID: " + tool.toolGUID
                + "\nCopyright: " + tool.copyright
                + "\nKontakt: " + tool.contacts
                + "\nBeskrivelse: " + tool.appDescription
                + "\nMappe: " + tool.rootFolder
                + "\nProgramfil: " + tool.executeFile
                + "\nEgen fil / adresse: " + tool.notNativeExecuteFile
                + "\nVejledning: " + tool.tutorialLink
                + "\nTilgængelig for: " + tool.availableTo
                + "\nElvaVan tool: " + (tool.nativeTool ? "Ja" : "Nej")
                + "\nInternt tool: " + (tool.interntTool ? "Ja" : "Nej")
                + "\nGratis: " + (tool.Free ? "Ja" : "Nej")
                + "\nTrial: " + (tool.Trial ? "Ja" : "Nej")
                + "\nInstalleret: " + (tool.installed ? "Ja" : "Nej"), "Egenskaber - " + tool.toolName);
        }

        /// <summary>
        /// Login på portalen. Ved gyldigt login gemmes bruger og kode, og de sendes krypteret til QuickMenu.
        /// </summary>
        public static bool PortalLogin(string name, ref NamedPipeCommunicationControl pipeControl)
        {
            // The user name starts as the stored portal user, while the password always starts
            // empty. Cancelling either box returns false before anything is validated.
            string bruger = Toolboxen.PortalBruger;
            string kode = "";
            if (Controlz.InputBox(name, "Brugernavn", ref bruger, true) != DialogResult.OK
                || Controlz.InputBox(name, "Adgangskode", ref kode, true, true) != DialogResult.OK)
                return false;
            bruger = bruger.Trim();

            bool ok = false;
            try
            {
                // An exception here is only logged and leaves ok false, so it ends the same way as
                // a rejected login.
                ok = License.PortalUserValid(bruger, kode);
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError(c_.Log_Exception("PortalLogin", ex, ""), ToolboxLog.LogType.Error);
            }

            if (!ok)
            {
                c_.Info("W", "Login mislykkedes.\n\nBrugernavn eller adgangskode er forkert, eller portalen kan ikke nås.", name);
                return false;
            }

            // Credentials and the login flag are stored and saved only after a successful
            // validation.
            Toolboxen.PortalBruger = bruger;
            Toolboxen.PortalKode = kode;
            ToolboxSettings.PortalLogin = true;
            ToolboxSettings.LastLogin = DateTime.Now;
            Toolboxen.SaveToolboxXML();

            // MainGUI/QuickMenu dekrypterer med dagens dato som nøgle.
            string dagsNøgle = DateTime.Now.Date.ToString();
            // Each value goes as its own prefixed message, and both are encrypted with the same
            // day-based key.
            pipeControl.SendMessage("portalbruger:" + EncDec.Encrypt(bruger, dagsNøgle));
            pipeControl.SendMessage("portalkode:" + EncDec.Encrypt(kode, dagsNøgle));
            return true;
        }

        /// <summary>
        /// Henter en ny licens (ticket) til et tool fra portalen og fortæller brugeren udfaldet.
        /// </summary>
        public static void DownloadNewToken(NotificationForm infoBox, ToolInfo tool)
        {
            // Passing true makes SetText process pending messages, so the text is drawn before
            // DownloadTicket blocks.
            infoBox.SetText("Henter licens til " + tool.toolName, true);
            string error = "";
            // Both outcomes update the box and tell the user, but only a failure is logged, with
            // the error text DownloadTicket filled in.
            if (Toolboxen.DownloadTicket(tool, false, ref error))
            {
                infoBox.SetText("Licens hentet", true);
                c_.Info("I", "Licensen til " + tool.toolName + " er hentet.", "Licens");
            }
            else
            {
                infoBox.SetText("Licens blev ikke hentet", true);
                ToolboxLog.LogToolBoxError("DownloadNewToken " + tool.toolName + " : " + error, ToolboxLog.LogType.Error);
                c_.Info("W", "Licensen til " + tool.toolName + " kunne ikke hentes.\n\n" + error, "Licens");
            }
        }
    }
}
