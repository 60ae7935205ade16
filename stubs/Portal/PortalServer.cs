// Stand-in for the toolbox portal (see Program.cs): the services, the web files and the binding.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Elvavan.WCF;
using Toolbox.ToolboxService;
using Toolbox.UpdateService;

namespace PortalStandIn
{
    public sealed class PortalServer : IDisposable
    {
        private readonly string dataFolder, user, password, fullName, customerName;
        private readonly int port;
        private ServiceHost host;
        private HttpListener web;

        public PortalServer(int port, string dataFolder, string user, string password, string fullName, string customerName)
        {
            this.port = port;
            this.dataFolder = Path.GetFullPath(dataFolder);
            this.user = user;
            this.password = password;
            this.fullName = fullName;
            this.customerName = customerName;
        }

        public string ServiceAddress => "http://127.0.0.1:" + port + "/WCFWebService";
        public string WebAddress => "http://127.0.0.1:" + port + "/ToolboxWeb/";

        public void Start()
        {
            SecureMessageCredential account = new SecureMessageCredential(user, password, "Elvavan");
            host = new ServiceHost(new PortalServices(this));
            host.AddServiceEndpoint(typeof(Toolbox.TimeService.TimeService), new PortalBinding { Crediential = account }, ServiceAddress + "/TimeService.svc");
            host.AddServiceEndpoint(typeof(ToolboxService), new PortalBinding { Crediential = account }, ServiceAddress + "/ToolboxService.svc");
            host.AddServiceEndpoint(typeof(PortalUpdateService), new PortalBinding { Crediential = account }, ServiceAddress + "/UpdateService.svc");
            host.Open();

            web = new HttpListener();
            web.Prefixes.Add(WebAddress);
            web.Start();
            web.BeginGetContext(ServeWebFile, null);
        }

        public void Dispose()
        {
            try { web?.Close(); } catch (ObjectDisposedException) { }
            try { host?.Close(); } catch (CommunicationException) { host.Abort(); }
        }

