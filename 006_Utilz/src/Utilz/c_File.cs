using System;
using System.IO;
using System.IO.Compression;

namespace Utilz
{
    /// <summary>
    /// File helpers: copy, rename, write protection and unpacking of zip files.
    /// They return false instead of throwing (they are also called from catch blocks).
    /// </summary>
    public static class c_File
    {
        /// <summary>
        /// Removes the read-only attribute; with <paramref name="delete"/> the file is deleted afterwards.
        /// Returns true when the file is writable (or deleted / not there).
        /// </summary>
        public static bool RemoveWriteProtection(string filename, bool delete = false)
        {
            try
            {
                if (!File.Exists(filename)) return true;
                FileAttributes attr = File.GetAttributes(filename);
                if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    File.SetAttributes(filename, attr & ~FileAttributes.ReadOnly);
                if (delete)
                    File.Delete(filename);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a file; an existing write protected target is made writable first when <paramref name="overwrite"/>.
        /// Returns false when the copy could not be made.
        /// </summary>
        public static bool Copy(string sourceFile, string destFile, bool overwrite)
        {
            try
            {
                if (overwrite) RemoveWriteProtection(destFile);
                File.Copy(sourceFile, destFile, overwrite);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Renames (moves) a file. Returns false if the file is missing or the new name is taken.
        /// </summary>
        public static bool RenameFile(string currentName, string newName)
        {
            try
            {
                File.Move(currentName, newName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks every entry of the zip file into <paramref name="folder"/>, keeping the sub folders.
        /// With <paramref name="overwrite"/> existing files are replaced, else they are kept.
        /// </summary>
        public static bool UnpackCopyZipFile(string zipFile, string folder, bool overwrite)
        {
            try
            {
                string root = Path.GetFullPath(folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                Directory.CreateDirectory(root);

                using (ZipArchive zip = ZipFile.OpenRead(zipFile))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                        if (entry.Name == "")
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        if (File.Exists(target))
                        {
                            if (!overwrite) continue;
                            RemoveWriteProtection(target);
                        }
                        entry.ExtractToFile(target, true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
