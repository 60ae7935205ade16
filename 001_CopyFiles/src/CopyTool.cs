/*
 * Moves every file under ToolBoxData\Downloads\ToolBoxUpdates beside the executable to the same
 * relative place under the executable's folder, replacing targets that are not held open. Copy
 * walks the folder through UpdateToolboxFiles, which hands each file to RenameFile, which checks
 * IsFileLocked before deleting a target. Exceptions from the walk are written through the Log
 * overloads, which all end in Log_error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CopyFiles
{
    class CopyTool
    {
        public bool Copy()
        {
            bool returnValue = false;
            // Copy returns true only when the walk finished without throwing; a missing update
            // folder makes Directory.GetFiles throw, so that case is logged and gives false.
            try
            {
                UpdateToolboxFiles();

                returnValue = true;
            }
            catch (Exception exx)
            {
                Log("Fejl i CopyFiles.CopyTool.Copy()." + Environment.NewLine + exx.ToString(), true);
                returnValue = false;
            }
            return returnValue;
        }

        static void UpdateToolboxFiles()
        {
            string BasePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\";

            var files = Directory.GetFiles(BasePath + @"ToolBoxData\Downloads\ToolBoxUpdates\", "*.*", SearchOption.AllDirectories);

            foreach (var file in files)
            {
                // file is already a full path, so removing the update segment gives the target,
                // e.g. C:\App\ToolBoxData\Downloads\ToolBoxUpdates\sub\a.dll becomes
                // C:\App\sub\a.dll.
                string currPath = file.Replace(@"ToolBoxData\Downloads\ToolBoxUpdates\", "");

                // Both paths are rooted, so Path.Combine returns its second argument unchanged.
                // RenameFile's result is not read, so a file that stays in the update folder does
                // not make Copy return false.
                RenameFile(System.IO.Path.Combine(BasePath, file), System.IO.Path.Combine(BasePath, currPath), true);
            }
        }

        static bool RenameFile(string CurrentFilename, string NewFilename, bool overrideIfExists = true)
        {
            if (!(File.Exists(CurrentFilename)))
                return false;

            // if DirectoryName of NewFile is not an Dir... make it so
            string TempNewStructure = Path.GetDirectoryName(NewFilename);
            if (!(Directory.Exists(TempNewStructure)))
            {
                Directory.CreateDirectory(TempNewStructure);
            }

            // Check for duplicates
            if (File.Exists(NewFilename))
                if (!(IsFileLocked(new FileInfo(NewFilename))))
                    File.Delete(NewFilename);
                else
                    return false;

            // rename File
            try
            {
                // File.Move does not overwrite, so an existing target is deleted first, and only
                // when it is free; a target held open makes this method return false and leaves
                // the update file in place.
                File.Move(CurrentFilename, NewFilename);
            }
            catch (Exception)
            {
                return false;
            }

            return File.Exists(NewFilename);
        }

        static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // Read-write access with FileShare.None fails with an IOException while any other
                // handle is open, which is what marks the file as locked.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (FileNotFoundException)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // their catches must come first; a missing file counts as not locked.
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        public static void Log(string _LogText)
        {
            Log_error(_LogText, "", false);
        }

        public static void Log(string _LogText, bool _BoolTimeDate)
        {
            Log_error(_LogText, "", true);
        }

        public static void Log(string _LogText, string _path, bool _BoolTimeDate)
        {
            Log_error(_LogText, _path, _BoolTimeDate);
        }

        public static void Log_error(string _Errortext, string _fil, bool _BoolTimeDate)
        {
            string error_path = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string error_linje;
            // Any failure while writing is swallowed, so logging never throws to the caller.
            try
            {
                error_linje = _Errortext;
                // An empty _fil selects Logfil.nil in the executable's folder; any other value is
                // used as the full log file path.
                if (_fil == "")
                {
                    _fil = "Logfil.nil";
                    error_path = error_path + @"\" + _fil;
                }
                else
                {
                    error_path = _fil;
                }

                StreamWriter error_log = File.AppendText(error_path);
                // A timed entry gets a heading with the current time and date, the text after a
                // colon and a dashed separator; otherwise only the raw text is appended.
                if (_BoolTimeDate)
                {
                    error_log.Write("\r\nLog Entry : ");
                    error_log.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                    error_log.WriteLine("  :{0}", error_linje);
                    error_log.WriteLine("-------------------------------");
                }
                else
                {
                    error_log.WriteLine(error_linje);
                }
                // Flush the buffer
                error_log.Flush();
                // Close the file
                error_log.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
