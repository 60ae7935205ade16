using System;
using System.Collections.Generic;
using System.IO;
using Utilz;

namespace Toolbox
{
    /// <summary>
    /// Own tools (a local file or folder, or a web address) and the tool folders under Tools.
    /// </summary>
    public class AdminTool
    {
        /// <summary>
        /// Makes an own tool: a folder under Tools with a signed Settings\XML\ToolInfo.xml (new GUID, default
        /// images) whose notNativeExecuteFile is the file, folder or address. type is "Extern" (file or folder)
        /// or "Extern-HTML" (a site name; the caller sets the address). null when it could not be made.
        /// </summary>
        public ToolInfo CreateNewExternTool(string fileOrFolderOrName, string type)
        {
            if (string.IsNullOrWhiteSpace(fileOrFolderOrName))
                return null;

            string name = fileOrFolderOrName;
            if (type != "Extern-HTML")
            {
                name = Directory.Exists(fileOrFolderOrName)
                    ? new DirectoryInfo(fileOrFolderOrName.RemoveTrailingSlash()).Name
                    : Path.GetFileNameWithoutExtension(fileOrFolderOrName);
            }
            if (name == "")
                name = fileOrFolderOrName;

            ToolInfo tool = new ToolInfo
            {
                toolName = name,
                toolType = type,
                toolGUID = Guid.NewGuid().ToString(),
                version = "1.0",
                Free = true,
                contacts = ToolboxSettings.KontaktNavn,
                copyright = ToolboxSettings.KontaktNavn,
                appDescription = fileOrFolderOrName,
                notNativeExecuteFile = fileOrFolderOrName
            };

            try
            {
                if (!CreateToolsFolder(ref tool, ToolBoxFolders.installedTools))
                    return null;
                GiveDefaultImages(tool);
                tool.SaveToolXML();
                Toolboxen.SaveToolboxXML();
                return tool;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("CreateNewExternTool " + fileOrFolderOrName + " : " + ex.Message, ToolboxLog.LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// Makes a new folder (a unique name after the tool's folder or name) for an installed copy of the tool
        /// in the given folder, points the tool's rootFolder and toolXMLPath at it and records it.
        /// </summary>
        public bool CreateToolsFolder(ref ToolInfo toolInfo, string folder)
        {
            string name = toolInfo.rootFolder != "" ? new DirectoryInfo(toolInfo.rootFolder.RemoveTrailingSlash()).Name : toolInfo.toolName;
            name = name.MakeValidFileName('_');
            if (name.Trim() == "")
                name = toolInfo.toolGUID;

            try
            {
                Directory.CreateDirectory(folder);
                string toolFolder = Utilz.c_.GetUniqFolderName(folder, name.Trim());
                Directory.CreateDirectory(toolFolder + ToolFolders.xml);
                Directory.CreateDirectory(toolFolder + ToolFolders.images);

                toolInfo.rootFolder = toolFolder + "\\";
                toolInfo.toolXMLPath = toolFolder + ToolFile.xmlfile;
                toolInfo.installed = true;
                Toolboxen.RecordTool(toolInfo);
                return true;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("CreateToolsFolder " + name + " : " + ex.Message, ToolboxLog.LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// Gives each tool without its own images the default images of its kind and saves its ToolInfo.xml.
        /// </summary>
        public void IconMakeOver(List<ToolInfo> tools)
        {
            foreach (ToolInfo tool in tools)
            {
                if (GiveDefaultImages(tool))
                    tool.SaveToolXML();
            }
        }

        /// <summary>
        /// Copies the default images into the tool's Settings\Images where its own are missing; true if it did.
        /// </summary>
        private bool GiveDefaultImages(ToolInfo tool)
        {
            string small, large;
            if (tool.nativeTool || tool.interntTool)
            {
                small = Toolboxen.DefaultImageSmall;
                large = Toolboxen.DefaultImageLarge;
            }
            else if (tool.toolType == "Extern-HTML")
            {
                small = Toolboxen.DefaultHTMLImageSmall;
                large = Toolboxen.DefaultHTMLImageLarge;
            }
            else if (Directory.Exists(tool.notNativeExecuteFile))
            {
                small = Toolboxen.DefaultFolderImageSmall;
                large = Toolboxen.DefaultFolderImageLarge;
            }
            else
            {
                small = Toolboxen.DefaultUserAppImageSmall;
                large = Toolboxen.DefaultUserAppImageLarge;
            }

            string images = tool.rootFolder.RemoveTrailingSlash() + ToolFolders.images;
            bool changed = false;
            if (tool.imageSmall == "" || !File.Exists(images + tool.imageSmall))
            {
                tool.imageSmall = CopyImage(small, images);
                changed = true;
            }
            if (tool.imageLarge == "" || !File.Exists(images + tool.imageLarge))
            {
                tool.imageLarge = CopyImage(large, images);
                changed = true;
            }
            return changed;
        }

        private string CopyImage(string image, string folder)
        {
            string source = Path.Combine(ToolBoxFolders.images, image);
            string name = Path.GetFileName(image);
            Directory.CreateDirectory(folder);
            if (File.Exists(source))
                File.Copy(source, folder + name, true);
            return name;
        }
    }
}
