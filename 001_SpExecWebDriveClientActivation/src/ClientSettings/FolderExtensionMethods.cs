/*
 * Copies folder display settings from a folder view model onto a local FOLDERS row and reads
 * whether the first FOLDERS row is visible. SetFromFolderVM writes a new SettingVersion only when
 * a visibility flag or the friendly name actually differed.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
  using System;
  using System.CodeDom.Compiler;

  public static class FolderExtensionMethods
  {
    public static void SetFromFolderVM(this DSAPPSETTINGS.FOLDERSRow folderRow, IFolderVM folderToSave)
    {
      Trace.LogEnter(nameof(FolderExtensionMethods), nameof(SetFromFolderVM));

      bool changed = false;

      if (folderRow.IsVisible != folderToSave.Visible || folderRow.IsSubfoldersVisible != folderToSave.ShowSubfolders || folderRow.IsSubDictationsVisible != folderToSave.ShowAllFiles)
      {
        changed = true;
        folderRow.IsVisible = folderToSave.Visible;
        folderRow.IsSubfoldersVisible = folderToSave.ShowSubfolders;
        folderRow.IsSubDictationsVisible = folderToSave.ShowAllFiles;
      }

      // The comparison is case-sensitive, so renaming "Inbox" to "inbox" counts as a change and
      // gets a new version.
      if (string.Compare(folderRow.FriendlyName, folderToSave.FriendlyName, ignoreCase: false) != 0 /* different */)
      {
        changed = true;
        folderRow.FriendlyName = folderToSave.FriendlyName;
      }

      if (changed)
      {
        // Format "N" gives 32 hex digits with no hyphens. Saving an unchanged view model leaves
        // the old version in place.
        folderRow.SettingVersion = Guid.NewGuid().ToString("N");
      }
    }

    public static bool IsSELiveToDoVisible(this DSAPPSETTINGS.FOLDERSDataTable table)
    {
      Trace.LogEnter(nameof(FolderExtensionMethods), nameof(IsSELiveToDoVisible));

      bool isSELiveToDoFolderVisible = false;

      if (table != null && table.Rows != null && table.Rows.Count != 0)
      {
        // Only the first row is read. A null table, a null row collection or an empty table all
        // give false.
        isSELiveToDoFolderVisible = table[0].IsVisible;
      }

      return isSELiveToDoFolderVisible;
    }
  }
}