        // A file of www\ as it is; <folder>.zip as the zip of www\<folder>.
        private void ServeWebFile(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = web.EndGetContext(result);
                web.BeginGetContext(ServeWebFile, null);
            }
            catch (Exception)
            {
                return;
            }
            using (HttpListenerResponse response = context.Response)
            {
                string root = Path.Combine(dataFolder, "www");
                string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring("/ToolboxWeb/".Length));
                string path = Path.GetFullPath(Path.Combine(root, relative.Replace('\\', '/')));
                byte[] body = null;
                if (path.StartsWith(root))
                {
                    if (File.Exists(path))
                        body = File.ReadAllBytes(path);
                    else if (path.EndsWith(".zip") && Directory.Exists(path.Substring(0, path.Length - 4)))
                        body = Zip(path.Substring(0, path.Length - 4));
                    else if (Directory.Exists(path))
                        body = new byte[0];
                }
                response.StatusCode = body == null ? 404 : 200;
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + response.StatusCode);
                if (body != null && context.Request.HttpMethod != "HEAD")
                    response.OutputStream.Write(body, 0, body.Length);
            }
        }

        private static byte[] Zip(string folder)
        {
            using (MemoryStream data = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(data, ZipArchiveMode.Create, true))
                {
                    foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                        zip.CreateEntryFromFile(file, file.Substring(folder.Length + 1).Replace('\\', '/'));
                }
                return data.ToArray();
            }
        }

        private static Guid MD5Of(string file)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(File.ReadAllBytes(file)));
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
        private sealed class PortalServices : Toolbox.TimeService.TimeService, ToolboxService, PortalUpdateService
        {
            private readonly PortalServer portal;
            private readonly object logLock = new object();

            public PortalServices(PortalServer portal)
            {
                this.portal = portal;
            }

            private string UpdatesFolder => Path.Combine(portal.dataFolder, "ToolboxUpdates");

            public DateTime GetServerTimeUtc() => DateTime.UtcNow;

            public string GetCustomerName() => portal.customerName;

            /// <summary>
            /// In this stub every call fails with a fault, and no label is ever stored.
            /// </summary>
            public bool SaveSprogLabel(Toolbox.TimeService.LabelEditorSprogLabel sprogLabel) =>
                throw new FaultException("Portal stand-in: sprog-labels gemmes ikke her.");

            /// <summary>
            /// Reports the version of the Toolbox.dll loaded in this process, not of any assemblies
            /// kept on the portal side.
            /// </summary>
            public string GetAssembyVersions() => typeof(Toolbox.WebService).Assembly.GetName().Version.ToString();

            public void LogDataTilDatabase(List<DTOToolboxUseLogMessage> messages)
            {
                lock (logLock)
                {
                    Directory.CreateDirectory(Path.Combine(portal.dataFolder, "Logs"));
                    File.AppendAllLines(Path.Combine(portal.dataFolder, "Logs", "UseLog.txt"), messages.Select(m => string.Join("\t",
                        m.AppLogDateTime.ToString("o"), portal.user, m.DeviceId, m.DeviceName, m.DeviceUserName, m.LogType, m.AppID, m.AppName,
                        (m.Message ?? "").Replace("\r", "").Replace("\n", "\\n"))));
                }
                Console.WriteLine("LogDataTilDatabase: " + messages.Count + " linjer");
            }

            /// <summary>
            /// This stub never issues a licence ticket: every call, for any tool or device, ends in
            /// a fault.
            /// </summary>
            public string CreateTicket(string toolGUID, Guid deviceId, string deviceName) =>
                throw new FaultException("Licensserveren udsteder ingen licens til " + toolGUID + " (stand-in).");

            /// <summary>
            /// Trial tickets are refused the same way, so a tool that needs either kind of ticket
            /// cannot get one here.
            /// </summary>
            public string CreateTrialTicketAnonymous(string toolGUID, Guid deviceId, string deviceName) =>
                throw new FaultException("Licensserveren udsteder ingen prøvelicens til " + toolGUID + " (stand-in).");

            /// <summary>
            /// Neither EncryptText nor DecryptText works in this stub. Both always answer with a
            /// fault instead of text.
            /// </summary>
            public string EncryptText(string TextToEncrypt) =>
                throw new FaultException("Portal stand-in: EncryptText findes ikke her.");

            public string DecryptText(string TextToDecrypt) =>
                throw new FaultException("Portal stand-in: DecryptText findes ikke her.");

            public List<KeyValuePair<string, string>> ToolboxCredentials() => new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Brugernavn", portal.user),
                new KeyValuePair<string, string>("Fuldtnavn", portal.fullName),
                new KeyValuePair<string, string>("Kundenavn", portal.customerName)
            };

            public List<DTOFileHash> GetToolboxFileList()
            {
                if (!Directory.Exists(UpdatesFolder))
                    return new List<DTOFileHash>();
                return Directory.GetFiles(UpdatesFolder, "*", SearchOption.AllDirectories).Select(file => new DTOFileHash
                {
                    FileName = file.Substring(UpdatesFolder.Length + 1).Replace('/', '\\'),
                    MD5Hash = MD5Of(file)
                }).ToList();
            }

            // The file when the caller's MD5 differs from it; null when it is the same or absent.
            public byte[] CheckGetToolboxFile(string filename, Guid md5Hash)
            {
                string file = Path.GetFullPath(Path.Combine(UpdatesFolder, filename.Replace('\\', '/')));
                if (!file.StartsWith(UpdatesFolder + Path.DirectorySeparatorChar) || !File.Exists(file) || MD5Of(file) == md5Hash)
                    return null;
                return File.ReadAllBytes(file);
            }
        }
    }

    /// <summary>
    /// The operations of Toolbox.dll's UpdateService contract that the toolbox calls, under the same
    /// names and actions.
    /// </summary>
    [ServiceContract(Namespace = "", Name = "UpdateService")]
    public interface PortalUpdateService
    {
        [OperationContract(Action = "urn:UpdateService/CheckGetToolboxFile", ReplyAction = "urn:UpdateService/CheckGetToolboxFileResponse")]
        byte[] CheckGetToolboxFile(string filename, Guid md5Hash);

        [OperationContract(Action = "urn:UpdateService/GetToolboxFileList", ReplyAction = "urn:UpdateService/GetToolboxFileListResponse")]
        List<DTOFileHash> GetToolboxFileList();
    }

    /// <summary>
    /// Toolbox.dll's SecureHttpBinding for the service side under Mono, whose listener matches a
    /// request's content type against the encoder's media type only: this one accepts the encoder's
    /// own content type (application/soap+wlbin), takes long strings and listens on the address only.
    /// </summary>
    public class PortalBinding : SecureHttpBinding
    {
        public override BindingElementCollection CreateBindingElements()
        {
            BindingElementCollection elements = base.CreateBindingElements();
            SecureMessageEncodingBindingElement secure = (SecureMessageEncodingBindingElement)elements[0];
            ((BinaryMessageEncodingBindingElement)secure.InnerBindingElement).ReaderQuotas.MaxStringContentLength = int.MaxValue;
            elements[0] = new PortalEncodingElement { InnerBindingElement = secure.InnerBindingElement, Credential = secure.Credential };
            // Listen on 127.0.0.1 only (the web files share the port).
            ((HttpTransportBindingElement)elements[1]).HostNameComparisonMode = HostNameComparisonMode.Exact;
            return elements;
        }
    }

    public class PortalEncodingElement : SecureMessageEncodingBindingElement
    {
        public override MessageEncoderFactory CreateMessageEncoderFactory() =>
            new PortalEncoderFactory(new PortalEncoder(InnerBindingElement.CreateMessageEncoderFactory().Encoder, Credential, DisableTimestampCheck, CompressionSize));

        public override BindingElement Clone() =>
            new PortalEncodingElement { InnerBindingElement = InnerBindingElement, Credential = Credential, DisableTimestampCheck = DisableTimestampCheck, CompressionSize = CompressionSize };
    }

    public class PortalEncoderFactory : MessageEncoderFactory
    {
        private readonly MessageEncoder encoder;
        public PortalEncoderFactory(MessageEncoder encoder) { this.encoder = encoder; }
        public override MessageEncoder Encoder => encoder;
        public override MessageVersion MessageVersion => encoder.MessageVersion;
    }

    public class PortalEncoder : SecureMessageEncoder
    {
        public PortalEncoder(MessageEncoder inner, SecureMessageCredential credential, bool disableTimestampCheck, int compressionSize)
            : base(inner, credential, disableTimestampCheck, compressionSize) { }

        public override bool IsContentTypeSupported(string contentType) =>
            contentType.StartsWith(ContentType) || base.IsContentTypeSupported(contentType);

        // A request the account's credentials cannot decrypt (a wrong user or password) becomes an
        // unknown action: the portal answers it with a fault that the caller cannot decrypt either,
        // and goes on serving.
        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            try
            {
                return base.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine("Afvist (forkerte legitimationsoplysninger): " + ex.Message);
                return Message.CreateMessage(MessageVersion, "urn:PortalStandIn/Afvist");
            }
        }
    }
}
