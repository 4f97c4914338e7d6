using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// The file and folder helpers the worklist's main window uses.
    /// </summary>
    public static partial class DirectoryHelper
    {
        /// <summary>How long a folder check may take before the folder counts as not reachable (e.g. a lost network share).</summary>
        public const int DirectoryExistsTimeoutMilliseconds = 3000;

        /// <summary>The path with a directory separator at its end.</summary>
        public static string addMissingBackslash(string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith("\\") || path.EndsWith("/"))
            {
                return path;
            }

            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>The folder of the program, with a separator at its end.</summary>
        public static string getApplicationDirectory()
        {
            return addMissingBackslash(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>The program's folder of the user interface language (e.g. "…\en\"), with a separator at its end.</summary>
        public static string getSpeechExecAppDirectoryForActualLanguage()
        {
            return addMissingBackslash(Path.Combine(getApplicationDirectory(), CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
        }

        /// <summary>The full path, with the environment variables in it (e.g. %USERPROFILE%) replaced.</summary>
        public static string resolvePath(string path)
        {
            return string.IsNullOrEmpty(path) ? path : Path.GetFullPath(Environment.ExpandEnvironmentVariables(path));
        }

        /// <summary>Whether the folder exists; false when it cannot be told within the timeout.</summary>
        public static bool directoryExistsWithTimeout(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            Task<bool> check = Task.Run(() => Directory.Exists(path));
            return check.Wait(DirectoryExistsTimeoutMilliseconds) && check.Result;
        }

        /// <summary>The file name of the path, with or without its extension.</summary>
        public static string getFileName(string path, bool bWithExtension)
        {
            return bWithExtension ? Path.GetFileName(path) : Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>The folder of a file's path.</summary>
        public static string getDirectory(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>Copies the file, replacing the target.</summary>
        public static void copyFile(string source, string destination)
        {
            File.Copy(source, destination, true);
        }
    }
}
