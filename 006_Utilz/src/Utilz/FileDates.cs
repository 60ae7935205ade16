/*
 * Holds a file name with its last-write, last-access and creation times.
 */
using System;
namespace Utilz
{
    public class FileDates
    {
        public string Filename = "";
        public DateTime LastWriteTime;
        public DateTime LastAccessTime;
        public DateTime CreationTime;
    }
}
