using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// File and folder helpers.
    /// </summary>
    public static partial class DirectoryHelper
    {
        /// <summary>
        /// Whether the file exists; false for an empty or invalid path.
        /// </summary>
        public static bool CommonFastFileExists(string filePath)
        {
            return File.Exists(filePath);
        }
    }
}
