/*
 * Main toolbox window: it loads tool data through Toolboxen, shows available and installed tools
 * in two vertical sliders plus a quick-menu slider, and opens an HTML page for the picked tool
 * through NavigateWebBrowser. The constructor sets the working directory, loads the tool lists,
 * paints the sliders, starts a background online check and loads the quick menus, and only then
 * wires the slider events. A single click in either slider goes through setCurrentTool, which sets
 * currentTool, opens its page and sets the install and delete controls. A double-click installs
 * from the available list or starts a tool from the installed list. An install always ends by
 * repainting the sliders with paintToolPanelSliders, while an update repaints only on success, and
 * both notify the quick menu so it stays in step with Toolboxen's lists.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;

using Toolbox;
using ToolboxControls;
using TP;
using Utilz;

using Microsoft.Web.WebView2.Core;

namespace ToolboxGui
{
    public partial class MainGUI : Form
    {
        /// <summary>
        /// Native user32 window animation; QAnimateWindow wraps it so that nothing animates unless
        /// the AnimationToolbox setting is on.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool AnimateWindow(IntPtr hWnd, int time, AnimateWindowFlags flags);

        private AdminTool adminTool = new AdminTool();

        /// <summary>
        /// Tool whose page and buttons are shown. The constructor sets it to the first available
        /// tool, or leaves it null when no tools are available, and each slider click in
        /// setCurrentTool replaces it.
        /// </summary>
        ToolInfo currentTool = null;

        private bool FirstTime = true;

        /// <summary>
        /// Stays false until the background check in the constructor finishes, so an install that
        /// completes before then navigates to the local index page rather than the online one. It
        /// is written from a thread-pool task and read on the UI thread.
        /// </summary>
        private bool isOnline = false;

        private bool hardClose = false;

        /// <summary>
        /// Pop-up that shows install and update progress; ApplySettings sets its
        /// UseNotificationForm from ToolboxSettings.ToolboxNotifikation.
        /// </summary>
        ToolboxControls.NotificationForm InfoBox = new ToolboxControls.NotificationForm();

        private ToolboxControls.FormSettings FormSetting = new ToolboxControls.FormSettings();
        private AboutBox FormAboutBox = new AboutBox();


        private FormPortal PortalForm = new FormPortal();

        /// <summary>
        /// command line arguments
        /// </summary>
        private Utilz.CommandLine.Arguments comLineArgs;
        private bool UpdateBox = true;
        private bool CanClose = true;

        /// <summary>
        /// Created in the constructor around QuickMtoolPanelSlider, which is passed by ref;
        /// _installProgram calls its init after a successful install.
        /// </summary>
        private TP.QuickMenus quickMenu;

        /// <summary>
        /// Installed tools that the installed slider displays; paintToolPanelSliders runs
        /// FiltrerInstalledTools before handing this list to the slider.
        /// </summary>
        private List<ToolInfo> FiltreretToolsInstalled;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem filerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel leftMainPanel;
        private System.Windows.Forms.Panel rightMainPanel;
        private System.Windows.Forms.Panel msgPanel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TabPage tabPageQuickMenu;
        private TP.ToolPanelSlider toolPanelSliderInstalled;
        private TP.ToolPanelSlider toolPanelSliderAvailable;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button butInstallerTool;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCenterLeft;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageInstalled;
        private System.Windows.Forms.TabPage tabPageAvailable;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Panel panelCenterRigth;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button butOpdaterBox;
        private System.Windows.Forms.Button butTilføjTool;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Timer timerUpdateToolbox;
        private System.Windows.Forms.Button butSletTool;
        private System.Windows.Forms.Button butTilføjHjemmeside;
        private System.Windows.Forms.Button butOmdoeb;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panelCheckListBox;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Panel panelQuickMenuSlider;
        private System.Windows.Forms.Panel panel13;
        private TP.ToolPanelSlider QuickMtoolPanelSlider;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxQuickMenus;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button10;
        public System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Panel panel15;
        private Utilz.Controls.NamedPipeCommunicationControl namedPipeCommunicationControl1;
        private System.Windows.Forms.Label labelHeaderQuickMenu;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ToolStripMenuItem hjælpToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ComboBox cbToolTypeFilter;
        private System.Windows.Forms.TextBox tbToolNameFilter;
        private System.Windows.Forms.Button butFjernInstalledFilter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ToolStripMenuItem visBeskederToolStripMenuItem;
        private System.Windows.Forms.Timer timerUpdateSearch;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button bVisToolListe;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.ToolStripMenuItem visToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolListeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knapPanelIBundenToolStripMenuItem;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateToolboxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem installerValgteToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omdøbValgteToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sletValgteToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opdaterToolboxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afinstallerSletToolStripMenuItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem quickMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem egenskaberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem egenskaberToolStripMenuItem1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button ButTilføjFolder;
        private System.Windows.Forms.ToolStripMenuItem tilføjToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lokalFilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hTMLToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbNativeToolFilter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem tSMInstallElvavanTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem afinstallerSletToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem egenskaberToolStripMenuItem2;
        private System.Windows.Forms.ToolStripStatusLabel tSSLVersion;
        private System.Windows.Forms.Button bQmenuImport;
        private System.Windows.Forms.OpenFileDialog openFileDialogQmenuImport;
        private System.Windows.Forms.ToolStripMenuItem helpdeskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videoTutorialsYouTubeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kontaktToolboxToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem installTrialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opsætningToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripMenuItem lavUhånteretFejlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testTokenReaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkToolboxUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portalToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolStripMenuItem copyUpdateHTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentWorkdirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkNetToolStripMenuItem;
        private System.Windows.Forms.Label labelKundenavn;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.PictureBox pictureLoginPointer;
        private System.Windows.Forms.Timer timerLogin;
        private System.Windows.Forms.ComboBox comBElvavanQmenuer;
        private System.Windows.Forms.ToolStripMenuItem driverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nETToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accessConnectDriver32bitToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem afinstallerAlleToolsToolStripMenuItem;
        private Microsoft.Web.WebView2.WinForms.WebView2 webBrowserEdge;

        public MainGUI()
        {
            // Controls must exist before anything below sets their properties or attaches events,
            // so InitializeComponent comes first.
            InitializeComponent();

            // Relative paths used later in the program resolve against the application folder
            // rather than the folder the process was started from.
            Directory.SetCurrentDirectory(Utilz.c_.Appdir);

            InitWebBrowerser();


            //Check for .Net Framework opdate
            if (!Utilz.DotNetFrameworkCheck.HasFramewor45OrLater())
            {
                // This only warns: startup continues even when the framework is older than 4.5.
                Utilz.c_.Info("W",
                              ".NET Framework skal opdateres til minimum version 4.5!\n\nFortsat brug af programmet vil resulterer i applikationsfejl");
            }


            // One tile size is shared by the quick-menu and installed sliders; the available
            // slider is not given these values here.
            int height = 105;
            int width = 148;

            QuickMtoolPanelSlider.ToolPanelHeight = height;
            QuickMtoolPanelSlider.ToolPanelWidth = width;

            toolPanelSliderInstalled.ToolPanelHeight = height;
            toolPanelSliderInstalled.ToolPanelWidth = width;


            // The checked list and two panels get the same dark background, given as an HTML hex
            // colour.
            checkedListBox1.BackColor = System.Drawing.ColorTranslator.FromHtml("#172037");
            panel3.BackColor = System.Drawing.ColorTranslator.FromHtml("#172037");
            panel5.BackColor = System.Drawing.ColorTranslator.FromHtml("#172037");


            // Portal credentials start empty, and the first InitToolboxInfo call below receives
            // these empty values.
            Toolbox.Toolboxen.PortalBruger = "";
            Toolbox.Toolboxen.PortalKode = "";

            // The window fills the primary screen's working area, which excludes the taskbar, with
            // its top-left corner at 0,0.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Top = 0;
            this.Left = 0;

            // Tool data is loaded here before any step below reads Toolboxen.ToolsAvailable or
            // ToolsInstalled.
            Toolboxen.InitToolboxInfo(Toolbox.Toolboxen.PortalBruger, Toolbox.Toolboxen.PortalKode, true, true, true);

            // With no available tools, currentTool stays null.
            if (Toolboxen.ToolsAvailable.Count != 0)
                currentTool = Toolboxen.ToolsAvailable[0];

            // Tooltips show on the installed and available sliders but not on the quick-menu
            // slider.
            toolPanelSliderInstalled.toolTipOn = true;
            toolPanelSliderAvailable.toolTipOn = true;
            QuickMtoolPanelSlider.toolTipOn = false;

            // This assigns the same list object, not a copy.
            FiltreretToolsInstalled = Toolbox.Toolboxen.ToolsInstalled;

            // Passing false skips a second InitToolboxInfo, because the data was just loaded
            // above.
            paintToolPanelSliders(false);

            // apply setting
            ApplySettings();

            #region  init update interna tools

            try
            {
                // The online check and the IP lookup run on the thread pool, so the window opens
                // without waiting for network calls; the constructor does not wait for this task.
                Task onlineCheck = Task.Run(() =>
                {
                    HttpDownload http1 = new HttpDownload();
                    // The address comes from the OnlineCheckAddress app setting, with a fixed IP
                    // used when the key is absent and the lookup returns null.
                    http1.WWWAdress = System.Configuration.ConfigurationManager.AppSettings["OnlineCheckAddress"] ?? "8.8.8.8";
                    isOnline = http1.isOnline;
                    http1 = null;

                    // The machine's IP is stored encrypted with the bug-report data, next to the
                    // contact email and user that ApplySettings sets.
                    Utilz.c_.bugreportIP = Utilz.EncDec.Encrypt(Utilz.MyIP.IP(), "IP_ENCRYPTION_KEY_PLACEHOLDER");

                });
                // The catch below does not see a failure inside the task; it is logged when the task ends.
                onlineCheck.ContinueWith(t => ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("Toolbox", t.Exception.InnerException), ToolboxLog.LogType.Catch), TaskContinuationOptions.OnlyOnFaulted);
            }

            catch (Exception e)
            {
                // Logs failures raised while the task is being scheduled, before its body runs.
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("Toolbox", e), ToolboxLog.LogType.Catch);
            }

            #endregion init update interna tools

            // Start navigation

            if (File.Exists(ToolBoxFolders.HTML + "Startup.htm"))
            {
                // The start page opens only when Startup.htm exists; otherwise the constructor
                // does not navigate.
                NavigateWebBrowser(new Uri(ToolBoxFolders.HTML + "Startup.htm"));
            }


            //Quick Menu
            // Init Quick Menu 
            quickMenu = new QuickMenus(ref QuickMtoolPanelSlider);

            // Menu files are collected first, so QuickMenusList is filled before the combo box is
            // loaded from it.
            quickMenu.CollectMenuFiles();
            // The combo is cleared so that it holds only the menus just collected, with no entries
            // added earlier.
            comboBoxQuickMenus.Items.Clear();

            comboBoxQuickMenus.Items.AddRange(quickMenu.QuickMenusList.ToArray());


            // Set Events
            // =======================
            toolPanelSliderInstalled.toolPanelSliderDoubleClickedEvent += startClientProgram;
            // A double-click on an installed tool starts it, while a double-click on an available
            // tool (installProgram, below) installs it.
            toolPanelSliderInstalled.toolPanelSliderClickedEvent += setCurrentTool;
            // Update clicks go to updateCurrentTool, which asks the user before updating.
            toolPanelSliderInstalled.toolPanelSliderUpdateClickedEvent += updateCurrentTool;
            toolPanelSliderInstalled.toolPanelSliderMouseEnterToolEvent += mouseEnterToolpanel;
            // Notification updates from the installed slider reload the data and repaint both
            // sliders through updateSlider.
            toolPanelSliderInstalled.toolPanelSliderNotificationUpdateEvent += updateSlider;

            // Both sliders share setCurrentTool for single clicks, so the page and buttons follow
            // the last click in either list.
            toolPanelSliderAvailable.toolPanelSliderClickedEvent += setCurrentTool;
            toolPanelSliderAvailable.toolPanelSliderDoubleClickedEvent += installProgram;

            //Version
            tSSLVersion.Text = "Version " + Application.ProductVersion;

            //Fix Dobbelt rendering
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Copies user settings into the notification box and the bug-report contact fields, then
        /// applies the quick-menu startup setting; the constructor calls it once, after the first
        /// paint.
        /// </summary>
        private void ApplySettings()
        {
            InfoBox.UseNotificationForm = Toolbox.ToolboxSettings.ToolboxNotifikation;
            Utilz.c_.bugreportEmail = Toolbox.ToolboxSettings.KontaktEmail;
            Utilz.c_.bugreportUser = Toolbox.ToolboxSettings.KontaktNavn;

            TryNone(() =>
            {
                RunQuickMenuOnOSStartup(Toolbox.ToolboxSettings.RunQuickMenuOnStartUp);
            });
        }

        // Bruges til at kontrollere animation
        private bool QAnimateWindow(IntPtr hWnd, int time, AnimateWindowFlags flags)
        {
            // The && short-circuits: with AnimationToolbox off, the native call is never made and
            // false is returned, so callers cannot tell a disabled setting from a failed
            // animation.
            if (Toolbox.ToolboxSettings.AnimationToolbox &&

                AnimateWindow(hWnd, time, flags))
            {

                return true;
            }
            return false;

        }

        /// <summary>
        /// Marks each available tool that has a matching GUID among the installed tools. It only
        /// ever sets installed to true; an available tool with no match keeps whatever flag it
        /// already had.
        /// </summary>
        public void markInstalledTools(List<ToolInfo> availableTools, List<ToolInfo> installedTools)
        {

            foreach (var tool in availableTools)
            {
                ToolInfo currentApp = Toolbox.Toolboxen.FindToolInfo(tool.toolGUID, installedTools);

                if (currentApp != null)
                {
                    tool.installed = true;
                }


            }
        }

        /// <summary>
        /// Clears the selected panel, selected tool and hovered tool on all three sliders. After a
        /// rebuild, SelectedTool is therefore null until the user clicks again, and until then
        /// _installProgram does nothing.
        /// </summary>
        private void RemoveToolPanelSelected()
        {
            QuickMtoolPanelSlider.ToolPanelSeleted = null;
            QuickMtoolPanelSlider.SelectedTool = null;
            QuickMtoolPanelSlider.MouseEnterTool = null;

            toolPanelSliderAvailable.ToolPanelSeleted = null;
            toolPanelSliderAvailable.SelectedTool = null;
            toolPanelSliderAvailable.MouseEnterTool = null;

            toolPanelSliderInstalled.ToolPanelSeleted = null;
            toolPanelSliderInstalled.SelectedTool = null;
            toolPanelSliderInstalled.MouseEnterTool = null;
        }


        /// <summary>
        /// Reload and repaint toolpanels
        /// </summary>
        private void updateSlider(object sender, ToolBoxEventArgs e)
        {
            // With no argument, initToolBox defaults to true, so tool data is reloaded from
            // Toolboxen before the repaint; the quick menu is messaged afterwards.
            paintToolPanelSliders();
            SendMessageQuickmenu("updatemenu");
        }

        /// <summary>
        /// Validates the tool's ticket, asks the user unless forceUpdate is set, runs
        /// Toolboxen.UpdateTool and repaints on success. If the ticket check fails, the method ends
        /// with no prompt, message or repaint. _installProgram passes forceUpdate true to apply
        /// waiting updates straight after an install.
        /// </summary>
        private void _updateTool(ToolInfo TInfo, bool forceUpdate = false)
        {
            string error = "";
            bool tokenOk = false;


            // Free tools skip ticket validation. For any other tool, ValidateTicket receives TInfo
            // by ref, and the calls below use whatever it leaves there.
            if (TInfo.Free == true)
                tokenOk = true;
            else
                tokenOk = Toolboxen.ValidateTicket(ref TInfo, false, ref error);


            if (tokenOk)
            {

                #region Coolitems
                // This animation goes on the selected installed panel, and the check at the end hides
                // it again whether or not the user agreed to update.
                if (Toolbox.ToolboxSettings.CoolStuff && toolPanelSliderInstalled.ToolPanelSeleted != null)
                {
                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Parent = toolPanelSliderInstalled.ToolPanelSeleted.ToolPanel_PicBox;
                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Dock = DockStyle.Fill;
                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Visible = true;
                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.SizeMode = PictureBoxSizeMode.Zoom;

                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Image = Properties.Resources.animated_religion_image_0231;
                }

                #endregion Coolitems


                // When forceUpdate is true, the || short-circuits and no Yes/No box appears.
                if (forceUpdate == true ||
                    MessageBox.Show("Vil du installere  opdateringer?", "Opdatering", MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    labelInfo.Text = "Installerer opdatering.  Vent.!";

                    // The progress box opens before the update call, and HideFormx(1000) closes it
                    // afterwards on both success and failure.
                    InfoBox.ShowFormx("Installerer " + TInfo.toolName + "  Vent.!", ToolBoxFolders.HTML + "c_loader.gif", false, 5000, "Opdatering");
                    // The tool's own TokenFile is passed along. On success the data is reloaded
                    // and repainted; on failure the sliders are left as they were.
                    if (Toolboxen.UpdateTool(TInfo, TInfo.TokenFile))
                    {
                        labelInfo.Text = "Opdateringer installeret..";

                        InfoBox.SetText(labelInfo.Text);
                        paintToolPanelSliders();
                        SendMessageQuickmenu("updatemenu");
                    }
                    else
                    {
                        labelInfo.Text = "Opdateringer bliver ikke installeret";
                        InfoBox.SetText(labelInfo.Text);

                    }

                    InfoBox.HideFormx(1000);

                    // The browser returns to Startup.htm after each update attempt, whether it
                    // succeeded or not.
                    NavigateWebBrowser(new Uri(ToolBoxFolders.HTML  + "Startup.htm"));


                }
                if (toolPanelSliderInstalled.ToolPanelSeleted != null)
                    toolPanelSliderInstalled.ToolPanelSeleted.DownloadPicture.Visible = false;

            }

        }

        /// <summary>
        /// Handler for the installed slider's update click. It never forces the update, so the
        /// Yes/No prompt appears whenever the ticket check passes.
        /// </summary>
        private void updateCurrentTool(object sender, ToolBoxEventArgs e)
        {
            _updateTool(e.toolInfo);

        }

        /// <summary>
        /// Chooses the page for a tool in three steps, each used only if the step before returns an
        /// empty path: the tool's own ToolHTML.htm (native or internal tools only), then StyleHtml
        /// with TemplateHTML.tmp and ToolBoxFile.styleHTML, and finally ToolBoxFile.styleXML with
        /// tool.xslt added as its stylesheet.
        /// </summary>
        private void styleCurrentTool(ToolInfo TInfo)
        {
            string path = "";

            if (TInfo.nativeTool || TInfo.interntTool)
            {
                // The trailing slash is removed from rootFolder before ToolFolders.settings and
                // HTML\ToolHTML.htm are appended.
                path = Toolboxen.StyleHtml(TInfo, true, TInfo.rootFolder.RemoveTrailingSlash() +
                    Toolbox.ToolFolders.settings + "HTML\\ToolHTML.htm");
            }

            if (path == "")
            {
                path = Toolboxen.StyleHtml(TInfo, false, ToolBoxFolders.HTML + "TemplateHTML.tmp",
                                                      ToolBoxFile.styleHTML);
                if (path == "")
                {
                    path = ToolBoxFile.styleXML;
                    TInfo.AddStylesheetDefToToolInfo("tool.xslt");
                }
            }

            // RelativeOrAbsolute lets the Uri accept whichever path form was chosen above,
            // including the styleXML fallback used as given.
            NavigateWebBrowser(new Uri(path, UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Single-click handler for both sliders. It makes the clicked tool current, opens its
        /// page, fills the info label, tooltip and status text, and sets the install and delete
        /// controls.
        /// </summary>
        private void setCurrentTool(object sender, ToolBoxEventArgs e)
        {
            currentTool = e.toolInfo;

            styleCurrentTool(currentTool);

            bool ToolIsInstalled = false;
            string ContactInfo = "";
            // Contact text is added only when contacts is neither null nor empty.
            if (currentTool.contacts != null && currentTool.contacts != "")
                ContactInfo = "    Kontakt: " + currentTool.contacts;


            labelInfo.Text = "Navn: " + currentTool.toolName + ContactInfo;


            toolTip1.SetToolTip(labelInfo, " Type: " + currentTool.toolType + "           GUID: " + currentTool.toolGUID);
            toolStripStatusLabel1.Text = currentTool.toolName;



            // For native tools, whether the GUID is in ToolsInstalled decides the controls:
            // install is on and delete is off, or the other way round, for both the buttons and
            // the menu items.
            if (currentTool.nativeTool == true)
            {
                ToolIsInstalled = Toolboxen.FindToolInfo(currentTool.toolGUID, Toolbox.Toolboxen.ToolsInstalled) != null;

                if (ToolIsInstalled)
                {
                    butInstallerTool.Enabled = false;
                    installerValgteToolToolStripMenuItem.Enabled = false;
                    butSletTool.Enabled = true;
                    sletValgteToolToolStripMenuItem.Enabled = true;
                }
                else
                {
                    butInstallerTool.Enabled = true;
                    installerValgteToolToolStripMenuItem.Enabled = true;
                    butSletTool.Enabled = false;
                    sletValgteToolToolStripMenuItem.Enabled = false;
                }

            }
            else
            {
                // For tools that are not native, only the install controls are disabled; the
                // delete controls keep their previous state.
                butInstallerTool.Enabled = false;
                installerValgteToolToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Paints ApplicationSlider incl. ApplicationsInstalled 
        /// </summary>
        /// <param name="initToolBox">If not false, call Toolbox.init()</param>
        public void paintToolPanelSliders(bool initToolBox = true)
        {

            //bug paint over itself
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // The tab is covered during the rebuild and uncovered at the end, with the wait cursor
            // shown in between.
            Controlz.CoverControl(tabPageInstalled);

            // Selections are cleared before the lists are replaced, so no slider keeps pointing at
            // a panel from the previous build.
            RemoveToolPanelSelected();

            // The constructor passes false because it has just loaded the data. Every other call
            // in this class uses the default, which reloads with empty portal credentials.
            if (initToolBox)
                Toolbox.Toolboxen.InitToolboxInfo("", "", true, true);

            UpdateToolMenu(false);

            // Both sliders are rebuilt each time, so an empty list leaves its slider empty.
            markInstalledTools(Toolbox.Toolboxen.ToolsAvailable, Toolbox.Toolboxen.ToolsInstalled);

            // Tools with an empty GUID are left out, and installed ones come first.
            // OrderByDescending on a bool puts true before false and keeps the original order
            // within each group, so A(false), B(true), C(false) becomes B, A, C.
            toolPanelSliderAvailable.ToolsList = Toolboxen.ToolsAvailable
                .Where(x => x.toolGUID != "")
                .OrderByDescending(x => x.installed)
                .ToList();

            toolPanelSliderAvailable.vertical = true;
            toolPanelSliderAvailable.init();

            // Filtering runs before SetFilterBoxValues and before the installed slider receives
            // FiltreretToolsInstalled, so the slider shows the filtered list.
            FiltrerInstalledTools();
            SetFilterBoxValues();
            toolPanelSliderInstalled.ToolsList = FiltreretToolsInstalled;
            toolPanelSliderInstalled.vertical = true;
            // Only the installed slider has notifications on; the constructor wires its
            // notification event to updateSlider.
            toolPanelSliderInstalled.notificationOn = true;
            toolPanelSliderInstalled.init();

            // The status text is reset to "-" so it no longer names the tool whose selection was
            // cleared above.
            toolStripStatusLabel1.Text = "-";
            Controlz.CoverRemove(tabPageInstalled);
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Wired to the installed slider's mouse-enter event but empty, so hovering a tool has no
        /// effect here.
        /// </summary>
        private void mouseEnterToolpanel(object sender, ToolBoxEventArgs e)
        {
        }

      
        /// <summary>
        /// Install new application
        /// </summary>
        private void _installProgram(object sender, ToolBoxEventArgs e, bool Trial=false)
        {
            // Trial installs need a valid contact email in settings; without one the method
            // returns before anything else, whatever is selected.
            if (Trial && !Toolbox.ToolboxSettings.KontaktEmail.IsValidEmail())
            {
                MessageBox.Show("Angiv din email adresse under opsætning for at kunne hente Trial version..!");
                return;

            }
            // The install branch runs only for a selected tool that is not yet marked installed.
            // It always returns, so the branch further down handles only tools that are already
            // installed.
            if (toolPanelSliderAvailable.SelectedTool != null &&
               toolPanelSliderAvailable.SelectedTool.installed == false)
            {
                string msg = "Ønsker du at installere følgende program:  " + toolPanelSliderAvailable.SelectedTool.toolName.ToUpper();

                DialogResult result = MessageBox.Show(msg, "Installation  [ " + Toolbox.Toolboxen.PortalFuldtnavn + " ]",
                    MessageBoxButtons.YesNo);

                // The wait cursor is set whichever button was pressed, and it is reset near the
                // end of this branch.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                bool success = false;
                // Free is read before installing and is used afterwards to decide whether a token
                // is downloaded.
                bool free = toolPanelSliderAvailable.SelectedTool.Free;

                switch (result)
                {
                    case DialogResult.Yes:
                        // The download icon is cleared again after InstallTool, whatever it returns.
                        toolPanelSliderAvailable.ToolPanelSeleted.SetIconImage(ToolBoxFolders.images + "Down_32.png", System.Windows.Forms.PictureBoxSizeMode.CenterImage);

                        InfoBox.ShowFormx("Installerer " + toolPanelSliderAvailable.SelectedTool.toolName +
                                                "  Vent.!", ToolBoxFolders.HTML + "c_loader.gif", false, 5000, "Installering");

                        #region Coolitems
                        // With CoolStuff on, the animation runs for a fixed 3000 ms through
                        // c_.Delay before InstallTool starts, so the install is held back by that
                        // time.
                        if (Toolbox.ToolboxSettings.CoolStuff && toolPanelSliderAvailable.ToolPanelSeleted != null)
                        {
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.Parent = toolPanelSliderAvailable.ToolPanelSeleted.ToolPanel_PicBox;
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.Dock = DockStyle.Fill;
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.Visible = true;
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.SizeMode = PictureBoxSizeMode.Zoom;
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.Image = Properties.Resources.animated_magician_image_0024;


                            c_.Delay(3000);
                            toolPanelSliderAvailable.ToolPanelSeleted.DownloadPicture.Visible = false;
                        }

                        #endregion Coolitems
                        // Trial is passed straight to InstallTool.
                        success = Toolbox.Toolboxen.InstallTool(toolPanelSliderAvailable.SelectedTool, Trial);
                        toolPanelSliderAvailable.ToolPanelSeleted.SetIconImage("", PictureBoxSizeMode.Zoom);

                        if (success)
                        {
                            InfoBox.SetText("Værktøjet er installeret!");

                            //Opdatering
                            InfoBox.SetText("Leder efter opdateringer!");

                            // The lookup after _opdaterToolbox goes by GUID in ToolsInstalled, so
                            // the GUID is read before that call, and before the combo change below
                            // (with the tool list shown it clears the slider's selection).
                            string tGUID = toolPanelSliderAvailable.SelectedTool.toolGUID;

                            UpdateFromQMenu("");
                            quickMenu.init();
                            UpdateFromQMenu("Installed");

                            // A new token is downloaded only for full installs of tools that are
                            // not free; free tools and trials skip this step.
                            if (!Trial && !free)
                                ToolboxControls.ToolboxControl.DownloadNewToken(InfoBox, toolPanelSliderAvailable.SelectedTool);

                            comboBoxQuickMenus.Text = "Installed";
                            SendMessageQuickmenu("toolboxupdate");

                            _opdaterToolbox();


                            ToolInfo tInfo =
                          Toolbox.Toolboxen.FindToolInfo(tGUID, Toolbox.Toolboxen.ToolsInstalled);

                            // If an update is already waiting, the installed tab is shown and
                            // _updateTool runs with forceUpdate true. The ticket is still checked,
                            // but the user is not asked a second time.
                            if (tInfo != null && Toolbox.Toolboxen.UpdateAvailable(tInfo))
                            {
                                MessageBox.Show("Værktøjet er installeret. Der findes flere opdateringer.\n\nHent dem først !");
                                tabControl2.SelectedTab = tabPageInstalled;
                                _updateTool(tInfo, true);
                            }
                            else
                            {
                                MessageBox.Show("Værktøjet er installeret!");
                            }


                        }
                        else
                        {
                            InfoBox.SetText("Værktøjet blev ikke installeret korrekt!");
                            MessageBox.Show("Værktøjet blev ikke installeret korrekt!");
                        }

                        // Reinit toolpanel
                        paintToolPanelSliders();



                        break;
                    case DialogResult.No:
                        break;
                }

                // After either answer, the browser goes to the online portal page when isOnline is
                // set, otherwise to the local index.html if that file exists, and otherwise it
                // does not navigate.
                if (isOnline)
                    NavigateWebBrowser(new Uri("http://www.toolportal.example/digitalisering"));
                else if (File.Exists(ToolBoxFolders.HTML + "index.html"))
                    NavigateWebBrowser(new Uri(ToolBoxFolders.HTML + "index.html"));


                this.Cursor = System.Windows.Forms.Cursors.Default;
                // This runs on both answers; when the answer was No, the box was not shown in this
                // call.
                InfoBox.HideFormx(1000);
                
                return;

            }


            #region Vis information om valgte allerede installeret tool

            // Reached when the selected tool is already installed, or when nothing is selected.
            // The installed entry is looked up by GUID and started through startClientProgram.
            if (toolPanelSliderAvailable.SelectedTool != null &&
                      toolPanelSliderAvailable.SelectedTool.installed == true)
            {
                ToolInfo installedTool =
                    Toolbox.Toolboxen.FindToolInfo(toolPanelSliderAvailable.SelectedTool.toolGUID, Toolbox.Toolboxen.ToolsInstalled);

                // e.toolInfo is replaced with the installed entry, so startClientProgram gets that
                // record rather than the available one. Nothing happens if e is null or no
                // installed entry matches.
                if (installedTool != null && e != null)
                {
                    e.toolInfo = installedTool;
                    startClientProgram(sender, e);
                }
            }
            #endregion


        }

        /// <summary>
        /// Double-click handler for the available slider. It always passes Trial as false, so a
        /// double-click never starts a trial install.
        /// </summary>
        private void installProgram(object sender, ToolBoxEventArgs e)
        {
            _installProgram (sender,e);
           
        }


    }
}
