/*
 * Holds one cloud folder's settings for binding on the account and folders page, copied from a
 * LIVEFOLDERSRow by the factory. The three option flags notify the view on change through Set. The
 * row's identity and type stay fixed after creation. The remaining flags are constants that tell
 * the page the name is read-only and all options are shown.
 */
using System;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
    /// <summary>
    /// A cloud folder on the account and folders page. Its name comes from the service; the user
    /// edits only whether it, its subfolders and all its files are shown.
    /// </summary>
    public class FolderVM : ObservableObject, IFolderVM
    {
        private string _friendlyName;
        private bool _showAllFiles;
        private bool _showSubfolders;
        private bool _visible;

        /// <summary>
        /// Private, so the factory is the only way to make an instance, and every instance starts
        /// from a row's identifiers.
        /// </summary>
        private FolderVM()
        {
            Trace.LogEnter(nameof(FolderVM), nameof(FolderVM));
        }

        /// <summary>The row is only read; LiveFolderExtensions.SetFromFolderVM writes the edits back.</summary>
        public static FolderVM CreateFromLIVEFOLDERSRow(DSAPPSETTINGS.LIVEFOLDERSRow folderRow)
        {
            // The initializer runs the public setters before the object is returned, so no handler
            // can be subscribed yet and no change notice is heard at creation. The identifiers go
            // through private setters.
            return new FolderVM
            {
                SubscriptionId = folderRow.SubscriptionID,
                FolderId = folderRow.FolderID,
                FolderTypeName = folderRow.GetFolderTypeName(),
                FriendlyName = folderRow.GetFriendlyName(),
                Visible = folderRow.IsVisible,
                ShowSubfolders = folderRow.IsSubfoldersVisible,
                ShowAllFiles = folderRow.IsSubDictationsVisible
            };
        }

        /// <summary>
        /// SubscriptionId and FolderId identify the row that the edits belong to, and they have no
        /// public setter.
        /// </summary>
        public int SubscriptionId { get; private set; }

        public Guid FolderId { get; private set; }

        public string FolderTypeName { get; private set; }

        public string FriendlyName
        {
            get => _friendlyName;
            set => Set(ref _friendlyName, value);
        }

        public bool ShowAllFiles
        {
            get => _showAllFiles;
            set => Set(ref _showAllFiles, value);
        }

        public bool ShowSubfolders
        {
            get => _showSubfolders;
            set => Set(ref _showSubfolders, value);
        }

        public bool Visible
        {
            get => _visible;
            set => Set(ref _visible, value);
        }

        public bool IsEditingEnabled => true;

        public bool IsFriendlyNameEditable => false;

        public bool ShowSubfoldersVisible => true;

        public bool ShowAllFilesVisible => true;

        public bool IsFriendlyNameInvalid => false;
    }
}
