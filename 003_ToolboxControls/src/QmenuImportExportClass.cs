/*
 * Packs a quick menu and its tools' settings folders into a .qed zip archive, and unpacks such an
 * archive to install missing tools and write the menu's GUID list. All three public methods work
 * through the shared temp folder ToolBoxFolders.TempQmenuZip. Validate_ImportQMenu extracts the
 * archive there and fills ImportList, ResultList and Qmenunavn. ImportQMenu then reads that
 * extracted folder and Qmenunavn, so validation has to run first and the folder must still exist.
 * ExportQMenu clears the folder, fills it, zips it and deletes it again.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Forms;
using Toolbox;
using System.IO;
using System.IO.Compression;
using Utilz;

namespace ToolboxControls
{
    public class QmenuImportExportClass
    {
        SaveFileDialog SaveQMenuFileDialog = new SaveFileDialog();
        /// <summary>
        /// Holds one message per ToolInfo.xml in the archive that readToolXML could not read during
        /// validation.
        /// </summary>
        public TStringlist ResultList = new TStringlist();
        /// <summary>
        /// Filled by validation with the installed ToolInfo when a match is found, otherwise with
        /// the record read from the archive.
        /// </summary>
        public List<ToolInfo> ImportList = new List<ToolInfo>();

        /// <summary>
        /// Menu file name read from Menu.nil by the last validation; it stays empty when that name
        /// is missing or rejected.
        /// </summary>
        string qmenunavn = "";
        public string Qmenunavn { get => qmenunavn; }

        /// <summary>
        /// Full path of the last .qed file that ExportQMenu saw on disk after zipping.
        /// </summary>
        string qmenunavnEksporteret = "";
        public string QmenunavnEksporteret { get => qmenunavnEksporteret; }

        /// <summary>
        /// Lifts write protection on the temp folder and creates it if absent; the result tells
        /// whether the folder exists afterwards.
        /// </summary>
        bool clearQMenuTempFolder()
        {
            string TempFolderName = ToolBoxFolders.TempQmenuZip;
            c_Directory.RemoveWriteProtect(TempFolderName, true, "*.*");
            if (!Directory.Exists(TempFolderName))
            {
                Directory.CreateDirectory(TempFolderName);
            }
            return Directory.Exists(TempFolderName);
        }
        /// <summary>
        /// Path separators are among the invalid file name characters, so a name like "..\x.qmenu"
        /// is rejected. An accepted name can only point at a file directly inside the folder it is
        /// appended to.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }
        /// <summary>
        /// Write protection is lifted first so that read-only files do not stop the recursive
        /// delete; returns true once the folder is gone.
        /// </summary>
        bool RemoveQMenuTempFolder()
        {
            string TempFolderName = ToolBoxFolders.TempQmenuZip;
            c_Directory.RemoveWriteProtect(TempFolderName, true, "*.*");
            if (Directory.Exists(TempFolderName))
            {
                Directory.Delete(TempFolderName, true);
            }
            return !Directory.Exists(TempFolderName);
        }
        /// <summary>
        /// Returns false when the dialog is cancelled or when no archive exists at the chosen path
        /// after zipping.
        /// </summary>
        public bool ExportQMenu(List<ToolInfo> QuickMenuToolList, string QuickmenuName)
        {
            SaveQMenuFileDialog.Title = "Vælg placering og navn til Qmenu";
            SaveQMenuFileDialog.DefaultExt = ".qed";
            SaveQMenuFileDialog.FileName = QuickmenuName;
            SaveQMenuFileDialog.Filter = "Quickmenu filer|*.qed";
            SaveQMenuFileDialog.FilterIndex = 1;
            if (SaveQMenuFileDialog.ShowDialog() == DialogResult.OK)
            {
                string SaveFilNavn = SaveQMenuFileDialog.FileName;
                clearQMenuTempFolder();
                string QmenuTempFolderName = ToolBoxFolders.TempQmenuZip;
                // The check is case-insensitive, so "menu.qed" is kept as it is, while "menu"
                // becomes "menu.QED".
                if (Path.GetExtension(SaveFilNavn).ToUpper() != ".QED")
                {
                    SaveFilNavn += ".QED";
                }
                string ZipFolder = "";
                foreach (ToolInfo tinfo in QuickMenuToolList)
                {
                    // Each tool's settings are copied into a temp subfolder named by
                    // Directory.GetParent(rootFolder). Two tools whose roots give the same name
                    // would share one subfolder.
                    ZipFolder = Directory.GetParent(tinfo.rootFolder).Name;
                    Directory.CreateDirectory(QmenuTempFolderName + ZipFolder + ToolFolders.settings);
                    c_Directory.DirectoryCopy(tinfo.rootFolder + ToolFolders.settings, QmenuTempFolderName + ZipFolder + ToolFolders.settings, true, "*.*", "*.*", true, false);
                }
                // The menu file sits at the archive root under its original name; File.Copy throws
                // if it is missing in quickMenus.
                File.Copy(ToolBoxFolders.quickMenus + QuickmenuName + ".qmenu", QmenuTempFolderName + QuickmenuName + ".qmenu");
                // Writes the line "Menufilename=<name>.qmenu" into Menu.nil, which
                // Validate_ImportQMenu reads back with ValueByKey.
                c_.Log("Menufilename=" + QuickmenuName + ".qmenu", QmenuTempFolderName + "Menu.nil", false);
                string directory = Path.GetDirectoryName(SaveFilNavn);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                Utilz.c_File.RemoveWriteProtection(SaveFilNavn, true);
                ZipFile.CreateFromDirectory(QmenuTempFolderName, SaveFilNavn);
                RemoveQMenuTempFolder();
                if (File.Exists(SaveFilNavn))
                {
                    qmenunavnEksporteret = SaveFilNavn;
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Returns false for an empty list or a missing temp folder. An empty file name falls back
        /// to Qmenunavn, and ".qmenu" is added when the name lacks it: "Tools" becomes
        /// "Tools.qmenu", while "Tools.QMENU" is kept.
        /// </summary>
        public bool ImportQMenu(List<ToolInfo> importlist, string QMenuFilNavn = "", bool Append = false)
        {
            if (importlist.Count() > 0)
            {
                if (!Directory.Exists(ToolBoxFolders.TempQmenuZip))
                {
                    c_.Info("Import data findes ikke. Prøv igen.!");
                    return false;
                }
                TStringlist qmenuTxt;
                TStringlist tempQmenuTxt;
                AdminTool AdminT = new AdminTool();
                qmenuTxt = new TStringlist();
                tempQmenuTxt = new TStringlist();
                if (QMenuFilNavn == "") { QMenuFilNavn = Qmenunavn; }
                if (Path.GetExtension(QMenuFilNavn).ToLower() != ".qmenu")
                {
                    QMenuFilNavn += ".qmenu";
                }

                // Path of the menu file extracted from the archive, always taken from the name
                // validation read, whatever QMenuFilNavn is.
                string TempQmenuFilenName = ToolBoxFolders.TempQmenuZip + Qmenunavn;

                // In append mode the existing menu's lines are the starting point; otherwise the
                // list starts empty and the file is overwritten.
                if (Append && File.Exists(ToolBoxFolders.quickMenus + QMenuFilNavn))
                {
                    qmenuTxt.LoadFromFile(ToolBoxFolders.quickMenus + QMenuFilNavn);
                }

                foreach (ToolInfo tinfo in importlist)
                {
                    // Entries without a GUID are neither installed nor listed in the menu.
                    if (tinfo.toolGUID != null)
                    {
                        // Only tools not installed under this GUID are copied. CreateToolsFolder
                        // sets the new record's folder under installedTools through ref, then the
                        // settings are copied from the extracted folder and both XML files are
                        // saved.
                        ToolInfo toolInfo_ = Toolboxen.FindToolInfo(tinfo.toolGUID, Toolboxen.ToolsInstalled);
                        if (toolInfo_ == null)
                        {
                            //copy info to ToolsInstalled hvis verktøjet ikke er der i forvejen.
                            toolInfo_ = new ToolInfo(); Utilz.Con.objectCopyTo(tinfo, toolInfo_);
                            if (AdminT.CreateToolsFolder(ref toolInfo_, ToolBoxFolders.installedTools))
                            {
                                //copy settings mapper
                                c_Directory.DirectoryCopy(tinfo.rootFolder + ToolFolders.settings, toolInfo_.rootFolder + ToolFolders.settings, true, "*.*", "*.*", true, false);
                                toolInfo_.SaveToolXML();
                                Toolboxen.SaveToolboxXML();
                            }
                        }
                        // Append mode skips GUIDs already in the menu; otherwise every GUID is
                        // added, including repeats.
                        if (Append)
                        {
   							if (qmenuTxt.IndexOf(tinfo.toolGUID) < 0)
                            {
                                qmenuTxt.Add(tinfo.toolGUID);
                            }
                        }
                        else
                        {
                            qmenuTxt.Add(tinfo.toolGUID);
                        }
                        toolInfo_ = null;
                    }
                }

               
                // Merges with the archive's own menu file. Its lines that are not wanted are
                // blanked in place, and the missing GUIDs are appended at the end. Example:
                // archive [A, X, B] and list [A, B, C] give [A, "", B, C].
                if (File.Exists(TempQmenuFilenName))
                {
                    tempQmenuTxt.LoadFromFile(TempQmenuFilenName);
                    int index = 0;
                    // Iterates over a copy because Lines rewrites entries of tempQmenuTxt during
                    // the loop.
                    foreach (string str in tempQmenuTxt.Cast<string>().ToList())
                    {
                        if (qmenuTxt.IndexOf(str) <= -1)
                        {
                            index = tempQmenuTxt.IndexOf(str);
                            tempQmenuTxt.Lines(index, "");
                        }
                    }
                    foreach (string str in qmenuTxt)
                    {
                        if (tempQmenuTxt.IndexOf(str) <= -1)
                        {
                            tempQmenuTxt.Add(str);
                        }
                    }
                    // The merged text replaces the list, so the archive's order wins over the
                    // order of the import list.
                    qmenuTxt.Text = tempQmenuTxt.Text;
                }


                qmenuTxt.SaveToFile(ToolBoxFolders.quickMenus + QMenuFilNavn);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The temp folder is deleted and recreated first because ExtractToDirectory throws when a
        /// file it writes already exists. Returns false only when some ToolInfo.xml cannot be read.
        /// A missing or rejected menu name shows a message, returns true, and leaves ImportList
        /// empty.
        /// </summary>
        public bool Validate_ImportQMenu(string filnavn)
        {

            RemoveQMenuTempFolder();
            clearQMenuTempFolder();

            //Denne funktion ændrer liste over evt. verktøjer som skal installeres hvis der ønskes en test af om alle verktøjer er installeret.
            ResultList.Clear();
            ImportList.Clear();

            qmenunavn = "";
            bool toolsstatusok = true;
            string TempFolderName = ToolBoxFolders.TempQmenuZip;
            ZipFile.ExtractToDirectory(filnavn, TempFolderName);

            TStringlist qmenuTxt = new TStringlist();
            qmenuTxt.LoadFromFile(TempFolderName + "Menu.nil");

            string menuFilename = qmenuTxt.ValueByKey("Menufilename", "");
            if (menuFilename != "" && IsPlainFileName(menuFilename))
            {
                qmenunavn = menuFilename;

                List<string> resultfiles = Toolboxen.collectToolboxFiles(TempFolderName, "ToolInfo.xml");
                ToolInfo toolInfo_ = new ToolInfo();
                ToolsXMLReader readxml = new ToolsXMLReader();
                foreach (string file in resultfiles)
                {
                    ToolInfo resttinfo = readxml.readToolXML(file);
                    if (resttinfo != null)
                    {
                        // Matching tries the GUID first and then notNativeExecuteFile, both
                        // through FindToolInfo. A match puts the installed record into ImportList
                        // in place of the archive's copy.
                        toolInfo_ = Toolboxen.FindToolInfo(resttinfo.toolGUID, Toolboxen.ToolsInstalled);
                        if (toolInfo_ == null)
                        {
                            toolInfo_ = Toolboxen.FindToolInfo(resttinfo.notNativeExecuteFile, Toolboxen.ToolsInstalled);
                            if (toolInfo_ == null)
                            { ImportList.Add(resttinfo); }
                            else
                            {
                                ImportList.Add(toolInfo_);
                            }

                        }
                        else
                        {
                            ImportList.Add(toolInfo_);
                        }
                    }
                    else
                    {
                        ResultList.Add(file + " Kunne ikke indlæses..");
                        toolsstatusok = false;
                    }
                }
            }
            else
            {
                // The message shows the temp folder joined with the name that was read, which is
                // empty when the key is absent.
                c_.Info(TempFolderName + menuFilename + " mangler.!");
            }

            return toolsstatusok;
        }




    }
}
