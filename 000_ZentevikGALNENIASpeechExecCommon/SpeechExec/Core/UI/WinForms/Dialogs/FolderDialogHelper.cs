namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Makes the folder dialogs of the program.
    /// </summary>
    public static partial class FolderDialogHelper
    {
        /// <summary>
        /// A folder dialog that starts at the folder (null for none) and shows the description.
        /// </summary>
        public static FolderSelectDialog getFolderBrowserdialog(string initialFolder, string description)
        {
            return new FolderSelectDialog { SelectedPath = initialFolder ?? "", Description = description };
        }
    }
}
