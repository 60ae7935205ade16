/*
 * Sends the use log to the portal and then trims what was sent. Entries are read into DTOs under
 * the shared logLock, but the lock is released during the service call, so AddUseLogEntry can keep
 * appending meanwhile. After the call the file is reloaded under the lock and as many leading
 * entries as were sent are removed. Any exception is logged and yields false; if the call itself
 * fails, the file is left as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Toolbox.ToolboxService;

namespace Toolbox
{
    public static partial class ToolboxLog
    {
        /// <summary>
        /// When the user has accepted it (ToolboxSettings.UploadLoggingAccepted), the entries of the use
        /// log go to the portal's ToolboxService.LogDataTilDatabase under the portal user. The sent
        /// entries then leave the use log; on failure they stay for the next upload.
        /// </summary>
        public static bool UploadLog()
        {
            using var portalCall = WebService.WithoutSynchronizationContext();
            if (!ToolboxSettings.UploadLoggingAccepted || !File.Exists(ToolBoxFile.AppUseLogFile))
                return false;
            try
            {
                List<DTOToolboxUseLogMessage> messages = new List<DTOToolboxUseLogMessage>();
                // The device id comes from this machine and is the same for every entry, unlike
                // DeviceName, which is read from each entry.
                Guid deviceId = Utilz.WMIX.ComputerId;
                lock (logLock)
                {
                    foreach (XElement entry in XDocument.Load(ToolBoxFile.AppUseLogFile).Root.Elements("entry"))
                    {
                        Guid appID;
                        // An AppID that does not parse as a GUID is sent as Guid.Empty.
                        Guid.TryParse((string)entry.Element("AppID"), out appID);
                        // The DateTime cast reads the round-trip format AddUseLogEntry writes. A
                        // missing or malformed date throws, so the whole upload fails and nothing
                        // is removed.
                        messages.Add(new DTOToolboxUseLogMessage
                        {
                            AppID = appID,
                            AppName = (string)entry.Element("AppName"),
                            LogType = (string)entry.Element("LogType"),
                            AppLogDateTime = (DateTime)entry.Element("AppLogDateTime"),
                            DeviceId = deviceId,
                            DeviceName = (string)entry.Element("DeviceName"),
                            DeviceUserName = (string)entry.Element("DeviceUserName"),
                            Message = (string)entry.Element("Message")
                        });
                    }
                }
                // A log with a root but no entries makes no portal call and keeps the file.
                if (messages.Count == 0)
                    return false;

                using (ToolboxServiceClient service = WebService.CreateToolboxServiceProxy(Toolboxen.PortalBruger, Toolboxen.PortalKode))
                {
                    service.LogDataTilDatabase(messages);
                }

                // Entries are appended at the end, so the sent ones are the first.
                lock (logLock)
                {
                    XDocument doc = XDocument.Load(ToolBoxFile.AppUseLogFile);
                    // Example: with 3 entries sent and 2 appended during the call, the first 3 are
                    // removed and 2 remain. ToList lets the entries be removed while iterating.
                    foreach (XElement entry in doc.Root.Elements("entry").Take(messages.Count).ToList())
                        entry.Remove();
                    if (doc.Root.HasElements)
                        doc.Save(ToolBoxFile.AppUseLogFile);
                    else
                        File.Delete(ToolBoxFile.AppUseLogFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogToolBoxError("UploadLog : " + ex.Message, LogType.Catch);
                return false;
            }
        }
    }
}
