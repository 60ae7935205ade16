using System;
using System.Net.NetworkInformation;
using System.IO;

namespace Utilz
{
    /// <summary>
    /// Application-wide helpers: paths, parent folders, unique folder names, message boxes, machine
    /// info, logs and bug reports.
    /// </summary>
    public class c_
    {
        /// <summary>
        /// AppClasses and functions helpers <see cref="c_"/>
        /// </summary>

        public static string Appdir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
        public static string AppFileName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
        public static string bugreportEmail = "";
        public static string bugreportUser = "";
        /// <summary>
        /// A non-empty value adds an "IP" line to extractPCinfo; an empty string leaves that line
        /// out.
        /// </summary>
        public static string bugreportIP = "127.0.0.1";
        public static string[] StringArgs;


        /// <summary>
        /// 17 byte salt <see cref="c_Encryption"/> 
        /// </summary>
        /// <returns>byteArray(17)</returns>
        public static byte[] saltByte()
        {
            return new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
        }

        /// <summary>
        /// Returns -1 when the division throws, for example when b is zero. A real remainder can
        /// also be negative, so -1 alone does not prove a failure: DivRemainder(-7, 2) gives -1.
        /// </summary>
        public static int DivRemainder(int a, int b)
        {
            int remainder = 0;
            try
            {
                Math.DivRem(a, b, out remainder);
            }
            catch (Exception)
            {
                remainder = -1;
            }
            return remainder;
        }

