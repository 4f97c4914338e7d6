using System;
using System.Text;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Extension methods on texts (paths, names, keys).
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>The characters that a Windows file name cannot hold, besides the control characters.</summary>
        private const string InvalidFileNameChars = "\\/:*?\"<>|";

        /// <summary>The path with a directory separator at its end.</summary>
        public static string addMissingBackslash(this string path)
        {
            return DirectoryHelper.addMissingBackslash(path);
        }

        /// <summary>Whether both texts are equal, ignoring case when bIgnoreCase is set.</summary>
        public static bool compare(this string text, string other, bool bIgnoreCase)
        {
            return string.Equals(text, other, bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>
        /// The text as a file or folder name: without the characters a Windows file name cannot hold, and
        /// without the spaces and dots at its end that Windows drops (so "..", too, gives "").
        /// </summary>
        public static string cleanFileNameString(this string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (!char.IsControl(c) && InvalidFileNameChars.IndexOf(c) < 0)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Trim().TrimEnd('.', ' ');
        }
    }
}
