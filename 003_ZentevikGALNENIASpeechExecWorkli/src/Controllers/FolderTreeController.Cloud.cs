/*
 * Rebuilds the cloud part of the folder tree on the tree's UI thread from the cloud settings
 * controller. Each shown cloud folder gets its local cache directory created and a node; Pending
 * and General folders are also gathered into a to-do node placed first. The old cloud top node is
 * removed by key and the new one added between BeginUpdate and EndUpdate while
 * IsRebuildingSELiveTree is set. The new nodes are then queued for background reading. While the
 * cloud is off, the old node is removed and none is added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.LocalCache;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The cloud service's folders in the folder tree, under their own top node named by the
    /// account: the account's folders the cloud settings show (their local copies), as worklist
    /// folders of the matching type, and first the to-do list where the settings have one. While
    /// the cloud is switched off there is no such node.
    /// </summary>
    internal static partial class FolderTreeController
    {
        /// <summary>Puts the cloud folders into the folder tree again, as the cloud settings are now.</summary>
        internal static void buildSELiveFolderTree()
        {
            // Nothing is done when the tree is not set or is already disposed.
            if (s_folderTree == null || s_folderTree.IsDisposed)
            {
                return;
            }

            if (s_folderTree.InvokeRequired)
            {
                // A call from another thread is posted to the tree's thread and returns at once.
                s_folderTree.BeginInvoke(new Action(buildSELiveFolderTree));
                return;
            }

            Trace.LogEnter("FolderTreeController", "buildSELiveFolderTree");

            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            List<FolderNodeBase> folderNodes = new List<FolderNodeBase>();
            SELiveFoldersTopNode topNode = null;

            if (settingsController.IsWebDriveEnabled)
            {
                DSAPPSETTINGS.APPSETTINGSDataTable appSettings = settingsController.Settings.APPSETTINGS;
                // The top node's text is the subscription name, else the account name, else empty.
                topNode = new SELiveFoldersTopNode(appSettings.GetSettingValue(WebDriveSettingIds.SubscriptionName, appSettings.GetSettingValue(WebDriveSettingIds.AccountName, "")));
                List<FolderItem> toDoFolders = new List<FolderItem>();

                foreach (DSAPPSETTINGS.LIVEFOLDERSRow row in getShownWebDriveFolders(settingsController))
                {
                    WebDriveFolderTypes folderType = (WebDriveFolderTypes)row.FolderTypeForCurrentUser;
                    string sPath = getLocalCachePath(row);
                    // Creating the local cache folder does nothing when it already exists.
                    Directory.CreateDirectory(sPath);
                    FolderItem folder = new FolderItem(row.FolderID.ToString(), getWorklistFolderType(folderType), sPath, row.GetFriendlyName(), true, row.IsSubDictationsVisible, true);
                    // A to-do folder also keeps its own node besides being listed in the to-do
                    // node.
                    if (isToDoFolderType(folderType))
                    {
                        toDoFolders.Add(folder);
                    }
                    folderNodes.Add(new WebDriveSpecialPhysFolderNode(folder));
                }

                // The to-do node appears only when its settings row exists and is visible;
                // inserting at index 0 puts it first.
                DSAPPSETTINGS.FOLDERSRow toDoRow = settingsController.Settings.FOLDERS.FindByID(WebDriveSettingsController.TodoFolderId);
                if (toDoRow != null && toDoRow.IsVisible)
                {
                    folderNodes.Insert(0, new WebDriveToDoFolderNode(toDoRow.ID, toDoRow.FriendlyName, toDoFolders.ToArray()));
                }

                topNode.Nodes.AddRange(folderNodes.ToArray());
            }

            // The finally block clears the flag and ends the update even when adding the nodes
            // throws.
            IsRebuildingSELiveTree = true;
            s_folderTree.BeginUpdate();

            try
            {
                // Removing by key drops the previous cloud top node, so a rebuild never shows two.
                s_folderTree.Nodes.RemoveByKey(SELiveFoldersTopNode.NodeKey);

                if (topNode != null)
                {
                    s_folderTree.Nodes.Add(topNode);

                    foreach (FolderNodeBase node in folderNodes)
                    {
                        // Node info is refreshed only after the nodes are in the tree.
                        node.refreshInfo();
                    }

                    topNode.Expand();
                }
            }
            finally
            {
                s_folderTree.EndUpdate();
                IsRebuildingSELiveTree = false;
            }

            queueFolderInit(folderNodes);
        }

        /// <summary>The cloud folders of the account that the tree shows.</summary>
        internal static IEnumerable<DSAPPSETTINGS.LIVEFOLDERSRow> getShownWebDriveFolders(WebDriveSettingsController settingsController)
        {
            // Without a stored subscription ID, -1 is used, so only rows with subscription ID -1
            // match.
            int subscriptionId = settingsController.Settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1);
            return settingsController.Settings.LIVEFOLDERS.Where(f => f.SubscriptionID == subscriptionId && f.IsVisible && f.IsValidFolderTypeForProduct());
        }

        /// <summary>The folder types whose dictations are to be done (the to-do folder gathers them).</summary>
        internal static bool isToDoFolderType(WebDriveFolderTypes folderType)
        {
            return folderType == WebDriveFolderTypes.Pending || folderType == WebDriveFolderTypes.General;
        }

        /// <summary>The local copy of the cloud folder.</summary>
        internal static string getLocalCachePath(DSAPPSETTINGS.LIVEFOLDERSRow row)
        {
            return ObjectFactory.GetInstance<LocalCacheFolderPathProvider>().GetLocalCacheDictationsFolderForSubscriptionIDFolderId(row.SubscriptionID, row.FolderID);
        }

        private static FolderType getWorklistFolderType(WebDriveFolderTypes folderType)
        {
            // Suspended, finished and archive folders map by the user's role; any other type,
            // Pending and General included, becomes a transcriptionist pending folder.
            switch (folderType)
            {
                case WebDriveFolderTypes.Suspended:
                    return RoleInfo.IsAuthor ? FolderType.AUTH_SUSPENDED_FOLDER : FolderType.TRAN_SUSPENDED_FOLDER;
                case WebDriveFolderTypes.Finished:
                    return RoleInfo.IsAuthor ? FolderType.AUTH_FINISH_FOLDER : FolderType.TRANSCRIBE_FINISHED_FOLDER;
                case WebDriveFolderTypes.Archive:
                    return RoleInfo.IsAuthor ? FolderType.AUTH_ARCHIVE_FOLDER : FolderType.TRAN_ARCHIVE_FOLDER;
                default:
                    return FolderType.TRAN_PENDING_FOLDER;
            }
        }
    }
}
