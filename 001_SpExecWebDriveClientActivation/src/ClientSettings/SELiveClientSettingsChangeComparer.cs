/*
 * Compares two snapshots of the settings dataset and reports, table by table, whether live
 * folders, folders or app settings differ. Initialize must be called first. With no snapshots both
 * fields stay null and Compare reports no change. Each table check treats both-null as unchanged
 * and one-null as changed. A dataset missing on one side sets CompleteDatasetChanged and skips the
 * tables. Every table's outcome goes into LiveFoldersCountChanged, whichever table it describes.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System;
  using System.CodeDom.Compiler;
  using System.Linq;

  public class SELiveClientSettingsChangeComparer
  {
    /// <summary>
    /// The snapshots are held by reference as passed to Initialize.
    /// </summary>
    private DSAPPSETTINGS _oldSett;
    private DSAPPSETTINGS _newSett;

    public SELiveClientSettingsChangeComparer()
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(SELiveClientSettingsChangeComparer));
    }

    public void Initialize(DSAPPSETTINGS oldSett, DSAPPSETTINGS newSett)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(Initialize));

      _oldSett = oldSett;
      _newSett = newSett;
    }

    public virtual SELiveClientSettingsCompareResult Compare()
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(Compare));

      var result = new SELiveClientSettingsCompareResult();

      if (_oldSett == null && _newSett == null)
      {
        result.CompleteDatasetChanged = false;
        return result;
      }

      if (_oldSett == null || _newSett == null)
      {
        result.CompleteDatasetChanged = true;
        return result;
      }

      // All three tables are compared even when the first already shows a change.
      result.LiveFoldersCompareResult = CompareLiveFolders(_oldSett.LIVEFOLDERS, _newSett.LIVEFOLDERS);
      result.AppSettingsCompareResult = CompareAppSettings(_oldSett.APPSETTINGS, _newSett.APPSETTINGS);
      result.FoldersCompareResult = CompareFolders(_oldSett.FOLDERS, _newSett.FOLDERS);

      return result;
    }

    private SELiveFolderSettingsCompareResult CompareAppSettings(DSAPPSETTINGS.APPSETTINGSDataTable oldTable, DSAPPSETTINGS.APPSETTINGSDataTable newTable)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(CompareAppSettings));

      var result = new SELiveFolderSettingsCompareResult();

      if (oldTable == null && newTable == null)
      {
        result.LiveFoldersCountChanged = false;
        return result;
      }

      if (oldTable == null || newTable == null)
      {
        result.LiveFoldersCountChanged = true;
        return result;
      }

      // Once the counts match, only the TranscribePendingFolder value decides. For example, two
      // tables of five rows that differ only in UseWebDrive give false here.
      if (oldTable.Rows.Count != newTable.Rows.Count)
      {
        result.LiveFoldersCountChanged = true;
        return result;
      }

      if (oldTable.Rows.Count == 0)
      {
        result.LiveFoldersCountChanged = false;
        return result;
      }

      // Both reads use the same default, so a setting missing from both tables compares equal.
      var oldTranscriptionPendingFolder = oldTable.GetSettingValue(WebDriveSettingIds.TranscribePendingFolder, "");
      var newTranscriptionPendingFolder = newTable.GetSettingValue(WebDriveSettingIds.TranscribePendingFolder, "");

      result.LiveFoldersCountChanged = oldTranscriptionPendingFolder != newTranscriptionPendingFolder;
      return result;
    }

    private SELiveFolderSettingsCompareResult CompareFolders(DSAPPSETTINGS.FOLDERSDataTable oldTable, DSAPPSETTINGS.FOLDERSDataTable newTable)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(CompareFolders));

      var result = new SELiveFolderSettingsCompareResult();

      if (oldTable == null && newTable == null)
      {
        result.LiveFoldersCountChanged = false;
        return result;
      }

      if (oldTable == null || newTable == null)
      {
        result.LiveFoldersCountChanged = true;
        return result;
      }

      if (oldTable.Rows.Count != newTable.Rows.Count)
      {
        result.LiveFoldersCountChanged = true;
        return result;
      }

      if (oldTable.Rows.Count == 0)
      {
        result.LiveFoldersCountChanged = false;
        return result;
      }

      // Only the first row of each table is compared, matched by position rather than by key.
      var old = oldTable.Rows[0] as DSAPPSETTINGS.FOLDERSRow;
      var sameRowInNew = newTable.Rows[0] as DSAPPSETTINGS.FOLDERSRow;

      result.LiveFoldersCountChanged = IsRowChanged(old, sameRowInNew);

      return result;
    }

    /// <summary>
    /// FriendlyName is compared with ==, so case differences count, as in SetFromFolderVM.
    /// </summary>
    protected virtual bool IsRowChanged(DSAPPSETTINGS.FOLDERSRow oldRow, DSAPPSETTINGS.FOLDERSRow sameRowInNew)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(IsRowChanged));

      return oldRow.IsVisible != sameRowInNew.IsVisible ||
        oldRow.IsSubfoldersVisible != sameRowInNew.IsSubfoldersVisible ||
        oldRow.IsSubDictationsVisible != sameRowInNew.IsSubDictationsVisible ||
        oldRow.FriendlyName != sameRowInNew.FriendlyName;
    }

    public virtual SELiveFolderSettingsCompareResult CompareLiveFolders(DSAPPSETTINGS.LIVEFOLDERSDataTable oldTable, DSAPPSETTINGS.LIVEFOLDERSDataTable newTable)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(CompareLiveFolders));

      var result = new SELiveFolderSettingsCompareResult();

      if (oldTable == null && newTable == null)
      {
        result.LiveFoldersCountChanged = false;
        return result;
      }

      if (oldTable == null || newTable == null)
      {
        result.LiveFoldersCountChanged = true;
        return result;
      }

      // This value is overwritten by the assignment after the row scan. That scan also finds the
      // added or removed keys behind any count difference.
      if (oldTable.Rows.Count != newTable.Rows.Count)
      {
        result.LiveFoldersCountChanged = true;
      }

      // New rows are keys found in the new table but not in the old one. Deleted rows are the
      // opposite.
      var listOfNewRows = newTable.Where(newRow => oldTable.FindBySubscriptionIDFolderID(newRow.SubscriptionID, newRow.FolderID) == null).ToList();
      var listOfDeletedRows = oldTable.Where(oldRow => newTable.FindBySubscriptionIDFolderID(oldRow.SubscriptionID, oldRow.FolderID) == null).ToList();

      // The lambda adds to both lists as a side effect, and only ToArray runs it, so this must
      // finish before the final check. An old row missing from the new table is added to the
      // deleted list a second time, which is harmless because only emptiness is tested.
      var rowsWithChangedParameters = oldTable.Where(oldRow =>
      {
        var sameFolderInNewTable = newTable.FindBySubscriptionIDFolderID(oldRow.SubscriptionID, oldRow.FolderID);
        var rowChanged = false;
        if (sameFolderInNewTable != null)
        {
          // check folder type change
          if (IsFolderTypeChanged(oldRow, sameFolderInNewTable))
          {
            // A type change keeps the same key but is counted as one deletion plus one addition.
            // For example, a folder going from type 5 to 2 appears in both lists.
            listOfNewRows.Add(sameFolderInNewTable);
            listOfDeletedRows.Add(oldRow);
          }

          // check Visible fields changes
          rowChanged = IsRowChanged(oldRow, sameFolderInNewTable);
        }
        else
        {
          listOfDeletedRows.Add(oldRow);
        }

        return rowChanged;
      }).ToArray();

      result.LiveFoldersCountChanged = listOfNewRows.Count != 0 || listOfDeletedRows.Count != 0 || rowsWithChangedParameters.Length != 0;
      return result;
    }

    /// <summary>
    /// Owner text counts as changed if one side is null and the other is not, or if both are set
    /// and differ. Two null texts are equal. Folder type is left to IsFolderTypeChanged.
    /// </summary>
    protected virtual bool IsRowChanged(DSAPPSETTINGS.LIVEFOLDERSRow oldRow, DSAPPSETTINGS.LIVEFOLDERSRow sameRowInNew)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(IsRowChanged));

      return oldRow.IsVisible != sameRowInNew.IsVisible ||
        oldRow.IsSubfoldersVisible != sameRowInNew.IsSubfoldersVisible ||
        oldRow.IsSubDictationsVisible != sameRowInNew.IsSubDictationsVisible ||
        oldRow.IsOtherOwnerTextNull() != sameRowInNew.IsOtherOwnerTextNull() ||
        (!oldRow.IsOtherOwnerTextNull() && !sameRowInNew.IsOtherOwnerTextNull() && oldRow.OtherOwnerText != sameRowInNew.OtherOwnerText);
    }

    private bool IsFolderTypeChanged(DSAPPSETTINGS.LIVEFOLDERSRow oldRow, DSAPPSETTINGS.LIVEFOLDERSRow newRow)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangeComparer), nameof(IsFolderTypeChanged));

      if (oldRow == null && newRow == null)
      {
        return false;
      }

      if (oldRow == null || newRow == null)
      {
        return true;
      }

      // Only the current user's type is compared. Ownership and the other owner's type are not
      // checked here.
      return oldRow.FolderTypeForCurrentUser != newRow.FolderTypeForCurrentUser;
    }
  }
}
