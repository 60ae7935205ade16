using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utilz;

namespace Toolbox
{
    /// <summary>
    /// The toolbox on the local disk: the installed tools (Tools) and the available ones
    /// (ToolBoxData\AvailableTools), the ToolBoxInfo.xml settings and records, install, update and delete.
    /// The portal calls are in Toolboxen.Portal.cs, the HTML pages in Toolboxen.Html.cs.
    /// </summary>
    public static partial class Toolboxen
    {
        public static List<ToolInfo> ToolsInstalled = new List<ToolInfo>();
        public static List<ToolInfo> ToolsAvailable = new List<ToolInfo>();

        /// <summary>
        /// The tool the window works on (an own tool while it is made and named).
        /// </summary>
        public static ToolInfo ActiveTool;

        public static string PortalBruger = "";
        public static string PortalKode = "";

        /// <summary>
        /// The toolbox's own id, under which its start and bug reports are logged.
        /// </summary>
        public static readonly Guid ToolBoxGUID = new Guid("a187908e-a2a8-438d-b2b6-e27c38d485b2");

        public static bool DOTNETPresent = false;

        public static string DomainName => Environment.UserDomainName;

        /// <summary>
        /// The default tool images: file names in ToolBoxFolders.images (or full paths), kept in ToolBoxInfo.xml.
        /// </summary>
        public static string DefaultImageSmall = "DefaultTool_32.png";
        public static string DefaultImageLarge = "DefaultTool_128.png";
        public static string DefaultHTMLImageSmall = "DefaultHTML_32.png";
        public static string DefaultHTMLImageLarge = "DefaultHTML_128.png";
        public static string DefaultFolderImageSmall = "DefaultFolder_32.png";
        public static string DefaultFolderImageLarge = "DefaultFolder_128.png";
        public static string DefaultUserAppImageSmall = "DefaultUserApp_32.png";
        public static string DefaultUserAppImageLarge = "DefaultUserApp_128.png";
        public static string DefaultImageQMenuBack = "QMenuBack.png";

        /// <summary>
        /// The records of ToolBoxInfo.xml, one for each installed tool.
        /// </summary>
        internal static List<ToolboxInfo> ToolboxInfoList = new List<ToolboxInfo>();

        /// <summary>
        /// Reads the tool lists again. A non-empty user or code is taken as the portal login.
        /// readSettings reads ToolBoxInfo.xml (on a first start it makes the folders and writes the file);
        /// readMessages reads each installed tool's notifications from its Notifications folders.
        /// </summary>
        public static void InitToolboxInfo(string portalBruger, string portalKode = "", bool readInstalled = true,
            bool readAvailable = true, bool readSettings = false, bool readMessages = true)
        {
            if (readSettings)
            {
                foreach (string folder in new[] { ToolBoxFolders.installedTools, ToolBoxFolders.availableTools, ToolBoxFolders.xml,
                             ToolBoxFolders.Logs, ToolBoxFolders.Tokens, ToolBoxFolders.quickMenus, ToolBoxFolders.Downloads })
                {
                    Directory.CreateDirectory(folder);
                }

                if (File.Exists(ToolBoxFile.xmlfile))
                {
                    ToolboxInfoList = new ToolsXMLReader().readToolBoxInfo(ToolBoxFile.xmlfile);
                }
                else
                {
                    ToolboxInfoList = new List<ToolboxInfo>();
                    SaveToolboxXML();
                }
            }

            if (!string.IsNullOrEmpty(portalBruger))
                PortalBruger = portalBruger;
            if (!string.IsNullOrEmpty(portalKode))
                PortalKode = portalKode;

            if (readInstalled)
                ToolsInstalled = ReadTools(ToolBoxFolders.installedTools, true, readMessages);
            if (readAvailable)
                ToolsAvailable = ReadTools(ToolBoxFolders.availableTools, false, false);

            if (readMessages)
            {
                // A newer version among the available tools shows as an update notice on the installed tool.
                foreach (ToolInfo tool in ToolsInstalled)
                {
                    ToolInfo newer = FindToolInfo(tool.toolGUID, ToolsAvailable);
                    if (UpdateAvailable(tool) && !tool.Notifications.Any(n => n.type == "Update"))
                    {
                        tool.Notifications.Add(new ToolMessage
                        {
                            type = "Update",
                            toolGUID = tool.toolGUID,
                            message = tool.toolName + " version " + newer.version + " kan installeres",
                            date = DateTime.Now
                        });
                    }
                }
            }
        }

