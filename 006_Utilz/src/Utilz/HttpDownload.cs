/*
 * Downloads one remote file to a local path on a BackgroundWorker and exposes progress flags, a
 * Status text and a ping check for the target host. Callers set WWWAdress and localFile, either
 * directly or through the /d and /l constructor arguments, then call Download(). DoWork runs the
 * private Download overload and stores its result in _downloadSucces, and RunWorkerCompleted turns
 * that result into Status. DownloadInProgress and DownloadSucces read the shared flags, so a
 * caller can poll them until the work ends.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;

namespace Utilz
{
    public class HttpDownload
    {

        /// <summary>
        /// Its Network.DownloadFile fetches every address that does not begin with lowercase
        /// "https".
        /// </summary>
        Computer PC = new Computer();

        private BackgroundWorker HTTPbackgroundWorker1;
        private string _wwwAdress = "";
        public string Status = "";
        public string localFile = "";
        private bool _downloadInProgress = false;
        private bool _downloadSucces = false;
        private string _webdomain = "";

        public bool DownloadInProgress
        {
            get
            {
                return _downloadInProgress;
            }
        }

        /// <summary>
        /// Reports false while a download runs, so a success left over from an earlier run is not
        /// seen mid-download.
        /// </summary>
        public bool DownloadSucces
        {
            get
            {
                if (!(_downloadInProgress))
                    return _downloadSucces;
                else
                    return false;
            }
        }

        /// <summary>
        /// Pings the host parsed from WWWAdress; when there is no parsable address, isDomainOnline
        /// falls back to a fixed host.
        /// </summary>
        public bool isOnline
        {
            get
            {
                return isDomainOnline(this.WebDomain);
            }
        }

        public string WWWAdress
        {
            get
            {
                return _wwwAdress;
            }
            set
            {
                if (value.ToLower().StartsWith("http://") || value.ToLower().StartsWith("https://"))
                    _wwwAdress = value;
                else
                    _wwwAdress = "http://" + value;
            }
        }

        /// <summary>
        /// Parses WWWAdress on every read and returns its host, or an empty string when it is not a
        /// valid absolute URI; the result is also kept in _webdomain.
        /// </summary>
        public string WebDomain
        {
            get
            {

                var _domain = "";
                try
                {

                    var url = new Uri(this.WWWAdress);
                    _domain = url.Host;

                }
                catch (Exception)
                {
                    _domain = "";
                }

                this._webdomain = _domain;
                return this._webdomain;
            }

        }

        public HttpDownload(string[] args = null)
        {


            HTTPbackgroundWorker1 = new System.ComponentModel.BackgroundWorker();

            this.HTTPbackgroundWorker1.DoWork += new DoWorkEventHandler(this.HTTPbackgroundWorker_DoWork);
            this.HTTPbackgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HTTPbackgroundWorker_RunWorkerCompleted);

            if (args != null)
            {
                if (args.Length > 2)
                {
                    int i = -1;
                    i = Array.IndexOf(args, "/d");
                    if (i != -1 && args.Length > i + 1)
                    {
                        this.WWWAdress = args[i + 1].ToString();
                    }

                    i = Array.IndexOf(args, "/l");
                    if (i != -1 && args.Length > i + 1)
                    {
                        this.localFile = args[i + 1].ToString();
                    }

                }
            }

        }

        public void Download()
        {
            // Set before the worker starts, so a caller that polls right after this call already
            // sees the download as running. RunWorkerAsync throws if the worker is still busy from
            // an earlier call.
            _downloadInProgress = true;
            HTTPbackgroundWorker1.RunWorkerAsync();
        }

        private void HTTPbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _downloadInProgress = true;
            bool success = false;

            // Runs on the worker thread; the result is stored before the in-progress flag is
            // cleared.
            success = this.Download(this.WWWAdress, this.localFile);

            _downloadSucces = success;
            _downloadInProgress = false;
        }

        private void HTTPbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Status stays empty until the first run completes, then holds Complete or Failed.
            _downloadInProgress = false;

            if (_downloadSucces == true)
            {
                Status = "Complete";
            }
            else
            {
                Status = "Failed";
            }
        }

        // =======================
        // Download file from a given uri to a local destination 
        // =======================
        private bool Download(string _wwwAdress, string _localAdress)
        {

            // Delete local file
            if (File.Exists(_localAdress))
            {
                // Clears read-only and other attributes first, because File.Delete refuses a
                // read-only file. If the delete fails, the old file stays, so nothing is
                // downloaded and the result is false.
                try
                {
                    File.SetAttributes(_localAdress, FileAttributes.Normal);
                    File.Delete(_localAdress);
                }

                catch (Exception ex)
                {
                    c_.Log(ex.Message);
                    c_.Info(ex.Message);
                    return false;
                }


            }
            // Download remote file
            try
            {
                // Nothing is downloaded when the target folder does not exist. The result then
                // depends only on whether the file exists. A bare file name is in the current folder.
                if (Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(_localAdress))))
                {
                    if (_wwwAdress.StartsWith("https"))
                    {
                        using (WebClient client = new WebClient())
                        {
                            try
                            {
                                // This sets the protocol for the whole process, not just for this
                                // client.
                                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                                client.DownloadFile(new Uri(_wwwAdress), _localAdress);

                            }
                            catch (Exception ex)
                            {
                                c_.Info(ex.Message);
                            }
                        }
                    }
                    else
                    {
                        PC.Network.DownloadFile(_wwwAdress, _localAdress);
                    }
                }
            }
            catch (Exception ex)
            {
                c_.Log(ex.Message);
            }

            return File.Exists(_localAdress);
        }

        // =======================
        // Is Remote Domain Online
        // =======================
        private bool isDomainOnline(string domain)
        {

            // An empty domain, which comes from an unparsable WWWAdress, is replaced by a fixed
            // public host, so isOnline then reports general connectivity.
            if (domain == "")
                domain = "www.google.com";

            try
            {

                using (var ping = new Ping())
                {
                    // Waits up to 3000 ms; any status other than Success, or an exception such as
                    // an unresolvable name, yields false.
                    var reply = ping.Send(domain, 3000);
                    if (reply.Status != IPStatus.Success)
                    {
                        return false;

                    }
                    return true;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }




    }

}
