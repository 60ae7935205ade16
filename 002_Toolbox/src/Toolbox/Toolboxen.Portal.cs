using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using Elvavan.License;
using Toolbox.UpdateService;
using Utilz;

namespace Toolbox
{
    /// <summary>
    /// Toolboxen's calls to the toolbox portal: its WCF services (WebService, with the portal user's
    /// own credentials) and its web files (ToolboxWebFile).
    /// </summary>
    public static partial class Toolboxen
    {
        /// <summary>
        /// Filled by License.PortalUserValid from the portal; empty when no portal user is logged in.
        /// </summary>
        public static string PortalFuldtnavn = "";
        public static string PortalVærtKundenavn = "";

        /// <summary>
        /// The portal's web address answers over HTTP (any answer, an error page too, means online).
        /// </summary>
        public static bool PortalIsOnline()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ToolboxWebFile.WebAdress);
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (request.GetResponse())
                {
                }
                return true;
            }
            catch (WebException ex)
            {
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads the portal's zip of available tools into ToolBoxFile.DownloadAvailableToolsFile
        /// and, with unpack, unpacks it into AvailableTools (newer files replace the old).
        /// </summary>
        public static bool DownloadAvaliableTools(string url, bool unpack)
        {
            if (!DownloadWebFile(url, ToolBoxFolders.Downloads, ToolBoxFile.DownloadAvailableToolsFile))
            {
                ToolboxLog.LogToolBoxError("Kunne ikke hente " + url, ToolboxLog.LogType.Error);
                return false;
            }
            if (!unpack)
                return true;
            return c_File.UnpackCopyZipFile(ToolBoxFile.DownloadAvailableToolsFile, ToolBoxFolders.availableTools, true);
        }

        /// <summary>
        /// For each tool: the portal's Messages.zip and Updates.zip of the tool are unpacked into its
        /// Notifications folders (messages already there keep their read mark), the files named in
        /// NotificationCleanup.txt are removed, and the tool's Notifications are read again.
        /// </summary>
        public static void DownloadMessages(List<ToolInfo> tools)
        {
            foreach (ToolInfo tool in tools)
            {
                try
                {
                    string root = tool.rootFolder.RemoveTrailingSlash();
                    string web = ToolboxWebFile.ToolMessagesFolder + tool.toolGUID + "/";
                    string folder = root + ToolFolders.notifications;

                    if (DownloadWebFile(web + ToolFile.messagesFile, folder, folder + ToolFile.messagesFile))
                        c_File.UnpackCopyZipFile(folder + ToolFile.messagesFile, root + ToolFolders.notificationMessages, false);
                    if (DownloadWebFile(web + ToolFile.messagesUpdateFile, folder, folder + ToolFile.messagesUpdateFile))
                        c_File.UnpackCopyZipFile(folder + ToolFile.messagesUpdateFile, root + ToolFolders.notificationUpdates, false);
                    if (DownloadWebFile(web + ToolFile.messagesCleanUpFile, folder, folder + ToolFile.messagesCleanUpFile))
                    {
                        foreach (string line in File.ReadAllLines(folder + ToolFile.messagesCleanUpFile))
                        {
                            string name = Path.GetFileName(line.Trim());
                            if (name == "")
                                continue;
                            c_File.RemoveWriteProtection(root + ToolFolders.notificationMessages + name, true);
                            c_File.RemoveWriteProtection(root + ToolFolders.notificationUpdates + name, true);
                        }
                    }
                    tool.Notifications = new List<ToolMessage>();
                    ReadNotifications(tool, new ToolsXMLReader());
                }
                catch (Exception ex)
                {
                    ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("DownloadMessages " + tool.toolName, ex, ""), ToolboxLog.LogType.Catch);
                }
            }
        }

        /// <summary>
        /// Internal tools are copied from the share toolboxPathIntern into AvailableTools, when the
        /// share can be reached.
        /// </summary>
        public static void UpdateInternTools()
        {
            try
            {
                if (!Directory.Exists(ToolBoxFolders.toolboxPathIntern))
                    return;
                foreach (string toolXml in collectToolboxFiles(ToolBoxFolders.toolboxPathIntern, "ToolInfo.xml"))
                {
                    // <tool>\Settings\XML\ToolInfo.xml
                    DirectoryInfo toolFolder = new FileInfo(toolXml).Directory.Parent.Parent;
                    c_Directory.DirectoryCopy(toolFolder.FullName, ToolBoxFolders.availableTools + toolFolder.Name, true, "*.*", "*.*", true, true);
                }
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("UpdateInternTools", ex, ""), ToolboxLog.LogType.Catch);
            }
        }

        /// <summary>
        /// The toolbox files of UpdateService whose MD5 differs from the copy in the program folder
        /// (or which the program folder lacks). Empty when the portal cannot be asked.
        /// </summary>
        public static List<DTOFileHash> GetToolboxUpdatesList()
        {
            using var portalCall = WebService.WithoutSynchronizationContext();
            List<DTOFileHash> updates = new List<DTOFileHash>();
            try
            {
                using (UpdateServiceClient service = WebService.CreateUpdateServiceProxy(PortalBruger, PortalKode))
                {
                    foreach (DTOFileHash file in service.GetToolboxFileList())
                    {
                        if (FileMD5(ToolBoxFolders.ExecutablePath + file.FileName) != file.MD5Hash)
                            updates.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("GetToolboxUpdatesList", ex, ""), ToolboxLog.LogType.Catch);
            }
            return updates;
        }

        /// <summary>
        /// Each file of the list goes from UpdateService into Downloads\ToolBoxUpdates at its
        /// relative path, where ElvavanFiles.exe takes it into the program folder. True when all came.
        /// </summary>
        public static bool DownloadToolBoxUpdates(List<DTOFileHash> files)
        {
            using var portalCall = WebService.WithoutSynchronizationContext();
            try
            {
                if (Directory.Exists(ToolBoxFolders.ToolboxUpdates))
                    Directory.Delete(ToolBoxFolders.ToolboxUpdates, true);
                Directory.CreateDirectory(ToolBoxFolders.ToolboxUpdates);

                using (UpdateServiceClient service = WebService.CreateUpdateServiceProxy(PortalBruger, PortalKode))
                {
                    foreach (DTOFileHash file in files)
                    {
                        byte[] data = service.CheckGetToolboxFile(file.FileName, FileMD5(ToolBoxFolders.ExecutablePath + file.FileName));
                        if (data == null)
                            return false;
                        string target = ToolBoxFolders.ToolboxUpdates + file.FileName;
                        int folderEnd = target.LastIndexOfAny(new[] { '\\', '/' });
                        Directory.CreateDirectory(target.Substring(0, folderEnd + 1));
                        File.WriteAllBytes(target, data);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("DownloadToolBoxUpdates", ex, ""), ToolboxLog.LogType.Catch);
                return false;
            }
        }

        /// <summary>
        /// A paid tool's ticket (Settings\Tokens\toolGUID.key) is checked with TicketCryptoClient:
        /// signed by the portal, for this tool and not expired. With download, a missing or invalid
        /// ticket is first fetched from the portal.
        /// </summary>
        public static bool ValidateTicket(ref ToolInfo tool, bool download, ref string error)
        {
            string tokenFile = tool.TokenFile;
            if (download && !TicketValid(tool, tokenFile, ref error) && !DownloadTicket(tool, false, ref error))
                return false;
            return TicketValid(tool, tokenFile, ref error);
        }

        private static bool TicketValid(ToolInfo tool, string tokenFile, ref string error)
        {
            if (!File.Exists(tokenFile))
            {
                error = "Der findes ingen licens til " + tool.toolName + ". Log ind på portalen og hent en licens.";
                return false;
            }
            bool dateOk;
            if (!TicketCryptoClient.SHAValidateTicket(tokenFile, tool.toolGUID, out dateOk))
            {
                error = "Licensen til " + tool.toolName + " er ikke gyldig.";
                return false;
            }
            if (!dateOk)
            {
                error = "Licensen til " + tool.toolName + " er udløbet.";
                return false;
            }
            error = "";
            return true;
        }

        /// <summary>
        /// Asks ToolboxService for the tool's ticket (CreateTicket, or CreateTrialTicketAnonymous for
        /// a trial) and stores it as Settings\Tokens\toolGUID.key. False with the portal's answer in
        /// error when no ticket is given.
        /// </summary>
        public static bool DownloadTicket(ToolInfo tool, bool trial, ref string error)
        {
            using var portalCall = WebService.WithoutSynchronizationContext();
            try
            {
                string ticket;
                using (ToolboxService.ToolboxServiceClient service = WebService.CreateToolboxServiceProxy(PortalBruger, PortalKode))
                {
                    if (trial)
                        ticket = service.CreateTrialTicketAnonymous(tool.toolGUID, WMIX.ComputerId, Environment.MachineName);
                    else
                        ticket = service.CreateTicket(tool.toolGUID, WMIX.ComputerId, Environment.MachineName);
                }
                if (string.IsNullOrEmpty(ticket))
                {
                    error = "Portalen gav ingen licens til " + tool.toolName + ".";
                    return false;
                }
                Directory.CreateDirectory(ToolBoxFolders.Tokens);
                File.WriteAllText(tool.TokenFile, ticket);
                return true;
            }
            catch (Exception ex)
            {
                error = "Kunne ikke hente licens til " + tool.toolName + " : " + ex.Message;
                ToolboxLog.LogToolBoxError(error, ToolboxLog.LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// The trial ticket of an installed tool that has none yet.
        /// </summary>
        public static bool DownloadTrialToken(ToolInfo tool)
        {
            string error = "";
            if (FindToolInfo(tool.toolGUID, ToolsInstalled) == null || File.Exists(tool.TokenFile))
                return false;
            return DownloadTicket(tool, true, ref error);
        }

        /// <summary>
        /// Downloads url into localFile through HttpDownload; the file exists afterwards only when
        /// the download succeeded.
        /// </summary>
        private static bool DownloadWebFile(string url, string folder, string localFile)
        {
            Directory.CreateDirectory(folder);
            HttpDownload download = new HttpDownload();
            download.WWWAdress = url;
            download.localFile = localFile;
            download.Download();
            while (download.DownloadInProgress)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return File.Exists(localFile);
        }

        private static Guid FileMD5(string path)
        {
            if (!File.Exists(path))
                return Guid.Empty;
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return new Guid(md5.ComputeHash(stream));
            }
        }
    }
}
