/*
 * Builds the local cache paths where each account's cloud folder keeps its dictations;
 * WebDriveUtility.TryGetFolder parses the same layout back into the account and folder.
 */
using System;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace SpExec.WebDrive.LocalCache
{
    /// <summary>
    /// Where the local cache keeps the dictations of the cloud folders:
    /// %LOCALAPPDATA%\Zentevik\SpeechExec\SpeechLive\LocalCache\S{account}\F{folder}\Dictations.
    /// </summary>
    public partial class LocalCacheFolderPathProvider
    {
        /// <summary>
        /// Computed once, on first use of the type; TryGetFolder matches paths against this root.
        /// </summary>
        public static string LocalCacheRootFolder { get; } = Path.Combine(DirectoryHelper.LOCAL_USER_PREF_FOLDER, "SpeechLive", "LocalCache");

        public string GetLocalCacheDictationsFolderForSubscriptionIDFolderId(int subscriptionId, Guid folderId)
        {
            // Subscription 12 gives "S12"; the Guid prints with hyphens, which Guid.TryParse reads
            // back. The "S", "F" and "Dictations" parts must stay in step with TryGetFolder.
            return Path.Combine(LocalCacheRootFolder, "S" + subscriptionId, "F" + folderId, "Dictations");
        }
    }
}
