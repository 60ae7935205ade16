/*
 * Validates XML files against local XSD schemas and builds a readable error report in shared
 * static lists. Find_Correct_XSD reads the start of a file and matches its default namespace to a
 * schema folder. It then matches the root group element to a schema file and to a marker text that
 * opens one record. Validate_Xml calls Find_Correct_XSD when no XSD is given, then reads the whole
 * document with schema validation while ValidationCallBack turns each event into a report block.
 * All state is static, so two validations running at once would overwrite each other's state, and
 * the public properties describe the last call. OpenErrorList shows that report, and
 * Convert_ISO8859ToUTF8 can rewrite an input file as UTF-8 beforehand.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualBasic;

namespace Utilz
{
    public static class CL_XML
    {
        private static bool Valid = false;
        /// <summary>
        /// Report of the last Validate_Xml call: four header lines, then error blocks inserted just
        /// below them, so the newest error comes first.
        /// </summary>
        private static TStringlist validation_errorList = new TStringlist();
        /// <summary>
        /// Accumulates each distinct offending line with its message across validations, and is
        /// kept in AllLogs.nil in the application folder.
        /// </summary>
        private static TStringlist validation_errorListAll = new TStringlist();

        /// <summary>
        /// Default namespace of the document being validated; Find_Correct_XSD sets it and
        /// RemoveNamespace_from_Message strips it from messages.
        /// </summary>
        private static string xmlnamespace = "";

        public static string XmlNamespace
        {
            get
            {
                return xmlnamespace;
            }

            set
            {
                xmlnamespace = value;
            }
        }

        /// <summary>
        /// Counts every validation event of the current run, including events past LogOverflow that
        /// are no longer logged.
        /// </summary>
        private static int antalfejl = 0;
        /// <summary>
        /// Schema generation set by Find_Correct_XSD; 0 is both the reset value and the value of
        /// one matched namespace, so it does not show whether a match was found.
        /// </summary>
        private static int dandasversion = 0;

        /// <summary>
        /// Events from this count on are still counted but not logged, and the report then gets a
        /// notice at index 3.
        /// </summary>
        private static int LogOverflow = 5000;
        private static string xsdname = "";
        private static string xmlfilename = "";
        /// <summary>
        /// Schema folders below the application folder, one per namespace recognised by
        /// Find_Correct_XSD, which appends the XSD file name directly to them.
        /// </summary>
        private static string validate_2_path = c_.Appdir + @"Validering\2005-05-31\";
        private static string validate_21_path = c_.Appdir + @"Validering\2005-10-24\";
        private static string validate_22_path = c_.Appdir + @"Validering\2006-10-01\";
        private static string validate_231_path = c_.Appdir + @"Validering\2008-01-01\";
        private static string validate_245_path = c_.Appdir + @"Validering\2010-02-22\";
        private static string validate_246_path = c_.Appdir + @"Validering\2010-08-09\";
        private static string validate_252_path = c_.Appdir + @"Validering\2011-09-08\";
        private static string validate_2521_path = c_.Appdir + @"Validering\2012-01-02\";
        private static string validate_26_path = c_.Appdir + @"Validering\2014-07-01\";

        /// <summary>
        /// Text that opens the record enclosing an error, such as "&lt;Knude Knudenavn="; error
        /// lookups search backward from the error line for it.
        /// </summary>
        private static string xmlerrorinfo = "";

        /// <summary>
        /// Full text of the XML being validated, kept so the callback can quote the offending line
        /// and find the enclosing record.
        /// </summary>
        private static TStringlist ValidatingThisXmlfil = new TStringlist();

        public static int Antalfejl
        {
            get
            {
                return antalfejl;
            }

            set
            {
                antalfejl = value;
            }
        }

        public static int DandasVersion
        {
            get
            {
                return dandasversion;
            }

            set
            {
                dandasversion = value;
            }
        }

        public static string Xsdname
        {
            get { return xsdname; }
            set { xsdname = value; }
        }

        public static string Xmlfilename
        {
            get { return xmlfilename; }
        }

        private static string XmlErrorInfo
        {
            get { return xmlerrorinfo; }
            set { xmlerrorinfo = value; }
        }

        public static string Validate_2_path
        {
            get { return validate_2_path; }
            // Appends a trailing backslash so the path joins directly with an XSD file name;
            // Validate_21_path does the same.
            set
            {
                if (!value.EndsWith(@"\"))
                    value += @"\";
                validate_2_path = value;
            }
        }

        public static string Validate_21_path
        {
            get { return validate_21_path; }
            set
            {
                if (!value.EndsWith(@"\"))
                    value += @"\";
                validate_21_path = value;
            }
        }

        /// <summary>
        /// Unlike the two setters above, this and the following setters store the value unchanged,
        /// so it must already end with a backslash.
        /// </summary>
        public static string Validate_22_path
        {
            get { return validate_22_path; }
            set { validate_22_path = value; }
        }

        public static string Validate_231_path
        {
            get { return validate_231_path; }
            set { validate_231_path = value; }
        }

        public static string Validate_245_path
        {
            get { return validate_245_path; }
            set { validate_245_path = value; }
        }

        public static string Validate_246_path
        {
            get { return validate_246_path; }
            set { validate_246_path = value; }
        }

        public static string Validate_252_path
        {
            get { return validate_252_path; }
            set { validate_252_path = value; }
        }

        public static string Validate_2521_path
        {
            get { return validate_2521_path; }
            set { validate_2521_path = value; }
        }

        public static string Validate_26_path
        {
            get { return validate_26_path; }
            set { validate_26_path = value; }
        }

        /// <summary>
        /// Exposes the live list, so a later Validate_Xml call clears and refills what a caller
        /// holds.
        /// </summary>
        public static TStringlist Validation_errorList
        {
            get
            {
                return validation_errorList;
            }
        }

        /// <summary>
        /// Writes the report to a random .txt file in the temp folder and opens it with notepad or
        /// the program associated with .txt. The file is then deleted after c_.Delay(2000). Any
        /// failure, including starting the program, is ignored, and an empty report does nothing.
        /// </summary>
        public static void OpenErrorList(bool use_notepad = false)
        {
            try
            {
                if (validation_errorList.Count > 0)
                {
                    string tempfil = Path.GetTempPath() + Path.GetRandomFileName() + ".txt";
                    validation_errorList.SaveToFile(tempfil);

                    if (use_notepad)
                    {
                        System.Diagnostics.Process.Start("notepad.exe", tempfil);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(tempfil);
                    }

                    // The launched program must have opened the file within this delay, as the
                    // file is deleted right after.
                    c_.Delay(2000);
                    File.Delete(tempfil);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rewrites a file declared as ISO-8859 so that its content and its declaration become
        /// UTF-8; a missing, empty or non-ISO file is left alone. The return value is an empty
        /// string in every case.
        /// </summary>
        public static string Convert_ISO8859ToUTF8(string _Xml)
        {
            if (File.Exists(_Xml) == false)
                return "";

            // Only the first line is read, with encoding detection from a byte order mark, to
            // check the XML declaration.
            StreamReader sr = new StreamReader(_Xml, true);
            string row1 = sr.ReadLine();
            sr.Close();
            if (row1 == null)
            {
                return "";
            }

            // ToUpper makes the test case-insensitive, so encoding="iso-8859-1" also matches.
            if (row1.ToUpper().Contains("ISO-8859"))
            {
                TStringlist LST = new TStringlist();
                // The whole file is reread as code page 1252, so each byte is decoded as one
                // character before the file is saved as UTF-8.
                LST.LoadFromFile(_Xml, false, System.Text.Encoding.GetEncoding(1252), -1);

                row1 = LST.Lines(0);
                // Any ISO-8859 part, in any case, is declared as utf-8, as the file is rewritten.
                row1 = Regex.Replace(row1, "ISO-8859-[0-9]+", "utf-8", RegexOptions.IgnoreCase);
                LST.Lines(0, row1);

                // Overwrites the input file in place; for example, a first line ending in
                // encoding="ISO-8859-15"?> ends in encoding="utf-8"?> afterwards.
                LST.SaveToFile(_Xml, System.Text.Encoding.UTF8, false);
            }
            return "";
        }

        /// <summary>
        /// Picks the schema for an XML file and returns folder plus file name, setting
        /// DandasVersion, XmlNamespace, Xsdname and XmlErrorInfo on the way. It returns an empty
        /// string for a missing file or an unknown namespace. If the namespace is known but no
        /// group element matches, it returns just the folder path, which File.Exists reports as
        /// absent.
        /// </summary>
        public static string Find_Correct_XSD(string _Xml)
        {
            if (File.Exists(_Xml) == false)
                return "";

            TStringlist Proglog = new TStringlist();
            // Only the lines loaded here with the limit 20 are searched, so the namespace
            // declaration must appear among them.
            Proglog.LoadFromFile(_Xml, 20);

            // Line index of the matched namespace declaration, or -1; it is reused below to find
            // the root element.
            int pos = -1;
            string xsdpath = "";

            // Cleared first, so a file with no known namespace does not keep the previous file's
            // values.
            Xsdname = "";
            xmlnamespace = "";
            // Find xsdversionen
            DandasVersion = 0;

            //antager DAS varianten. 
            pos = Proglog.FindText(@"xmlns=""http://www.danva.dk/xml/schemas/dandas/20120102""");
            // The namespaces are tried in a fixed order and the first hit wins.
            if (pos != -1)
            {
                DandasVersion = 6; 
                xsdpath = Validate_2521_path;
                xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20120102";
            }
            else
            {
                pos = Proglog.FindText(@"xmlns=""http://www.danva.dk/xml/schemas/dandas/20100809""");
                if (pos != -1)
                {
                    DandasVersion = 5;
                    xsdpath = Validate_246_path;
                    xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20100809";
                }
                else
                {
                    pos = Proglog.FindText(@"xmlns=""http://www.danva.dk/xml/schemas/dandas/20080101""");
                    if (pos != -1)
                    {
                        DandasVersion = 3;
                        xsdpath = Validate_231_path;
                        xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20080101";
                    }
                    else
                    {
                        pos = Proglog.FindText(@"xmlns=""http://danva.dk/xml/schemas/das/2005/5/31""");
                        if (pos != -1)
                        {
                            DandasVersion = 0;
                            xsdpath = Validate_2_path;
                            xmlnamespace = @"http://danva.dk/xml/schemas/das/2005/5/31";
                        }
                        else
                        {
                            pos = Proglog.FindText(@"xmlns=""http://danva.dk/xml/schemas/das/2005/10/24""");
                            if (pos != -1)
                            {
                                DandasVersion = 1;
                                xsdpath = Validate_21_path;
                                xmlnamespace = @"http://danva.dk/xml/schemas/das/2005/10/24";
                            }
                            else
                            {
                                pos = Proglog.FindText(@"xmlns=""http://danva.dk/xml/schemas/das/2006/10/01""");
                                if (pos != -1)
                                {
                                    DandasVersion = 2;
                                    xsdpath = Validate_22_path;
                                    xmlnamespace = @"http://danva.dk/xml/schemas/das/2006/10/01";
                                }
                                else
                                {
                                    pos = Proglog.FindText(
                                        @"xmlns=""http://www.danva.dk/xml/schemas/dandas/20100222""");
                                    if (pos != -1)
                                    {
                                        DandasVersion = 4;
                                        xsdpath = Validate_245_path;
                                        xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20100222";
                                    }
                                    else
                                    {
                                        pos = Proglog.FindText(
                                            @"xmlns=""http://www.danva.dk/xml/schemas/dandas/20110908""");
                                        if (pos != -1)
                                        {
                                            DandasVersion = 6;
                                            xsdpath = Validate_252_path;
                                            xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20110908";
                                        }
                                        else
                                        {
                                            pos = Proglog.FindText(@"xmlns=""http://www.danva.dk/xml/schemas/dandas/20140701""");
                                            if (pos != -1)
                                            {
                                                DandasVersion = 7;
                                                xsdpath = Validate_26_path;
                                                xmlnamespace = @"http://www.danva.dk/xml/schemas/dandas/20140701";
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (xsdpath != "")
            {
                //If the line found does not start with a tag, the line before is used.
                string roeget = Proglog.Lines(pos).Trim();
                // For example, if xmlns="..." stands alone on the line after "<KnudeGroup", that
                // earlier line is the one tested.
                if (roeget.StartsWith("<") == false)
                    roeget = Proglog.Lines(pos - 1);

                // Each test is a separate if, so a later match would override an earlier one; none
                // of these group names contains another, so at most one matches a given root name.
                if (roeget.Contains("<BroendRapportGroup"))
                {
                    Xsdname = "DAS_Broendrapport.xsd";
                    XmlErrorInfo = "<BroendRapport Rapportnr=";
                }
                if (roeget.Contains("<Broendrapport2010Group"))
                {
                    Xsdname = "DAS_Broendrapport2010.xsd";
                    XmlErrorInfo = "<BroendRapport2010 Rapportnr=";
                }
                if (roeget.Contains("<Broendrapport2010AllCodesGroup"))
                {
                    Xsdname = "DAS_Broendrapport2010_AllCodes.xsd";
                    XmlErrorInfo = "<BroendRapport2010 Rapportnr=";
                }
                if (roeget.Contains("<KnudeGroup"))
                {
                    Xsdname = "DAS_Knude.xsd";
                    XmlErrorInfo = "<Knude Knudenavn=";
                }
                if (roeget.Contains("<LedningGroup"))
                {
                    Xsdname = "DAS_Ledning.xsd";
                    XmlErrorInfo = "OpstroemKnudenavn=";
                }
                if (roeget.Contains("<TVInspektionGroup"))
                {
                    Xsdname = "DAS_TVInspektion.xsd";
                    XmlErrorInfo = "<TVInspektion Rapportnr=";
                }
                if (roeget.Contains("<TVInspektionAllCodesGroup"))
                {
                    Xsdname = "DAS_TVInspektion_AllCodes.xsd";
                    XmlErrorInfo = "<TVInspektion Rapportnr=";
                }
                if (roeget.Contains("<DAS5_TVRapportGroup"))
                {
                    Xsdname = "DAS_DAS5TVRapport.xsd";
                    XmlErrorInfo = "<DAS5_TVInspektion Rapportnr=";
                }

                if (roeget.Contains("<OplandGroup"))
                {
                    Xsdname = "DAS_Opland.xsd";
                    XmlErrorInfo = "Oplandsnavn";
                }
                if (roeget.Contains("<KnudeHaendelseGroup"))
                {
                    Xsdname = "DAS_KnudeHaendelse.xsd";
                    XmlErrorInfo = "KnudeHaendelse";
                }
                if (roeget.Contains("<MaaltBeregnGroup"))
                {
                    Xsdname = "DAS_MaalingBeregning.xsd";
                    XmlErrorInfo = "MaaltBeregnNavn=";
                }
                if (roeget.Contains("<ProjektGroup"))
                {
                    Xsdname = "DAS_Projekt.xsd";
                    XmlErrorInfo = "Projektnavn=";
                }
                if (roeget.Contains("<RoerKabelGroup"))
                {
                    Xsdname = "DAS_RoerKabel.xsd";
                    XmlErrorInfo = "Sortering=";
                }
            }

            

            return xsdpath + Xsdname;
        }

        /// <summary>
        /// Sets the record marker from an XSD path chosen by the caller, using the same file names
        /// as Find_Correct_XSD. A path that matches none of them leaves XmlErrorInfo as the
        /// previous call left it.
        /// </summary>
        private static void SetXMLErrorInfoFromXSDName(string _XSDname)
        {
            if (_XSDname.Contains("DAS_Broendrapport.xsd"))
            {
                XmlErrorInfo = "<BroendRapport Rapportnr=";
            }
            if (_XSDname.Contains("DAS_Broendrapport2010.xsd"))
            {
                XmlErrorInfo = "<Broendrapport2010 Rapportnr=";
            }
            if (_XSDname.Contains("DAS_Broendrapport2010_AllCodes.xsd"))
            {
                XmlErrorInfo = "<Broendrapport2010 Rapportnr=";
            }
            if (_XSDname.Contains("DAS_Knude.xsd"))
            {
                XmlErrorInfo = "<Knude Knudenavn=";
            }
            if (_XSDname.Contains("DAS_Ledning.xsd"))
            {
                XmlErrorInfo = "OpstroemKnudenavn=";
            }
            if (_XSDname.Contains("DAS_TVInspektion.xsd"))
            {
                XmlErrorInfo = "<TVInspektion Rapportnr=";
            }
            if (_XSDname.Contains("DAS_TVInspektion_AllCodes.xsd"))
            {
                XmlErrorInfo = "<TVInspektion Rapportnr=";
            }
            if (_XSDname.Contains("DAS_DAS5TVRapport.xsd"))
            {
                XmlErrorInfo = "<DAS5_TVInspektion Rapportnr=";
            }
            if (_XSDname.Contains("DAS_Opland.xsd"))
            {
                XmlErrorInfo = "Oplandsnavn";
            }
            if (_XSDname.Contains("DAS_KnudeHaendelse.xsd"))
            {
                XmlErrorInfo = "KnudeHaendelse";
            }
            if (_XSDname.Contains("DAS_MaalingBeregning.xsd"))
            {
                XmlErrorInfo = "MaaltBeregnNavn=";
            }
            if (_XSDname.Contains("DAS_Projekt.xsd"))
            {
                XmlErrorInfo = "Projektnavn=";
            }
            if (_XSDname.Contains("DAS_RoerKabel.xsd"))
            {
                XmlErrorInfo = "Sortering=";
            }
        }

        /// <summary>
        /// Validates _Xml against _XSD, or against the schema found by Find_Correct_XSD when _XSD
        /// is empty. It returns true only if no schema event or parse failure was logged, and
        /// leaves the details in Validation_errorList.
        /// </summary>
        public static bool Validate_Xml(string _Xml, string _XSD)
        {
            Valid = false;
            // Reset before any early return, so a failed call never shows the previous report.
            validation_errorList.Clear();
            xmlfilename = "";

            if (File.Exists(_Xml) == false)
            {
                validation_errorList.Add("xml fil findes ikke. :" + _Xml);
                return false;
            }
            string XSDPath = "";
            // With an explicit XSD, the namespace and DandasVersion are not recomputed and keep
            // earlier values, except that XmlNamespace may be filled while reading.
            if (_XSD == "")
                XSDPath = Find_Correct_XSD(_Xml);
            else
                SetXMLErrorInfoFromXSDName(_XSD);

            if (_XSD == "")
                _XSD = XSDPath;

            if (File.Exists(_XSD) == false)
            {
                // A missing schema is reported both through c_.Info and in the report.
                c_.Info("XSD schema (" + _XSD + ") til denne XML findes ikke..!\n\n " + _Xml);
                validation_errorList.Add("xsd fil findes ikke. : " + _XSD);
                return false;
            }

            // The cumulative log is loaded if present; otherwise an empty one is written, so the
            // file exists when it is saved at the end.
            if (File.Exists(c_.Appdir + "AllLogs.nil"))
                validation_errorListAll.LoadFromFile(c_.Appdir + "AllLogs.nil");
            else
                validation_errorListAll.SaveToFile(c_.Appdir + "AllLogs.nil");


            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            Antalfejl = 0;
            xmlfilename = _Xml;
            // These four lines form the fixed header; the callback inserts at index 4, right below
            // it, and the count check at the end relies on this size.
            validation_errorList.Add("Validering begyndt : " + DateTime.Now);
            validation_errorList.Add("\txml : " + _Xml);
            validation_errorList.Add("\txsd : " + _XSD);
            validation_errorList.Add("---------------------\n");

            // Loaded before reading starts, because ValidationCallBack runs during Read and looks
            // up lines here.
            ValidatingThisXmlfil.LoadFromFile(_Xml);

            XmlSchemaSet sc = new XmlSchemaSet();
            // A null target namespace lets the schema set take the namespace declared in the XSD
            // itself.
            sc.Add(null, _XSD);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = sc;

            // Schema errors and warnings go to the handler instead of being thrown, so validation
            // continues through the whole document.
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);

            XmlReader xmlReaderObj = XmlReader.Create(_Xml, settings);
            // The reader's line position is used in the catch block to locate the record around a
            // parse failure.
            IXmlLineInfo lineInfo = (IXmlLineInfo)xmlReaderObj;
            try
            {
                while (xmlReaderObj.EOF == false)
                {
                    xmlReaderObj.Read();
                    
                    // While XmlNamespace is empty, it is refreshed from the default namespace in
                    // scope, so messages can be stripped even when an XSD was passed in.
                    if (XmlNamespace == "")
                        XmlNamespace = xmlReaderObj.LookupNamespace("");
                }
            }
            catch (XmlException Ee)
            {
                // A well-formedness error stops the read loop; the report gets its message and, if
                // found, the nearest record marker above the failing line.
                Console.WriteLine("Stoppet pga. Fejl!. Ret denne og kør valideringen igen..\n");
                Console.WriteLine("Ee.Message:{0}", Ee.Message.ToString());
                Console.WriteLine("Ee.SourceUri:{0}", Ee.SourceUri.ToString());
                Console.WriteLine("Ee.Source:{0}", Ee.Source.ToString());
                int nr;
                string errinfo1;

                errinfo1 = "";
                validation_errorList.Add("Stoppet pga. Fejl!. ");
                validation_errorList.Add("\tMessage : " + Ee.Message);
                ValidatingThisXmlfil.FindText(XmlErrorInfo, lineInfo.LineNumber, TStringlist.SearchDirection.backward,
                                                out nr, out errinfo1);
                if (errinfo1 != "")
                {
                    validation_errorList.Add("Find fejlen her omkring  : " + errinfo1);
                }
            }

            Console.WriteLine("Validation finished");
            stopwatch.Stop();


            xmlReaderObj.Close();
            sc = null;
            settings = null;
            lineInfo = null;
            xmlReaderObj = null;

            // Appends the elapsed time to the first header line in the "c" format, for example
            // 00:00:01.2500000.
            validation_errorList[0] = validation_errorList[0] + " - " + stopwatch.Elapsed.ToString("c") + " sek";

            // Inserted at index 3, just above the header's separator line.
            if (Antalfejl > LogOverflow)
                validation_errorList.Insert(3,
                    "For mange fejl fundet. Pga indlæsningshastigheden stoppes logningen efter " +
                    LogOverflow.ToString() + " fejl.");
            validation_errorListAll.SaveToFile();

            // Four header lines remain when nothing was logged; a parse failure adds at least two
            // lines and each logged event at least six, so more than five means failure. For
            // example, one schema error with a found record gives 4 + 7 = 11 lines.
            if (validation_errorList.Count > 5)
            {
                return false;
            }


            validation_errorList.Add("\n\tValidering gav ingen bemærkninger");
            Valid = true;

            return true;
        }

        /// <summary>
        /// Shortens validator messages by removing the document namespace, whether as a prefix or
        /// in a Danish or English "in namespace" phrase, and the XML Schema namespace prefix. For
        /// example, with namespace urn:a, "The 'urn:a:Navn' element is invalid" becomes "The 'Navn'
        /// element is invalid".
        /// </summary>
        private static string RemoveNamespace_from_Message(string _Message)
        {
            StringBuilder SB = new StringBuilder();
            SB.Append(_Message);

            return SB.Replace(xmlnamespace + ":", "").Replace(
                "i navneområdet '" + xmlnamespace + @"'", "")
                        .Replace("in namespace '" + xmlnamespace + "'", "").Replace("http://www.w3.org/2001/XMLSchema:", "")
                        .ToString();
        }

        private static int LogIndex = 0;

        /// <summary>
        /// Handles each validation event by counting it. While the count is below LogOverflow, it
        /// inserts a block with the stripped message, the offending line, its line number and its
        /// position, preceded by the enclosing record or by "---". With LogOverflow at 5000, events
        /// 1 to 4999 are logged.
        /// </summary>
        public static void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            Antalfejl++;
            if (Antalfejl < LogOverflow)
            {
                int nr;
                string errinfo1;

                // Searches backward from the event's line for XmlErrorInfo, so the block can name
                // the record that holds the error.
                ValidatingThisXmlfil.FindText(XmlErrorInfo, args.Exception.LineNumber,
                                                              TStringlist.SearchDirection.backward, out nr,
                                                              out errinfo1);

                string messageText = RemoveNamespace_from_Message(args.Message);

                LogIndex = 4;
                // Every block is inserted at index 4, so blocks appear newest first; within a
                // block, lines are inserted top-down.
                validation_errorList.Insert(LogIndex, "\tMessage : " + messageText);
                validation_errorList.Insert(LogIndex + 1, "\tLinie   : " + ValidatingThisXmlfil.Lines(args.Exception.LineNumber - 1));
                validation_errorList.Insert(LogIndex + 2, "\tLinienr : " + args.Exception.LineNumber.ToString());
                validation_errorList.Insert(LogIndex + 3, "\tLiniePos : " + args.Exception.LinePosition.ToString());
                validation_errorList.Insert(LogIndex + 4, "------------------------------------");

                // Inserting at the same index after the block puts these lines in front of it:
                // "Fundet nær :", the record text, then the message lines.
                if (errinfo1 != "")
                {
                    validation_errorList.Insert(LogIndex, "Fundet nær :");
                    validation_errorList.Insert(LogIndex + 1, errinfo1);
                }
                else
                {
                    validation_errorList.Insert(LogIndex, "---");
                }

                // The trimmed offending line goes into the cumulative log only once, so the same
                // faulty text is kept with its first message across runs and files.
                if (validation_errorListAll.IndexOf(ValidatingThisXmlfil.Lines(args.Exception.LineNumber - 1).Trim()) < 0)
                {
                    validation_errorListAll.Add(ValidatingThisXmlfil.Lines(args.Exception.LineNumber - 1).Trim());
                    validation_errorListAll.Add(" => " + messageText.Trim());
                }
            }
        }
    }
}
