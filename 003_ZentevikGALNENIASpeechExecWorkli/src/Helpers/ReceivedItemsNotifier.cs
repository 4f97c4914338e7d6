using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.LocalCache;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NotificationDialogs;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using TDictationInfo = Zentevik.GALNENIA.SpeechExec.Delivery.Delivery.TDictationInfo;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Tells the user what a receive cycle brought, as the notification settings allow: an author each received
    /// notification with its attachments, a transcriptionist the new dictations with the to-do counts.
    /// </summary>
    internal static class ReceivedItemsNotifier
    {
        private static FrmNewDictNotif s_frmNewDictNotif;

        /// <summary>
        /// Shows each received notification and removes its receiving folder afterwards. The setting is read for
        /// each one, as the user can switch notifications off in the dialog.
        /// </summary>
        internal static void notifyAuthor(TDictationInfo[] arrNotifInfo)
        {
            Trace.LogEnter("ReceivedItemsNotifier", "notifyAuthor");

            foreach (TDictationInfo info in arrNotifInfo)
            {
                AuthorMailNotifParam param = createAuthorMailNotifParam(info);
                if (param != null)
                {
                    showAuthorMailNotif(param);
                }
                DirectoryHelper.deleteDirectorySafe(info.sPath, true);
            }
        }

        /// <summary>What the notification shows; null when notifications are off or it holds no dictation.</summary>
        internal static AuthorMailNotifParam createAuthorMailNotifParam(TDictationInfo info)
        {
            if (UserSettController.I.getBoolItem(SettingIDs.Notif_NotificationDisabled).BoolValue
                || info.olDictationProperties == null || info.olDictationProperties.Length == 0)
            {
                return null;
            }

            IDictationProperty dict = info.olDictationProperties[0];
            AuthorMailNotifParam param = new AuthorMailNotifParam();
            // the sound file name, also when only the properties file came
            param.DictationName = DirectoryHelper.getFileNameWithoutExtension(dict.XMLFileName);
            param.DictationState = dict.State;
            param.ReceivingPath = info.sPath;
            param.Attachments = info.slAttachments;
            param.SaveAttachmentsEnabled = info.slAttachments != null && info.slAttachments.Length > 0;
            return param;
        }

        /// <summary>
        /// After the received dictations have been routed into the inbox: shows the new-dictation notification with
        /// the to-do counts of the inbox (and of the cloud to-do folders while the cloud is on), if the settings ask
        /// for one.
        /// </summary>
        internal static void notifyTranscriptionist(TDictationInfo[] arrDictInfo)
        {
            Trace.LogEnter("ReceivedItemsNotifier", "notifyTranscriptionist");

            string sCriteria = getNotificationCriteria(arrDictInfo);
            if (sCriteria == null)
            {
                return;
            }

            string sExplanation = string.Format(WLStrings.NOTIF_X_NEW_DICTATIONS_RECEIVED, getDictations(arrDictInfo).Length);
            int[] arrLocal = countToDo(new[] { UserSettController.QuickAccess.USER_INBOX_PATH }, false);
            string[] arrCloudFolders = getWebDriveToDoFolders();
            int[] arrCloud = arrCloudFolders != null ? countToDo(arrCloudFolders, true) : null;
            showNewDictNotif(sExplanation, sCriteria, arrLocal, arrCloud);
        }

        /// <summary>
        /// The criteria the new dictations are notified by: all dictations, or urgent ones only (a priority above
        /// normal) when one of them is urgent; null when there is nothing to notify or notifications are off.
        /// </summary>
        internal static string getNotificationCriteria(TDictationInfo[] arrDictInfo)
        {
            IDictationProperty[] arrNew = getDictations(arrDictInfo);
            if (arrNew.Length == 0 || UserSettController.I.getBoolItem(SettingIDs.Notif_NotificationDisabled).BoolValue)
            {
                return null;
            }
            if (UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations).BoolValue)
            {
                return WLStrings.NOTIF_CRITERIA_ALL_DICTATIONS;
            }
            if (UserSettController.I.getBoolItem(SettingIDs.Notif_ForUrgentDictationsOnly).BoolValue && arrNew.Any(d => d.Priority > 0))
            {
                return WLStrings.NOTIF_CRITERIA_URGENT_DICTATIONS;
            }
            return null;
        }

        /// <summary>
        /// The number of dictations in the folders and of those waiting for transcription (finished by the author
        /// or sent back); with bIncludePropertiesOnly also those whose sound is not there yet.
        /// </summary>
        internal static int[] countToDo(string[] arrFolders, bool bIncludePropertiesOnly)
        {
            IDictationProperty[] arrDicts = arrFolders.Where(Directory.Exists)
                .SelectMany(f => DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(f, false, false, bIncludePropertiesOnly).DictationProperties)
                .ToArray();
            return new[] { arrDicts.Length, arrDicts.Count(d => d.State == enDictationState.READY || d.State == enDictationState.Redispatched) };
        }

        private static IDictationProperty[] getDictations(TDictationInfo[] arrDictInfo)
        {
            return arrDictInfo.Where(i => i.olDictationProperties != null).SelectMany(i => i.olDictationProperties).ToArray();
        }

        /// <summary>The local copies of the cloud's to-do folders (as the folder tree lists them); null while the cloud is off.</summary>
        internal static string[] getWebDriveToDoFolders()
        {
            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            if (!settingsController.IsWebDriveEnabled)
            {
                return null;
            }

            return FolderTreeController.getShownWebDriveFolders(settingsController)
                .Where(f => FolderTreeController.isToDoFolderType((WebDriveFolderTypes)f.FolderTypeForCurrentUser))
                .Select(FolderTreeController.getLocalCachePath)
                .ToArray();
        }

        private static void showAuthorMailNotif(AuthorMailNotifParam param)
        {
            FormManager.I.WLMain.doAuthorMailNotifInWLThread(param);
        }

        /// <summary>Shows the pop-up on the main window's thread, in place of one still open.</summary>
        private static void showNewDictNotif(string sExplanation, string sCriteria, int[] arrLocal, int[] arrCloud)
        {
            FrmNewDictNotif frm = FormManager.I.WLMain.createTranNotifFormInWLThread();
            FormManager.I.WLMain.Invoke(new Action(() =>
            {
                if (s_frmNewDictNotif != null && !s_frmNewDictNotif.IsDisposed)
                {
                    s_frmNewDictNotif.Close();
                }
                s_frmNewDictNotif = frm;

                frm.ExplanationText = sExplanation;
                frm.CriteriaText = sCriteria;
                frm.NumOfAllDictValueLocal = arrLocal[0];
                frm.NumOfWaitingDictValueLocal = arrLocal[1];
                frm.IsWebDriveEnabled = arrCloud != null;
                if (arrCloud != null)
                {
                    frm.NumOfAllDictValueWebDrive = arrCloud[0];
                    frm.NumOfWaitingDictValueWebDrive = arrCloud[1];
                }
                frm.NotificationSettingChanged = writeNotificationSettings;
                frm.Show();
            }));
        }

        /// <summary>Stores the settings changed in the pop-up's menu, saved once.</summary>
        private static void writeNotificationSettings(Dictionary<SettingID, bool> changedSettings)
        {
            foreach (KeyValuePair<SettingID, bool> setting in changedSettings)
            {
                UserSettController.I.setBoolItemValue(setting.Key, setting.Value, false, false);
            }
            UserSettController.I.save();
        }
    }
}
