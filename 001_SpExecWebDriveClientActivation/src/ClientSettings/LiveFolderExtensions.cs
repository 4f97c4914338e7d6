/*
 * Helpers that link server-side WebDrive folders to the local LIVEFOLDERS table. They turn folder
 * type numbers into display names from resources and copy visibility flags from a view model. They
 * also decide which folder types the running application level and role may show, and merge a
 * server folder into the table. Server types pass through TranslateWebDriveFolderTypeToLocalType
 * before they are stored or named for the current owner. As a result, the stored type and the
 * shown name agree. Rows are found by subscription ID plus folder ID.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using global::SpExec.Common.Environment;
  using global::SpExec.WebDrive.Client.Properties;
  using global::SpExec.WebDrive.Client.WebDriveServer;
  using Zentevik.GALNENIA.SpeechExec;
  using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
  using System;
  using System.CodeDom.Compiler;
  using System.Data;

  public static class LiveFolderExtensions
  {
    /// <summary>
    /// Always names the type stored for the current user, whoever owns the folder. GetFriendlyName
    /// adds the other owner's text when needed.
    /// </summary>
    public static string GetFolderTypeName(this DSAPPSETTINGS.LIVEFOLDERSRow folderRow)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(GetFolderTypeName));
      return GetFolderTypeName((WebDriveFolderTypes)folderRow.FolderTypeForCurrentUser);
    }

    public static string GetFriendlyName(this DSAPPSETTINGS.LIVEFOLDERSRow folderRow)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(GetFriendlyName));

      if (folderRow.IsOwnedByCurrentUser)
      {
        return GetFolderTypeName((WebDriveFolderTypes)folderRow.FolderTypeForCurrentUser);
      }

      WebDriveFolderTypes folderTypeInOtherSystem = (WebDriveFolderTypes)folderRow.FolderTypeForOtherOwner;
      // The resource format receives the other owner's type name as argument 0 and the owner text
      // as argument 1.
      return string.Format(Resources.WebDriveFolder_FriendlyName_OtherUser, GetFolderTypeName(folderTypeInOtherSystem), folderRow.OtherOwnerText);
    }

    public static string GetFriendlyName(this WebDriveFolder folder)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(GetFriendlyName));

      if (folder.IsOwnedByMe)
      {
        // The server type is translated first. For a Standard transcriptionist, a Pending folder
        // is therefore named as General, which matches the type AddOrUpdateWebDriveFolder stores
        // in the row.
        return GetFolderTypeName((WebDriveFolderTypes)TranslateWebDriveFolderTypeToLocalType(((UserFolderContext)folder).FolderType));
      }

      // The other owner's type is used as it comes, without translation.
      WebDriveFolderTypes folderTypeInOtherSystem = (WebDriveFolderTypes)folder.FolderTypeByOther;
      return string.Format(Resources.WebDriveFolder_FriendlyName_OtherUser, GetFolderTypeName(folderTypeInOtherSystem), folder.OtherOwnerName);
    }

    public static string GetFolderTypeName(this WebDriveFolderTypes folderType)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(GetFolderTypeName));
      // The key is built from the enum name: General gives "WebDriveFolder_TypeName_General". A
      // value outside the enum turns into its number, and ResourceManager.GetString returns null
      // for a key it does not hold.
      return Resources.ResourceManager.GetString("WebDriveFolder_TypeName_" + folderType.ToString());
    }

    public static void SetFromFolderVM(this DSAPPSETTINGS.LIVEFOLDERSRow folderRow, IFolderVM folderToSave)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(SetFromFolderVM));

      // Unlike the FOLDERS version, the friendly name is not copied here. The version is stamped
      // only when one of the three flags differs.
      if (folderRow.IsVisible != folderToSave.Visible || folderRow.IsSubfoldersVisible != folderToSave.ShowSubfolders
          || folderRow.IsSubDictationsVisible != folderToSave.ShowAllFiles)
      {
        folderRow.SettingVersion = Guid.NewGuid().ToString("N");
        folderRow.IsVisible = folderToSave.Visible;
        folderRow.IsSubfoldersVisible = folderToSave.ShowSubfolders;
        folderRow.IsSubDictationsVisible = folderToSave.ShowAllFiles;
      }
    }

    public static bool IsRelevantFolder(this DSAPPSETTINGS.LIVEFOLDERSRow folderRow, WebDriveFolderTypes folderType)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(IsRelevantFolder));

      // The stored type has already been translated, so a Standard transcriptionist's server
      // Pending folders match General here, not Pending.
      return folderRow.FolderTypeForCurrentUser == (int)folderType;
    }

    public static bool IsValidFolderTypeForProduct(this DSAPPSETTINGS.LIVEFOLDERSRow folderRow)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(IsValidFolderTypeForProduct));
      return IsValidFolderTypeForProduct((WebDriveFolderTypes)folderRow.FolderTypeForCurrentUser);
    }

    public static bool IsValidFolderTypeForProduct(WebDriveFolderTypes seLiveFolderType)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(IsValidFolderTypeForProduct));

      ApplicationLevel level = ApplicationInfo.I.Level;
      Role role = ApplicationInfo.I.Role;

      // Worked cases: the Transcriber level shows only Finished (if a transcriptionist) and
      // Pending. LW with the transcriptionist role hides Finished. Any role other than
      // transcriptionist never shows Pending or General. Any other type value returns false.
      switch (seLiveFolderType)
      {
        case WebDriveFolderTypes.Suspended:
          return level != ApplicationLevel.Transcriber;

        case WebDriveFolderTypes.Finished:
          return level != ApplicationLevel.LW || role != Role.Transcriptionist;

        case WebDriveFolderTypes.Pending:
          return role == Role.Transcriptionist;

        case WebDriveFolderTypes.General:
          return level != ApplicationLevel.Transcriber && role == Role.Transcriptionist;

        case WebDriveFolderTypes.Archive:
          return level != ApplicationLevel.Transcriber;

        default:
          return false;
      }
    }

    public static AddOrUpdateResult AddOrUpdateWebDriveFolder(this DSAPPSETTINGS.LIVEFOLDERSDataTable table, int subscriptionId, WebDriveFolder webDriveFolder)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(AddOrUpdateWebDriveFolder), "{0}", subscriptionId);

      var result = new AddOrUpdateResult();

      // Returns null when no row has this subscription and folder ID pair, which leads to the add
      // branch.
      var row = table.FindBySubscriptionIDFolderID(subscriptionId, ((UserFolderContext)webDriveFolder).FolderId);

      var folderType = (int)((UserFolderContext)webDriveFolder).FolderType;
      // Translating before the comparison below keeps a stored General row from being seen as
      // changed on every sync for a Standard transcriptionist.
      folderType = TranslateWebDriveFolderTypeToLocalType(folderType);

      if (row != null) // update
      {
        bool changed = false;
        if (row.FolderTypeForCurrentUser != folderType)
        {
          row.FolderTypeForCurrentUser = folderType;
          changed = true;
        }

        if (row.FolderTypeForOtherOwner != webDriveFolder.FolderTypeByOther)
        {
          row.FolderTypeForOtherOwner = webDriveFolder.FolderTypeByOther;
          changed = true;
        }

        if (row.IsOwnedByCurrentUser != webDriveFolder.IsOwnedByMe)
        {
          row.IsOwnedByCurrentUser = webDriveFolder.IsOwnedByMe;
          changed = true;
        }

        // Owner text is filled only while the row has none. An existing text is not replaced by a
        // different server name here.
        if (row.IsOtherOwnerTextNull())
        {
          if (webDriveFolder.OtherOwnerName != null)
          {
            row.OtherOwnerText = webDriveFolder.OtherOwnerName;
            changed = true;
          }
        }

        // FolderAdded stays false on update. The caller can tell an update without changes by both
        // flags being false.
        result.FolderModified = changed;
      }
      else // new WebDrive folder
      {
        // New folders start fully visible, with subfolders and all files shown. Later changes come
        // through SetFromFolderVM.
        table.AddLIVEFOLDERSRow(
          folderGuid: "0", // has to be set only for Local Files,
          subscriptionID: subscriptionId,
          folderID: ((UserFolderContext)webDriveFolder).FolderId,
          isOwnedByCurrentUser: webDriveFolder.IsOwnedByMe,
          folderTypeForCurrentUser: folderType,
          folderTypeForOtherOwner: webDriveFolder.FolderTypeByOther,
          otherOwnerText: webDriveFolder.OtherOwnerName,
          isVisible: true,
          isSubfoldersVisible: true,
          isSubDictationsVisible: true);

        result.FolderAdded = true;
      }

      return result;
    }

    private static int TranslateWebDriveFolderTypeToLocalType(int folderTypeAsInt)
    {
      Trace.LogEnter(nameof(LiveFolderExtensions), nameof(TranslateWebDriveFolderTypeToLocalType), "{0}", folderTypeAsInt);

      if ((WebDriveFolderTypes)folderTypeAsInt == WebDriveFolderTypes.Pending)
      {
        // This is SE Live V1 - WebDrive V3 migration issue, when to-do transcriptions were set with type 5 (Pending folder),
        // but in Standard it was displayed under General folder (to-dos should only be displayed in General folder).
        // Now to-dos are downloaded into 5 (Pending) folder on WebDrive service and into 2 (General) folder on client.
        if (ApplicationInfo.I.IsStandard && ApplicationInfo.I.Role == Role.Transcriptionist)
        {
          folderTypeAsInt = (int)WebDriveFolderTypes.General;
        }
      }

      // Any type other than Pending, and Pending for any other edition or role, is returned as it
      // came.
      return folderTypeAsInt;
    }
  }
}
