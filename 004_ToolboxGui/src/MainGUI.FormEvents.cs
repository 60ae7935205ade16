/*
 * Drives the main window: loading sets browser emulation, fills the quick-menu picker for one
 * domain, reads the UpdateBox switch and starts the named-pipe server. It then either refreshes
 * the tool lists at once or arms a timer that first checks for program updates. updateToolBox and
 * CheckToolBoxUpdates clear the shared CanClose flag while they work, and the load handler and
 * FormClosing read it together with hardClose to decide whether to wait, prompt or run the
 * shutdown upload. The other handlers add, rename, delete and list tools and quick menus, and
 * several end by repainting the tool panel sliders and reloading a quick menu so the panels, the
 * checked list and the menu combo stay in step.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Linq;

using Utilz;
using TP;


using Toolbox;
using ToolboxControls;
using System.Collections.Generic;
using System.IO.Compression;
using System.Threading.Tasks;

using DTOFileHash = Toolbox.UpdateService.DTOFileHash;
using Microsoft.Web.WebView2.Core;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;


using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace ToolboxGui
{
    public partial class MainGUI : Form
    {
        #region PinePipe-Kommunikation-(liveUpdate)

        /// <summary>
        /// Handles a start request for a tool. When CoolStuff is on and a panel is selected, an
        /// animation is shown over that panel's picture box and hidden again after the Delay call.
        /// ToolboxControl.startClientProgram then launches the tool.
        /// </summary>
        private void startClientProgram(object sender, TP.ToolBoxEventArgs e)
        {
            if (ToolboxSettings.CoolStuff)
            {
                if (this.toolPanelSliderInstalled.ToolPanelSeleted != null)
                {
                    // DownloadPicture is moved into the selected panel's picture box and docked to
                    // fill it, so the animation covers exactly that area.
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Parent = this.toolPanelSliderInstalled.ToolPanelSeleted.ToolPanel_PicBox;
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Dock = DockStyle.Fill;
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Visible = true;
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.SizeMode = PictureBoxSizeMode.Zoom;
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Image = ToolboxGui.Properties.Resources.explosion_animation_1;
                    Utilz.c_.Delay(800);
                    this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Visible = false;
                }
            }

            // namedPipeCommunicationControl1 is passed by ref, so the callee may replace the
            // form's field. Only a true result minimizes the form.
            if (ToolboxControl.startClientProgram(e.toolInfo, this.InfoBox, ref this.namedPipeCommunicationControl1))
            {
                this.WindowState = FormWindowState.Minimized;
            }

            // Hidden again outside the CoolStuff branch, so the picture is not left showing
            // whatever that setting is.
            if (this.toolPanelSliderInstalled.ToolPanelSeleted != null)
            {
                this.toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Visible = false;
            }

        }
        #endregion

        #region Form-Primary-Events

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A non-empty PortalFuldtnavn counts as logged in. The pointer picture is hidden, and if
        /// no contact name exists yet the portal name becomes KontaktNavn. Otherwise the login
        /// prompt is shown, and with AnimationToolbox on, the pointer and timerLogin are enabled.
        /// The customer label is set in both cases.
        /// </summary>
        private void setKundeLabel()
        {
            if (Toolboxen.PortalFuldtnavn != "")
            {
                labelUsername.Text = "Logget ind som  [" + Toolboxen.PortalBruger + "]   " + Toolboxen.PortalFuldtnavn;
                button11.Image = ToolboxGui.Properties.Resources.world_32;
                pictureLoginPointer.Enabled = false;
                pictureLoginPointer.Visible = false;

                if (ToolboxSettings.KontaktNavn == "" && Toolboxen.PortalFuldtnavn != "")
                {
                    ToolboxSettings.KontaktNavn = Toolboxen.PortalFuldtnavn;

                }

            }
            else
            {
                labelUsername.Text = "Login ->";
                button11.Image = ToolboxGui.Properties.Resources._lock;

                if (ToolboxSettings.AnimationToolbox)
                {
                    pictureLoginPointer.Enabled = true;
                    pictureLoginPointer.Visible = true;
                    timerLogin.Enabled = true;
                }

            }

            labelKundenavn.Text = Toolboxen.PortalVærtKundenavn;
        }


        /// <summary>
        /// Refreshes tool data from the portal. Intern tools are updated first, then the
        /// available-tools list is downloaded. Notifications, the portal login check and the panel
        /// repaint happen only if that download succeeds. showHtml=false skips browser navigation,
        /// as the load handler and CheckToolBoxUpdates request.
        /// </summary>
        private void updateToolBox(bool showHtml = true)
        {
            // With fail-safe set, the refresh is refused and CanClose is never touched.
            if (Toolboxen.IsFailSafeSet())
            {
                InfoBox.ShowFormx("Funktion er Disabled..!", ToolBoxFolders.HTML + "c_loader.gif", false, 5000, "Opdatering af indhold i Toolbox");
                InfoBox.HideFormx(2000);
                return;
            }

            try
            {
                // CanClose stays false until the finally block, so FormClosing skips its shutdown
                // work and the load handler's wait loop keeps waiting while the refresh runs.
                CanClose = false;
                InfoBox.ShowFormx("Opdatering starter... Vent!", ToolBoxFolders.HTML + "c_loader.gif", false, 5000, "Opdatering af indhold i Toolbox");

                Toolboxen.UpdateInternTools();

                InfoBox.SetText("Henter tilgængelige værktøjer fra PortalWeb", true);
                if (Toolboxen.DownloadAvaliableTools(ToolboxWebFile.AvaliableToolsFile, true))
                {
                    InfoBox.SetText("Henter Notifikationer", true);
                    Toolboxen.DownloadMessages(Toolboxen.ToolsInstalled);

                    button11.Image = ToolboxGui.Properties.Resources.image_918196;

                    // The login is validated only when both user and password are non-empty. A
                    // failed validation shows no message; only success is reported.
                    if (Toolboxen.PortalBruger != "" && Toolboxen.PortalKode != "")
                    {
                        InfoBox.SetText("Validerer Portal bruger ");
                        bool _OK = License.PortalUserValid(Toolboxen.PortalBruger, Toolboxen.PortalKode);
                        if (_OK)
                        {
                            InfoBox.SetText("Portal bruger " + Toolboxen.PortalBruger + "  OK", true);
                            Utilz.c_.Delay(1000);
                        }
                    }
                    InfoBox.SetText("Indlæser lister", true);
                    paintToolPanelSliders(true);


                    InfoBox.SetText("Opdatering færdig", true);
                }
                else
                {
                    InfoBox.SetText("Toolboxen blev ikke opdateret. Henter nye licens filer.", true);
                }

                // isOnline chooses between the remote start page and the local Startup.htm. When
                // offline and that file is missing, the browser is left as it was.
                if (showHtml)
                {
                    if (isOnline)
                    {
                        NavigateWebBrowser(new Uri("http://www.elvavan.example/digitalisering"));
                    }
                    else
                    {
                        if (System.IO.File.Exists(ToolBoxFolders.HTML + "Startup.htm"))
                        {
                            NavigateWebBrowser(new Uri(ToolBoxFolders.HTML + "Startup.htm"));
                        }
                    }
                }
            }
            finally
            {
                // Runs even when a step throws, so the form can always be closed again after a
                // failed refresh.
                CanClose = true;
                InfoBox.HideFormx(-1);
            }

            // Reached only when the try block finished without an exception escaping.
            InfoBox.SetText("Færdig.. ", true, "Opdatering er færdig");
            InfoBox.HideFormx(2000);

            setKundeLabel();
        }

        private void updateToolboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateToolBox(true);
        }

        /// <summary>
        /// Writes one Use entry to ToolboxLog, with a ToolInfo carrying the product name and the
        /// Toolbox GUID. Any exception is swallowed, so a logging failure does not stop the load
        /// handler.
        /// </summary>
        private void LogAppstart()
        {
            string AppName = Application.ProductName;
            try
            {
                ToolInfo _TInfo = new ToolInfo();
                _TInfo.toolName = AppName;
                _TInfo.toolGUID = Toolboxen.ToolBoxGUID.ToString();
                ToolboxLog.Log(_TInfo, ToolboxLog.LogType.Use, "");
                _TInfo = null;

            }
            catch (Exception _Err)
            {
            }
        }

        /// <summary>
        /// Creates a WebView2 environment with the installed runtime and the temp folder as user
        /// data folder, then attaches it to webBrowserEdge. Callers cannot await this async void
        /// method, and its exceptions surface on the synchronization context instead of at the call
        /// site.
        /// </summary>
        private async void InitWebBrowerser()
        {
            var options = new CoreWebView2EnvironmentOptions();

            var env = await CoreWebView2Environment.CreateAsync(null, Path.GetTempPath(), options);

            // CoreWebView2 is null until this await completes, so the settings change must stay
            // after it.
            await this.webBrowserEdge.EnsureCoreWebView2Async(env);

            // get rid of that password popup
            webBrowserEdge.CoreWebView2.Settings.IsPasswordAutosaveEnabled = false;

        }
        /// <summary>
        /// Startup sequence, in order: browser emulation, the domain-specific tab and quick-menu
        /// list, the command-line switch, window layout, the pipe server, the update or refresh,
        /// the contact-details prompt, and finally the login label.
        /// </summary>
        private async void MainGUI_Load(object sender, EventArgs e)
        {

            // An empty emulation setting falls back to 11000 before it is applied. If
            // SetIEEmulator fails, a REG file is written for the app and the user is told to run
            // SetIEEmulation.reg from the settings folder.
            if (ToolboxSettings.BrowserEmulering.Trim() == "")
            {
                ToolboxSettings.BrowserEmulering = "11000";
            }

            if (!SetIEEmulator(ToolboxSettings.BrowserEmulering))
            {
                //Err. Opret rettighed
                CreateIEEmulationREGFile(c_.AppFileName);

                Utilz.c_.Info("I", "Toolbox kan ikke tilføje nødvendige data til Registreringsdatabasen"
                + "Kontakt IT administrator!".OnNewLine(2)
                + ("Kør REG fil : " + ToolBoxFolders.settings).OnNewLine(3)
                + "SetIEEmulation.reg".OnNewLine(1)

                );

            }

            //Hviz ELVAVAN har quickmenuer
            if (Toolboxen.DomainName.Contains("ELVAVAN"))
            {
                tabControl2.SelectedTab = tabPageInstalled;
                LogAppstart();

                // Every .qed file in the quick-menu folder and all its subfolders becomes one
                // combo entry. The folder path is removed from each file path, and any leading
                // slashes or backslashes are stripped from the name ExtractFilenameNoExtension
                // returns.
                if (Directory.Exists(ToolBoxFolders.ElvavanQuickMenuer))
                {
                    toolTip1.SetToolTip(this.comBElvavanQmenuer, ToolBoxFolders.ElvavanQuickMenuer);
                    comBElvavanQmenuer.Visible = true;
                    comBElvavanQmenuer.Items.Clear();

                    var files = Directory
                    .EnumerateFiles(ToolBoxFolders.ElvavanQuickMenuer, "*.qed", SearchOption.AllDirectories)
                    .ToList();

                    foreach (var qmFile in files)
                    {
                        var _filename = qmFile.Replace(ToolBoxFolders.ElvavanQuickMenuer, "");
                        var _filenameonly = Utilz.c_.ExtractFilenameNoExtension(_filename, true);

                        while (_filenameonly.StartsWith("\\") || _filenameonly.StartsWith("/"))
                        {
                            _filenameonly = _filenameonly.Remove(0, 1);
                        }

                        comBElvavanQmenuer.Items.Add(_filenameonly);
                    }

                }

            }
            else
            {
                tabControl2.SelectedTab = tabPageAvailable;

            }


            comLineArgs = new Utilz.CommandLine.Arguments(Environment.GetCommandLineArgs());

            // Only the values true or false, in any case, change UpdateBox. A missing or different
            // value keeps its current value.
            string _UpdateBox = comLineArgs["UpdateBox"];
            if (_UpdateBox != null)
            {
                if (_UpdateBox.ToLower() == "true")
                    UpdateBox = true;
                else if (_UpdateBox.ToLower() == "false")
                    UpdateBox = false;
            }


            // The info label is made 350 pixels narrower than the form and placed 10 pixels left
            // of centre. For a form 1920 wide it gets width 1570 and left (1920-1570)/2-10 = 165.
            QAnimateWindow(this.Handle, 500, AnimateWindowFlags.AW_CENTER);
            this.WindowState = FormWindowState.Maximized;
            this.labelInfo.Width = this.Width - 350;
            this.labelInfo.Left = (this.Width - this.labelInfo.Width) / 2 - 10;
            // Reparented onto pictureBox3 so the label is drawn over that picture.
            this.labelInfo.Parent = this.pictureBox3;

            EnableButtons();

            #region
            // The catch rethrows unchanged, so if the pipe server cannot start, the handler ends
            // here and nothing below runs.
            try
            {
                this.namedPipeCommunicationControl1.RunPipeServer();

            }
            catch (Exception _Err)
            {

                throw;
            }

            #endregion

            string _logonuser = Environment.UserName.ToUpper();

            // When CoolStuff is off, one of five fixed logon names switches it on and saves the
            // settings XML right away.
            if (!ToolboxSettings.CoolStuff)
            {

                if (_logonuser == "USR1" || _logonuser == "USR2" || _logonuser == "USR3" || _logonuser == "USR4" || _logonuser == "USR5")
                {
                    ToolboxSettings.CoolStuff = true;
                    Toolboxen.SaveToolboxXML("");
                }
            }

            //Opdatering skal initieres
            if (UpdateBox)
            {
                // With UpdateBox set, the program-update check runs later from timerUpdateToolbox.
                // Otherwise the tool lists are refreshed now, without browser navigation.
                this.timerUpdateToolbox.Enabled = true;
            }
            else
            {
                updateToolBox(false);
            }



            try
            {
                // Contact details are requested only when the bug-report email or user is empty.
                // The loop calls Delay until a refresh has released CanClose or
                // CheckToolBoxUpdates has set hardClose. That method sets hardClose just before it
                // ends the application, so the prompt is then skipped.
                if (Utilz.c_.bugreportEmail == "" || Utilz.c_.bugreportUser == "")
                {
                    if (UpdateBox)
                        Utilz.c_.Delay(2000);

                    while (!CanClose && !hardClose)
                    {
                        c_.Delay(3000);
                    };

                    if (!hardClose)
                    {
                        var responce = MessageBox.Show("Vil du forsøge at trække dit brugernavn og emailadresse fra outlook? " +
                            "\n\nNavn og Email anvendes kun ved fejl i Toolboxen." +
                            "\n\nVælger du Nej, indsættes windowsbrugernavn og dummy email.\n\nInformation kan ændres under Opsætning."
                            , "Elvavan-Toolbox. Brugerinformation"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (responce == DialogResult.Yes)
                        {
                            // MicrosoftPressent must fill bugreportEmail and bugreportUser before
                            // they are copied into the settings. This runs on a pool thread, and
                            // the form goes on with the contact details once it has ended.
                            await Task.Run(() =>
                            {
                                Utilz.StartUp.MicrosoftPressent();
                                ToolboxSettings.KontaktEmail = Utilz.c_.bugreportEmail;
                                ToolboxSettings.KontaktNavn = Utilz.c_.bugreportUser;

                            });

                        }
                        else
                        {
                            //Bruges til fejlrapportering 
                            ToolboxSettings.KontaktNavn = Environment.UserName;
                            // The email becomes the user name followed by a single @, which the
                            // message box calls a dummy email. The settings dialog below asks for
                            // real values.
                            ToolboxSettings.KontaktEmail = ToolboxSettings.KontaktNavn + "@";

                            // prøv at trække et navn
                            try
                            {
                                // Backslashes and single quotes are escaped so the name can sit
                                // inside the quoted WQL string. The first Fullname returned
                                // replaces KontaktNavn, and any WMI failure keeps the plain user
                                // name.
                                string _wqlUser = Environment.UserName.Replace("\\", "\\\\").Replace("'", "\\'");
                                Utilz.TStringlist _Winuser = Utilz.WMIX.GetWMIInfo("WIN32_useraccount where Name='" + _wqlUser + "'", "Fullname");

                                if (_Winuser.AsList.Any())
                                {
                                    ToolboxSettings.KontaktNavn = _Winuser[0];

                                }
                            }
                            catch (Exception _Err)
                            {
                            }


                            // A temporary tray icon, taking the icon of the first open form, shows
                            // a balloon hint while the settings dialog is open modally. It is
                            // disposed once the dialog closes.
                            NotifyIcon tn = new NotifyIcon();
                            tn.Icon = Application.OpenForms[0].Icon;
                            tn.Visible = true;
                            tn.ShowBalloonTip(5000, "Toolbox Kontaktinfo", "Angiv Navn og Email adresse under opsætning", ToolTipIcon.Info);
                            FormSetting.ShowDialog();
                            tn.Dispose();

                        }
                    }
                }
            }
            catch (Exception _Err)
            {
            }


            // Exceptions in the contact step are swallowed above, so the label update and
            // privateFunStuff still run.
            this.setKundeLabel();
            privateFunStuff();
        }


        /// <summary>
        /// Fires once, because the timer disables itself first. The update check runs only if no
        /// NoUpdate.nil file exists in the app folder and the portal reports online.
        /// </summary>
        private void timerUpdateToolbox_Tick(object sender, EventArgs e)
        {
            timerUpdateToolbox.Enabled = false;

            if (!System.IO.File.Exists(Utilz.c_.Appdir + "NoUpdate.nil"))
            {
                if (Toolboxen.PortalIsOnline())
                {
                    CheckToolBoxUpdates();
                }
            }
        }

        /// <summary>
        /// Asks the update service for changed program files. With none, it shows the local start
        /// page and refreshes the tools. With some, it downloads them, starts the updater with
        /// restart switches and exits. A failed download is reported and the form keeps running.
        /// </summary>
        private void CheckToolBoxUpdates()
        {
            try
            {
                CanClose = false;
                Toolboxen.HtmlProgress(webBrowserEdge, "Søger efter opdateringer til ToolBoxen... Vent!", "c_loader.gif", 1000);

                List<DTOFileHash> _HashUpdates = Toolboxen.GetToolboxUpdatesList();
                if (_HashUpdates.Count > 0)
                {
                    Toolboxen.HtmlProgress(webBrowserEdge, "Downloader opdateringer til ToolBoxen... Vent!", "c_loader.gif", 1000);
                    if (Toolboxen.DownloadToolBoxUpdates( _HashUpdates))
                    {
                        // hardClose is set before CanClose is released, so FormClosing skips the
                        // upload and the load handler's wait loop skips its prompt during this
                        // exit.
                        hardClose = true;
                        ProcessStartInfo ToolboxUpdateStart = new ProcessStartInfo();
                        ToolboxUpdateStart.FileName = ToolBoxFile.UpdateToolboxDLLApp;
                        ToolboxUpdateStart.Arguments = "-RestartQuickmenu -RestartToolbox";
                        ToolboxUpdateStart.UseShellExecute = true;
                        CanClose = true;

                        // If the updater executable is missing, the user is told to reinstall, and
                        // the application exits anyway.
                        if (System.IO.File.Exists(ToolboxUpdateStart.FileName))
                        {
                            System.Diagnostics.Process.Start(ToolboxUpdateStart);
                        }
                        else
                        {
                            Toolboxen.HtmlProgress(webBrowserEdge, Path.GetFileName(ToolboxUpdateStart.FileName) + " Mangler.. " + "Geninstaller Toolboxen..!".OnNewLine(2), "c_loader.gif", 10000);
                        }
                        Application.Exit();
                        // Under Mono an Application.DoEvents after Exit swallows the quit message and the
                        // program keeps running, so nothing after Exit runs.
                        return;

                    }
                    else
                    {
                        Toolboxen.HtmlProgress(webBrowserEdge, "Fejl under opdatering...", "c_loader.gif", 500);
                        c_.Info("Kunne ikke hente opdateringer til ToolBoxen..." + "Prøv igen senere..".OnNewLine(2));
                    }



                }
                else
                {
                    NavigateWebBrowser(new System.Uri(ToolBoxFolders.HTML + "Startup.htm"));

                    // updateToolBox sets CanClose to false itself and leaves it true in its
                    // finally block.
                    updateToolBox(false);
                }
                // Also reached after a failed download, so CanClose is released on that path too.
                CanClose = true;

            }
            catch (Exception _Err)
            {
                // CanClose is released before rethrowing, so a failure here does not leave the
                // form unable to run its shutdown work.
                CanClose = true;
                throw;
            }

            // Reached only when no update was installed, since the install path exits and returns
            // above. ShowIntraED runs only while hardClose is false.
            NavigateWebBrowser(new System.Uri(ToolBoxFolders.HTML + "Startup.htm"));
            Application.DoEvents();


            if (!hardClose)
            {
                ShowIntraED();

            }
        }

        #endregion

        #region Tool-Panel-Slider-funktioner

        /// <summary>
        /// Switches to the info tab, installs through installProgram and rebuilds the checked tool
        /// list. InstallTrialTool does the same but passes true for the trial flag to
        /// _installProgram.
        /// </summary>
        void InstallTool()
        {
            this.tabControl1.SelectedTab = this.tabPageInfo;
            this.installProgram(this, null);
            UpdateToolMenu();

        }
        void InstallTrialTool()
        {
            this.tabControl1.SelectedTab = this.tabPageInfo;
            this._installProgram(this, null, true);
            UpdateToolMenu();
        }

        private void butInstallerTool_Click(object sender, EventArgs e)
        {
            InstallTool();
        }

        /// <summary>
        /// Shutdown work runs only for a normal close: CanClose is true, no update exit has set
        /// hardClose, and Program.RestartOrExit is false. Bug reports are collected, the log
        /// uploaded and settings saved, with any failure shown and logged. The window then fades
        /// out. e.Cancel is never set, so the close always proceeds.
        /// </summary>
        private void MainGUI_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (CanClose && !hardClose && !Program.RestartOrExit)
            {
                InfoBox.ShowFormx("Toolbox lukker ned", ToolBoxFolders.HTML + "c_loader.gif", false, 5000, " ");
                InfoBox.SetText("Samler informationer og lukker ned.  Vent.!", true);

                try
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    ToolboxLog.CollectBugreports();
                    ToolboxLog.UploadLog();
                    Toolboxen.SaveToolboxXML("");
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception _Err)
                {
                    MessageBox.Show(_Err.Message);
                    ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("Fejl under MainGUI_FormClosing", _Err, ""), ToolboxLog.LogType.Log);
                }

                WindowState = FormWindowState.Normal;
                try
                {
                    // If the fade animation reports failure, Delay is called with the same 1000
                    // the animation was given. Exceptions from the animation or Hide are ignored.
                    if (!QAnimateWindow(this.Handle, 1000, AnimateWindowFlags.AW_HIDE | AnimateWindowFlags.AW_BLEND))
                    {
                        c_.Delay(1000);
                    }
                    this.Hide();
                }
                catch (Exception)
                {
                }


            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butOpdaterBox_Click(object sender, EventArgs e)
        {
            updateToolBox();
        }

        /// <summary>
        /// Lets the user pick a folder or a single file and registers it as an Extern tool, then
        /// asks for a name. It repaints the installed panels, reloads the Installed quick menu and
        /// reselects the tool. Cancelling the dialog leaves everything unchanged.
        /// </summary>
        void AddLocalTool(bool selectFolder = false)
        {
            string _FolderOrFile = "";
            bool canadd = false;

            if (selectFolder)
            {
                if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    canadd = true;
                    _FolderOrFile = this.folderBrowserDialog1.SelectedPath;
                }

            }
            else
            {

                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    canadd = true;
                    _FolderOrFile = this.openFileDialog1.FileName;
                }
            }

            if (canadd)
            {
                Toolboxen.ActiveTool = adminTool.CreateNewExternTool(_FolderOrFile, "Extern");

                if (Toolboxen.ActiveTool != null)
                {
                    // The GUID is read before RenameTool because ActiveTool is passed by ref and
                    // the callee may replace it.
                    string _GUID = Toolboxen.ActiveTool.toolGUID;


                    ToolboxControl.RenameTool(ref Toolboxen.ActiveTool);
                    tabControl2.SelectedTab = tabPageInstalled;

                    this.paintToolPanelSliders(true);


                    quickMenu.init();
                    UpdateQuickMenus("Installed", false, true, true, false);
                    // currentTool is looked up by the saved GUID; it becomes null if no installed
                    // entry has that GUID.
                    currentTool = Toolboxen.FindToolInfo(_GUID, Toolboxen.ToolsInstalled);
                }
            }

        }

        private void butTilføjTool_Click(object sender, EventArgs e)
        {
            AddLocalTool();
        }

        /// <summary>
        /// Shows the text between square brackets in the current tool's contacts. Nothing happens
        /// when no tool is selected, and exceptions are ignored.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentTool != null)
                {

                    string _FølaElvavan = currentTool.contacts.GetQuotedText('[', ']');
                    c_.Info("Er ikke lavet endnu... Kontakt : " + _FølaElvavan.Trim());
                }
            }
            catch (Exception _Err)
            {
            }

        }

        private void butSletTool_Click(object sender, EventArgs e)
        {
            DeleteTool(currentTool);
        }

        /// <summary>
        /// Asks for a web address and adds it as an Extern-HTML tool created from the address's
        /// authority (host and, if not default, port). The full address is kept as the tool's
        /// execute target.
        /// </summary>
        private void AddHTML()
        {
            string _Address = "";
            if (Utilz.Controlz.InputBox("WWW", "Angiv sti til internet adressen", ref _Address, true, false) == DialogResult.OK)
            {
                // The address must contain www or http somewhere, in any case; anything else is
                // rejected with a notice.
                if (!_Address.ToUpper().Contains("WWW") && !_Address.ToUpper().Contains("HTTP"))
                {
                    c_.Info("I", "Adressen skal indeholde http // www. + adresse ! \n\nPrøv igen..");
                    return;
                }

                if (!_Address.ToUpper().StartsWith("HTTP://") && !_Address.ToUpper().StartsWith("HTTPS://"))
                {
                    _Address = "http://" + _Address;

                }

                Uri _adrExt = new Uri(_Address);
                string _toolName = _adrExt.Authority;
                Toolboxen.ActiveTool = adminTool.CreateNewExternTool(_toolName, "Extern-HTML");

                if (Toolboxen.ActiveTool != null)
                {
                    Toolboxen.ActiveTool.notNativeExecuteFile = _Address;

                    if (Toolboxen.ActiveTool.toolName.ToUpper().StartsWith("WWW."))
                    {
                        Toolboxen.ActiveTool.toolName = Toolboxen.ActiveTool.toolName.Substring(4);
                        Toolboxen.ActiveTool.toolName = Toolboxen.ActiveTool.toolName.SetChar(Char.ToUpper(Toolboxen.ActiveTool.toolName[0]), 0);
                    }
                    //Til døbning
                    if (ToolboxControl.RenameTool(ref Toolboxen.ActiveTool))
                    {
                        tabControl2.SelectedTab = tabPageInstalled;
                        this.paintToolPanelSliders(true);
                        quickMenu.init();
                        UpdateQuickMenus("Installed", false, true, true, false);
                    }



                }
            }
        }

        private void butTilføjHjemmeside_Click(object sender, EventArgs e)
        {
            AddHTML();
        }

        /// <summary>
        /// Shows the selected panel's notification messages, but only when currentTool's GUID
        /// matches an installed tool.
        /// </summary>
        private void ReadToolMessages()
        {
            if (toolPanelSliderInstalled.ToolPanelSeleted != null)
            {
                ToolInfo _info = Toolboxen.FindToolInfo(currentTool.toolGUID, Toolboxen.ToolsInstalled);

                if (_info != null)
                {
                    toolPanelSliderInstalled.ToolPanelSeleted.showNotificationMessages();
                }
            }


        }
        #endregion

        #region RenameToolName

        /// <summary>
        /// Renames only installed tools that are neither native nor intern; others get a notice.
        /// After renaming, the panels are repainted and the quick menu is reloaded through
        /// UpdateFromQMenu. A GUID that is not installed is ignored.
        /// </summary>
        private void RenameToolName(ToolInfo _TInfo)
        {
            ToolInfo _installedTool = Toolboxen.FindToolInfo(_TInfo.toolGUID, Toolboxen.ToolsInstalled);

            if (_installedTool != null)
            {
                //Hvis det er en ekstern HTML, intern eller ekstern tool
                if (!_installedTool.nativeTool && !_installedTool.interntTool)
                {
                    ToolboxControl.RenameTool(ref _installedTool);
                    paintToolPanelSliders(true);
                    UpdateFromQMenu("");

                }
                else
                {
                    c_.Info("I", "Du kan kun omdøbe egen Tools");
                }


            }
        }

        private void butOmdoeb_Click(object sender, EventArgs e)
        {
            RenameToolName(currentTool);
        }

        #endregion

        #region UpdateQuickmenu
        /// <summary>
        /// SaveMenuFil runs before LoadMenuFil, so whatever it writes comes from the menu that was
        /// open until now. The slider is then rebuilt and the header shows the loaded menu's file
        /// name.
        /// </summary>
        void UpdateFromQMenu(string QmenuFilename = "")
        {
            quickMenu.SaveMenuFil("");
            quickMenu.LoadMenuFil(QmenuFilename);

            QuickMtoolPanelSlider.init();
            labelHeaderQuickMenu.Text = "Menu : " + quickMenu.menufil;
            QuickMtoolPanelSlider.BackgroundImage = null;
        }


        #endregion

        #region Curent_Selected_Quickmenu

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // quickMenu.updating is true while UpdateQuickMenus refills the combo, so index
            // changes caused by that refill do not reload a menu.
            if (!quickMenu.updating)
            {
                string _FileNavn = comboBoxQuickMenus.Text;
                UpdateFromQMenu(_FileNavn);
                UpdateToolMenu();
            }
        }

        #endregion

        #region Checked_Listview
        /// <summary>
        /// Rebuilds checkedListBox1 with one row per installed tool, in ToolsInstalled order,
        /// checked when the tool's GUID is in the open quick menu. Nothing happens while
        /// splitContainer1's second panel is collapsed. With InitToolBox, the selected panels are
        /// removed and tool info reloaded first. With no tools installed, the old rows stay.
        /// </summary>
        void UpdateToolMenu(bool InitToolBox = true)
        {

            if (!splitContainer1.Panel2Collapsed)
            {
                if (InitToolBox)
                {
                    //Fjerner tool-paneler
                    RemoveToolPanelSelected();
                    Toolboxen.InitToolboxInfo("", "", true, true, false, false);
                }
                string _item = "";
                bool _isChecked = false;
                ToolInfo _find = null;

                if (Toolboxen.ToolsInstalled.Count() > 0 && quickMenu != null)
                {
                    checkedListBox1.Items.Clear();

                    foreach (ToolInfo _ti in Toolboxen.ToolsInstalled)
                    {

                        string _native = "";
                        if (_ti.nativeTool)
                        {
                            _native = "[ CoreTool ]";
                        }
                        else
                        {
                            _native = "[          ]";
                        }
                        // Each row is a 15-wide marker column, the name padded to 50, then
                        // executeFile and notNativeExecuteFile joined. A native tool's row starts
                        // with [ CoreTool ] plus three spaces.
                        _native = _native.PadRight(15);
                        _item = _native + _ti.toolName.PadRight(50) + _ti.executeFile + _ti.notNativeExecuteFile;

                        _find = quickMenu.QuickMenuToolList.Find(x => x.toolGUID == _ti.toolGUID);
                        if (_find != null)
                        {
                            _isChecked = true;

                        }
                        else
                        {
                            _isChecked = false;
                        }

                        checkedListBox1.Items.Add(_item, _isChecked);
                    }
                }
            }

        }

        #endregion

        #region OPDATER-QuickMenu
        //Indsæt Tool i menu fra current Tool-menus

        void UpdateFromToolMenu()
        {
            //Fjerner tool-paneler
            RemoveToolPanelSelected();
            // Merges the checked rows into the quick-menu slider. GUIDs already there keep their
            // order, newly checked ones are appended, and unchecked ones are dropped. For example,
            // a slider A,B,C with A and D checked gives A,D.
            Toolboxen.InitToolboxInfo("", "", true, true, false, false);

            TStringlist _checked = new TStringlist();
            TStringlist _inMenu = new TStringlist();
            TStringlist _newMenu = new TStringlist();

            ToolInfo _find = null;
            if (Toolboxen.ToolsInstalled.Count() > 0)
            {
                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    if (checkedListBox1.GetItemChecked(i))
                    {
                        // Row i is mapped to ToolsInstalled[i], which holds only while the rows
                        // were filled by UpdateToolMenu from that list in the same order.
                        _checked.Add(Toolboxen.ToolsInstalled[i].toolGUID);
                    }
                }

                for (int i = 0; i < QuickMtoolPanelSlider.ToolsList.Count; i++)
                {
                    _inMenu.Add(QuickMtoolPanelSlider.ToolsList[i].toolGUID);

                }

                int _count = _checked.Count;
                //Tilføj dem der ikke er med
                for (int i = 0; i < _count; i++)
                {
                    if (_inMenu.IndexOf(_checked.Lines(i)) == -1)
                    {
                        _inMenu.Add(_checked.Lines(i));
                    }
                }


                //Slet dem der er for meget
                _count = _inMenu.Count;
                for (int i = 0; i < _count; i++)
                {
                    if (_checked.IndexOf(_inMenu.Lines(i)) != -1)
                    {
                        _newMenu.Add(_inMenu.Lines(i));
                    }
                }

                QuickMtoolPanelSlider.ToolsList.Clear();
                
                for (int i = 0; i < _newMenu.Count; i++)
                {
                    // GUIDs not found among the installed tools are left out of the slider.
                    _find = Toolboxen.FindToolInfo(_newMenu.Lines(i), Toolboxen.ToolsInstalled);
                    if (_find != null)
                    {
                        QuickMtoolPanelSlider.ToolsList.Add(_find);

                    }
                }

                UpdateFromQMenu("");
                QuickMtoolPanelSlider.init();
            }
        }
        #endregion

        #region Quickmenu

        /// <summary>
        /// QuickMenuToolList is emptied, then the combo is refilled from the collected menu files.
        /// Depending on the flags, it first saves the current menu under menunavn, then loads that
        /// file, reloads through UpdateFromQMenu, and rebuilds the checked list with or without a
        /// tool-info reload.
        /// </summary>
        void UpdateQuickMenus(string menunavn, bool savemenu = false, bool _UpdateFromQMenu = true, bool _LoadMenuFile = false, bool initToolbox = true)
        {
            quickMenu.QuickMenuToolList.Clear();
            if (savemenu)
            {
                quickMenu.SaveMenuFil(ToolBoxFolders.quickMenus + menunavn);
            }
                quickMenu.CollectMenuFiles();

            // The updating flag brackets the combo refill and text change so
            // comboBox1_SelectedIndexChanged ignores them.
            quickMenu.updating = true;
            comboBoxQuickMenus.Items.Clear();
            comboBoxQuickMenus.Items.AddRange(quickMenu.QuickMenusList.ToArray());

            comboBoxQuickMenus.Text = menunavn;
            quickMenu.updating = false;


            if (_LoadMenuFile)
            {
                quickMenu.LoadMenuFil(menunavn);
            }

            if (_UpdateFromQMenu)
                UpdateFromQMenu(menunavn);

            UpdateToolMenu(initToolbox);


        }

        /// <summary>
        /// Creates a quick menu from a typed name. Slashes or backslashes left after
        /// MakeValidFileName become underscores, so a/b ends as a_b. An existing .qmenu with that
        /// name is refused. Otherwise the menu is saved, reloaded and announced through
        /// SendMessageQuickmenu with newmenu.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            string _Menuname = "";
            if (Utilz.Controlz.InputBox("Quickmenu", "Menunavn", ref _Menuname, true, false) == DialogResult.OK)
            {
                _Menuname = _Menuname.MakeValidFileName('_', true);
                _Menuname = _Menuname.Replace("\\", "_");
                _Menuname = _Menuname.Replace("/", "_");

                if (!File.Exists(ToolBoxFolders.quickMenus + _Menuname + ".qmenu"))
                {
                    UpdateQuickMenus(_Menuname, true, true, false, true);
                    SendMessageQuickmenu("newmenu", "");
                }
                else
                {
                    c_.Info("I", "En menu med dette navn findes allerede..!");
                }
            }
        }

        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On entering the quick-menu tab, a hint to create a menu appears when exactly one
            // menu is listed.
            if (tabControl1.SelectedTab == tabPageQuickMenu)
            {
                int _menusCount = quickMenu.QuickMenusList.Count();
                if (_menusCount == 1)
                {
                    c_.Info("I", "Opret menu og træk " + "\"Værktøj\"" + " til listen..!");
                }
            }
        }

        #region deleteTools


        /// <summary>
        /// Reads a menu file and looks up each non-empty line as an installed tool's GUID, deleting
        /// every match. Names that DeleteTool could not remove are collected and shown at the end,
        /// after the panels are repainted.
        /// </summary>
        void DeleteToolInMenu(string menufilename)
        {

            TStringlist _menu = new TStringlist();
            _menu.LoadFromFile(menufilename);
            string _ikkefundetListe = "";

            InfoBox.ShowFormx(" - ", ToolBoxFolders.images + "recycle-icon.png", false, 5000, "Fjerner indholdet i denne menu");

            //Først
            UpdateFromQMenu("");
            // The open menu is replaced by Installed in the slider and combo before any tool is
            // deleted, and SendMessageQuickmenu is sent toolboxupdate.
            quickMenu.init();


            UpdateFromQMenu("Installed");
            this.comboBoxQuickMenus.Text = "Installed";

            SendMessageQuickmenu("toolboxupdate", "");
            NavigateWebBrowser(new System.Uri(ToolBoxFolders.HTML + "Startup.htm"));

            foreach (string s in _menu)
            {
                //Toolbox
                if (s != "")
                {
                    ToolInfo _info = Toolboxen.FindToolInfo(s, Toolboxen.ToolsInstalled);
                    if (_info != null)
                    {
                        InfoBox.SetText("Fjerner : " + _info.toolName);
                        if (!Toolboxen.DeleteTool(ref _info, Toolboxen.ToolsInstalled, false))
                        {
                            _ikkefundetListe += Environment.NewLine + _info.toolName;
                        }
                    }

                }

            }

            this.paintToolPanelSliders(true);


            if (_ikkefundetListe != "")
            {
                InfoBox.ShowFormx("Kunne ikke fjerne disse : \n\n" + _ikkefundetListe, ToolBoxFolders.images + "recycle-icon.png", false, 5000, "Sletter Menu");
            }

            AppInfo.FreeMemory();
            InfoBox.HideFormx(1000);
        }

        #endregion

    }
}
