using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// File and folder helpers.
    /// The "Safe" methods never throw; a failure leaves the file or folder as it was.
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

        /// <summary>The user's local folder of preferences (e.g. the device's settings files), with a separator at its end.</summary>
        public static readonly string LOCAL_USER_PREF_FOLDER = addMissingBackslash(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik", "SpeechExec"));

        /// <summary>The file name of the path with its extension.</summary>
        public static string getFileName(string path)
        {
            return getFileName(path, true);
        }

        public static string getFileNameWithoutExtension(string path)
        {
            return getFileName(path, false);
        }

        /// <summary>The path without the extension of its file name, e.g. "c:\d\memo.dss" gives "c:\d\memo".</summary>
        public static string getFullFileNameWithoutExtension(string path)
        {
            return path.Substring(0, path.Length - Path.GetExtension(path).Length);
        }

        /// <summary>The extension of the file name, e.g. ".dss" (or "dss" without bWithDot).</summary>
        public static string getFileExtension(string path, bool bWithDot)
        {
            string ext = Path.GetExtension(path);
            return bWithDot ? ext : ext.TrimStart('.');
        }

        /// <summary>The folder of a file's path, with a separator at its end when bWithBackslash is set.</summary>
        public static string getDirectory(string path, bool bWithBackslash)
        {
            return bWithBackslash ? addMissingBackslash(getDirectory(path)) : getDirectory(path);
        }

        /// <summary>The system's folder of temporary files, with a separator at its end.</summary>
        public static string getTempDirectory()
        {
            return Path.GetTempPath();
        }

        /// <summary>Whether the folder exists; false for an empty path.</summary>
        public static bool directoryExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// Whether files can be written into the folder: a missing folder is created (with its parents) and
        /// left in place, then a probe file is written and deleted. False for an empty path or on any failure.
        /// </summary>
        public static bool directoryWritable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                Directory.CreateDirectory(path);
                string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllBytes(probe, new byte[0]);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Creates the folder with its parents; throws when it cannot.</summary>
        public static void createDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static void createDirectorySafe(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The outermost folder of the path that does not exist yet, e.g. "c:\a\b" for "c:\a\b\c" when only
        /// "c:\a" exists; "" when the whole path exists. Deleting it removes what creating the path adds.
        /// </summary>
        public static string GetFirstNonExistingSubfolderPath(string path)
        {
            string firstNonExisting = "";
            for (DirectoryInfo dir = new DirectoryInfo(path); dir != null && !dir.Exists; dir = dir.Parent)
            {
                firstNonExisting = dir.FullName;
            }
            return firstNonExisting;
        }

        /// <summary>Whether both paths name the same folder: the full paths are compared ignoring case and a separator at the end.</summary>
        public static bool dirCompareByPath(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2))
            {
                return false;
            }

            return string.Equals(Path.GetFullPath(path1).TrimEnd('\\', '/'), Path.GetFullPath(path2).TrimEnd('\\', '/'),
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Deletes the folder with everything in it; throws when it cannot.</summary>
        public static void deleteDirectoryRecursive(string path)
        {
            Directory.Delete(path, true);
        }

        /// <summary>Deletes the folder (with its content when bRecursive is set).</summary>
        public static void deleteDirectorySafe(string path, bool bRecursive)
        {
            try
            {
                Directory.Delete(path, bRecursive);
            }
            catch (Exception)
            {
            }
        }

        public static void deleteFileSafe(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {
            }
        }

        public static bool isFileReadOnly(string path)
        {
            return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
        }

        /// <summary>Copies the file; an existing target is replaced only when bOverwrite is set.</summary>
        public static void copyFile(string source, string destination, bool bOverwrite)
        {
            File.Copy(source, destination, bOverwrite);
        }

        /// <summary>
        /// Copies the file over the target, also a read-only one, and clears the read-only flag of the copy
        /// (which a read-only source passes on), so that the copy can be updated later.
        /// </summary>
        public static void copyFileWithReadOnlyClear(string source, string destination)
        {
            if (File.Exists(destination))
            {
                File.SetAttributes(destination, File.GetAttributes(destination) & ~FileAttributes.ReadOnly);
            }

            File.Copy(source, destination, true);
            File.SetAttributes(destination, File.GetAttributes(destination) & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Whether both files hold the same bytes. With bCompareSizeFirst, files of different sizes count as
        /// different without being read.
        /// </summary>
        public static bool fileCompareByContent(string file1, string file2, bool bCompareSizeFirst)
        {
            if (bCompareSizeFirst && new FileInfo(file1).Length != new FileInfo(file2).Length)
            {
                return false;
            }

            using (FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int b1, b2;
                do
                {
                    b1 = fs1.ReadByte();
                    b2 = fs2.ReadByte();
                } while (b1 == b2 && b1 != -1);
                return b1 == b2;
            }
        }

        /// <summary>Whether the file is a dictation of the Dragon speech recognition (".dra").</summary>
        public static bool IsDragonDictation(string path)
        {
            return string.Equals(Path.GetExtension(path), ".dra", StringComparison.OrdinalIgnoreCase);
        }
    }
}