        /// <summary>
        /// Gets the parent filename (directory name) in hierarchy relative to the file or foldername in filepath or.,.
        /// returns "" if file (or path) doesn't exist
        /// </summary>
        /// <param name="filepath">A full filename including directoryname or just a directory name</param>
        /// <param name="Back">  numbers of steps back relative to file-/d[name in filepath (1 is default)] </param>
        /// <param name="NameOnly"> return only Name of the found parent directory</param>
        /// <returns> String  </returns>
        public static string GetParentDirName(string filepath, int Back = 1, bool NameOnly = false)
        {
            bool found = false;
            found = File.Exists(filepath) || Directory.Exists(filepath);
            // Back below 1 returns "" before the path is even checked.
            if (Back < 1) { return ""; }
            if (found)
            {
                string FOLDERNAME = Directory.GetParent(filepath.RemoveTrailingSlash()).ToString(); // fild/mappe    
                if (Back == 1)
                {
                    // The trailing separator makes GetParent return the folder itself, so Name is
                    // the folder's own name: "C:\a\b\f.txt" gives "b".
                    if (NameOnly) { return Directory.GetParent(FOLDERNAME + "\\").Name; }; //Navn på mappen hvor filen ligger/parent

                    return FOLDERNAME;  //Hele stien til mappen hvor filen ligger 
                }
                //Back >1 , Find det ønskede back
                for (int I = 1; I < Back; I++)
                {
                    try
                    {
                        FOLDERNAME = Directory.GetParent(FOLDERNAME).ToString();	// finder parent mappen til aktuel mappe/fil
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }

                if (NameOnly) { return Directory.GetParent(FOLDERNAME + "\\").Name; }; //Navn på mappen hvor filen ligger/parent

                return FOLDERNAME;  //Hele stien til mappen hvor filen ligger 
            }
            return "";
        }

        /// <summary>
        /// Gets the parent filename (directory name) in hierarchy relative to the file or foldername in filepath or.,.
        /// returns "" if file (or path) doesn't exist
        /// </summary>
        /// <param name="filepath">A full filename including directoryname or just a directory name</param>
        /// <param name="Back">  numbers of steps back relative to file-/d[name in filepath (1 is default)] </param>
        /// <param name="NameOnly"> return only Name of the found parent directory</param>
        /// <returns> String  </returns>
        public static string GetParentDirNamexx(string filepath, int Back = 1, bool NameOnly = false)
        {
            bool found = false;
            found = File.Exists(filepath) || Directory.Exists(filepath);
            if (Back < 1) { return ""; }
            if (found)
            {
                string FOLDERNAME = Directory.GetParent(filepath.RemoveTrailingSlash()).ToString(); // fild/mappe    
                if (Back == 1)
                {
                    // This variant takes the name with Path.GetFileName, so a folder named "v1.2"
                    // keeps its dot.
                    if (NameOnly) { return Path.GetFileName(FOLDERNAME); }; //Navn på mappen hvor filen ligger/parent

                    return FOLDERNAME;  //Hele stien til mappen hvor filen ligger 
                }
                //Back >1 , Find det ønskede back
                for (int I = 1; I < Back; I++)
                {
                    try
                    {
                        FOLDERNAME = Directory.GetParent(FOLDERNAME).ToString();	// finder parent mappen til aktuel mappe/fil
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }

                if (NameOnly) { return Path.GetFileName(FOLDERNAME); }; //Navn på mappen hvor filen ligger/parent

                return FOLDERNAME;  //Hele stien til mappen hvor filen ligger 
            }
            return "";
        }

        /// <summary>
        /// Tager en filnavn uden filendelsen
        /// return blank hvis der ikke er nogt med Filename
        /// </summary>
        /// <param name="Filename"></param>
        /// <param name="returnPath"></param>
        /// <returns></returns>
        public static string ExtractFilenameNoExtension(string Filename, bool returnPath)
        {
            if (Filename != "")
            {
                try
                {
                    // When returnPath is set, the path is rebuilt as folder + "\" + name without
                    // extension: "C:\x\a.txt" gives "C:\x\a"; a bare "a.txt" gives "a".
                    string dirname = Path.GetDirectoryName(Filename);
                    string tmpString = Path.GetFileNameWithoutExtension(Filename);
                    if (returnPath)
                    {
                        return dirname == "" ? tmpString : dirname + "\\" + tmpString;
                    }
                    else
                    {
                        return tmpString;
                    }
                }
                catch (Exception)
                {
                    // On an invalid path the input comes back unchanged instead of the stripped
                    // name.
                    return Filename;
                }
            }
            else
            {
                return Filename;
            }
        }

        /// <summary>
        /// Updates a current name in FilePath i FolderNewname
        /// Name will be unique if it allready exist!!
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <param name="NewFoldername"></param>
        /// <returns></returns>
        public static string GetUniqFolderName(string FolderPath, string NewFoldername)
        {
            // Only the folder part of FolderPath is kept, so a path ending in a name (for example
            // "C:\data\old") places the new folder beside that name, in "C:\data".
            FolderPath = Path.GetDirectoryName(FolderPath).Trim();
            string NewFolderName = NewFoldername;
            bool Ok = false;

            if (FolderPath != "" && NewFoldername != "")
            {
                if (Directory.Exists(FolderPath + "\\" + NewFolderName))
                {
                    int I;
                    // Taken names get "[n]" appended, trying "Name[1]" up to "Name[999]". The
                    // first free one wins: if "Name" and "Name[1]" exist, the result is "Name[2]".
                    for (I = 1; I < 1000; I++)
                    {
                        NewFolderName = NewFoldername + "[" + I.ToString() + "]";
                        if (!Directory.Exists(FolderPath + "\\" + NewFolderName))
                        {
                            Ok = true;
                            break;
                        }
                    }
                    if (!Ok)
                    {
                        Info("w", "Mere end 1000 foldere omdøbt fra : " + NewFoldername + "\n Guid anvendes som unikt navn..!");
                    }
                }
                else
                {
                    Ok = true;
                }
            }

            if (Ok)
            {
                return FolderPath + "\\" + NewFolderName;
            }
            else
            {
                // When no numbered name is free, or either input is empty, a new GUID is used as
                // the folder name.
                return FolderPath + "\\" + System.Guid.NewGuid().ToString();
            }
        }

        public static PhysicalAddress[] StoreNetworkInterfaceAddresses()
        {
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            // Returns null, not an empty array, when no interfaces are found. Callers must check
            // for null.
            if (nics == null || nics.Length < 1)
            {
                Console.WriteLine("  No network interfaces found.");
                return null;
            }

            int numAddr = nics.Length;

            PhysicalAddress[] addresses = new PhysicalAddress[numAddr];

            int I = 0;
            foreach (NetworkInterface adapter in nics)
            {
                adapter.GetIPProperties();

                // The address bytes are copied into a new PhysicalAddress. The result has one
                // entry per interface, in enumeration order.
                var addr = new PhysicalAddress(adapter.GetPhysicalAddress().GetAddressBytes());
                addresses[I++] = addr;
            }
            return addresses;
        }

        public static void DisplayTypeAndAddress()
        {
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

            Log(String.Format("Interface information for {0}.{1}     ", computerProperties.HostName, computerProperties.DomainName));
            foreach (NetworkInterface adapter in nics)
            {
                adapter.GetIPProperties();

                Log(adapter.Description);
                Log(String.Empty.PadLeft(adapter.Description.Length, '='));
                Log(String.Format("  Interface type .......................... : {0}", adapter.NetworkInterfaceType));
                Log(String.Format("  Physical Address ........................ : {0}", adapter.GetPhysicalAddress()));
                Log(String.Format("  Is receive only.......................... : {0}", adapter.IsReceiveOnly));
                Log(String.Format("  Multicast................................ : {0}", adapter.SupportsMulticast));
                Log("");
            }
        }


        /// <summary>
        /// Returns computer info as text
        /// </summary>
        /// <returns>"computer name: ....username: ... etc</returns>
        public static string extractPCinfo(bool _addFileInfo = true)
        {
            System.Text.StringBuilder SB = new System.Text.StringBuilder();

            // Environment.TickCount is an int of milliseconds that wraps after about 24.9 days, so
            // uptime turns negative or wrong after that.
            TimeSpan t = TimeSpan.FromMilliseconds(Environment.TickCount);
            string Uptime = t.Days + "days " + t.Hours + "h " + t.Minutes + "m " + t.Seconds + "s"; ;
            string CPUcount = Environment.ProcessorCount.ToString();
            string HDDSerial_C = WMIX.GetHDDSerialNumber("C");

            string SerialBIOS = WMIX.GetWMIInfo("Win32_BIOS", "SerialNumber").Text;
            TWMIList wmiList = WMIX.GetWMIInfo("Win32_OperatingSystem");
            string OS_Caption = wmiList.ValueByKey("Caption");
            string OS_Servicepack = wmiList.ValueByKey("CSDVersion");
            string LastBootUpTime = wmiList.ValueByKey("LastBootUpTime");
            string OSArchitecture = wmiList.ValueByKey("OSArchitecture");
            string serialNum = wmiList.ValueByKey("SerialNumber");

            // The same list is loaded again with Win32_ComputerSystem. The values read below
            // therefore come from that class, not from the operating system values read above.
            wmiList.WMIInfo("Win32_ComputerSystem");
            string SystemType = wmiList.ValueByKey("SystemType");
            string Model = wmiList.ValueByKey("Model");
            string DefaultPCname = wmiList.ValueByKey("Name");
            string LogonUserName = Environment.UserName;

            string NumberOfLogicalProcessors = wmiList.ValueByKey("NumberOfLogicalProcessors");
            string NumberOfProcessors = wmiList.ValueByKey("NumberOfProcessors");

            Microsoft.VisualBasic.Devices.Computer MyComputer = new Microsoft.VisualBasic.Devices.Computer();
            System.IO.DriveInfo SysDrive = new System.IO.DriveInfo(Environment.OSVersion.Platform == PlatformID.Win32NT ? "C" : "/"); // no C drive outside Windows
            // Dividing by 1024 and then 1000 gives roughly megabytes: 2,048,000,000 bytes gives
            // 2000.
            string freeSpace = (SysDrive.AvailableFreeSpace / 1024 / 1000).ToString();
            ulong Totalmb = MyComputer.Info.TotalPhysicalMemory / 1024 / 1000;
            ulong Availablemb = MyComputer.Info.AvailablePhysicalMemory / 1024 / 1000;
            string RAMinfo = Totalmb.ToString() + "mb total / " + Availablemb.ToString() + "mb available";


            SB.AppendLine("computer name: ".PadRight(18, ' ') + Environment.MachineName);
            // The report user and email are added only when a user name is set. An email without a
            // user is left out.
            if (bugreportUser != "")
            {
                LogonUserName = LogonUserName + "  " + bugreportUser + "   " + bugreportEmail;
            }
            SB.AppendLine("username: ".PadRight(18, ' ') + LogonUserName);
            SB.AppendLine("pc:".PadRight(18, ' ') + "'" + DefaultPCname + "'  " + Model + "  " + SystemType + "  Processors " + NumberOfLogicalProcessors + "(" + NumberOfProcessors + ")");
            SB.AppendLine("memory: ".PadRight(18, ' ') + RAMinfo);
            SB.AppendLine("processors: ".PadRight(18, ' ') + CPUcount);
            SB.AppendLine("OS: ".PadRight(18, ' ') + OS_Caption + "  " + OSArchitecture + "  (" + OS_Servicepack + ")");
            SB.AppendLine("system uptime: ".PadRight(18, ' ') + Uptime);
            SB.AppendLine("serialnum OS: ".PadRight(18, ' ') + serialNum);
            SB.AppendLine("serialnum Bios: ".PadRight(18, ' ') + SerialBIOS.Trim());
            SB.AppendLine("serialnum c: ".PadRight(18, ' ') + HDDSerial_C);
            SB.AppendLine("c-free space : ".PadRight(18, ' ') + freeSpace);
            if (bugreportIP != "")
            {
                SB.AppendLine("IP : ".PadRight(18, ' ') + bugreportIP);
            }

            if (_addFileInfo)
            {
                SB.AppendLine("__________________________");
                SB.AppendLine(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath).ToString());
            }
            return SB.ToString();
        }

        /// <summary>
        /// Returns excact exception causing the failure plus computerinformations
        /// </summary>
        /// <param name="exceptiontxt">Text identify from which module the exception came</param>
        /// <param name="E">Exception from the try</param>
        /// <returns></returns>
        public static string Log_Exception(string exceptiontxt, System.Exception E, string LogFile = "")
        {
            TStringlist SL = new TStringlist();
            TStringlist SL1 = new TStringlist();
            SL.Add("");
            SL.Add("--->");
            // The report is built in SL, and a copy of the text so far goes into SL1 before the
            // process list is added. The log file gets everything, while the caller only gets the
            // exception and machine part.
            string PCid = WMIX.ComputerId.ToString();
            SL.Add("pcGUID :  " + PCid.PadLeft(40));
            SL.Add(exceptiontxt + "  : " + DateTime.Now.ToString());
            SL.Add(extractPCinfo());

            if (E != null)
            {
                SL.Add("Message : " + E.Message);
                if (E.Data.Count > 0)
                {
                    foreach (System.Collections.DictionaryEntry item in E.Data)
                    {
                        SL.Add(String.Format("    Key: {0,-20}      Value: {1}", "'" + item.Key.ToString() + "'", item.Value));
                    }
                }
                // E.Source can be null, for an exception that was never thrown.
                SL.Add("Source : " + E.Source?.ToString());
                SL.Add("StackTrace : " + E.StackTrace);
                SL.Add("TargetSite : " + E.TargetSite);
                SL.Add("");

                if (E.InnerException != null)
                {
                    SL.Add("InnerException.Message : " + E.InnerException.Message);
                    SL.Add("InnerException.Source : " + E.InnerException.Source);
                    SL.Add("InnerException.StackTrace : " + E.InnerException.StackTrace);
                }
            }
            else
            {
                SL.Add("Exception is null");
            }

            SL1.Add(SL.Text);

            var pc = System.Environment.MachineName;
            string machineName = "";
            string modulename = "";
            string handleStr = "";

            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                string Cpro = "";

                // MainModule and Handle throw for processes this user cannot open, such as system
                // or elevated ones. Those fields fall back to "" and "0000" so the listing
                // continues.
                try
                {
                    // If reading MainModule fails, modulename is reset to "". Otherwise it keeps
                    // the previous process's value.
                    if (process.MainModule.FileName != null)
                    {
                        modulename = process.MainModule.FileName;
                    }
                }
                catch
                {
                    modulename = "";
                }

                try
                {
                    handleStr = process.Handle.ToString();
                }
                catch
                {
                    handleStr = "0000";
                }

                try
                {
                    machineName = process.MachineName;
                    // A local process reports ".", which is kept as is; any other value is
                    // replaced with this machine's name.
                    if (machineName != ".") { machineName = pc; }
                    Cpro = handleStr.PadRight(6, ' ') + " " + machineName.PadRight(10, ' ') + " : " + process.ProcessName.PadRight(30, ' ') + " - '" + process.MainWindowTitle.Trim() + "' - " + modulename + " - " + process.WorkingSet64;
                }
                catch (InvalidOperationException)
                {
                    Cpro = "";
                }
                finally
                {
                    // The finally block adds a line only when it was fully built. A process that
                    // exits partway through is skipped silently, without an error.
                    if (Cpro != "")
                    {
                        SL.Add(Cpro);
                    }
                }
                process.Dispose();


            }



            SL.Add("<---");
            if (LogFile == "")
            {
                LogFile = Appdir + "Bugreport.txt";
            }
            // The report is appended in UTF-8, so repeated calls build up entries in one
            // Bugreport.txt file.
            SL.SaveToFile(LogFile, System.Text.Encoding.UTF8, true);

            return SL1.Text;
        }


