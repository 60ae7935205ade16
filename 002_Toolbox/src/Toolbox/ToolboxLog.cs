using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Toolbox
{
    /// <summary>
    /// The toolbox's logs in ToolBoxFolders.Logs: the error log (ToolboxLog.txt) and the use log
    /// (ToolBoxFile.AppUseLogFile), which UploadLog (ToolboxLog.Portal.cs) sends to the portal.
    /// </summary>
    public static partial class ToolboxLog
    {
        public enum LogType
        {
            Catch,
            Log,
            FileAppend,
            Start,
            Use,
            Error
        }

        private static string ErrorLogFile => ToolBoxFolders.Logs + "ToolboxLog.txt";
        private static readonly object logLock = new object();

        /// <summary>
        /// Appends the text, with time and type, to the error log.
        /// </summary>
        public static void LogToolBoxError(string text, LogType type)
        {
            lock (logLock)
            {
                try
                {
                    Directory.CreateDirectory(ToolBoxFolders.Logs);
                    Utilz.c_.Log(type.ToString() + " : " + text, ErrorLogFile, true);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adds an entry for the tool to the use log.
        /// </summary>
        public static void Log(ToolInfo toolInfo, LogType type, string text)
        {
            AddUseLogEntry(toolInfo.toolGUID, toolInfo.toolName, type.ToString(), text);
        }

        /// <summary>
        /// Gathers the bug reports (Bugreport.txt and Logfil.nil beside the program, the error log) into the
        /// use log, so that they go with the next upload, and moves each into Logs\Bugreports.
        /// </summary>
        public static void CollectBugreports()
        {
            string[] reports =
            {
                ToolBoxFolders.ExecutablePath + "Bugreport.txt",
                ToolBoxFolders.ExecutablePath + "Logfil.nil",
                ErrorLogFile
            };
            string folder = ToolBoxFolders.Logs + "Bugreports\\";

            foreach (string report in reports)
            {
                try
                {
                    if (!File.Exists(report) || new FileInfo(report).Length == 0)
                        continue;

                    string text;
                    lock (logLock)
                    {
                        text = File.ReadAllText(report);
                        Directory.CreateDirectory(folder);
                        File.Move(report, folder + Path.GetFileNameWithoutExtension(report) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
                    }
                    AddUseLogEntry(Toolboxen.ToolBoxGUID.ToString(), ToolBoxFile.ToolBoxGuiName, LogType.Error.ToString(), text);
                }
                catch (Exception ex)
                {
                    LogToolBoxError("CollectBugreports " + report + " : " + ex.Message, LogType.Catch);
                }
            }
        }

        private static void AddUseLogEntry(string appID, string appName, string logType, string message)
        {
            lock (logLock)
            {
                try
                {
                    Directory.CreateDirectory(ToolBoxFolders.Logs);
                    XDocument doc = File.Exists(ToolBoxFile.AppUseLogFile)
                        ? XDocument.Load(ToolBoxFile.AppUseLogFile)
                        : new XDocument(new XElement("AppUseLog"));

                    doc.Root.Add(new XElement("entry",
                        new XElement("AppID", appID ?? ""),
                        new XElement("AppName", appName ?? ""),
                        new XElement("LogType", logType),
                        new XElement("AppLogDateTime", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind)),
                        new XElement("DeviceName", Environment.MachineName),
                        new XElement("DeviceUserName", Environment.UserName),
                        new XElement("Message", message ?? "")));
                    doc.Save(ToolBoxFile.AppUseLogFile);
                }
                catch (Exception ex)
                {
                    LogToolBoxError("AppUseLog : " + ex.Message, LogType.Catch);
                }
            }
        }
    }
}
