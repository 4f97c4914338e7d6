using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
    /// <summary>
    /// Defines view model interface for WebDrive folders
    /// </summary>
    [PublicAPI]
    public interface IFolderVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Subscription id of folder. Can't be changed.
        /// </summary>
        int SubscriptionId { get; }

        /// <summary>
        /// GUID of folder. Can't be changed.
        /// </summary>
        Guid FolderId { get; }

        /// <summary>
        /// Folder type name. Will be friendly for any enum changes in future (for localization).
        /// </summary>
        string FolderTypeName { get; }

        /// <summary>
        /// Friendly name of folder
        /// </summary>
        string FriendlyName { get; set; }

        /// <summary>
        /// Show all files property of folder
        /// </summary>
        bool ShowAllFiles { get; set; }

        /// <summary>
        /// Show subfolders property of folder
        /// </summary>
        bool ShowSubfolders { get; set; }

        /// <summary>
        /// Shows if folder is marked as visible in WebDrive client configuration window
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Shows if folder editing is enabled currently
        /// </summary>
        bool IsEditingEnabled { get; }

        /// <summary>
        /// Shows if friendly name of folder should is editable. Only for Proof and Todo folders.
        /// </summary>
        bool IsFriendlyNameEditable { get; }

        /// <summary>
        /// Shoes if show subfolders control should be visible. False for Proof folders.
        /// </summary>
        bool ShowSubfoldersVisible { get; }

        /// <summary>
        /// Shoes if show subfolders control should be visible. False for Proof sub folders.
        /// </summary>
        bool ShowAllFilesVisible { get; }

        /// <summary>
        /// This flag indicates if first and last characters of friendly name has white space.
        /// </summary>
        bool IsFriendlyNameInvalid { get; }
    }
}
