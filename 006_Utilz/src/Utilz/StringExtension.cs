using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Utilz
{
    /// <summary>
    /// Extension methods on string: quoted text, file names, compare, save and decrypt.
    /// </summary>
    public static class StringExtension
    {
        // Windows' own invalid file name characters, so a name made under Mono is valid on Windows too.
        private static readonly char[] InvalidFileNameChars =
            Path.GetInvalidFileNameChars()
            .Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' })
            .Concat(Enumerable.Range(0, 32).Select(i => (char)i))
            .Distinct().ToArray();

        /// <summary>
        /// Text between the first <paramref name="open"/> and the next <paramref name="close"/> after it.
        /// "[abc]" with '[' and ']' gives "abc", "cmd:*x*" with '*' and '*' gives "x".
        /// Returns "" when either is missing.
        /// </summary>
        public static string GetQuotedText(this string text, char open, char close)
        {
            int start = text.IndexOf(open);
            if (start < 0) return "";
            int end = text.IndexOf(close, start + 1);
            if (end < 0) return "";
            return text.Substring(start + 1, end - start - 1);
        }

        public static bool FileExists(this string filename)
        {
            return File.Exists(filename);
        }

        /// <summary>
        /// Compare ignoring case (as Delphi's SameText)
        /// </summary>
        public static bool IsSameText(this string text, string other)
        {
            return string.Equals(text, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces every character not allowed in a file name with <paramref name="replaceChar"/>.
        /// With <paramref name="trim"/> leading/trailing spaces and trailing dots are removed too
        /// (Windows drops them from file names, so the name would differ from the file).
        /// </summary>
        public static string MakeValidFileName(this string name, char replaceChar, bool trim = false)
        {
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
                sb.Append(InvalidFileNameChars.Contains(c) ? replaceChar : c);
            string result = sb.ToString();
            if (trim)
                result = result.Trim().TrimEnd('.').TrimEnd();
            return result;
        }

        public static string Quoted(this string text, char quote)
        {
            return quote + text + quote;
        }

        /// <summary>
        /// Writes the text to a file (replacing it)
        /// </summary>
        public static void SaveToFile(this string text, string filename)
        {
            File.WriteAllText(filename, text);
        }

        /// <summary>
        /// <see cref="EncDec.Decrypt(string, string)"/>
        /// </summary>
        public static string Decrypt(this string cipherText, string key)
        {
            return EncDec.Decrypt(cipherText, key);
        }

        /// <summary>
        /// Puts the text <paramref name="lines"/> line breaks down: "a" + "b".OnNewLine(2) gives "a\n\nb"
        /// </summary>
        public static string OnNewLine(this string text, int lines)
        {
            return new string('\n', lines) + text;
        }

        public static bool IsValidEmail(this string email)
        {
            return Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s.]{2,}$");
        }

        /// <summary>
        /// Removes trailing '\' and '/' : "C:\Tools\A\" gives "C:\Tools\A"
        /// </summary>
        public static string RemoveTrailingSlash(this string path)
        {
            return path.TrimEnd('\\', '/');
        }

        /// <summary>
        /// Returns the text with the char at <paramref name="index"/> replaced
        /// </summary>
        public static string SetChar(this string text, char c, int index)
        {
            char[] chars = text.ToCharArray();
            chars[index] = c;
            return new string(chars);
        }
    }
}
