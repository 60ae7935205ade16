/*
 * Gathers the main form's system-level handlers: browser-emulation registry settings, a startup
 * shortcut for the quick menu, wiping of local Toolbox data, and assorted menu, hover, timer and
 * WebView2 handlers. SetIEEmulator turns a numeric string into a DWORD and writes it under the
 * current user's FEATURE_BROWSER_EMULATION key. getIEVersion produces such a string from the
 * installed IE version. RunQuickMenuOnOSStartup keeps a copy of QuickMenu.lnk in the c_.Appdir
 * folder and copies it into or deletes it from the Startup folder. WipeToolboxData deletes
 * installed tools, clears data folders and resets stored contact settings, and the confirming menu
 * handler then closes the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TP;
using Toolbox;
using Utilz;
using ToolboxGui.Properties;
using Microsoft.Win32;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Security.AccessControl;

namespace ToolboxGui
{
    /// <summary>
    /// Main form
    /// </summary>
    public partial class MainGUI : Form
    {
        #region Debug

        /// <summary>
        /// PortalForm is created on the first click and kept, so later clicks show the same
        /// instance instead of building a new one.
        /// </summary>
        private void portalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PortalForm == null)
            {
                PortalForm = new FormPortal();
            }
            PortalForm.Show();
        }
        #endregion

        #region IEEmulator

        /// <summary>
        /// Writes a .reg file to the settings folder which, when imported, sets the given name's
        /// FEATURE_BROWSER_EMULATION value under HKCU to a fixed DWORD. It is saved as UTF-16, the
        /// encoding that goes with the version 5.00 header.
        /// </summary>
        private void CreateIEEmulationREGFile(string appName)
        {
            var sl = new TStringlist();
            sl.Add("Windows Registry Editor Version 5.00");
            sl.Add("");
            sl.Add(@"[HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION]");
            // The name is wrapped in double quotes as .reg syntax requires, and dword data is
            // hexadecimal, so 00002710 is 10000 decimal.
            sl.Add(appName.Quoted('"') + "=dword:00002710");
            sl.SaveToFile(ToolBoxFolders.settings + "SetIEEmulation.reg", System.Text.Encoding.Unicode);
            sl = null;
        }


        /// <summary>
        /// Returns true when the value was already correct, was changed, or was newly created. It
        /// returns false only when registry access throws; the error is then logged and, if
        /// ShowExceptionInfo is set, shown to the user.
        /// </summary>
        private bool SetIEEmulator(string _IEValue, bool ShowExceptionInfo = false)
        {
            int val; ;
            try
            {
                // A non-numeric or overflowing string such as "abc" throws and falls back to 9000.
                // A null string converts to 0 without throwing.
                val = Convert.ToInt32(_IEValue);
            }
            catch (Exception )
            {
                val = 9000;
            }
            try
            {
                string appName = c_.AppFileName;
                var key = Registry.CurrentUser;
                string root = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl";
                string subKey = @"FEATURE_BROWSER_EMULATION";
                // try to open our sub key
                var iekey = key.OpenSubKey(root + @"\" + subKey);
                // The current value is compared only when the key exists and already has a value
                // named after the value read from c_.AppFileName. Otherwise control falls through
                // to the create path below.
                if (iekey != null && iekey.GetValueNames().ToList().Contains(appName))
                {
                    var currVal = iekey.GetValue(appName);
                    // OpenSubKey without a writable flag gives a read-only handle, so it is closed
                    // here and the key is reopened for writing with CreateSubKey.
                    iekey.Dispose();
                    // The value is rewritten only when it is missing or differs. For example, a
                    // stored 11000 with val 9000 is rewritten, while a stored 9000 returns true
                    // without writing.
                    if (currVal == null == true || Convert.ToInt32(currVal) != val)
                    {
                        var newkey = key.CreateSubKey(root + @"\" + subKey);
                        newkey.SetValue(appName, val, RegistryValueKind.DWord);
                        newkey.Dispose();
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                // Either the key does not exist or it lacks the value. CreateSubKey opens an
                // existing key or creates it, so both cases end in the same write.
                iekey?.Dispose();
                // create the key
                var ieKeyNew = key.CreateSubKey(root + @"\" + subKey);
                // now set its value to what we want
                ieKeyNew.SetValue(appName, val, RegistryValueKind.DWord);
                ieKeyNew.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                if (ShowExceptionInfo == true)
                {
                    MessageBox.Show("Programmet skal startes som Administrator for at kunne skrive til registreringsdatabasen");
                }
                // The exception is logged even when no message box is shown.
                ToolboxLog.LogToolBoxError("E:SetIEEmulator : " + ex.Message, ToolboxLog.LogType.FileAppend);
                return false;
            }
        }

        //! Get highest version of IE
        private string getIEVersion()
        {
            // Reads svcVersion from the machine-wide IE key. A value starting "11." maps to
            // "9999", and one starting "10." or "9." maps to "9000". Anything else, a missing key
            // or value, or any exception also gives "9000". The result is a numeric string of the
            // kind SetIEEmulator parses.
            try
            {
                var registryKey = Registry.LocalMachine;
                string ieKey = @"SOFTWARE\Microsoft\Internet Explorer";
                string valueName = "svcVersion";
                var ie = registryKey.OpenSubKey(ieKey);
                if (ie != null)
                {
                    object version = ie.GetValue(valueName);
                    ie.Dispose();
                    if (version != null)
                    {
                        if (version.ToString().StartsWith("11."))     //<-- 11.789
                            return "9999";
                        if (version.ToString().StartsWith("10."))     //<-- 10.789             
                            return "9000";
                        if (version.ToString().StartsWith("9."))      //<-- 9.789
                            return "9000";
                    }
                }
            }
            catch (Exception)
            {
                return "9000";
            }
            return "9000";
        }
        #endregion

        /// <summary>
        /// Runs once the form is first displayed. When updates exist, it switches to the
        /// installed-tools tab and shows a tooltip at pictureBox1 for 10000 ms, which is 10
        /// seconds.
        /// </summary>
        private void MainGUI_Shown(object sender, EventArgs e)
        {
            int updatesAvailable = Toolboxen.UpdatesAvailable();
            if (updatesAvailable > 0)
            {
                tabControl2.SelectedTab = tabPageInstalled;
                toolTip2.ToolTipTitle = tabPageInstalled.Text;
                toolTip2.Show("Opdateringer (" + updatesAvailable + " stk.)\nHusk at opdaterer Tools. \nTryk på den blå dråbe..!", pictureBox1, 10000);
            }
        }

        private void copyUpdateHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the tool with this GUID is not installed, nothing is found and nothing copied.
            ToolInfo tlInst = Toolboxen.FindToolInfo("22c598ea-726f-4632-8467-fe9775c7d3ac", Toolboxen.ToolsInstalled);
            // When tlInst is null, a null GUID is passed to the lookup.
            ToolInfo tlAvail = Toolboxen.FindToolInfo(tlInst?.toolGUID, Toolboxen.ToolsAvailable);
            Toolboxen.CopyUpdateHTML(tlInst, tlAvail);
        }

        /// <summary>
        /// Runs the action on the UI thread. From another thread it goes through the synchronous
        /// Invoke, which blocks until the UI thread has run it. Any exception from the action or
        /// from Invoke is swallowed, so callers get no sign of failure.
        /// </summary>
        private void TryNone(Action action)
        {
            if (this.InvokeRequired == true)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => { action(); }));
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    action();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The copy in c_.Appdir is the source for the Startup shortcut. Enabling copies it into
        /// the Startup folder, and disabling deletes only the Startup copy.
        /// </summary>
        private void RunQuickMenuOnOSStartup(bool enable)
        {
            string startMenu = Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
            string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

            string QuickMenuStart = startMenu + "\\ElvaVan\\ToolBox\\QuickMenu.lnk";
            string QuickMenuOnOSStartup = startupPath + "\\QuickMenu.lnk";
            string QuickMenuGenvej = c_.Appdir + "QuickMenu.lnk";

            // When neither the c_.Appdir copy nor the Startup copy exists, nothing is done, even
            // if the Start-menu shortcut exists.
            if (!File.Exists(QuickMenuGenvej) && !File.Exists(QuickMenuOnOSStartup))
            {
                return;
            }

            // This path is reached only when the Startup copy exists, so the missing c_.Appdir
            // copy is restored from the Start-menu shortcut under the common programs folder.
            if (!File.Exists(QuickMenuGenvej))
            {
                c_File.Copy(QuickMenuStart, QuickMenuGenvej, true);
            }

            if (enable && !File.Exists(QuickMenuOnOSStartup))
            {
                c_File.Copy(QuickMenuGenvej, QuickMenuOnOSStartup, true);
                // The file's existence is checked instead of relying on the copy call, and its
                // absence triggers the elevated fallback.
                if (File.Exists(QuickMenuOnOSStartup) == false)
                {
                    // Der skal adminrettighed til for at kopiere til Alluseres startup folder.
                    try
                    {
                        string batchFilePath = c_.Appdir + "MoveQuickMenuGenvej.bat";
                        // Move, not copy, is used, so after the batch runs the c_.Appdir copy is
                        // gone; a later call restores it from the Start menu.
                        string batchString = "Move /Y " + QuickMenuGenvej.Quoted('"') + " " + QuickMenuOnOSStartup.Quoted('"');
                        batchString.SaveToFile(batchFilePath);

                        //create Process Info
                        var psi = new ProcessStartInfo();
                        // The runas verb asks Windows to start the batch elevated. If the user
                        // declines the prompt, Start throws and the catch below reports it.
                        psi.Verb = "runas";
                        psi.FileName = batchFilePath;

                        //Process
                        var proc = new Process();
                        proc.StartInfo = psi;
                        // The batch file is deleted only when the batch has ended.
                        proc.Start();
                        // Der skal være sikkert at filen er skreven til før den slettes
                        proc.WaitForExit();
                        File.Delete(batchFilePath);
                    }
                    catch (Exception)
                    {
                        c_.Info("Der opstod en fejl ved forsøg på at skrive til : \n " + QuickMenuOnOSStartup);
                    }
                }
            }

            if (!enable && File.Exists(QuickMenuOnOSStartup))
            {
                File.Delete(QuickMenuOnOSStartup);
            }
        }

        private void currentWorkdirToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void panelTop_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
        }

        private void checkNetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DotNetFrameworkCheck.HasFramewor45OrLater();
        }

        /// <summary>
        /// The hint is cleared first, so it stays empty unless the clipboard text matches. For
        /// example, a 20-character text starting "IP :" keeps its last 4 characters, trimmed, as
        /// the input to Decrypt.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            Controlz.SetControlHint(toolTip1, pictureBox1, "");
            string ip = "";
            if (Clipboard.ContainsText() == true)
            {
                ip = Clipboard.GetText();
            }
            // Only clipboard text starting with "IP :" and longer than 16 characters is used;
            // everything after the first 16 characters is trimmed and decrypted for the hint.
            if (ip.StartsWith("IP :") && ip.Length > 16)
            {
                ip = (ip.Substring(16).Trim()).Decrypt("<IP_DECRYPT_KEY>");
                Controlz.SetControlHint(toolTip1, pictureBox1, ip);
            }
        }

        private void mainMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void tbToolNameFilter_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void toolPanelSliderInstalled_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The timer acts once: its first tick disables it and hides the login pointer picture.
        /// </summary>
        private void timerLogin_Tick(object sender, EventArgs e)
        {
            timerLogin.Enabled = false;
            pictureLoginPointer.Enabled = false;
            pictureLoginPointer.Visible = false;
        }

        private void privateFunStuff()
        {
            // The upper-cased user name is searched for inside the semicolon-separated string, and
            // on a match the logo images and the panel colour are replaced.
            if ("ALFA;BRAVO;DELTA".Contains(Environment.UserName.ToUpper()))
            {
                FormAboutBox.logoPictureBox.Image = Resources.Elite20Soldier;
                QuickMtoolPanelSlider.BackgroundImage = Resources.Elite20Soldier;
                panel15.BackColor = Color.White;
            }
        }

        /// <summary>
        /// The item text names a .qed file in the quick-menu folder. It is imported only when the
        /// file exists, after the installed filter is cleared and the available tab is shown.
        /// </summary>
        private void comBElvavanQmenuer_DropDownClosed(object sender, EventArgs e)
        {
            if (comBElvavanQmenuer.SelectedItem != null)
            {
                string zipFile = "";
                zipFile = ToolBoxFolders.ElvavanQuickMenuer + @"\" + comBElvavanQmenuer.SelectedItem.ToString() + ".qed";
                if (File.Exists(zipFile) == true)
                {
                    butFjernInstalledFilter.PerformClick();
                    tabControl2.SelectedTab = tabPageAvailable;
                    importMenu(zipFile);
                }
                // The selection is reset even when no file was found, so the box shows nothing and
                // the same item can be chosen again.
                comBElvavanQmenuer.SelectedIndex = -1;
            }
        }

        private void nETToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both link handlers open their address through NavigateWebBrowser rather than an
            // external browser.
            NavigateWebBrowser(new Uri("https://dotnet.microsoft.com/download"));
        }

        private void accessConnectDriver32bitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateWebBrowser(new Uri(@"https://www.dandas-tv.dk/Software/ADODrivere/Installation_af_ADO_connectivity_Drivers.pdf "));
        }

        /// <summary>
        /// Write protection is removed for files matching the filter before empty directories are
        /// removed, and that second step runs only if the folder still exists.
        /// </summary>
        private void WipeFolder(string folder, string filter = "*.*")
        {
            c_Directory.RemoveWriteProtect(folder, true, filter);
            if (Directory.Exists(folder))
            {
                c_Directory.RemoveEmptyDirectorys(folder);
            }
        }

        /// <summary>
        /// Deletes every installed tool, then clears the data folders, each with its own filter,
        /// and tells the quick menu to delete its menu. The portal code and contact details are
        /// then replaced with fixed values and saved. An exception while saving is swallowed, so
        /// the final status text is always set.
        /// </summary>
        private void WipeToolboxData()
        {
            toolStripStatusLabel1.Text = "Fjern persondata fra Toolboxen";
            if (Toolboxen.ToolsInstalled.Any() == true)
            {
                foreach (var tool in Toolboxen.ToolsInstalled)
                {
                    ToolInfo toolToDelete = tool;
                    // A foreach iteration variable cannot be passed by ref, so it is copied to a
                    // local first.
                    Toolboxen.DeleteTool(ref toolToDelete, Toolboxen.ToolsInstalled, false);
                }
            }
            WipeFolder(ToolBoxFolders.installedTools);
            WipeFolder(ToolBoxFolders.quickMenus, "*.qmenu");
            WipeFolder(ToolBoxFolders.Tokens, "*.key");
            WipeFolder(ToolBoxFolders.Logs);
            WipeFolder(ToolBoxFolders.TempQmenuZip);
            WipeFolder(ToolBoxFolders.Downloads);
            c_File.RemoveWriteProtection(ToolBoxFolders.settings + "SetIEEmulation.reg");
            SendMessageQuickmenu("deletemenu", "");
            try
            {
                Toolboxen.PortalKode = "";
                ToolboxSettings.KontaktEmail = "gdpr@elvavan.dk";
                ToolboxSettings.KontaktNavn = "Slettet";
                Toolboxen.SaveToolboxXML("");
            }
            catch (Exception)
            {

            }
            toolStripStatusLabel1.Text = "Data fjernet fra Toolbox. Vælg afinstaller under Tilføj/Fjern programmer";
        }


        /// <summary>
        /// Cancel leaves everything untouched. OK wipes the data, empties and repaints the
        /// installed-tools panel, and closes the form.
        /// </summary>
        private void afinstallerAlleToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Fjern ALT persondata fra Toolboxen?", "Bekræft", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                WipeToolboxData();
                toolPanelSliderInstalled.clear();
                paintToolPanelSliders(true);
                Close();
            }
        }

        #region WebView2 GENERIC
        private void webBrowserEdge_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
        }

        /// <summary>
        /// The script runs only after a successful navigation. It forces the body to scroll while
        /// hiding WebKit scrollbars, so pages scroll without a visible bar. The sender cast lets
        /// several WebView2 controls share this handler.
        /// </summary>
        private void webBrowserEdge_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (e.IsSuccess == true)
            {
                (sender as WebView2).ExecuteScriptAsync("document.querySelector('body').style.overflow='scroll';var style=document.createElement('style');style.type='text/css';style.innerHTML='::-webkit-scrollbar{display:none}';document.getElementsByTagName('body')[0].appendChild(style)");
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