        private static List<ToolInfo> ReadTools(string folder, bool installed, bool readMessages)
        {
            List<ToolInfo> tools = new List<ToolInfo>();
            if (!Directory.Exists(folder))
                return tools;

            ToolsXMLReader reader = new ToolsXMLReader();
            foreach (string toolFolder in Directory.GetDirectories(folder))
            {
                string xml = toolFolder + ToolFile.xmlfile;
                if (!File.Exists(xml))
                    continue;
                try
                {
                    ToolInfo tool = reader.readToolXML(xml);
                    if (tool == null)
                        continue;
                    tool.installed = installed;
                    if (readMessages)
                        ReadNotifications(tool, reader);
                    tools.Add(tool);
                }
                catch (Exception ex)
                {
                    ToolboxLog.LogToolBoxError("Fejl ved læsning af " + xml + " : " + ex.Message, ToolboxLog.LogType.Error);
                }
            }
            return tools.OrderBy(t => t.toolName, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        private static void ReadNotifications(ToolInfo tool, ToolsXMLReader reader)
        {
            foreach (string sub in new[] { ToolFolders.notificationMessages, ToolFolders.notificationUpdates })
            {
                string folder = tool.rootFolder.RemoveTrailingSlash() + sub;
                if (!Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                {
                    ToolMessage message = reader.readMessageXML(file);
                    if (message != null)
                        tool.Notifications.Add(message);
                }
            }
        }

        /// <summary>
        /// Writes the settings and the tool records to ToolBoxInfo.xml (or to the given file).
        /// </summary>
        public static void SaveToolboxXML(string path = "")
        {
            if (path == "")
                path = ToolBoxFile.xmlfile;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new ToolsXMLReader().writeToolBoxInfo(ToolboxInfoList, path);
        }

        /// <summary>
        /// The tool with this GUID in the list; an own tool is also found by its file, folder or address.
        /// </summary>
        public static ToolInfo FindToolInfo(string toolGUID, List<ToolInfo> tools)
        {
            if (string.IsNullOrEmpty(toolGUID) || tools == null)
                return null;
            return tools.Find(t => string.Equals(t.toolGUID, toolGUID, StringComparison.OrdinalIgnoreCase))
                   ?? tools.Find(t => !string.IsNullOrEmpty(t.notNativeExecuteFile) &&
                                      string.Equals(t.notNativeExecuteFile, toolGUID, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Moves the tool at index1 to index2, as SetChildIndex moves its tile on the quick-menu slider.
        /// </summary>
        public static void ToolInfoSwap(List<ToolInfo> tools, int index1, int index2)
        {
            if (tools == null || index1 < 0 || index2 < 0 || index1 >= tools.Count || index2 >= tools.Count)
                return;
            ToolInfo tool = tools[index1];
            tools.RemoveAt(index1);
            tools.Insert(index2, tool);
        }

        /// <summary>
        /// "Alle" and then each tool type of the installed tools.
        /// </summary>
        public static List<string> GetDistinctToolTypeList()
        {
            List<string> types = new List<string> { "Alle" };
            types.AddRange(ToolsInstalled.Select(t => t.toolType)
                .Where(t => !string.IsNullOrEmpty(t) && t != "Alle")
                .Distinct()
                .OrderBy(t => t, StringComparer.CurrentCultureIgnoreCase));
            return types;
        }

        /// <summary>
        /// The files matching the pattern in the folder and its sub folders.
        /// </summary>
        public static List<string> collectToolboxFiles(string folder, string pattern)
        {
            List<string> files = new List<string>();
            if (Directory.Exists(folder))
            {
                files.AddRange(Directory.GetFiles(folder, pattern, SearchOption.AllDirectories));
                files.Sort(StringComparer.OrdinalIgnoreCase);
            }
            return files;
        }

        /// <summary>
        /// Copies the tool's folder from AvailableTools into Tools and records it in ToolBoxInfo.xml.
        /// A paid tool, or a trial, first needs its ticket from the portal.
        /// </summary>
        public static bool InstallTool(ToolInfo tool, bool trial)
        {
            if (tool == null || !Directory.Exists(tool.rootFolder))
                return false;

            if (!tool.Free || trial)
            {
                string error = "";
                if (!DownloadTicket(tool, trial, ref error))
                {
                    ToolboxLog.LogToolBoxError("Installation af " + tool.toolName + " : " + error, ToolboxLog.LogType.Error);
                    return false;
                }
            }

            string target = "";
            try
            {
                Directory.CreateDirectory(ToolBoxFolders.installedTools);
                target = Utilz.c_.GetUniqFolderName(ToolBoxFolders.installedTools, new DirectoryInfo(tool.rootFolder.RemoveTrailingSlash()).Name);
                if (!Utilz.c_Directory.DirectoryCopy(tool.rootFolder, target, true, "*", "*", true, false))
                    throw new IOException("Kopiering til " + target + " fejlede");

                ToolInfo installed = new ToolsXMLReader().readToolXML(target + ToolFile.xmlfile);
                if (installed == null)
                    throw new IOException(target + ToolFile.xmlfile + " kan ikke læses");
                installed.installed = true;

                RecordTool(installed);
                SaveToolboxXML();

                ToolboxLog.Log(installed, ToolboxLog.LogType.Log, "Installeret" + (trial ? " (trial)" : ""));
                InitToolboxInfo("", "", true, false);
                return true;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("Installation af " + tool.toolName + " : " + ex.Message, ToolboxLog.LogType.Error);
                if (target != "" && Directory.Exists(target))
                {
                    Utilz.c_Directory.RemoveWriteProtect(target, false);
                    Directory.Delete(target, true);
                }
                return false;
            }
        }

        /// <summary>
        /// Adds (or renews) the tool's record in ToolboxInfoList.
        /// </summary>
        internal static void RecordTool(ToolInfo tool)
        {
            ToolboxInfoList.RemoveAll(r => string.Equals(r.toolGUID, tool.toolGUID, StringComparison.OrdinalIgnoreCase));
            ToolboxInfoList.Add(new ToolboxInfo
            {
                toolGUID = tool.toolGUID,
                InstallDate = DateTime.Now,
                InstallFileMD5 = tool.MD5HashExeFile,
                toolName = tool.toolName,
                toolFolderName = new DirectoryInfo(tool.rootFolder.RemoveTrailingSlash()).Name,
                toolXML_path = tool.toolXMLPath,
                installed = true
            });
        }

        /// <summary>
        /// True when AvailableTools holds a newer version of the installed tool.
        /// </summary>
        public static bool UpdateAvailable(ToolInfo tool)
        {
            ToolInfo available = FindToolInfo(tool?.toolGUID, ToolsAvailable);
            return available != null && CompareVersion(available.version, tool.version) > 0;
        }

        /// <summary>
        /// The number of installed tools with a newer version available.
        /// </summary>
        public static int UpdatesAvailable()
        {
            return ToolsInstalled.Count(UpdateAvailable);
        }

        private static int CompareVersion(string v1, string v2)
        {
            Version version1, version2;
            if (Version.TryParse(v1 ?? "", out version1) && Version.TryParse(v2 ?? "", out version2))
                return version1.CompareTo(version2);
            return string.CompareOrdinal(v1 ?? "", v2 ?? "");
        }

        /// <summary>
        /// The newer version's files from AvailableTools replace those of the installed tool.
        /// A paid tool needs its ticket file.
        /// </summary>
        public static bool UpdateTool(ToolInfo tool, string tokenFile)
        {
            ToolInfo installed = FindToolInfo(tool?.toolGUID, ToolsInstalled) ?? tool;
            if (installed == null || !UpdateAvailable(installed))
                return false;

            if (!installed.Free && !File.Exists(tokenFile))
            {
                ToolboxLog.LogToolBoxError("Opdatering af " + installed.toolName + " : ingen licens fil " + tokenFile, ToolboxLog.LogType.Error);
                return false;
            }

            ToolInfo available = FindToolInfo(installed.toolGUID, ToolsAvailable);
            try
            {
                Utilz.c_Directory.RemoveWriteProtect(installed.rootFolder, false);
                if (!Utilz.c_Directory.DirectoryCopy(available.rootFolder, installed.rootFolder.RemoveTrailingSlash(), true, "*", "*", true, false))
                    throw new IOException("Kopiering fra " + available.rootFolder + " fejlede");

                ToolInfo updated = new ToolsXMLReader().readToolXML(installed.toolXMLPath);
                if (updated == null)
                    throw new IOException(installed.toolXMLPath + " kan ikke læses");

                RecordTool(updated);
                SaveToolboxXML();
                ToolboxLog.Log(updated, ToolboxLog.LogType.Log, "Opdateret til version " + updated.version);
                InitToolboxInfo("", "", true, false);
                return true;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("Opdatering af " + installed.toolName + " : " + ex.Message, ToolboxLog.LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// Removes the installed tool's folder and its record. With ask the user confirms first.
        /// The list is read again afterwards (a new list object: callers may be looping over the old one).
        /// </summary>
        public static bool DeleteTool(ref ToolInfo tool, List<ToolInfo> tools, bool ask = true)
        {
            ToolInfo installed = FindToolInfo(tool?.toolGUID, tools) ?? tool;
            if (installed == null || installed.rootFolder == "")
                return false;

            if (ask && MessageBox.Show("Vil du fjerne " + installed.toolName + " fra Toolboxen?", "Slet tool",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            string folder = installed.rootFolder.RemoveTrailingSlash();
            try
            {
                if (Directory.Exists(folder))
                {
                    Utilz.c_Directory.RemoveWriteProtect(folder, false);
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("Sletning af " + installed.toolName + " : " + ex.Message, ToolboxLog.LogType.Error);
            }

            if (Directory.Exists(folder))
                return false;

            ToolboxInfoList.RemoveAll(r => string.Equals(r.toolGUID, installed.toolGUID, StringComparison.OrdinalIgnoreCase));
            SaveToolboxXML();
            ToolboxLog.Log(installed, ToolboxLog.LogType.Log, "Slettet");
            InitToolboxInfo("", "", true, false);
            return true;
        }

        /// <summary>
        /// The file FailSafe.nil beside the program turns the portal update of the content off.
        /// </summary>
        public static bool IsFailSafeSet()
        {
            return File.Exists(ToolBoxFolders.ExecutablePath + "FailSafe.nil");
        }
    }
}
