/*
 * Event handlers and helpers for the main toolbox window respond to buttons, menu items,
 * drag-and-drop on the quick-menu panel and text commands from a named pipe. Most paths change
 * either quickMenu (its menufil name and QuickMenuToolList) or Toolboxen.ToolsInstalled. They then
 * redraw through UpdateFromQMenu, UpdateToolMenu, UpdateQuickMenus or paintToolPanelSliders, and
 * tell the separate QuickMenu process through SendMessageQuickmenu. Pipe messages can arrive off
 * the form thread and are re-invoked on it before any control is touched. The installed-tools view
 * is narrowed by two combo boxes and a name text box, and a timer debounces typing in that box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TP;
using Toolbox;
using ToolboxControls;
using ToolboxGui.Properties;
using Utilz;
using Microsoft.Web.WebView2.Core;

namespace ToolboxGui
{
    public partial class MainGUI : Form
    {
        /// <summary>
        /// Deletes the currently selected quick menu file after a Yes/No confirmation, and can also
        /// remove its tools from the box. The file path is built before the name check, but it is
        /// used only when menufil is neither empty nor "Installed". Those two values have no
        /// deletable .qmenu file of their own.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            var fileToDel = ToolBoxFolders.quickMenus + quickMenu.menufil + ".qmenu";
            if (quickMenu.menufil != "" && quickMenu.menufil != "Installed")
            {
                // A missing file ends the handler quietly, with no dialog.
                if (!File.Exists(fileToDel)) return;
                // Filters are cleared and the available tab is shown before the dialogs, so any
                // tools removed below are visible in an unfiltered list.
                butFjernInstalledFilter.PerformClick();
                tabControl2.SelectedTab = tabPageAvailable;
                var svar = MessageBox.Show(@"Slet denne menu..?", quickMenu.menufil, MessageBoxButtons.YesNo);
                if (svar == DialogResult.Yes)
                {
                    var svar1 = MessageBox.Show(@"Fjern også alle tools fra boxen..?", quickMenu.menufil,
                        MessageBoxButtons.YesNo);

                    // Runs while the .qmenu file still exists on disk, because DeleteToolInMenu is
                    // given the file path and File.Delete comes only after it.
                    if (svar1 == DialogResult.Yes) DeleteToolInMenu(fileToDel);
                    File.Delete(fileToDel);
                    // Must run before menufil is cleared on the next lines, because
                    // SendMessageQuickmenu embeds quickMenu.menufil in the message. The QuickMenu
                    // process therefore learns which menu was deleted.
                    SendMessageQuickmenu("deletemenu");
                    var menuToLook = @"Installed";
                    quickMenu.menufil = "";
                    UpdateQuickMenus(menuToLook, false, true, false, true);
                }
            }
        }

        /// <summary>
        /// Accepts a drag only when its string payload is the GUID of an installed tool. Otherwise
        /// the effect is None, so DragDrop is not raised for it.
        /// </summary>
        private void QuickMtoolPanelSlider_DragEnter(object sender, DragEventArgs e)
        {
            string toolGUID = (string) e.Data.GetData(typeof(string));
            var tool = Toolboxen.FindToolInfo(toolGUID, Toolboxen.ToolsInstalled);
            if (tool != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles two drop cases. A GUID already shown in the panel is moved to the slot under the
        /// cursor. A GUID not in the panel is appended to the current quick menu if it is an
        /// installed tool.
        /// </summary>
        private void QuickMtoolPanelSlider_DragDrop(object sender, DragEventArgs e)
        {
         
            // Snapshot of the panel's controls, so the loop indexes a fixed array while the live
            // collection is reordered.
            Control[] controls = new Control[QuickMtoolPanelSlider.flowLayout_pnl.Controls.Count];
            Control[] movingcontrol = null;
            Control ctrl = null;

            string toolGUID = (string)e.Data.GetData(typeof(string));
            QuickMtoolPanelSlider.flowLayout_pnl.Controls.CopyTo(controls, 0);
            for (int i = 0; i < controls.Length; i++)
            {

                // Converts the screen drop point to the slider's client coordinates. The panel's
                // Left/Top offset is then subtracted so the point is in the same space as each
                // child's Bounds. Example: a client point (120,40) with the panel at Left 10 and
                // Top 30 is tested as (110,10).
                Point point = QuickMtoolPanelSlider.PointToClient(new Point(e.X, e.Y));
                if (controls[i].Bounds.Contains(point.X - QuickMtoolPanelSlider.flowLayout_pnl.Left,
                        point.Y - QuickMtoolPanelSlider.flowLayout_pnl.Top))
                {
                    // Tool controls are named by their GUID, so Find with recursion locates the
                    // dragged control, if it is in the panel.
                    movingcontrol = QuickMtoolPanelSlider.flowLayout_pnl.Controls.Find(toolGUID, true);
                    if (movingcontrol.Length > 0) ctrl = movingcontrol[0];

                    // Reads as (ctrl found and dropped onto itself) or (ctrl not found). Either
                    // way there is nothing to reorder. A missing ctrl falls through to the add
                    // branch below.
                    if (ctrl != null && toolGUID == controls[i].Name || ctrl == null) break;
                    int index = QuickMtoolPanelSlider.flowLayout_pnl.Controls.IndexOf(ctrl);
                    // Swaps the two entries in ToolsList at the dragged control's old index and
                    // the target index i. SetChildIndex then moves the control to position i.
                    Toolboxen.ToolInfoSwap(QuickMtoolPanelSlider.ToolsList, index, i);
                    QuickMtoolPanelSlider.flowLayout_pnl.Controls.SetChildIndex(ctrl, i);

                    // The new order is written to the menu file first, and only then is QuickMenu
                    // told to reload, so it reads the saved order.
                    quickMenu.SaveMenuFil();
                    SendMessageQuickmenu("updatemenu");
                    break;
                }

            }

            // Reached when no existing control was moved. That happens when the GUID is new to the
            // panel, or when the drop landed outside every control. Adding needs a selected menu,
            // so nothing happens when menufil is empty.
            if (ctrl == null && quickMenu.menufil != "")
            {
                // This check stops duplicates. A GUID already in ToolsList that was dropped on
                // empty space is ignored.
                var tool = Toolboxen.FindToolInfo(toolGUID, QuickMtoolPanelSlider.ToolsList);
                if (tool == null)
                {
                    var toolToAdd = Toolboxen.FindToolInfo(toolGUID, Toolboxen.ToolsInstalled);
                    if (toolToAdd != null)
                    {
                        // Only the menu's tool list is changed here. UpdateFromQMenu then rebuilds
                        // the panel from that list, and UpdateToolMenu(false) refreshes the
                        // checked tool list.
                        quickMenu.QuickMenuToolList.Add(toolToAdd);
                        UpdateFromQMenu();
                        UpdateToolMenu(false);
                        SendMessageQuickmenu("updatemenu");
                    }
                }

            }

        
        }

     


        /// <summary>
        /// Uninstalls the tool whose GUID matches _TInfo, looking it up again in ToolsInstalled
        /// rather than using the passed object. A progress box is shown, and on success the quick
        /// menus, the "Installed" selection, the browser page and every tool panel are refreshed.
        /// </summary>
        void DeleteTool(ToolInfo _TInfo)
        {
            string toolGUID = "";
            var toolToDelete = Toolboxen.FindToolInfo(_TInfo.toolGUID, Toolboxen.ToolsInstalled);
            if (toolToDelete != null)
            {
                InfoBox.ShowFormx("Fjerner Tool fra Boksen ", ToolBoxFolders.images + "recycle-icon.png",
                    false, 5000, toolToDelete.toolName);
                toolGUID = toolToDelete.toolGUID;
                // The lookup result is passed by ref. Only a true return triggers the refresh
                // sequence; on false only the info box is hidden.
                if (Toolboxen.DeleteTool(ref toolToDelete, Toolboxen.ToolsInstalled))
                {
                    // quickMenu is reinitialised between the two UpdateFromQMenu calls, so the
                    // second call rebuilds from a fresh state with "Installed" as the menu. The
                    // combo text is then set to match.
                    UpdateFromQMenu();
                    quickMenu.init();
                    UpdateFromQMenu("Installed");
                    comboBoxQuickMenus.Text = "Installed";
                    SendMessageQuickmenu("toolboxupdate");
                    NavigateWebBrowser(new Uri(ToolBoxFolders.HTML + "Startup.htm"));
                    InfoBox.SetText("Fjernet..!");
                    // Only with the CoolStuff setting on, and only when the highlighted
                    // installed-panel tool is the deleted one, its image is swapped. The thread
                    // then waits three seconds before the panels are repainted.
                    if (ToolboxSettings.CoolStuff && toolPanelSliderInstalled.ToolPanelSeleted != null)
                        if (_TInfo.toolGUID == toolPanelSliderInstalled.ToolPanelSeleted.tool.toolGUID)
                        {
                            toolPanelSliderInstalled.ToolPanelSeleted.ToolPanel_PicBox.Image = global::ToolboxGui.Properties.Resources.animated_hand_image_0009;
                            Utilz.c_.Delay(3000);
                        }
                    paintToolPanelSliders();
                }

                // Runs whether or not the delete succeeded, so the info box never stays open.
                InfoBox.HideFormx(1000);

            }


        }

        /// <summary>
        /// Shows a "logging in" state, then attempts the portal login through the pipe control,
        /// which is passed by ref. Only a successful login runs the full toolbox refresh. The
        /// customer label is set afterwards in both outcomes, which replaces the temporary texts.
        /// </summary>
        private void button11_Click_1(object sender, EventArgs e)
        {
            labelUsername.Text = @"Logger ind ....";
            labelKundenavn.Text = @"";
            pictureLoginPointer.Enabled = false;
            pictureLoginPointer.Visible = false;
            button11.Image = global::ToolboxGui.Properties.Resources.image_918196;
            if (ToolboxControl.PortalLogin("EnviPortal", ref namedPipeCommunicationControl1))
            {
                _opdaterToolbox();
            }
            setKundeLabel();
        }

        /// <summary>
        /// Removes the hovered tool from the current quick menu. It acts only if that tool's GUID
        /// is in the panel's list. The panel is cleared first and then rebuilt from the shortened
        /// list.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (QuickMtoolPanelSlider.MouseEnterTool != null)
            {
                if (Toolboxen.FindToolInfo(QuickMtoolPanelSlider.MouseEnterTool.toolGUID, QuickMtoolPanelSlider.ToolsList) != null)
                {
                    QuickMtoolPanelSlider.clear();
                    QuickMtoolPanelSlider.ToolsList.Remove(QuickMtoolPanelSlider.MouseEnterTool);
                    UpdateFromQMenu();
                    UpdateToolMenu(true);
                    SendMessageQuickmenu("updatemenu");

                }
            }
        }


        /// <summary>
        /// Sends a command to the QuickMenu process in the form "command:*menu*?extra?". Example:
        /// with menufil "Work", SendMessageQuickmenu("renamemenu", "Home") sends
        /// "renamemenu:*Work*?Home?". With no second argument the text ends in "??".
        /// </summary>
        private void SendMessageQuickmenu(string kommando, string kommand2 = "")
        {
            // Pending UI messages are processed before the pipe write.
            Application.DoEvents();
            namedPipeCommunicationControl1.SendMessage(kommando + ":*" + quickMenu.menufil + @"*?" + kommand2 + "?");
        }


        /// <summary>
        /// Dispatches pipe commands by case-insensitive prefix. When called off the form thread, it
        /// calls itself again through Invoke and returns. That call blocks until the form thread
        /// has handled the message. The prefixes are distinct, so at most one branch runs per
        /// message.
        /// </summary>
        private void namedPipeCommunicationControl1_PipeMessagex(string Reply)
        {
            if (InvokeRequired)
            {
                Invoke(new NewMessageDelegate(this.namedPipeCommunicationControl1_PipeMessagex), new object[] { Reply });
            }
            else
            {
                if (Reply.ToLower().StartsWith("importedmenu:"))
                {
                    quickMenu.init();
                    UpdateQuickMenus("Installed", false, true, true, true);
                }

                if (Reply.ToLower().StartsWith("updatemenu:"))
                {
                    paintToolPanelSliders();
                 
                    // The menu name sits between the asterisks, matching the format built by
                    // SendMessageQuickmenu. The menu is reloaded from disk only when it is the one
                    // currently shown.
                    var menu = Utilz.StringExtension.GetQuotedText(Reply, '*', '*');

                    if (quickMenu.menufil == menu)
                    {
                        quickMenu.LoadMenuFil(quickMenu.menufil);
                        UpdateFromQMenu();
                        UpdateToolMenu(false);
                    }
                }

                if (Reply.ToLower().StartsWith("portalbruger:"))
                {
                    // 13 is the length of "portalbruger:", so s is the encrypted payload after the
                    // prefix. An empty payload leaves PortalBruger unchanged.
                    string s = Reply.Substring(13);
                    // The key is today's date as text. The sender must therefore encrypt with the
                    // same date string, meaning the same day and the same date format.
                    if (s != "") Toolboxen.PortalBruger = EncDec.Decrypt(s, DateTime.Now.Date.ToString());

                }
                if (Reply.ToLower().StartsWith("portalkode:"))
                {
                    // 11 is the length of "portalkode:". The same date-based key applies as for
                    // the user name.
                    string s = Reply.Substring(11);
                    if (s != "") Toolboxen.PortalKode = EncDec.Decrypt(s, DateTime.Now.Date.ToString());
                }


                if (Reply.ToLower().StartsWith("updatetool:"))
                {
                    // The window is maximised so the tool update started for the given GUID is
                    // visible. GUIDs not found among installed tools are ignored.
                    WindowState = FormWindowState.Maximized;
                    var toolguid = Utilz.StringExtension.GetQuotedText(Reply, '*', '*');
                    if (toolguid != "")
                    {
                        var TInfo = Toolboxen.FindToolInfo(toolguid, Toolboxen.ToolsInstalled);
                        if (TInfo != null) _updateTool(TInfo);
                    }

                }

                if (Reply.ToLower().StartsWith("importedtool:"))
                {
                    WindowState = FormWindowState.Maximized;
                    // If a downloaded archive of available tools exists, it is unpacked into the
                    // available-tools folder before the panels are repainted. The available tab is
                    // then shown.
                    if (Utilz.StringExtension.FileExists(ToolBoxFile.DownloadAvailableToolsFile))
                    {
                        Utilz.c_File.UnpackCopyZipFile(ToolBoxFile.DownloadAvailableToolsFile, ToolBoxFolders.availableTools, true);
                    }
                    paintToolPanelSliders();
                    tabControl2.SelectedTab = tabPageAvailable;

                }

            }

        }

        private void hjælpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hjælpToolStripMenuItem.DropDownDirection = ToolStripDropDownDirection.BelowLeft;
        }


        /// <summary>
        /// Rebuilds the tool-type combo from the distinct types of the current tools and tries to
        /// keep the previous selection. The change handler is detached while DataSource and
        /// SelectedItem are set, so rebinding does not trigger a repaint for every intermediate
        /// selection.
        /// </summary>
        private void SetFilterBoxValues()
        {
            string selectedType = "";
            if (cbToolTypeFilter.Items.Count > 0)
            {
                selectedType = cbToolTypeFilter.SelectedItem.ToString();
            }
            cbToolTypeFilter.SelectedIndexChanged -= cbToolTypeFilter_SelectedIndexChanged;


            List<string> typelist = Toolboxen.GetDistinctToolTypeList();
            cbToolTypeFilter.DataSource = typelist;

            if (selectedType != "")
            {
                cbToolTypeFilter.SelectedItem = selectedType;
            }
            cbToolTypeFilter.SelectedIndexChanged += cbToolTypeFilter_SelectedIndexChanged;


            // Only while the origin combo has no selection yet, which is its first setup. The
            // internal-tools option is inserted at index 1 when at least one installed tool is
            // internal. Index 0 is then selected.
            if (cbNativeToolFilter.SelectedIndex == -1)
            {
                var TextString = @"ElvaVan tools internt";
                if (!cbNativeToolFilter.Items.Contains(TextString))
                {
                    if (Toolboxen.ToolsInstalled.Where(t => t.interntTool).ToList().Count() > 0)
                        cbNativeToolFilter.Items.Insert(1, TextString);
                }
                cbNativeToolFilter.SelectedIndex = 0;
            }
        }

        private void cbToolTypeFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            paintToolPanelSliders();
        }

        private void cbNativeToolFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            paintToolPanelSliders();
        }


        /// <summary>
        /// Turning the timer off and on again restarts its interval. Each keystroke therefore
        /// postpones the repaint, and the filter is applied once typing pauses.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            timerUpdateSearch.Enabled = false ; timerUpdateSearch.Enabled = true;
        }

        /// <summary>
        /// On the available-tools tab the add and rename buttons are disabled. Elsewhere they are
        /// enabled with delete, and install is disabled. The delete and install buttons are left
        /// unchanged on the available tab.
        /// </summary>
        private void EnableButtons()
        {
            if (tabControl2.SelectedTab == tabPageAvailable)
            {
                butTilføjTool.Enabled = false;
                butTilføjHjemmeside.Enabled = false;
                butOmdoeb.Enabled = false;
            }
            else
            {
                butTilføjTool.Enabled = true;
                butSletTool.Enabled = true;
                butTilføjHjemmeside.Enabled = true;
                butOmdoeb.Enabled = true;
                butInstallerTool.Enabled = false;
            }
            
        }

        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        /// <summary>
        /// Builds FiltreretToolsInstalled in three passes: tool type, then origin, then name.
        /// Example: type "Alle", origin "Egne tools" and name "Pdf" give every installed tool, then
        /// those that are neither native nor internal, then those whose name contains "pdf" in any
        /// letter case. With no type selected, the field keeps its previous contents.
        /// </summary>
        void FiltrerInstalledTools()
        {
            if (cbToolTypeFilter.SelectedItem != null)
            {
                string toolType = cbToolTypeFilter.SelectedItem.ToString();
                string toolNameLike = tbToolNameFilter.Text;
                string nativeType = cbNativeToolFilter.SelectedItem.ToString();

                // With "Alle" the field refers to the ToolsInstalled list itself, not a copy. The
                // later Where(...).ToList() passes create new lists only when a filter applies.
                if (toolType == "Alle") FiltreretToolsInstalled = Toolboxen.ToolsInstalled;
                else FiltreretToolsInstalled = Toolboxen.ToolsInstalled.Where(t => t.toolType == toolType).ToList();

                // Origin values other than the three checked here leave the list unfiltered by
                // origin.
                if (nativeType == "ElvaVan tools") FiltreretToolsInstalled = FiltreretToolsInstalled.Where(t => t.nativeTool).ToList();
                else if (nativeType == "Egne tools") FiltreretToolsInstalled = FiltreretToolsInstalled.Where(t => !t.nativeTool && !t.interntTool).ToList(); 
                else if (nativeType == "ElvaVan tools internt") FiltreretToolsInstalled = FiltreretToolsInstalled.Where(t => t.interntTool).ToList();


                if (toolNameLike != "") FiltreretToolsInstalled = FiltreretToolsInstalled.Where(t => t.toolName.ToLower().Contains(toolNameLike.ToLower())).ToList();



            }
        }
        /// <summary>
        /// Each assignment raises its control's change event. The two combos repaint at once, and
        /// the text box restarts the search timer.
        /// </summary>
        private void butFjernInstalledFilter_Click(object sender, EventArgs e)
        {
            cbToolTypeFilter.SelectedItem = "Alle";
            cbNativeToolFilter.SelectedItem = "Alle";
            tbToolNameFilter.Text = "";
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            RenameToolName(currentTool);

        }

        private void checkedListBox1_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateFromToolMenu();
        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Renamefunction for Quickmenu. Returns false if rename can't be done
        /// </summary>
        public bool RenameQuickMenu()
        {
            if (quickMenu.menufil != "" && quickMenu.menufil != "Installed")
            {
                var currentName = ToolBoxFolders.quickMenus + quickMenu.menufil + ".qmenu";
                var newName = quickMenu.menufil;
                if (Utilz.Controlz.InputBox("Navngiv", "Angiv nyt navn", ref newName, true) == DialogResult.OK)
                {
                    // Characters not allowed in file names are replaced with '_'.
                    newName = newName.MakeValidFileName('_');
                    if (File.Exists(ToolBoxFolders.quickMenus + newName + ".qmenu"))
                    {
                        Utilz.c_.Info("En menu med dette navn findes allerede..");
                        return false;
                    }

                    // The menu is saved under its old name first, so the file that gets renamed
                    // holds the latest tool list.
                    quickMenu.SaveMenuFil();
                    // Sent while menufil still holds the old name, so QuickMenu receives both,
                    // e.g. "renamemenu:*Old*?New?".
                    SendMessageQuickmenu("renamemenu", newName);
                    quickMenu.menufil = newName;
                    c_File.RenameFile(currentName, ToolBoxFolders.quickMenus + newName + ".qmenu");
                    UpdateQuickMenus(newName, false, false, true, true);
                    return true;
                }
                return false;
            }
            return false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            RenameQuickMenu();
        }

        private void iconUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            adminTool.IconMakeOver(Toolboxen.ToolsInstalled);
            paintToolPanelSliders();
        }

        private void visBeskederToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReadToolMessages();
        }

        /// <summary>
        /// Sets the control's back colour from a Win32 COLORREF integer, which uses 0x00BBGGRR byte
        /// order.
        /// </summary>
        void SETGUIColorFromWin32Color(Control ctrl, int Win32Color = 2434887)
        {
            ctrl.BackColor = ColorTranslator.FromWin32(Win32Color);
        }

        /// <summary>
        /// Disables itself first, so one tick gives one repaint for each pause in typing.
        /// </summary>
        private void timerUpdateSearch_Tick(object sender, EventArgs e)
        {
            timerUpdateSearch.Enabled = false;
            paintToolPanelSliders(false);
        }

        private void button3_Click(object sender, EventArgs e)
        {

            // Toggles the tool-list panel and keeps the menu item's check mark equal to its
            // visibility.
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
            toolListeToolStripMenuItem.Checked = !splitContainer1.Panel2Collapsed;
            UpdateToolMenu(true);
        }

        /// <summary>
        /// Toggles the bottom button panel. button5 is visible only while that panel is collapsed,
        /// so the window always has a close button on one of the two.
        /// </summary>
        private void knapPanelIBundenToolStripMenuItem_Click(object sender, EventArgs e)
        {
             if (splitContainer2.Panel2Collapsed)
            {
                button5.Visible = false;
                splitContainer2.Panel2Collapsed = false;
                knapPanelIBundenToolStripMenuItem.Checked = true;
            }
            else
            {
                splitContainer2.Panel2Collapsed = true;
                knapPanelIBundenToolStripMenuItem.Checked = false;
                button5.Visible = true;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolListeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bVisToolListe.PerformClick();
        }

        /// <summary>
        /// Runs the icon refresh and then the toolbox update. Each is wrapped in its own try/catch,
        /// so a failure is logged and the second step still runs. The status label shows the
        /// running step and is reset to "-" at the end.
        /// </summary>
        void _opdaterToolbox()
        {
            toolStripStatusLabel1.Text = "adminTool.IconMakeOver";
            try
            {
                adminTool.IconMakeOver(Toolboxen.ToolsInstalled);
            }
            catch (Exception ex)
            {
                c_.Log_Exception("adminTool.IconMakeOver - opdaterToolboxToolStripMenuItem_Click", ex, "");
            }
            toolStripStatusLabel1.Text = "adminTool.UpdateToolBox";
            try
            {
                updateToolBox();
            }
            catch (Exception ex)
            {
                c_.Log_Exception("adminTool.UpdateToolBox - opdaterToolboxToolStripMenuItem_Click", ex, "");
            }
            toolStripStatusLabel1.Text = "-";
        }


        private void opdaterToolboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _opdaterToolbox();
        }


        private void hTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddHTML();
           
        }

        private void lokalFilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddLocalTool(false);
        }

        private void omdøbValgteToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameToolName(currentTool);
        }

        private void sletValgteToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteTool(currentTool);
        }

        private void installerValgteToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InstallTool();
        }

        private void afinstallerSletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteTool(currentTool);
        }


        /// <summary>
        /// Exports the current quick menu, unless it is the installed list in any letter case. On
        /// success the exported file is put on the clipboard as a file drop list, so it can be
        /// pasted as a file.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            if (quickMenu.menufil.ToUpper() != "INSTALLED")
            {
                QmenuImportExportClass ieclass = new QmenuImportExportClass();
                if (ieclass.ExportQMenu(quickMenu.QuickMenuToolList, quickMenu.menufil))
                {
                    System.Collections.Specialized.StringCollection files = new System.Collections.Specialized.StringCollection();
                    files.Add(ieclass.QmenunavnEksporteret);
                    Clipboard.SetFileDropList(files);
                }
            }
        }

        /// <summary>
        /// Starts QuickMenu.exe from the application directory when no process of that name runs.
        /// Otherwise the running instance is told to reload the current menu.
        /// </summary>
        private void quickMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ListOfAllProcesses = Process.GetProcesses();

            Process[] pname = Process.GetProcessesByName("QuickMenu");
            if (pname.GetLength(0) == 0)
            {
                Process.Start(Utilz.c_.Appdir + "QuickMenu.exe");
            }
            else
            {
                SendMessageQuickmenu("updatemenu");
            }
        }

        private void egenskaberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (QuickMtoolPanelSlider.MouseEnterTool != null)
            {
                ToolboxControl.VisEgenskaber(QuickMtoolPanelSlider.MouseEnterTool);
            }
        }

        private void folderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddLocalTool(true);
        }

        private void egenskaberToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (toolPanelSliderInstalled.MouseEnterTool != null)
            {
                ToolboxControl.VisEgenskaber(toolPanelSliderInstalled.MouseEnterTool);
            }
        }

        private void folderToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AddLocalTool(true);
        }

        private void ButTilføjFolder_Click(object sender, EventArgs e)
        {
            AddLocalTool(true);
        }


        /// <summary>
        /// Sets the available-tools context menu for the clicked tool. Install is enabled only for
        /// tools not yet installed, and its label marks non-free tools as needing a portal user.
        /// The trial item appears only for trial tools not yet installed. A click with no panel
        /// gets the same state as an installed tool.
        /// </summary>
        private void toolPanelSliderAvailable_toolPanelSliderClickedEvent(object sender, TP.ToolBoxEventArgs e)
        {
            if (e.toolPanel != null)
            {
                if (!e.toolInfo.installed)
                {
                    tSMInstallElvavanTool.Enabled = true;
                    afinstallerSletToolStripMenuItem1.Enabled = false;
                    if (e.toolInfo.Free)
                    {
                        tSMInstallElvavanTool.Text = "Install";
                    }
                    else
                    {
                        tSMInstallElvavanTool.Text = "Install (Portalbruger påkrævet)";
                    }

                    if (e.toolInfo.Trial)
                    {
                        installTrialToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        installTrialToolStripMenuItem.Visible = false;
                    }

                }
                else
                {
                    tSMInstallElvavanTool.Text = "Install";
                    tSMInstallElvavanTool.Enabled = false;
                    afinstallerSletToolStripMenuItem1.Enabled = true;
                    installTrialToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                tSMInstallElvavanTool.Text = "Install";
                tSMInstallElvavanTool.Enabled = false;
                afinstallerSletToolStripMenuItem1.Enabled = true;
                installTrialToolStripMenuItem.Visible = false;
            }
        }

        private void tSMInstallElvavanTool_Click(object sender, EventArgs e)
        {
            InstallTool();
        }

        private void afinstallerSletToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteTool(currentTool);
        }

        private void egenskaberToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (toolPanelSliderAvailable.MouseEnterTool != null)
            {
                ToolboxControl.VisEgenskaber(toolPanelSliderAvailable.MouseEnterTool);
            }
        }

        /// <summary>
        /// Validates a .qmenu file, imports its tool list and selects the imported menu. The pipe
        /// message carries the menu name without its extension and has no "?extra?" part. A failed
        /// validation shows the collected result text instead.
        /// </summary>
        private void importMenu(string menufil)
        {
            var imClass = new QmenuImportExportClass();
            if (imClass.Validate_ImportQMenu(menufil))
            {
                imClass.ImportQMenu(imClass.ImportList, "", true);
                var menunavn = Path.GetFileNameWithoutExtension(imClass.Qmenunavn);
                namedPipeCommunicationControl1.SendMessage(@"updatemenu:*" + menunavn + @"*");
                paintToolPanelSliders();
                UpdateQuickMenus(menunavn, false, true, true, false);
                c_.Info("Menu indlæst..!");

            }
            else
            {
                c_.Info(imClass.ResultList.Text);
            }
        }

        /// <summary>
        /// The start folder of the file dialog is set only when the domain name contains the given
        /// text. Filters are cleared and the available tab is shown before the import. The short
        /// delay gives the UI time to update first.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (Toolboxen.DomainName.Contains("ELVAVAN"))
            {
                openFileDialogQmenuImport.InitialDirectory = ToolBoxFolders.ElvavanQuickMenuer;
            }
            if (openFileDialogQmenuImport.ShowDialog() == DialogResult.OK)
            {
                butFjernInstalledFilter.PerformClick();
                tabControl2.SelectedTab = tabPageAvailable;
                Utilz.c_.Delay(500);
                importMenu(openFileDialogQmenuImport.FileName);
            }
        }

        private void QuickMtoolPanelSlider_toolPanelSliderClickedEvent(object sender, TP.ToolBoxEventArgs e)
        {
            setCurrentTool(sender, e);
        }

        private void helpdeskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInfo;
            NavigateWebBrowser(new Uri("https://portal.toolvendor.example/Sektions/Support/Support.aspx"));
        }

        private void videoTutorialsYouTubeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInfo;
            NavigateWebBrowser(new Uri("https://www.youtube.com/channel/CHANNEL_ID/videos"));
        }

        private void kontaktToolboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilz.c_.Info("I", "Send mail til :  Jens Holm.  [ support@toolvendor.example ]");
        }

        private void checkBox1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Keeps the browser emulation value from before the modal settings dialog, applies all
        /// settings, and calls SetIEEmulator again only when that value changed.
        /// </summary>
        private void UpdateSettings()
        {
            var OldEmulering = ToolboxSettings.BrowserEmulering;

            FormSetting.ShowDialog();

            ApplySettings();
            if (OldEmulering != ToolboxSettings.BrowserEmulering)
            {
                SetIEEmulator(ToolboxSettings.BrowserEmulering, true);
            }
        }
        
        
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// Copies the selected available tool into a new ToolInfo before the trial install. The
        /// trial token download then uses that copy, and nothing happens when the copy fails.
        /// </summary>
        private void installTrialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolInfo SelectedToolinfo = new ToolInfo();
            if (Con.objectCopyTo(toolPanelSliderAvailable.SelectedTool, SelectedToolinfo))
            {
                InstallTrialTool();
                if (SelectedToolinfo != null)
                {
                    Toolboxen.DownloadTrialToken(SelectedToolinfo);
                }

            }
        }

        /// <summary>
        /// Encrypts the portal code and decrypts it again to check the round trip. The log records
        /// only the encrypted length and whether decryption matched, never the code itself.
        /// </summary>
        private void getUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string CryptedKode = Toolbox.License.EncryptPassword(Toolboxen.PortalKode);
            Utilz.c_.Log("Krypteret kode: " + (CryptedKode ?? "").Length + " tegn");
            string org = Toolbox.License.DecryptPassword(CryptedKode);
            Utilz.c_.Log(org == Toolboxen.PortalKode ? "Dekryptering OK" : "Dekryptering fejlede");
        }

        private void opsætningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void contextMenuStrip3_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// A stored code that starts with "Portal" has those six characters removed and the rest
        /// decrypted, and is saved back. The saved value then lacks the prefix, unless the
        /// decrypted text itself starts with it, so later runs skip it.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Toolboxen.PortalKode.StartsWith("Portal"))
            {
                Toolboxen.PortalKode = Toolbox.License.DecryptPassword(Toolboxen.PortalKode.Substring(6));
                Toolboxen.SaveToolboxXML();
            }
        }

        private void lavUhånteretFejlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pictureBox1.Image = Utilz.Controlz.LoadBitmap("dfg");
            var hej = "a";
            int tal = 2;
            tal = 2 + Con._StrtoInt(hej);
        }

        /// <summary>
        /// Runs the action on the form's thread. Invoke blocks the calling thread until the action
        /// finishes. On that path any exception from the action or from Invoke is caught and
        /// dropped. On the form thread the action runs directly, and its exceptions reach the
        /// caller.
        /// </summary>
        private void Marshall(Action action)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => { action(); }));
                }
                catch (Exception)
                {
                   
                }
                
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The WMI query runs on a pool thread so the UI is not blocked. DOTNETPresent is set to
        /// true if any parsed version is at least MinVersion, e.g. "4.8.03761" parses as 4.8.3761,
        /// which is at least 4.7.2. Versions that do not parse are skipped, and the flag is never
        /// set back to false here.
        /// </summary>
        private void CheckDotNETVersion(string MinVersion)
        {
            Task.Run(() =>
            {
                var versions = Utilz.WMIX.GetWMIInfo("Win32_Product where name like 'Microsoft .NET Framework%'", "Version");
                foreach (string s in versions)
                {
                    if (Version.TryParse(s, out Version version) && version >= new Version(MinVersion))
                    {
                        Toolboxen.DOTNETPresent = true;
                    }
                }
                

            });
        }

        /// <summary>
        /// Setting Source starts the WebView2 navigation. Any exception is logged rather than
        /// thrown, so callers carry on when the browser cannot navigate.
        /// </summary>
        private void NavigateWebBrowser(Uri url)
        {
            try
            {
                webBrowserEdge.Source = url;
            }
            catch (Exception e)
            {
                ToolboxLog.LogToolBoxError("NavigateWebBrowser fejl : " + e.Message, ToolboxLog.LogType.Start);
            }
        }

        /// <summary>
        /// Only within the matching domain, the intranet host is checked on a pool thread, and
        /// after a short wait the browser is pointed at it on the form thread. The navigation
        /// happens only if CoreWebView2 is initialised. The surrounding try/catch covers only the
        /// code before Task.Run returns, not the work inside the task.
        /// </summary>
        private void ShowIntraED()
        {
            try
            {
                if (Toolboxen.DomainName.Contains("ELVAVAN"))
                {
                    Task.Run(() =>
                    {

                        HttpDownload downloader = new HttpDownload(null);
                        downloader.WWWAdress = "http://intra.toolvendor.example";
                        if (downloader.isOnline)
                        {
                            Utilz.c_.Delay(1500);
                            // WebView2 may only be read on the form's thread.
                            Marshall(delegate
                            {
                                if (webBrowserEdge.CoreWebView2 != null)
                                    NavigateWebBrowser(new Uri("http://intra.toolvendor.example"));
                            });
                        }
                    });
                }
            }
            catch (Exception e)
            {
                ToolboxLog.LogToolBoxError(e.ToString(), ToolboxLog.LogType.Start);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ShowIntraED();
     

        }

        private void testTokenReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var TreadToken = new ToolsXMLReader();
            var token = TreadToken.readToken(@"c:\Udvikling\EP\ToolBox\DebugToolbox\ToolBoxData\Settings\Tokens\b7c94dee-098d-4800-a0f1-65c88b541c84.key") ;
            DateTime date1 = Convert.ToDateTime(token.LicenceExpireDate);
       
        }

        private void checkToolboxUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolBoxUpdates();
        }

        private void omToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAboutBox.ShowDialog();
        }

     
    }
}
