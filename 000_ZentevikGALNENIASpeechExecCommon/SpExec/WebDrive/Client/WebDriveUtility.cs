using System;
using System.IO;
using System.Security.Cryptography;
using SpExec.WebDrive.LocalCache;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace SpExec.WebDrive.Client
{
    /// <summary>
    /// Tells the local copies of the cloud folders (the local cache, see
    /// LocalCacheFolderPathProvider) from other paths, and the account and folder a path of
    /// the cache belongs to.
    /// </summary>
    public partial class WebDriveUtility
    {
        public bool IsWebDrivePath(string path)
        {
            int subscriptionId;
            Guid folderId;
            return TryGetFolder(path, out subscriptionId, out folderId);
        }

        /// <summary>
        /// The account and cloud folder of a folder of the cache or a file in it
        /// (…\LocalCache\S&lt;account&gt;\F&lt;folder&gt;\Dictations\…).
        /// </summary>
        public bool TryGetFolder(string path, out int subscriptionId, out Guid folderId)
        {
            subscriptionId = 0;
            folderId = Guid.Empty;
            string root = LocalCacheFolderPathProvider.LocalCacheRootFolder + Path.DirectorySeparatorChar;
            if (string.IsNullOrEmpty(path) || !path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                return false;

            string[] parts = path.Substring(root.Length).Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return parts.Length >= 3 && string.Equals(parts[2], "Dictations", StringComparison.OrdinalIgnoreCase) &&
                parts[0].StartsWith("S", StringComparison.OrdinalIgnoreCase) && int.TryParse(parts[0].Substring(1), out subscriptionId) &&
                parts[1].StartsWith("F", StringComparison.OrdinalIgnoreCase) && Guid.TryParse(parts[1].Substring(1), out folderId);
        }

        /// <summary>The sound file of a dictation given by its sound or its properties file.</summary>
        public string GetAudioFileNameForDictation(string dictFileSpec)
        {
            return DictationProperty.GetSoundFileName(dictFileSpec);
        }

        /// <summary>The MD5 of the file as the service gives it (hex), or null when the file does not exist.</summary>
        public string GetFileHash(string path)
        {
            if (!File.Exists(path))
                return null;

            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
        }
    }
}