        //http://msdn.microsoft.com/en-us/library/system.datetime(v=VS.80).aspx
        /// <summary>
        /// Delay using MilliSeconds
        /// </summary>
        /// <param name="MilliSecondsToPauseFor"></param>
        /// <returns></returns>
        public static DateTime Delay(int MilliSecondsToPauseFor)
        {
            // This waits by spinning while pumping messages, so the UI stays live but one CPU core
            // stays busy. Re-entrant events can run during the wait.
            DateTime ThisMoment = DateTime.Now;
            // Zero or a negative value still runs the loop at least once, because the end time is
            // compared with >=.
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, MilliSecondsToPauseFor);
            DateTime AfterWards = ThisMoment.Add(duration);

            while (AfterWards >= ThisMoment)
            {
                System.Windows.Forms.Application.DoEvents();
                ThisMoment = DateTime.Now;
            }

            return DateTime.Now;
        }



        //http://msdn.microsoft.com/en-us/library/ms157412(v=VS.80).aspx
        /// <summary>
        /// Displays infodata accordingly
        /// </summary>
        /// <param name="_Type">"W"= Warning,"E"=Error,"I"=Information,"H"=Hand etc.</param>
        /// <param name="_Info">TextInformation</param>
        public static void Info(string _Type, string _Info)
        {
            Info(_Type, _Info, "");
        }

