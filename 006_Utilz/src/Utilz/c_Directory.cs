using System;
using System.IO;

namespace Utilz
{
    /// <summary>
    /// Folder helpers: write protection / wiping, copying and removing empty folders.
    /// </summary>
    public static class c_Directory
    {
        /// <summary>
        /// Removes the read-only attribute from the files matching <paramref name="filter"/> in the folder
        /// and its sub folders; with <paramref name="delete"/> those files are deleted too.
        /// Returns false if a file could not be handled (or the folder is missing).
        /// </summary>
        public static bool RemoveWriteProtect(string folder, bool delete, string filter = "*.*")
        {
            bool result = true;
            string[] files;
            try
            {
                files = Directory.GetFiles(folder, filter, SearchOption.AllDirectories);
            }
            catch (Exception)
            {
                return false;
            }
            foreach (string file in files)
            {
                if (!c_File.RemoveWriteProtection(file, delete))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Copies the files matching <paramref name="fileFilter"/> from <paramref name="sourceDir"/> to <paramref name="destDir"/>
        /// (created when missing); with <paramref name="copySubDirs"/> the sub folders matching <paramref name="dirFilter"/> too.
        /// <paramref name="overwrite"/> replaces existing files; <paramref name="onlyNewer"/> replaces only older ones.
        /// </summary>
        public static bool DirectoryCopy(string sourceDir, string destDir, bool copySubDirs, string fileFilter, string dirFilter, bool overwrite, bool onlyNewer)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            if (!dir.Exists) return false;

            bool result = true;
            try
            {
                Directory.CreateDirectory(destDir);
                foreach (FileInfo file in dir.GetFiles(fileFilter))
                {
                    string target = Path.Combine(destDir, file.Name);
                    if (File.Exists(target))
                    {
                        if (!overwrite) continue;
                        if (onlyNewer && File.GetLastWriteTimeUtc(target) >= file.LastWriteTimeUtc) continue;
                    }
                    if (!c_File.Copy(file.FullName, target, true))
                        result = false;
                }

                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dir.GetDirectories(dirFilter))
                    {
                        if (!DirectoryCopy(subdir.FullName, Path.Combine(destDir, subdir.Name), true, fileFilter, dirFilter, overwrite, onlyNewer))
                            result = false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Deletes every empty sub folder (deepest first). The folder itself stays.
        /// </summary>
        public static void RemoveEmptyDirectorys(string folder)
        {
            if (!Directory.Exists(folder)) return;
            foreach (string sub in Directory.GetDirectories(folder))
            {
                RemoveEmptyDirectorys(sub);
                try
                {
                    if (Directory.GetFileSystemEntries(sub).Length == 0)
                        Directory.Delete(sub, false);
                }
                catch (Exception)
                {
                    //Ignore: in use or no rights
                }
            }
        }
    }
}
