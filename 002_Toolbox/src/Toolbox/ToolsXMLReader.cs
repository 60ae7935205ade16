/*
 * Reads and writes the toolbox's XML files: per-tool manifests, the toolbox info file that also
 * carries the global settings, notification messages and license tokens. The readers walk each
 * document with a forward-only XmlReader and fill an object field by field from elements matched
 * by name, ignoring names they do not know. The writers emit matching element names in a fixed
 * order so the corresponding reader can load them back. Tool manifests pass through License:
 * reading drops a file that License.ValidateToolInfo rejects, and writing calls
 * License.SignToolInfo once the file is closed. readToolBoxInfo and writeToolBoxInfo also move the
 * static members of Toolboxen and ToolboxSettings in and out of the file instead of returning
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;

namespace Toolbox
{
    /// <summary>
    /// Holds no fields: every method works only on its arguments, the files and the static settings
    /// classes, so one instance can serve all calls.
    /// </summary>
    public class ToolsXMLReader
    {
        /// <summary>
        /// Loads each manifest path in order and skips paths that do not exist and manifests for
        /// which readToolXML returns null, so the result can be shorter than paths. An empty or
        /// all-missing list gives an empty list. Nothing here catches parse errors, so one
        /// malformed manifest ends the whole call with an exception.
        /// </summary>
        public List<ToolInfo> readToolXML(List<string> paths)
        {
            List<ToolInfo> _toolInfoList = new List<ToolInfo>();

            foreach (var _path in paths)
            {
                if (File.Exists(_path))
                {
                    // Null comes back for an unsigned manifest and is left out of the list rather
                    // than added.
                    ToolInfo _toolInfo = readToolXML(_path);
                    if (_toolInfo != null)
                        _toolInfoList.Add(_toolInfo);
                }
            }
            return _toolInfoList;
        }
        /// <summary>
        /// Returns null when the file is missing or fails the signature check, otherwise a ToolInfo
        /// filled from the elements it finds; fields whose elements are absent keep their defaults.
        /// Element names are matched at any depth and case-sensitively, so Free and free are
        /// different elements.
        /// </summary>
        public ToolInfo readToolXML(string path)
        {
            if (File.Exists(path))
            {
                //Validere at ToolManifest.xml ligger og at den ikke er blevet ændret:
                if (!License.ValidateToolInfo(path))
                {
                    // An unsigned manifest is logged with its path and yields null, which the list
                    // overload then leaves out.
                    Utilz.c_.Info("Not signed : " + path);
                    return null;
                }

                ToolInfo _toolInfo = new ToolInfo();
                // Starts as an empty list so callers can add messages without a null check;
                // nothing in this class adds to it.
                _toolInfo.Notifications = new List<ToolMessage>();

                // The directory is taken from the manifest's own path, so the same manifest always
                // maps to the same root folder.
                FileInfo fileInfo = new FileInfo(path);
                string _directory = fileInfo.Directory.FullName;

                // rootFolder is two levels above the manifest's folder, with a trailing backslash:
                // for C:\Tools\Apps\Calc\ToolManifest.xml the folder is C:\Tools\Apps\Calc, its
                // parent is C:\Tools\Apps, and that parent's parent is C:\Tools, giving
                // "C:\Tools\". A manifest only one folder below a drive root makes the second
                // GetParent return null, and the ToString call then throws. The rootFolder element
                // that writeToolXML writes is never read.
                _toolInfo.rootFolder = Directory.GetParent(Directory.GetParent(Path.GetFullPath(_directory)).ToString()).ToString() + "\\";
                // Also taken from the argument; any toolXMLPath element in the file is ignored.
                _toolInfo.toolXMLPath = path;

                using (XmlReader reader = XmlReader.Create(path))
                {
                    // Read visits every node in document order, including whitespace and end tags,
                    // which the start-element test below filters out.
                    while (reader.Read())
                    {
                        // Only start elements are matched. ReadElementContentAs... returns the
                        // element's text and leaves the reader past its end tag before the loop
                        // calls Read again.
                        if (reader.IsStartElement())
                        {
                            // The switch has no default, so unknown elements such as rootFolder or
                            // toolXMLPath are passed over.
                            switch (reader.Name)
                            {
                                case "toolName":
                                    _toolInfo.toolName = reader.ReadElementContentAsString();
                                    break;
                                case "contacts":
                                    _toolInfo.contacts = reader.ReadElementContentAsString();
                                    break;
                                // appDescription and appDescriptionHTML both feed the same field,
                                // so whichever element comes later in the file wins. writeToolXML
                                // writes the same text under both names.
                                case "appDescription":
                                    _toolInfo.appDescription = reader.ReadElementContentAsString();
                                    break;
                                case "appDescriptionHTML":
                                    _toolInfo.appDescription = reader.ReadElementContentAsString();
                                    break;
                                case "nativeTool":
                                    // Booleans are parsed as xs:boolean, so only true, false, 1 or
                                    // 0 are accepted. Any other text throws out of this method to
                                    // the caller.
                                    _toolInfo.nativeTool = reader.ReadElementContentAsBoolean();
                                    break;
                                case "trial":
                                    _toolInfo.Trial = reader.ReadElementContentAsBoolean();
                                    break;
                                case "Free":
                                    _toolInfo.Free = reader.ReadElementContentAsBoolean();
                                    break;
                                case "interntTool":
                                    _toolInfo.interntTool = reader.ReadElementContentAsBoolean();
                                    break;
                                case "available":
                                    _toolInfo.available = reader.ReadElementContentAsBoolean();
                                    break;
                                case "availableTo":
                                    _toolInfo.availableTo = reader.ReadElementContentAsString();
                                    break;
                                case "toolGUID":
                                    _toolInfo.toolGUID = reader.ReadElementContentAsString();
                                    break;
                                case "toolType":
                                    _toolInfo.toolType = reader.ReadElementContentAsString();
                                    break;
                                case "version":
                                    _toolInfo.version = reader.ReadElementContentAsString();
                                    break;
                                case "copyright":
                                    _toolInfo.copyright = reader.ReadElementContentAsString();
                                    break;
                                case "imageSmall":
                                    _toolInfo.imageSmall = reader.ReadElementContentAsString();
                                    break;
                                case "imageLarge":
                                    _toolInfo.imageLarge = reader.ReadElementContentAsString();
                                    break;
                                case "executeFile":
                                    _toolInfo.executeFile = reader.ReadElementContentAsString();
                                    break;
                                case "notNativeExecuteFile":
                                    _toolInfo.notNativeExecuteFile = reader.ReadElementContentAsString();
                                    break;
                                case "MD5HashExeFile":
                                    _toolInfo.MD5HashExeFile = reader.ReadElementContentAsString();
                                    break;
                                case "tutorialLink":
                                    _toolInfo.tutorialLink = reader.ReadElementContentAsString();
                                    break;
                            }
                        }
                    }
                }
                return _toolInfo;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Overwrites path with a Manifest root holding a single tool element whose children mirror
        /// the ToolInfo fields, then signs the file. Unlike readToolXML, it also writes rootFolder
        /// and toolXMLPath, and it writes appDescription a second time under appDescriptionHTML.
        /// </summary>
        public void writeToolXML(ToolInfo toolInfo, string path)
        {
            // UTF-8 with two-space indentation; all three writers in this class use these same
            // settings.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = ("  ");

            using (XmlWriter xmlwriter = XmlWriter.Create(path, settings))
            {
                xmlwriter.WriteStartDocument();
                xmlwriter.WriteStartElement("Manifest");

                // The attribute is opened on Manifest before any child element, because XML
                // attributes must come before content. Starting the tool element below closes the
                // attribute.
                xmlwriter.WriteStartAttribute("signature");
                xmlwriter.WriteValue("");

                // Every field sits under one tool element inside Manifest. readToolXML finds
                // elements by name alone, so this nesting does not matter when reading.
                xmlwriter.WriteStartElement("tool");
                xmlwriter.WriteStartElement("rootFolder");
                xmlwriter.WriteValue(toolInfo.rootFolder);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("toolName");
                xmlwriter.WriteValue(toolInfo.toolName);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("contacts");
                xmlwriter.WriteValue(toolInfo.contacts);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("appDescription");
                xmlwriter.WriteValue(toolInfo.appDescription);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("appDescriptionHTML");
                xmlwriter.WriteValue(toolInfo.appDescription);
                xmlwriter.WriteEndElement();
                // WriteValue with a bool writes true or false, which ReadElementContentAsBoolean
                // accepts when reading back.
                xmlwriter.WriteStartElement("nativeTool");
                xmlwriter.WriteValue(toolInfo.nativeTool);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("trial");
                xmlwriter.WriteValue(toolInfo.Trial);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("Free");
                xmlwriter.WriteValue(toolInfo.Free);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("available");
                xmlwriter.WriteValue(toolInfo.available);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("availableTo");
                xmlwriter.WriteValue(toolInfo.availableTo);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("interntTool");
                xmlwriter.WriteValue(toolInfo.interntTool);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("toolGUID");
                xmlwriter.WriteValue(toolInfo.toolGUID);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("toolType");
                xmlwriter.WriteValue(toolInfo.toolType);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("version");
                xmlwriter.WriteValue(toolInfo.version);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("copyright");
                xmlwriter.WriteValue(toolInfo.copyright);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("tutorialLink");
                xmlwriter.WriteValue(toolInfo.tutorialLink);
                xmlwriter.WriteEndElement();
                // This element and rootFolder are written for completeness only; readToolXML
                // recomputes both from the file path.
                xmlwriter.WriteStartElement("toolXMLPath");
                xmlwriter.WriteValue(toolInfo.toolXMLPath);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("imageSmall");
                xmlwriter.WriteValue(toolInfo.imageSmall);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("imageLarge");
                xmlwriter.WriteValue(toolInfo.imageLarge);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("MD5HashExeFile");
                xmlwriter.WriteValue(toolInfo.MD5HashExeFile);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("executeFile");
                xmlwriter.WriteValue(toolInfo.executeFile);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("notNativeExecuteFile");
                xmlwriter.WriteValue(toolInfo.notNativeExecuteFile);
                xmlwriter.WriteEndElement();
                // These two close tool and then Manifest, in that order.
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndDocument();
                // Disposal at the end of the using block closes the file, so the document on disk
                // is complete before License.SignToolInfo runs below.
                xmlwriter.Flush();
            }

            //Signere xml-filen, som laves her
            License.SignToolInfo(path);
        }
        /// <summary>
        /// Loads the toolbox info file. The toolboxSettings element is applied directly to the
        /// static members of Toolboxen and ToolboxSettings, and each toolboxInfo element becomes
        /// one ToolboxInfo in the returned list, in file order. A missing file gives an empty list
        /// and leaves the settings untouched. Any exception is caught and logged together with the
        /// file's text, and the list read so far is returned; settings already applied stay
        /// applied.
        /// </summary>
        public List<ToolboxInfo> readToolBoxInfo(string path)
        {
            List<ToolboxInfo> toolboxInfoList = new List<ToolboxInfo>();

            try
            {
                // Inside the try, so even a failure to open the file ends in the logging catch
                // below rather than at the caller.
                if (File.Exists(path))
                {
                    using (XmlReader reader = XmlReader.Create(path))
                    {
                        while (reader.Read())
                        {
                            // The settings block is walked through a subtree reader, so the inner
                            // loop stops at its closing tag and the outer loop carries on after
                            // it.
                            if (reader.IsStartElement() && reader.Name == "toolboxSettings")
                            {
                                using (XmlReader settingsReader = reader.ReadSubtree())
                                {
                                    while (settingsReader.Read())
                                    {
                                        // Elements that are absent leave their static member at
                                        // its current value, so defaults or values from an earlier
                                        // load survive a file that lacks them.
                                        switch (reader.Name)
                                        {
                                            case "PortalBruger":
                                                Toolboxen.PortalBruger = reader.ReadElementContentAsString();
                                                break;
                                            case "BrowserEmulering":
                                                ToolboxSettings.BrowserEmulering = reader.ReadElementContentAsString();
                                                break;
                                            case "Portallogin":
                                                ToolboxSettings.PortalLogin = reader.ReadElementContentAsBoolean();
                                                break;
                                            // LastLogin has to come before PortalKode in the file,
                                            // because the decryption key below is built from it.
                                            // writeToolBoxInfo writes them in that order.
                                            case "LastLogin":
                                                ToolboxSettings.LastLogin = reader.ReadElementContentAsDateTime();
                                                break;
                                            case "PortalKode":
                                                try
                                                {
                                                    // The key is the current user name followed by the
                                                    // date part of LastLogin in its default string form,
                                                    // which follows the current culture. It is the same
                                                    // expression writeToolBoxInfo encrypts with, so the
                                                    // file only decrypts for the same user, culture and
                                                    // LastLogin date.
                                                    string _kode = reader.ReadElementContentAsString();
                                                    // An element with no text clears PortalKode instead
                                                    // of going through Decrypt.
                                                    if (_kode != "")
                                                    {
                                                        Toolboxen.PortalKode = Utilz.EncDec.Decrypt(_kode, Environment.UserName + ToolboxSettings.LastLogin.Date.ToString());
                                                    }
                                                    else
                                                    {
                                                        Toolboxen.PortalKode = "";
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                break;
                                            case "DefaultImageSmall":
                                                Toolboxen.DefaultImageSmall = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultImageLarge":
                                                Toolboxen.DefaultImageLarge = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultHTMLImageSmall":
                                                Toolboxen.DefaultHTMLImageSmall = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultHTMLImageLarge":
                                                Toolboxen.DefaultHTMLImageLarge = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultFolderImageSmall":
                                                Toolboxen.DefaultFolderImageSmall = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultFolderImageLarge":
                                                Toolboxen.DefaultFolderImageLarge = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultUserAppImageSmall":
                                                Toolboxen.DefaultUserAppImageSmall = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultUserAppImageLarge":
                                                Toolboxen.DefaultUserAppImageLarge = reader.ReadElementContentAsString();
                                                break;
                                            case "DefaultImageQMenuBack":
                                                Toolboxen.DefaultImageQMenuBack = reader.ReadElementContentAsString();
                                                break;
                                            case "AnimationToolbox":
                                                ToolboxSettings.AnimationToolbox = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "AnimationQMenu":
                                                ToolboxSettings.AnimationQMenu = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "ToolboxNotifikation":
                                                ToolboxSettings.ToolboxNotifikation = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "TrayIconInfo":
                                                ToolboxSettings.TrayIconInfo = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "RunQuickMenuOnStartUp":
                                                ToolboxSettings.RunQuickMenuOnStartUp = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "UploadLoggingAccepted":
                                                ToolboxSettings.UploadLoggingAccepted = reader.ReadElementContentAsBoolean();
                                                break;
                                            case "KontaktNavn":
                                                ToolboxSettings.KontaktNavn = reader.ReadElementContentAsString();
                                                break;
                                            case "KontaktEmail":
                                                ToolboxSettings.KontaktEmail = reader.ReadElementContentAsString();
                                                break;
                                            case "CoolStuff":
                                                ToolboxSettings.CoolStuff = reader.ReadElementContentAsBoolean();
                                                break;
                                        }
                                    }
                                }
                            }

                            // Each toolboxInfo element is read through its own subtree reader into
                            // a new ToolboxInfo.
                            if (reader.IsStartElement() && reader.Name == "toolboxInfo")
                            {
                                //Gå ind i Subtree elementet:
                                using (XmlReader toolboxInfoReader = reader.ReadSubtree())
                                {
                                    // A new object for each element, so no values carry over from
                                    // the previous tool.
                                    ToolboxInfo _toolboxInfo = new ToolboxInfo();
                                    //Gå rundt i subelementerne i vores subtree
                                    while (toolboxInfoReader.Read())
                                    {
                                        switch (reader.Name)
                                        {
                                            case "toolGUID":
                                                _toolboxInfo.toolGUID = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "InstallDate":
                                                // InstallDate must be xs:dateTime text, the form
                                                // writeToolBoxInfo produces. Other text throws into
                                                // the outer catch and ends reading there.
                                                _toolboxInfo.InstallDate = toolboxInfoReader.ReadElementContentAsDateTime();
                                                break;
                                            case "InstallFileMD5":
                                                _toolboxInfo.InstallFileMD5 = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "toolName":
                                                _toolboxInfo.toolName = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "toolFolderName":
                                                _toolboxInfo.toolFolderName = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "updateURL":
                                                _toolboxInfo.updateURL = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "installURL":
                                                _toolboxInfo.installURL = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "toolXML_path":
                                                _toolboxInfo.toolXML_path = toolboxInfoReader.ReadElementContentAsString();
                                                break;
                                            case "installed":
                                                _toolboxInfo.installed = toolboxInfoReader.ReadElementContentAsBoolean();
                                                break;
                                        }
                                    }
                                    // Added once the subtree is finished, so a toolboxInfo element
                                    // with no known children still produces an entry with default
                                    // fields.
                                    toolboxInfoList.Add(_toolboxInfo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds a copy of the file's text for the log. If the file cannot be read, the
                // text of that read error is logged in its place.
                string _txt = "";
                if (File.Exists(path))
                {
                    try
                    {
                        _txt = File.ReadAllText(path);
                        // Singleline lets the dot match line breaks, and the lazy .*? stops at the
                        // first closing tag, so every PortalKode value is masked separately. For
                        // example, <PortalKode>abc</PortalKode> becomes
                        // <PortalKode>***</PortalKode> before the text reaches the log.
                        _txt = Regex.Replace(_txt, "<PortalKode>.*?</PortalKode>", "<PortalKode>***</PortalKode>", RegexOptions.Singleline);
                    }
                    catch (Exception exTXT)
                    {
                        _txt = "File.ReadAllText Exception : " + exTXT;
                    }
                }

                // Utilz.c_File.RemoveWriteProtection is called with the path whether or not the
                // file exists, before the error is logged.
                Utilz.c_File.RemoveWriteProtection(path, true);
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("Fejl ved læsning af ToolBoxInfo.xml", ex, "") + "\nToolboxInfoFile : \n" + _txt, ToolboxLog.LogType.Error);
            }
            // Reached both on success and after a caught error, so the result alone cannot tell an
            // unreadable file from one that holds no toolboxInfo elements.
            return toolboxInfoList;
        }
        /// <summary>
        /// Shared helper for the settings block. WriteValue(object) writes a bool as true or false
        /// and a DateTime as xs:dateTime, the forms readToolBoxInfo parses back.
        /// </summary>
        private void WriteXMLElement(XmlWriter _writer, string _Element, object _Value)
        {
            _writer.WriteStartElement(_Element);
            _writer.WriteValue(_Value);
            _writer.WriteEndElement();
        }
        /// <summary>
        /// Serializes the settings and the list into memory first and writes the file only if that
        /// succeeded. An exception while building the document is therefore logged instead of
        /// thrown and leaves the existing file as it was. On success the file is replaced whole.
        /// </summary>
        public void writeToolBoxInfo(List<ToolboxInfo> toolboxInfoList, string path)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = ("  ");

            // CloseOutput is true, so disposing the writer also closes this stream; ToArray below
            // still works on a closed MemoryStream.
            var xmlData = new MemoryStream();
            using (XmlWriter xmlwriter = XmlWriter.Create(xmlData, settings))
            {
                try
                {
                    xmlwriter.WriteStartDocument();
                    xmlwriter.WriteStartElement("toolboxInfoList");
                    xmlwriter.WriteStartElement("toolboxSettings");

                    WriteXMLElement(xmlwriter, "BrowserEmulering", ToolboxSettings.BrowserEmulering);
                    WriteXMLElement(xmlwriter, "PortalBruger", Toolboxen.PortalBruger);
                    // Written ahead of PortalKode because readToolBoxInfo needs LastLogin to build
                    // the decryption key.
                    WriteXMLElement(xmlwriter, "LastLogin", ToolboxSettings.LastLogin);
                    // PortalKode is stored only while PortalLogin is on. When it is off the
                    // element is omitted, and a later readToolBoxInfo keeps whatever PortalKode it
                    // already holds.
                    if (ToolboxSettings.PortalLogin)
                    {
                        // Encrypted with the user-name-plus-LastLogin-date key that
                        // readToolBoxInfo rebuilds to decrypt it.
                        WriteXMLElement(xmlwriter, "PortalKode", Utilz.EncDec.Encrypt(Toolboxen.PortalKode, Environment.UserName + ToolboxSettings.LastLogin.Date.ToString()));
                    }
                    WriteXMLElement(xmlwriter, "Portallogin", ToolboxSettings.PortalLogin);
                    WriteXMLElement(xmlwriter, "DefaultImageSmall", Toolboxen.DefaultImageSmall);
                    WriteXMLElement(xmlwriter, "DefaultImageLarge", Toolboxen.DefaultImageLarge);
                    WriteXMLElement(xmlwriter, "DefaultHTMLImageSmall", Toolboxen.DefaultHTMLImageSmall);
                    WriteXMLElement(xmlwriter, "DefaultHTMLImageLarge", Toolboxen.DefaultHTMLImageLarge);
                    WriteXMLElement(xmlwriter, "DefaultFolderImageSmall", Toolboxen.DefaultFolderImageSmall);
                    WriteXMLElement(xmlwriter, "DefaultFolderImageLarge", Toolboxen.DefaultFolderImageLarge);
                    WriteXMLElement(xmlwriter, "DefaultUserAppImageSmall", Toolboxen.DefaultUserAppImageSmall);
                    WriteXMLElement(xmlwriter, "DefaultUserAppImageLarge", Toolboxen.DefaultUserAppImageLarge);
                    WriteXMLElement(xmlwriter, "DefaultImageQMenuBack", Toolboxen.DefaultImageQMenuBack);
                    WriteXMLElement(xmlwriter, "AnimationToolbox", ToolboxSettings.AnimationToolbox);
                    WriteXMLElement(xmlwriter, "CoolStuff", ToolboxSettings.CoolStuff);
                    WriteXMLElement(xmlwriter, "AnimationQMenu", ToolboxSettings.AnimationQMenu);
                    WriteXMLElement(xmlwriter, "ToolboxNotifikation", ToolboxSettings.ToolboxNotifikation);
                    WriteXMLElement(xmlwriter, "TrayIconInfo", ToolboxSettings.TrayIconInfo);
                    WriteXMLElement(xmlwriter, "UploadLoggingAccepted", ToolboxSettings.UploadLoggingAccepted);
                    WriteXMLElement(xmlwriter, "RunQuickMenuOnStartUp", ToolboxSettings.RunQuickMenuOnStartUp);
                    WriteXMLElement(xmlwriter, "KontaktNavn", ToolboxSettings.KontaktNavn);
                    WriteXMLElement(xmlwriter, "KontaktEmail", ToolboxSettings.KontaktEmail);

                    // Closes toolboxSettings; the toolboxInfo elements follow it as siblings under
                    // toolboxInfoList.
                    xmlwriter.WriteEndElement();


                    // One toolboxInfo element per list entry, in list order. An empty list writes
                    // the settings block only.
                    foreach (ToolboxInfo _toolboxInfo in toolboxInfoList)
                    {
                        xmlwriter.WriteStartElement("toolboxInfo");
                        xmlwriter.WriteStartElement("toolGUID");
                        xmlwriter.WriteValue(_toolboxInfo.toolGUID);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("InstallDate");
                        // The DateTime is written as xs:dateTime, which
                        // ReadElementContentAsDateTime accepts on the way back.
                        xmlwriter.WriteValue(_toolboxInfo.InstallDate);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("InstallFileMD5");
                        xmlwriter.WriteValue(_toolboxInfo.InstallFileMD5);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("toolName");
                        xmlwriter.WriteValue(_toolboxInfo.toolName);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("toolFolderName");
                        xmlwriter.WriteValue(_toolboxInfo.toolFolderName);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("updateURL");
                        xmlwriter.WriteValue(_toolboxInfo.updateURL);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("installURL");
                        xmlwriter.WriteValue(_toolboxInfo.installURL);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("toolXML_path");
                        xmlwriter.WriteValue(_toolboxInfo.toolXML_path);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteStartElement("installed");
                        xmlwriter.WriteValue(_toolboxInfo.installed);
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteEndElement();
                    }
                    xmlwriter.WriteEndElement();
                    xmlwriter.WriteEndDocument();
                }
                catch (Exception ex)
                {
                    ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("WriteToolboxXML", ex, ""), ToolboxLog.LogType.Error);
                    // Returning here skips File.WriteAllBytes, so the half-built document is not
                    // written to path.
                    return;
                }
            }
            // Only reached when serialization finished. The writer has been disposed by now, so
            // all of its output is in xmlData.
            File.WriteAllBytes(path, xmlData.ToArray());
        }
        /// <summary>
        /// Returns null for a missing file, otherwise a ToolMessage filled from matching elements
        /// at any depth. Malformed date or boolean text throws to the caller, since nothing here
        /// catches it.
        /// </summary>
        public ToolMessage readMessageXML(string path)
        {
            if (File.Exists(path))
            {
                ToolMessage _toolMessage = new ToolMessage();
                // Taken from the argument; the xmlMessagePath element that writeMessageXML stores
                // is never read back.
                _toolMessage.xmlMessagePath = path;
                using (XmlReader reader = XmlReader.Create(path))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            switch (reader.Name)
                            {
                                case "message":
                                    _toolMessage.message = reader.ReadElementContentAsString();
                                    break;
                                case "type":
                                    _toolMessage.type = reader.ReadElementContentAsString();
                                    break;
                                case "date":
                                    // Expects xs:dateTime text, the form writeMessageXML produces
                                    // from a DateTime.
                                    _toolMessage.date = reader.ReadElementContentAsDateTime();
                                    break;
                                case "check":
                                    _toolMessage.check = reader.ReadElementContentAsBoolean();
                                    break;
                                case "forceupdate":
                                    _toolMessage.forceupdate = reader.ReadElementContentAsBoolean();
                                    break;
                                case "toolGUID":
                                    _toolMessage.toolGUID = reader.ReadElementContentAsString();
                                    break;
                            }
                        }
                    }
                }
                return _toolMessage;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Overwrites path with a Message root that holds the notification's fields. Unlike
        /// writeToolXML, it does not sign the result.
        /// </summary>
        public void writeMessageXML(ToolMessage Notification, string path)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = ("  ");

            using (XmlWriter xmlwriter = XmlWriter.Create(path, settings))
            {
                xmlwriter.WriteStartDocument();
                xmlwriter.WriteStartElement("Message");
                xmlwriter.WriteStartElement("xmlMessagePath");
                xmlwriter.WriteValue(Notification.xmlMessagePath);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("message");
                xmlwriter.WriteValue(Notification.message);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("type");
                xmlwriter.WriteValue((Notification.type));
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("check");
                xmlwriter.WriteValue(Notification.check);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("date");
                xmlwriter.WriteValue(Notification.date);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("toolGUID");
                xmlwriter.WriteValue(Notification.toolGUID);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteStartElement("forceupdate");
                xmlwriter.WriteValue(Notification.forceupdate);
                xmlwriter.WriteEndElement();
                // WriteEndDocument also closes the Message element, which is still open at this
                // point.
                xmlwriter.WriteEndDocument();
                xmlwriter.Flush();
            }
        }
        /// <summary>
        /// Always returns a Token and never null. The Token stays empty when the file is missing,
        /// and is returned partly filled when reading fails midway, with the failure logged rather
        /// than thrown. Signature1 and Signature2 come from attributes of Manifest; the other
        /// fields come from children of ManifestItems.
        /// </summary>
        public Token readToken(string path)
        {
            // Created up front so every path out of the method, the catch included, has an object
            // to return.
            Token _token = new Token();
            try
            {
                if (File.Exists(path))
                {
                    using (XmlReader reader = XmlReader.Create(path))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement() && reader.Name == "Manifest")
                            {
                                // The attributes are read while the reader is still on the
                                // Manifest start tag. GetAttribute returns null for a missing
                                // attribute, so an absent signature shows up as a null field.
                                _token.Signature1 = reader.GetAttribute("signature1");
                                _token.Signature2 = reader.GetAttribute("signature2");
                            }

                            // The children of ManifestItems are walked through a subtree reader,
                            // so the inner loop ends at its closing tag.
                            if (reader.Name == "ManifestItems")
                            {
                                using (XmlReader tokenReader = reader.ReadSubtree())
                                {
                                    while (tokenReader.Read())
                                    {
                                        switch (reader.Name)
                                        {
                                            // Every item, including the dates, counts and offline
                                            // days, is kept as raw text; any parsing is left to
                                            // whoever uses the Token.
                                            case "LicenseType":
                                                _token.LicenseType = reader.ReadElementContentAsString();
                                                break;
                                            case "LicenseTypeText":
                                                _token.LicenseTypeText = reader.ReadElementContentAsString();
                                                break;
                                            case "ModulName":
                                                _token.ModulName = reader.ReadElementContentAsString();
                                                break;
                                            case "ToolGuid":
                                                _token.ToolGuid = reader.ReadElementContentAsString();
                                                break;
                                            case "DeviceName":
                                                _token.DeviceName = reader.ReadElementContentAsString();
                                                break;
                                            case "DeviceId":
                                                _token.DeviceId = reader.ReadElementContentAsString();
                                                break;
                                            case "KundeID":
                                                _token.KundeID = reader.ReadElementContentAsString();
                                                break;
                                            case "Antallicenser":
                                                _token.Antallicenser = reader.ReadElementContentAsString();
                                                break;
                                            case "LicenseUsers":
                                                _token.LicenseUsers = reader.ReadElementContentAsString();
                                                break;
                                            case "LicenceExpireDate":
                                                _token.LicenceExpireDate = reader.ReadElementContentAsString();
                                                break;
                                            case "ExpireDate":
                                                _token.ExpireDate = reader.ReadElementContentAsString();
                                                break;
                                            case "OfflineDays":
                                                _token.OfflineDays = reader.ReadElementContentAsString();
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in readToolBoxInfo, the path goes to Utilz.c_File.RemoveWriteProtection
                // before the error is logged.
                Utilz.c_File.RemoveWriteProtection(path, true);
                ToolboxLog.LogToolBoxError(Utilz.c_.Log_Exception("Fejl ved læsning af Token", ex, ""), ToolboxLog.LogType.Error);
            }
            return _token;
        }
    }
}
