/*
 * Formats a byte count with a unit suffix from B to PB.
 */
using System;

namespace Utilz
{
    public static class LongExtension
    {
        public static string ToFileSize(this long bytes)
        {
            if (bytes == 0)
            {
                return "0B";
            }
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB" }; //byte,kilo,Mega,Giga,Tera,Peta
            // For example, 1536 has a base-1024 log of about 1.06, so place is 1 and the result is
            // "1.5KB".
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (num + suf[place]);
        }
    }
}