        public static void Info(string _Info)
        {
            Info("I", _Info, "Information");
        }

        public static void Info(string _Type, string _Info, string _HeaderInfo)
        {
            // The type is matched without regard to case. An unknown code shows the Asterisk icon,
            // and "EX" maps to Exclamation like "W".
            System.Windows.Forms.MessageBoxIcon infotype = System.Windows.Forms.MessageBoxIcon.Asterisk;
            if ((_Type.ToUpper() == "W")) { infotype = System.Windows.Forms.MessageBoxIcon.Exclamation; }
            if ((_Type.ToUpper() == "E")) { infotype = System.Windows.Forms.MessageBoxIcon.Hand; }
            if ((_Type.ToUpper() == "H")) { infotype = System.Windows.Forms.MessageBoxIcon.Hand; }
            if ((_Type.ToUpper() == "I")) { infotype = System.Windows.Forms.MessageBoxIcon.Asterisk; }
            if ((_Type.ToUpper() == "EX")) { infotype = System.Windows.Forms.MessageBoxIcon.Exclamation; }
            System.Windows.Forms.MessageBox.Show(_Info, _HeaderInfo, System.Windows.Forms.MessageBoxButtons.OK, infotype);
        }

        public static void Log(string _LogText)
        {
            Log_error(_LogText, "", false);
        }

