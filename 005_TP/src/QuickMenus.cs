/*
 * Keeps a quick menu, a list of ToolInfo entries stored as a .qmenu file of tool GUIDs in
 * ToolBoxFolders.quickMenus, and hands that list to the slider's ToolsList. Construction clears
 * the slider's selected panel and reinitialises toolbox info. It then calls init, which builds a
 * menu named "Installed" from all installed tools, saves it, and gathers the names of the menu
 * files found. menufil holds the current menu name without extension, and saving or loading
 * updates it. The add and remove methods edit that file in place only if it already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Toolbox;
using Utilz;

namespace TP
{
    public class QuickMenus
    {
        public List<ToolInfo> QuickMenuToolList;
        public ToolPanelSlider TPSlider;
        public bool updating = false;
        public string menufil;
        public List<string> QuickMenusList;

        /// <summary>
        /// TPSlider must be assigned before init runs, because init writes to TPSlider.ToolsList.
        /// </summary>
        public QuickMenus(ref ToolPanelSlider _TPSlider)
        {
            _TPSlider.ToolPanelSeleted = null;
                   Toolboxen.InitToolboxInfo("");
            TPSlider = _TPSlider;
           init();
        }

        public void fjernToolFraListeFil(string toolGuid)
        {
            if(File.Exists(ToolBoxFolders.quickMenus + menufil + ".qmenu"))
            {
                TStringlist TmpList = new TStringlist();
                TmpList.LoadFromFile(ToolBoxFolders.quickMenus + menufil + ".qmenu");
                TmpList.Remove(toolGuid);
                TmpList.SaveToFile();
            }
        }

        public void TilføjToolTilListeFil(string toolGuid)
        {
            if (File.Exists(ToolBoxFolders.quickMenus + menufil + ".qmenu"))
            {
                TStringlist TmpList = new TStringlist();
                TmpList.LoadFromFile(ToolBoxFolders.quickMenus + menufil + ".qmenu");
                // A GUID that is already present is skipped, so the file gets no duplicates and is
                // rewritten only when it changes.
                if (!TmpList.Contains(toolGuid))
                {
                    TmpList.Add(toolGuid);
                    TmpList.SaveToFile();
                }
            }
            
        }

        public void SaveMenuFil(string MenuFile = "")
        {
            TStringlist qlist = new TStringlist();

            // An empty argument falls back to menufil. Path.GetFileName strips any folder, so
            // "a\b" is saved as quickMenus + "b.qmenu".
            if (MenuFile == "")
            {
                MenuFile = Path.GetFileName( menufil);
            }
            else { MenuFile = Path.GetFileName(MenuFile); }

            foreach (ToolInfo tl in QuickMenuToolList)
            {
                if(tl.toolGUID != null)
                qlist.Add(tl.toolGUID);
            }

            // If both names are empty, nothing is written and menufil is left as it was.
            if(MenuFile != "")
            {
                qlist.SaveToFile(ToolBoxFolders.quickMenus + MenuFile + ".qmenu");
                menufil = MenuFile;
            }
        }

        public bool LoadMenuFil(string MenuFile,bool _initToolboxInfo = true)
        {
            TStringlist qlist = new TStringlist();
            bool loaded = false;

            QuickMenuToolList.Clear();

            if(_initToolboxInfo == true)
            {
                Toolboxen.InitToolboxInfo("");
            }
            
            if (MenuFile == "")
            {
                MenuFile = Path.GetFileName(menufil);
            }
            // menufil is set before the existence check, so a failed load still changes the
            // current menu name.
            menufil = MenuFile;
            if (File.Exists(ToolBoxFolders.quickMenus + MenuFile + ".qmenu"))
            {
                menufil = MenuFile;
                qlist.LoadFromFile(ToolBoxFolders.quickMenus + MenuFile + ".qmenu");
                ToolInfo ti = null;
                foreach (string t in qlist)
                {
                    // Lines containing '=' are skipped, and GUIDs not found among the installed
                    // tools are dropped.
                    if (!t.Contains('='))
                    {
                       ti = Toolboxen.FindToolInfo(t, Toolboxen.ToolsInstalled);
                       if (ti != null) { QuickMenuToolList.Add(ti); }
                    }
                }
                // The slider gets this same list instance, so a later Clear also empties what the
                // slider shows.
                TPSlider.ToolsList = QuickMenuToolList;
                loaded = true;
            }
            else { loaded = false; }
            return loaded;
        }

       

        public void CollectMenuFiles()
        {
            List<string> QuickMenuFiles = Toolboxen.collectToolboxFiles(ToolBoxFolders.quickMenus,"*.qmenu");
            QuickMenusList.Clear();
            foreach (string fil in QuickMenuFiles)
            {
                QuickMenusList.Add(Path.GetFileNameWithoutExtension(fil));
            }
        }

        public void init()
        {
            QuickMenuToolList = new List<ToolInfo>();
           
           
            menufil = "Installed";

            updating = false;
           
            QuickMenusList = new List<string>();

            // Copies the installed list, so clearing QuickMenuToolList leaves
            // Toolboxen.ToolsInstalled untouched.
            QuickMenuToolList = new List<ToolInfo>(Toolboxen.ToolsInstalled);
            SaveMenuFil(menufil);

           CollectMenuFiles();

            TPSlider.ToolsList = QuickMenuToolList;
        }
    }


}
