namespace ToolboxGui
{
    partial class MainGUI
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// Layout: menu and top bar (logo, info banner, login), the left panel with the installed and
        /// available tool tabs, the right panel with the info tab (browser pane) and the quick-menu tab
        /// (menu slider above the tool checklist), the bottom button panel and the status strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.filerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opdaterToolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkToolboxUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.installerValgteToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omdøbValgteToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sletValgteToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.quickMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opsætningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afinstallerAlleToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolListeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knapPanelIBundenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilføjToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lokalFilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testTokenReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyUpdateHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentWorkdirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkNetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lavUhånteretFejlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpdeskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videoTutorialsYouTubeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessConnectDriver32bitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.kontaktToolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.omToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tSSLVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.msgPanel = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button5 = new System.Windows.Forms.Button();
            this.panel15 = new System.Windows.Forms.Panel();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelKundenavn = new System.Windows.Forms.Label();
            this.pictureLoginPointer = new System.Windows.Forms.PictureBox();
            this.button11 = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.rightMainPanel = new System.Windows.Forms.Panel();
            this.panelCenterRigth = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.webBrowserEdge = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.tabPageQuickMenu = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelQuickMenuSlider = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.QuickMtoolPanelSlider = new TP.ToolPanelSlider();
            this.panel12 = new System.Windows.Forms.Panel();
            this.labelHeaderQuickMenu = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.button8 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.bQmenuImport = new System.Windows.Forms.Button();
            this.bVisToolListe = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxQuickMenus = new System.Windows.Forms.ComboBox();
            this.comBElvavanQmenuer = new System.Windows.Forms.ComboBox();
            this.panelCheckListBox = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.leftMainPanel = new System.Windows.Forms.Panel();
            this.panelCenterLeft = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPageInstalled = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolPanelSliderInstalled = new TP.ToolPanelSlider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbToolTypeFilter = new System.Windows.Forms.ComboBox();
            this.cbNativeToolFilter = new System.Windows.Forms.ComboBox();
            this.tbToolNameFilter = new System.Windows.Forms.TextBox();
            this.butFjernInstalledFilter = new System.Windows.Forms.Button();
            this.tabPageAvailable = new System.Windows.Forms.TabPage();
            this.panel16 = new System.Windows.Forms.Panel();
            this.toolPanelSliderAvailable = new TP.ToolPanelSlider();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.butInstallerTool = new System.Windows.Forms.Button();
            this.butTilføjTool = new System.Windows.Forms.Button();
            this.ButTilføjFolder = new System.Windows.Forms.Button();
            this.butTilføjHjemmeside = new System.Windows.Forms.Button();
            this.butOmdoeb = new System.Windows.Forms.Button();
            this.butSletTool = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.butOpdaterBox = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.egenskaberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.visBeskederToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.afinstallerSletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.egenskaberToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMInstallElvavanTool = new System.Windows.Forms.ToolStripMenuItem();
            this.installTrialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.afinstallerSletToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.egenskaberToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogQmenuImport = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerUpdateToolbox = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateSearch = new System.Windows.Forms.Timer(this.components);
            this.timerLogin = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.namedPipeCommunicationControl1 = new Utilz.Controls.NamedPipeCommunicationControl(this.components);
            this.mainMenuStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.msgPanel.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel15.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.rightMainPanel.SuspendLayout();
            this.panelCenterRigth.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tabPageQuickMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelQuickMenuSlider.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panelCheckListBox.SuspendLayout();
            this.panel3.SuspendLayout();
            this.leftMainPanel.SuspendLayout();
            this.panelCenterLeft.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageInstalled.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageAvailable.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filerToolStripMenuItem,
            this.visToolStripMenuItem,
            this.tilføjToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.hjælpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1280, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenuStrip_ItemClicked);
            // 
            // filerToolStripMenuItem
            // 
            this.filerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opdaterToolboxToolStripMenuItem,
            this.checkToolboxUpdatesToolStripMenuItem,
            this.toolStripSeparator1,
            this.installerValgteToolToolStripMenuItem,
            this.omdøbValgteToolToolStripMenuItem,
            this.sletValgteToolToolStripMenuItem,
            this.toolStripSeparator2,
            this.quickMenuToolStripMenuItem,
            this.opsætningToolStripMenuItem,
            this.afinstallerAlleToolsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.filerToolStripMenuItem.Name = "filerToolStripMenuItem";
            this.filerToolStripMenuItem.Text = "Filer";
            // 
            // opdaterToolboxToolStripMenuItem
            // 
            this.opdaterToolboxToolStripMenuItem.Name = "opdaterToolboxToolStripMenuItem";
            this.opdaterToolboxToolStripMenuItem.Text = "Opdater Toolbox";
            this.opdaterToolboxToolStripMenuItem.Click += new System.EventHandler(this.opdaterToolboxToolStripMenuItem_Click);
            // 
            // checkToolboxUpdatesToolStripMenuItem
            // 
            this.checkToolboxUpdatesToolStripMenuItem.Name = "checkToolboxUpdatesToolStripMenuItem";
            this.checkToolboxUpdatesToolStripMenuItem.Text = "Check toolbox updates";
            this.checkToolboxUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkToolboxUpdatesToolStripMenuItem_Click);
            // 
            // installerValgteToolToolStripMenuItem
            // 
            this.installerValgteToolToolStripMenuItem.Name = "installerValgteToolToolStripMenuItem";
            this.installerValgteToolToolStripMenuItem.Text = "Installer valgte tool";
            this.installerValgteToolToolStripMenuItem.Click += new System.EventHandler(this.installerValgteToolToolStripMenuItem_Click);
            // 
            // omdøbValgteToolToolStripMenuItem
            // 
            this.omdøbValgteToolToolStripMenuItem.Name = "omdøbValgteToolToolStripMenuItem";
            this.omdøbValgteToolToolStripMenuItem.Text = "Omdøb valgte tool";
            this.omdøbValgteToolToolStripMenuItem.Click += new System.EventHandler(this.omdøbValgteToolToolStripMenuItem_Click);
            // 
            // sletValgteToolToolStripMenuItem
            // 
            this.sletValgteToolToolStripMenuItem.Name = "sletValgteToolToolStripMenuItem";
            this.sletValgteToolToolStripMenuItem.Text = "Slet valgte tool";
            this.sletValgteToolToolStripMenuItem.Click += new System.EventHandler(this.sletValgteToolToolStripMenuItem_Click);
            // 
            // quickMenuToolStripMenuItem
            // 
            this.quickMenuToolStripMenuItem.Name = "quickMenuToolStripMenuItem";
            this.quickMenuToolStripMenuItem.Text = "QuickMenu";
            this.quickMenuToolStripMenuItem.Click += new System.EventHandler(this.quickMenuToolStripMenuItem_Click);
            // 
            // opsætningToolStripMenuItem
            // 
            this.opsætningToolStripMenuItem.Name = "opsætningToolStripMenuItem";
            this.opsætningToolStripMenuItem.Text = "Opsætning";
            this.opsætningToolStripMenuItem.Click += new System.EventHandler(this.opsætningToolStripMenuItem_Click);
            // 
            // afinstallerAlleToolsToolStripMenuItem
            // 
            this.afinstallerAlleToolsToolStripMenuItem.Name = "afinstallerAlleToolsToolStripMenuItem";
            this.afinstallerAlleToolsToolStripMenuItem.Text = "Afinstaller alle tools";
            this.afinstallerAlleToolsToolStripMenuItem.Click += new System.EventHandler(this.afinstallerAlleToolsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Afslut";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // visToolStripMenuItem
            // 
            this.visToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolListeToolStripMenuItem,
            this.knapPanelIBundenToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.visToolStripMenuItem.Name = "visToolStripMenuItem";
            this.visToolStripMenuItem.Text = "Vis";
            // 
            // toolListeToolStripMenuItem
            // 
            this.toolListeToolStripMenuItem.Name = "toolListeToolStripMenuItem";
            this.toolListeToolStripMenuItem.Text = "Tool liste";
            this.toolListeToolStripMenuItem.Click += new System.EventHandler(this.toolListeToolStripMenuItem_Click);
            // 
            // knapPanelIBundenToolStripMenuItem
            // 
            this.knapPanelIBundenToolStripMenuItem.Checked = true;
            this.knapPanelIBundenToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.knapPanelIBundenToolStripMenuItem.Name = "knapPanelIBundenToolStripMenuItem";
            this.knapPanelIBundenToolStripMenuItem.Text = "Knap panel i bunden";
            this.knapPanelIBundenToolStripMenuItem.Click += new System.EventHandler(this.knapPanelIBundenToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // tilføjToolStripMenuItem
            // 
            this.tilføjToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lokalFilToolStripMenuItem,
            this.folderToolStripMenuItem,
            this.hTMLToolStripMenuItem});
            this.tilføjToolStripMenuItem.Name = "tilføjToolStripMenuItem";
            this.tilføjToolStripMenuItem.Text = "Tilføj";
            // 
            // lokalFilToolStripMenuItem
            // 
            this.lokalFilToolStripMenuItem.Name = "lokalFilToolStripMenuItem";
            this.lokalFilToolStripMenuItem.Text = "Lokal fil";
            this.lokalFilToolStripMenuItem.Click += new System.EventHandler(this.lokalFilToolStripMenuItem_Click);
            // 
            // folderToolStripMenuItem
            // 
            this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
            this.folderToolStripMenuItem.Text = "Folder";
            this.folderToolStripMenuItem.Click += new System.EventHandler(this.folderToolStripMenuItem_Click);
            // 
            // hTMLToolStripMenuItem
            // 
            this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
            this.hTMLToolStripMenuItem.Text = "Hjemmeside (HTML)";
            this.hTMLToolStripMenuItem.Click += new System.EventHandler(this.hTMLToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolboxToolStripMenuItem,
            this.iconUpdateToolStripMenuItem,
            this.getUserToolStripMenuItem,
            this.testTokenReaderToolStripMenuItem,
            this.copyUpdateHTMLToolStripMenuItem,
            this.currentWorkdirToolStripMenuItem,
            this.checkNetToolStripMenuItem,
            this.portalToolStripMenuItem,
            this.lavUhånteretFejlToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // updateToolboxToolStripMenuItem
            // 
            this.updateToolboxToolStripMenuItem.Name = "updateToolboxToolStripMenuItem";
            this.updateToolboxToolStripMenuItem.Text = "Update toolbox";
            this.updateToolboxToolStripMenuItem.Click += new System.EventHandler(this.updateToolboxToolStripMenuItem_Click);
            // 
            // iconUpdateToolStripMenuItem
            // 
            this.iconUpdateToolStripMenuItem.Name = "iconUpdateToolStripMenuItem";
            this.iconUpdateToolStripMenuItem.Text = "Icon makeover";
            this.iconUpdateToolStripMenuItem.Click += new System.EventHandler(this.iconUpdateToolStripMenuItem_Click);
            // 
            // getUserToolStripMenuItem
            // 
            this.getUserToolStripMenuItem.Name = "getUserToolStripMenuItem";
            this.getUserToolStripMenuItem.Text = "Check portal kode (krypter/dekrypter)";
            this.getUserToolStripMenuItem.Click += new System.EventHandler(this.getUserToolStripMenuItem_Click);
            // 
            // testTokenReaderToolStripMenuItem
            // 
            this.testTokenReaderToolStripMenuItem.Name = "testTokenReaderToolStripMenuItem";
            this.testTokenReaderToolStripMenuItem.Text = "Test token reader";
            this.testTokenReaderToolStripMenuItem.Click += new System.EventHandler(this.testTokenReaderToolStripMenuItem_Click);
            // 
            // copyUpdateHTMLToolStripMenuItem
            // 
            this.copyUpdateHTMLToolStripMenuItem.Name = "copyUpdateHTMLToolStripMenuItem";
            this.copyUpdateHTMLToolStripMenuItem.Text = "Copy update HTML";
            this.copyUpdateHTMLToolStripMenuItem.Click += new System.EventHandler(this.copyUpdateHTMLToolStripMenuItem_Click);
            // 
            // currentWorkdirToolStripMenuItem
            // 
            this.currentWorkdirToolStripMenuItem.Name = "currentWorkdirToolStripMenuItem";
            this.currentWorkdirToolStripMenuItem.Text = "Current workdir";
            this.currentWorkdirToolStripMenuItem.Click += new System.EventHandler(this.currentWorkdirToolStripMenuItem_Click);
            // 
            // checkNetToolStripMenuItem
            // 
            this.checkNetToolStripMenuItem.Name = "checkNetToolStripMenuItem";
            this.checkNetToolStripMenuItem.Text = "Check .NET";
            this.checkNetToolStripMenuItem.Click += new System.EventHandler(this.checkNetToolStripMenuItem_Click);
            // 
            // portalToolStripMenuItem
            // 
            this.portalToolStripMenuItem.Name = "portalToolStripMenuItem";
            this.portalToolStripMenuItem.Text = "Portal";
            this.portalToolStripMenuItem.Click += new System.EventHandler(this.portalToolStripMenuItem_Click);
            // 
            // lavUhånteretFejlToolStripMenuItem
            // 
            this.lavUhånteretFejlToolStripMenuItem.Name = "lavUhånteretFejlToolStripMenuItem";
            this.lavUhånteretFejlToolStripMenuItem.Text = "Lav uhåndteret fejl";
            this.lavUhånteretFejlToolStripMenuItem.Click += new System.EventHandler(this.lavUhånteretFejlToolStripMenuItem_Click);
            // 
            // hjælpToolStripMenuItem
            // 
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpdeskToolStripMenuItem,
            this.videoTutorialsYouTubeToolStripMenuItem,
            this.driverToolStripMenuItem,
            this.toolStripSeparator8,
            this.kontaktToolboxToolStripMenuItem,
            this.toolStripSeparator9,
            this.omToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Text = "Hjælp";
            this.hjælpToolStripMenuItem.Click += new System.EventHandler(this.hjælpToolStripMenuItem_Click);
            // 
            // helpdeskToolStripMenuItem
            // 
            this.helpdeskToolStripMenuItem.Name = "helpdeskToolStripMenuItem";
            this.helpdeskToolStripMenuItem.Text = "Helpdesk";
            this.helpdeskToolStripMenuItem.Click += new System.EventHandler(this.helpdeskToolStripMenuItem_Click);
            // 
            // videoTutorialsYouTubeToolStripMenuItem
            // 
            this.videoTutorialsYouTubeToolStripMenuItem.Name = "videoTutorialsYouTubeToolStripMenuItem";
            this.videoTutorialsYouTubeToolStripMenuItem.Text = "Video tutorials (YouTube)";
            this.videoTutorialsYouTubeToolStripMenuItem.Click += new System.EventHandler(this.videoTutorialsYouTubeToolStripMenuItem_Click);
            // 
            // driverToolStripMenuItem
            // 
            this.driverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nETToolStripMenuItem,
            this.accessConnectDriver32bitToolStripMenuItem});
            this.driverToolStripMenuItem.Name = "driverToolStripMenuItem";
            this.driverToolStripMenuItem.Text = "Driver";
            // 
            // nETToolStripMenuItem
            // 
            this.nETToolStripMenuItem.Name = "nETToolStripMenuItem";
            this.nETToolStripMenuItem.Text = ".NET";
            this.nETToolStripMenuItem.Click += new System.EventHandler(this.nETToolStripMenuItem_Click);
            // 
            // accessConnectDriver32bitToolStripMenuItem
            // 
            this.accessConnectDriver32bitToolStripMenuItem.Name = "accessConnectDriver32bitToolStripMenuItem";
            this.accessConnectDriver32bitToolStripMenuItem.Text = "Access connect driver 32bit";
            this.accessConnectDriver32bitToolStripMenuItem.Click += new System.EventHandler(this.accessConnectDriver32bitToolStripMenuItem_Click);
            // 
            // kontaktToolboxToolStripMenuItem
            // 
            this.kontaktToolboxToolStripMenuItem.Name = "kontaktToolboxToolStripMenuItem";
            this.kontaktToolboxToolStripMenuItem.Text = "Kontakt Toolbox";
            this.kontaktToolboxToolStripMenuItem.Click += new System.EventHandler(this.kontaktToolboxToolStripMenuItem_Click);
            // 
            // omToolStripMenuItem
            // 
            this.omToolStripMenuItem.Name = "omToolStripMenuItem";
            this.omToolStripMenuItem.Text = "Om";
            this.omToolStripMenuItem.Click += new System.EventHandler(this.omToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tSSLVersion});
            this.statusStrip1.Location = new System.Drawing.Point(0, 778);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1280, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "-";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tSSLVersion
            // 
            this.tSSLVersion.Name = "tSSLVersion";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.msgPanel);
            this.panelTop.Controls.Add(this.panel7);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1280, 76);
            this.panelTop.TabIndex = 2;
            this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
            // 
            // msgPanel
            // 
            this.msgPanel.Controls.Add(this.labelInfo);
            this.msgPanel.Controls.Add(this.pictureBox3);
            this.msgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msgPanel.Location = new System.Drawing.Point(0, 40);
            this.msgPanel.Name = "msgPanel";
            this.msgPanel.Size = new System.Drawing.Size(1280, 36);
            this.msgPanel.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Location = new System.Drawing.Point(165, 8);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(930, 20);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "-";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(1280, 36);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel15);
            this.panel7.Controls.Add(this.button5);
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1280, 40);
            this.panel7.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseHover += new System.EventHandler(this.pictureBox1_MouseHover);
            // 
            // button5
            // 
            this.button5.Dock = System.Windows.Forms.DockStyle.Right;
            this.button5.Location = new System.Drawing.Point(1205, 0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 40);
            this.button5.TabIndex = 2;
            this.button5.Text = "Luk";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.labelUsername);
            this.panel15.Controls.Add(this.labelKundenavn);
            this.panel15.Controls.Add(this.pictureLoginPointer);
            this.panel15.Controls.Add(this.button11);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel15.Location = new System.Drawing.Point(760, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(520, 40);
            this.panel15.TabIndex = 1;
            // 
            // labelUsername
            // 
            this.labelUsername.Location = new System.Drawing.Point(4, 2);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(400, 18);
            this.labelUsername.TabIndex = 0;
            this.labelUsername.Text = "Login ->";
            this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelKundenavn
            // 
            this.labelKundenavn.Location = new System.Drawing.Point(4, 20);
            this.labelKundenavn.Name = "labelKundenavn";
            this.labelKundenavn.Size = new System.Drawing.Size(400, 18);
            this.labelKundenavn.TabIndex = 1;
            this.labelKundenavn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureLoginPointer
            // 
            this.pictureLoginPointer.Enabled = false;
            this.pictureLoginPointer.Location = new System.Drawing.Point(408, 4);
            this.pictureLoginPointer.Name = "pictureLoginPointer";
            this.pictureLoginPointer.Size = new System.Drawing.Size(32, 32);
            this.pictureLoginPointer.TabIndex = 2;
            this.pictureLoginPointer.TabStop = false;
            this.pictureLoginPointer.Visible = false;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(444, 2);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(72, 36);
            this.button11.TabIndex = 3;
            this.button11.Text = "Login";
            this.button11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click_1);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 100);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(1280, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 103);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panelCenter);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelBottom);
            this.splitContainer2.Size = new System.Drawing.Size(1280, 675);
            this.splitContainer2.SplitterDistance = 620;
            this.splitContainer2.TabIndex = 4;
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.rightMainPanel);
            this.panelCenter.Controls.Add(this.splitter1);
            this.panelCenter.Controls.Add(this.leftMainPanel);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 0);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(1280, 620);
            this.panelCenter.TabIndex = 0;
            // 
            // rightMainPanel
            // 
            this.rightMainPanel.Controls.Add(this.panelCenterRigth);
            this.rightMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightMainPanel.Location = new System.Drawing.Point(523, 0);
            this.rightMainPanel.Name = "rightMainPanel";
            this.rightMainPanel.Size = new System.Drawing.Size(757, 620);
            this.rightMainPanel.TabIndex = 2;
            // 
            // panelCenterRigth
            // 
            this.panelCenterRigth.Controls.Add(this.tabControl1);
            this.panelCenterRigth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenterRigth.Location = new System.Drawing.Point(0, 0);
            this.panelCenterRigth.Name = "panelCenterRigth";
            this.panelCenterRigth.Size = new System.Drawing.Size(757, 620);
            this.panelCenterRigth.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Controls.Add(this.tabPageQuickMenu);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(757, 620);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.panel10);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Size = new System.Drawing.Size(749, 594);
            this.tabPageInfo.TabIndex = 0;
            this.tabPageInfo.Text = "Info";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.webBrowserEdge);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(749, 594);
            this.panel10.TabIndex = 0;
            // 
            // webBrowserEdge
            // 
            this.webBrowserEdge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserEdge.Location = new System.Drawing.Point(0, 0);
            this.webBrowserEdge.Name = "webBrowserEdge";
            this.webBrowserEdge.Size = new System.Drawing.Size(749, 594);
            this.webBrowserEdge.TabIndex = 0;
            this.webBrowserEdge.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(this.webBrowserEdge_CoreWebView2InitializationCompleted);
            this.webBrowserEdge.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webBrowserEdge_NavigationCompleted);
            // 
            // tabPageQuickMenu
            // 
            this.tabPageQuickMenu.Controls.Add(this.splitContainer1);
            this.tabPageQuickMenu.Location = new System.Drawing.Point(4, 22);
            this.tabPageQuickMenu.Name = "tabPageQuickMenu";
            this.tabPageQuickMenu.Size = new System.Drawing.Size(749, 594);
            this.tabPageQuickMenu.TabIndex = 1;
            this.tabPageQuickMenu.Text = "Quickmenu";
            this.tabPageQuickMenu.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelQuickMenuSlider);
            this.splitContainer1.Panel1.Controls.Add(this.panel12);
            this.splitContainer1.Panel1.Controls.Add(this.panel8);
            this.splitContainer1.Panel1.Controls.Add(this.panel9);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelCheckListBox);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(749, 594);
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelQuickMenuSlider
            // 
            this.panelQuickMenuSlider.Controls.Add(this.panel13);
            this.panelQuickMenuSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQuickMenuSlider.Location = new System.Drawing.Point(0, 96);
            this.panelQuickMenuSlider.Name = "panelQuickMenuSlider";
            this.panelQuickMenuSlider.Size = new System.Drawing.Size(749, 264);
            this.panelQuickMenuSlider.TabIndex = 3;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.QuickMtoolPanelSlider);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(749, 264);
            this.panel13.TabIndex = 0;
            // 
            // QuickMtoolPanelSlider
            // 
            this.QuickMtoolPanelSlider.AllowDrop = true;
            this.QuickMtoolPanelSlider.ContextMenuStrip = this.contextMenuStrip1;
            this.QuickMtoolPanelSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuickMtoolPanelSlider.Location = new System.Drawing.Point(0, 0);
            this.QuickMtoolPanelSlider.Name = "QuickMtoolPanelSlider";
            this.QuickMtoolPanelSlider.Size = new System.Drawing.Size(749, 264);
            this.QuickMtoolPanelSlider.TabIndex = 0;
            this.QuickMtoolPanelSlider.toolPanelSliderClickedEvent += new TP.ToolPanelSliderEvent(this.QuickMtoolPanelSlider_toolPanelSliderClickedEvent);
            this.QuickMtoolPanelSlider.toolPanelSliderDoubleClickedEvent += new TP.ToolPanelSliderEvent(this.startClientProgram);
            this.QuickMtoolPanelSlider.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuickMtoolPanelSlider_DragDrop);
            this.QuickMtoolPanelSlider.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuickMtoolPanelSlider_DragEnter);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.labelHeaderQuickMenu);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 72);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(749, 24);
            this.panel12.TabIndex = 2;
            // 
            // labelHeaderQuickMenu
            // 
            this.labelHeaderQuickMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeaderQuickMenu.Location = new System.Drawing.Point(0, 0);
            this.labelHeaderQuickMenu.Name = "labelHeaderQuickMenu";
            this.labelHeaderQuickMenu.Size = new System.Drawing.Size(749, 24);
            this.labelHeaderQuickMenu.TabIndex = 0;
            this.labelHeaderQuickMenu.Text = "Menu : ";
            this.labelHeaderQuickMenu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.bVisToolListe);
            this.panel8.Controls.Add(this.bQmenuImport);
            this.panel8.Controls.Add(this.button3);
            this.panel8.Controls.Add(this.button10);
            this.panel8.Controls.Add(this.button2);
            this.panel8.Controls.Add(this.button8);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 36);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(749, 36);
            this.panel8.TabIndex = 1;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(4, 5);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(100, 26);
            this.button8.TabIndex = 0;
            this.button8.Text = "Ny menu";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(108, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 26);
            this.button2.TabIndex = 1;
            this.button2.Text = "Omdøb menu";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(212, 5);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(100, 26);
            this.button10.TabIndex = 2;
            this.button10.Text = "Slet menu";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(316, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 26);
            this.button3.TabIndex = 3;
            this.button3.Text = "Eksporter";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // bQmenuImport
            // 
            this.bQmenuImport.Location = new System.Drawing.Point(420, 5);
            this.bQmenuImport.Name = "bQmenuImport";
            this.bQmenuImport.Size = new System.Drawing.Size(100, 26);
            this.bQmenuImport.TabIndex = 4;
            this.bQmenuImport.Text = "Importer";
            this.bQmenuImport.UseVisualStyleBackColor = true;
            this.bQmenuImport.Click += new System.EventHandler(this.button6_Click);
            // 
            // bVisToolListe
            // 
            this.bVisToolListe.Location = new System.Drawing.Point(524, 5);
            this.bVisToolListe.Name = "bVisToolListe";
            this.bVisToolListe.Size = new System.Drawing.Size(100, 26);
            this.bVisToolListe.TabIndex = 5;
            this.bVisToolListe.Text = "Tool liste";
            this.bVisToolListe.UseVisualStyleBackColor = true;
            this.bVisToolListe.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.comBElvavanQmenuer);
            this.panel9.Controls.Add(this.comboBoxQuickMenus);
            this.panel9.Controls.Add(this.label1);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(749, 36);
            this.panel9.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Quickmenu";
            // 
            // comboBoxQuickMenus
            // 
            this.comboBoxQuickMenus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuickMenus.Location = new System.Drawing.Point(88, 6);
            this.comboBoxQuickMenus.Name = "comboBoxQuickMenus";
            this.comboBoxQuickMenus.Size = new System.Drawing.Size(240, 21);
            this.comboBoxQuickMenus.TabIndex = 1;
            this.comboBoxQuickMenus.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comBElvavanQmenuer
            // 
            this.comBElvavanQmenuer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBElvavanQmenuer.Location = new System.Drawing.Point(340, 6);
            this.comBElvavanQmenuer.Name = "comBElvavanQmenuer";
            this.comBElvavanQmenuer.Size = new System.Drawing.Size(240, 21);
            this.comBElvavanQmenuer.TabIndex = 2;
            this.comBElvavanQmenuer.Visible = false;
            this.comBElvavanQmenuer.DropDownClosed += new System.EventHandler(this.comBElvavanQmenuer_DropDownClosed);
            // 
            // panelCheckListBox
            // 
            this.panelCheckListBox.Controls.Add(this.panel3);
            this.panelCheckListBox.Controls.Add(this.panel5);
            this.panelCheckListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCheckListBox.Location = new System.Drawing.Point(0, 0);
            this.panelCheckListBox.Name = "panelCheckListBox";
            this.panelCheckListBox.Size = new System.Drawing.Size(749, 230);
            this.panelCheckListBox.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkedListBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 6);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.panel3.Size = new System.Drawing.Size(749, 224);
            this.panel3.TabIndex = 1;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.Font = new System.Drawing.Font("Courier New", 9F);
            this.checkedListBox1.ForeColor = System.Drawing.Color.White;
            this.checkedListBox1.Location = new System.Drawing.Point(6, 0);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(743, 224);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseUp);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(749, 6);
            this.panel5.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(520, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 620);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // leftMainPanel
            // 
            this.leftMainPanel.Controls.Add(this.panelCenterLeft);
            this.leftMainPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftMainPanel.Location = new System.Drawing.Point(0, 0);
            this.leftMainPanel.Name = "leftMainPanel";
            this.leftMainPanel.Size = new System.Drawing.Size(520, 620);
            this.leftMainPanel.TabIndex = 0;
            // 
            // panelCenterLeft
            // 
            this.panelCenterLeft.Controls.Add(this.tabControl2);
            this.panelCenterLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenterLeft.Location = new System.Drawing.Point(0, 0);
            this.panelCenterLeft.Name = "panelCenterLeft";
            this.panelCenterLeft.Size = new System.Drawing.Size(520, 620);
            this.panelCenterLeft.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPageInstalled);
            this.tabControl2.Controls.Add(this.tabPageAvailable);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(520, 620);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPageInstalled
            // 
            this.tabPageInstalled.Controls.Add(this.panel2);
            this.tabPageInstalled.Controls.Add(this.panel1);
            this.tabPageInstalled.Location = new System.Drawing.Point(4, 22);
            this.tabPageInstalled.Name = "tabPageInstalled";
            this.tabPageInstalled.Size = new System.Drawing.Size(512, 594);
            this.tabPageInstalled.TabIndex = 0;
            this.tabPageInstalled.Text = "Installerede tools";
            this.tabPageInstalled.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolPanelSliderInstalled);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 534);
            this.panel2.TabIndex = 1;
            // 
            // toolPanelSliderInstalled
            // 
            this.toolPanelSliderInstalled.ContextMenuStrip = this.contextMenuStrip2;
            this.toolPanelSliderInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPanelSliderInstalled.Location = new System.Drawing.Point(0, 0);
            this.toolPanelSliderInstalled.Name = "toolPanelSliderInstalled";
            this.toolPanelSliderInstalled.Size = new System.Drawing.Size(512, 534);
            this.toolPanelSliderInstalled.TabIndex = 0;
            this.toolPanelSliderInstalled.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolPanelSliderInstalled_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butFjernInstalledFilter);
            this.panel1.Controls.Add(this.tbToolNameFilter);
            this.panel1.Controls.Add(this.cbNativeToolFilter);
            this.panel1.Controls.Add(this.cbToolTypeFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(512, 60);
            this.panel1.TabIndex = 0;
            // 
            // cbToolTypeFilter
            // 
            this.cbToolTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbToolTypeFilter.Location = new System.Drawing.Point(4, 4);
            this.cbToolTypeFilter.Name = "cbToolTypeFilter";
            this.cbToolTypeFilter.Size = new System.Drawing.Size(200, 21);
            this.cbToolTypeFilter.TabIndex = 0;
            this.cbToolTypeFilter.SelectedIndexChanged += new System.EventHandler(this.cbToolTypeFilter_SelectedIndexChanged);
            // 
            // cbNativeToolFilter
            // 
            this.cbNativeToolFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNativeToolFilter.Items.AddRange(new object[] {
            "Alle",
            "ElvaVan tools",
            "Egne tools"});
            this.cbNativeToolFilter.Location = new System.Drawing.Point(210, 4);
            this.cbNativeToolFilter.Name = "cbNativeToolFilter";
            this.cbNativeToolFilter.Size = new System.Drawing.Size(200, 21);
            this.cbNativeToolFilter.TabIndex = 1;
            this.cbNativeToolFilter.SelectedIndexChanged += new System.EventHandler(this.cbNativeToolFilter_SelectedIndexChanged);
            // 
            // tbToolNameFilter
            // 
            this.tbToolNameFilter.Location = new System.Drawing.Point(4, 32);
            this.tbToolNameFilter.Name = "tbToolNameFilter";
            this.tbToolNameFilter.Size = new System.Drawing.Size(406, 20);
            this.tbToolNameFilter.TabIndex = 2;
            this.tbToolNameFilter.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.tbToolNameFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbToolNameFilter_KeyUp);
            // 
            // butFjernInstalledFilter
            // 
            this.butFjernInstalledFilter.Location = new System.Drawing.Point(416, 4);
            this.butFjernInstalledFilter.Name = "butFjernInstalledFilter";
            this.butFjernInstalledFilter.Size = new System.Drawing.Size(90, 48);
            this.butFjernInstalledFilter.TabIndex = 3;
            this.butFjernInstalledFilter.Text = "Fjern filter";
            this.butFjernInstalledFilter.UseVisualStyleBackColor = true;
            this.butFjernInstalledFilter.Click += new System.EventHandler(this.butFjernInstalledFilter_Click);
            // 
            // tabPageAvailable
            // 
            this.tabPageAvailable.Controls.Add(this.panel16);
            this.tabPageAvailable.Location = new System.Drawing.Point(4, 22);
            this.tabPageAvailable.Name = "tabPageAvailable";
            this.tabPageAvailable.Size = new System.Drawing.Size(512, 594);
            this.tabPageAvailable.TabIndex = 1;
            this.tabPageAvailable.Text = "Tilgængelige tools";
            this.tabPageAvailable.UseVisualStyleBackColor = true;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.toolPanelSliderAvailable);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(512, 594);
            this.panel16.TabIndex = 0;
            // 
            // toolPanelSliderAvailable
            // 
            this.toolPanelSliderAvailable.ContextMenuStrip = this.contextMenuStrip3;
            this.toolPanelSliderAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPanelSliderAvailable.Location = new System.Drawing.Point(0, 0);
            this.toolPanelSliderAvailable.Name = "toolPanelSliderAvailable";
            this.toolPanelSliderAvailable.Size = new System.Drawing.Size(512, 594);
            this.toolPanelSliderAvailable.TabIndex = 0;
            this.toolPanelSliderAvailable.toolPanelSliderClickedEvent += new TP.ToolPanelSliderEvent(this.toolPanelSliderAvailable_toolPanelSliderClickedEvent);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonPanel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1280, 51);
            this.panelBottom.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.flowLayoutPanel1);
            this.buttonPanel.Controls.Add(this.panel4);
            this.buttonPanel.Controls.Add(this.panel6);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(1280, 51);
            this.buttonPanel.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.butInstallerTool);
            this.flowLayoutPanel1.Controls.Add(this.butTilføjTool);
            this.flowLayoutPanel1.Controls.Add(this.ButTilføjFolder);
            this.flowLayoutPanel1.Controls.Add(this.butTilføjHjemmeside);
            this.flowLayoutPanel1.Controls.Add(this.butOmdoeb);
            this.flowLayoutPanel1.Controls.Add(this.butSletTool);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(120, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(960, 51);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // butInstallerTool
            // 
            this.butInstallerTool.Name = "butInstallerTool";
            this.butInstallerTool.Size = new System.Drawing.Size(120, 34);
            this.butInstallerTool.TabIndex = 0;
            this.butInstallerTool.Text = "Installer";
            this.butInstallerTool.UseVisualStyleBackColor = true;
            this.butInstallerTool.Click += new System.EventHandler(this.butInstallerTool_Click);
            // 
            // butTilføjTool
            // 
            this.butTilføjTool.Name = "butTilføjTool";
            this.butTilføjTool.Size = new System.Drawing.Size(120, 34);
            this.butTilføjTool.TabIndex = 1;
            this.butTilføjTool.Text = "Tilføj";
            this.butTilføjTool.UseVisualStyleBackColor = true;
            this.butTilføjTool.Click += new System.EventHandler(this.butTilføjTool_Click);
            // 
            // ButTilføjFolder
            // 
            this.ButTilføjFolder.Name = "ButTilføjFolder";
            this.ButTilføjFolder.Size = new System.Drawing.Size(120, 34);
            this.ButTilføjFolder.TabIndex = 2;
            this.ButTilføjFolder.Text = "Tilføj folder";
            this.ButTilføjFolder.UseVisualStyleBackColor = true;
            this.ButTilføjFolder.Click += new System.EventHandler(this.ButTilføjFolder_Click);
            // 
            // butTilføjHjemmeside
            // 
            this.butTilføjHjemmeside.Name = "butTilføjHjemmeside";
            this.butTilføjHjemmeside.Size = new System.Drawing.Size(120, 34);
            this.butTilføjHjemmeside.TabIndex = 3;
            this.butTilføjHjemmeside.Text = "Tilføj hjemmeside";
            this.butTilføjHjemmeside.UseVisualStyleBackColor = true;
            this.butTilføjHjemmeside.Click += new System.EventHandler(this.butTilføjHjemmeside_Click);
            // 
            // butOmdoeb
            // 
            this.butOmdoeb.Name = "butOmdoeb";
            this.butOmdoeb.Size = new System.Drawing.Size(120, 34);
            this.butOmdoeb.TabIndex = 4;
            this.butOmdoeb.Text = "Omdøb";
            this.butOmdoeb.UseVisualStyleBackColor = true;
            this.butOmdoeb.Click += new System.EventHandler(this.butOmdoeb_Click);
            // 
            // butSletTool
            // 
            this.butSletTool.Name = "butSletTool";
            this.butSletTool.Size = new System.Drawing.Size(120, 34);
            this.butSletTool.TabIndex = 5;
            this.butSletTool.Text = "Slet";
            this.butSletTool.UseVisualStyleBackColor = true;
            this.butSletTool.Click += new System.EventHandler(this.butSletTool_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.butOpdaterBox);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(120, 51);
            this.panel6.TabIndex = 0;
            // 
            // butOpdaterBox
            // 
            this.butOpdaterBox.Location = new System.Drawing.Point(4, 9);
            this.butOpdaterBox.Name = "butOpdaterBox";
            this.butOpdaterBox.Size = new System.Drawing.Size(110, 34);
            this.butOpdaterBox.TabIndex = 0;
            this.butOpdaterBox.Text = "Opdater";
            this.butOpdaterBox.UseVisualStyleBackColor = true;
            this.butOpdaterBox.Click += new System.EventHandler(this.butOpdaterBox_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button4);
            this.panel4.Controls.Add(this.button1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(1080, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 51);
            this.panel4.TabIndex = 2;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(4, 9);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(90, 34);
            this.button4.TabIndex = 0;
            this.button4.Text = "Kontakt";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(100, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "Luk";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.egenskaberToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Fjern fra menu";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // egenskaberToolStripMenuItem
            // 
            this.egenskaberToolStripMenuItem.Name = "egenskaberToolStripMenuItem";
            this.egenskaberToolStripMenuItem.Text = "Egenskaber";
            this.egenskaberToolStripMenuItem.Click += new System.EventHandler(this.egenskaberToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.visBeskederToolStripMenuItem,
            this.toolStripSeparator4,
            this.afinstallerSletToolStripMenuItem,
            this.toolStripSeparator5,
            this.egenskaberToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Omdøb";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // visBeskederToolStripMenuItem
            // 
            this.visBeskederToolStripMenuItem.Name = "visBeskederToolStripMenuItem";
            this.visBeskederToolStripMenuItem.Text = "Vis beskeder";
            this.visBeskederToolStripMenuItem.Click += new System.EventHandler(this.visBeskederToolStripMenuItem_Click);
            // 
            // afinstallerSletToolStripMenuItem
            // 
            this.afinstallerSletToolStripMenuItem.Name = "afinstallerSletToolStripMenuItem";
            this.afinstallerSletToolStripMenuItem.Text = "Afinstaller / Slet";
            this.afinstallerSletToolStripMenuItem.Click += new System.EventHandler(this.afinstallerSletToolStripMenuItem_Click);
            // 
            // egenskaberToolStripMenuItem1
            // 
            this.egenskaberToolStripMenuItem1.Name = "egenskaberToolStripMenuItem1";
            this.egenskaberToolStripMenuItem1.Text = "Egenskaber";
            this.egenskaberToolStripMenuItem1.Click += new System.EventHandler(this.egenskaberToolStripMenuItem1_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMInstallElvavanTool,
            this.installTrialToolStripMenuItem,
            this.toolStripSeparator6,
            this.afinstallerSletToolStripMenuItem1,
            this.toolStripSeparator7,
            this.egenskaberToolStripMenuItem2});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip3_Opening);
            // 
            // tSMInstallElvavanTool
            // 
            this.tSMInstallElvavanTool.Name = "tSMInstallElvavanTool";
            this.tSMInstallElvavanTool.Text = "Install";
            this.tSMInstallElvavanTool.Click += new System.EventHandler(this.tSMInstallElvavanTool_Click);
            // 
            // installTrialToolStripMenuItem
            // 
            this.installTrialToolStripMenuItem.Name = "installTrialToolStripMenuItem";
            this.installTrialToolStripMenuItem.Text = "Install trial";
            this.installTrialToolStripMenuItem.Visible = false;
            this.installTrialToolStripMenuItem.Click += new System.EventHandler(this.installTrialToolStripMenuItem_Click);
            // 
            // afinstallerSletToolStripMenuItem1
            // 
            this.afinstallerSletToolStripMenuItem1.Name = "afinstallerSletToolStripMenuItem1";
            this.afinstallerSletToolStripMenuItem1.Text = "Afinstaller";
            this.afinstallerSletToolStripMenuItem1.Click += new System.EventHandler(this.afinstallerSletToolStripMenuItem1_Click);
            // 
            // egenskaberToolStripMenuItem2
            // 
            this.egenskaberToolStripMenuItem2.Name = "egenskaberToolStripMenuItem2";
            this.egenskaberToolStripMenuItem2.Text = "Egenskaber";
            this.egenskaberToolStripMenuItem2.Click += new System.EventHandler(this.egenskaberToolStripMenuItem2_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "Tilføj fil som tool";
            // 
            // openFileDialogQmenuImport
            // 
            this.openFileDialogQmenuImport.Filter = "Quickmenu (*.qed)|*.qed";
            this.openFileDialogQmenuImport.Title = "Importer quickmenu";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Tilføj folder som tool";
            // 
            // timerUpdateToolbox
            // 
            this.timerUpdateToolbox.Interval = 3000;
            this.timerUpdateToolbox.Tick += new System.EventHandler(this.timerUpdateToolbox_Tick);
            // 
            // timerUpdateSearch
            // 
            this.timerUpdateSearch.Interval = 600;
            this.timerUpdateSearch.Tick += new System.EventHandler(this.timerUpdateSearch_Tick);
            // 
            // timerLogin
            // 
            this.timerLogin.Interval = 10000;
            this.timerLogin.Tick += new System.EventHandler(this.timerLogin_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // namedPipeCommunicationControl1
            // 
            this.namedPipeCommunicationControl1.RemotePipeName = "QuickMenu";
            this.namedPipeCommunicationControl1.ServerPipeName = "Toolboxen";
            this.namedPipeCommunicationControl1.PipeMessagex += new Utilz.Controls.DelegateMessagex(this.namedPipeCommunicationControl1_PipeMessagex);
            // 
            // MainGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ElvaVan Toolbox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainGUI_FormClosing);
            this.Load += new System.EventHandler(this.MainGUI_Load);
            this.Shown += new System.EventHandler(this.MainGUI_Shown);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.msgPanel.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.rightMainPanel.ResumeLayout(false);
            this.panelCenterRigth.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.tabPageQuickMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelQuickMenuSlider.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panelCheckListBox.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.leftMainPanel.ResumeLayout(false);
            this.panelCenterLeft.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPageInstalled.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPageAvailable.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