        public static void Log(string _LogText, string _path, bool _BoolTimeDate)
        {
            Log_error(_LogText, _path, _BoolTimeDate);
        }

        /// <summary>
        /// An empty _fil writes to Logfil.nil next to the executable. Any other value is used as
        /// the full path.
        /// </summary>
        public static void Log_error(string _Errortext, string _fil, bool _BoolTimeDate)
        {
            string LogFilename = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            try
            {
                if ((_fil == ""))
                {
                    _fil = "Logfil.nil";
                    LogFilename = LogFilename + "\\" + _fil;
                }
                else
                {
                    LogFilename = _fil;
                }
                // AppendText creates the file if it is missing. Any I/O error is swallowed, so
                // logging never throws to the caller.
                using (StreamWriter stream = File.AppendText(LogFilename))
                {
                    if (_BoolTimeDate)
                    {
                        stream.Write("\r\nLog Entry : ");

                        stream.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                        stream.WriteLine("  :{0}", _Errortext);
                        stream.WriteLine("-------------------------------");
                    }
                    else
                    {
                        stream.WriteLine(_Errortext);
                    }

                    // Update the underlying file.

                    stream.Flush();
                    // The using also closes the stream when a write throws, so the file is not
                    // left locked.
                    stream.Close();
                }
            }

            catch (Exception)
            {
                //Ignore
            }
        }

    }
}
