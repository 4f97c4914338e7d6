using System;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;
using Zentevik.GALNENIA.SpeechExec.PropertyControls;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The worklist's access to dictations: their files (DictFileMan), their properties
    /// (DictPropController, with its cache) and the properties dialog (DictPropUI), and the rules
    /// of who may change a dictation.
    /// </summary>
    internal static partial class DictContWrapper
    {
        internal static readonly DictationFileManager DictFileMan = new DictationFileManager();
        internal static readonly DictationPropertyController DictPropController = new DictationPropertyController();
        internal static readonly DictPropUIController DictPropUI = new DictPropUIController();

        internal static string AuthorDisplayText
        {
            get { return getDictationPropertyInfoObject("Author").DisplayName; }
        }

        internal static string StateDisplayText
        {
            get { return getDictationPropertyInfoObject("Status").DisplayName; }
        }

        internal static string LastModifiedTimeDisplayText
        {
            get { return getDictationPropertyInfoObject("LastModified").DisplayName; }
        }

        internal static IDictationPropertyInformation[] AllDictPropInfos
        {
            get { return DictationPropertyDictionary.All; }
        }

        /// <summary>
        /// The properties of the dictation (sound or properties file), or null when it does not exist.
        /// </summary>
        internal static IDictationProperty getDictationPropertyObject(string sDictFileSpec)
        {
            Trace.LogEnter("DictContWrapper", "getDictationPropertyObject", "{0}", sDictFileSpec);
            return DictPropController.GetDictationProperty(sDictFileSpec, false);
        }

        /// <summary>With bUseCache an unchanged cached copy of the properties is used.</summary>
        internal static IDictationProperty getDictationPropertyObject(string sDictFileSpec, bool bUseCache)
        {
            Trace.LogEnter("DictContWrapper", "getDictationPropertyObject", "{0}, {1}", sDictFileSpec, bUseCache);
            return DictPropController.GetDictationProperty(sDictFileSpec, bUseCache);
        }

        internal static IDictationPropertyInformation getDictationPropertyInfoObject(string sPropertyID)
        {
            return DictationPropertyDictionary.Get(sPropertyID);
        }

        internal static bool isExistingDictPropertyID(string sPropertyID)
        {
            return DictationPropertyDictionary.Exists(sPropertyID);
        }

        internal static IDictationFileAudioInformation getDictationAudioInfoObject(string sDictFileSpec)
        {
            Trace.LogEnter("DictContWrapper", "getDictationAudioInfoObject", "{0}", sDictFileSpec);
            return DictationFileAudioInformation.Read(DictationProperty.GetSoundFileName(sDictFileSpec));
        }

        /// <summary>The display text of the value of an enum property, e.g. of a state.</summary>
        internal static string getEnumText(string sPropertyID, int nValue)
        {
            return PropertyCollectionValueFormatter.I.Format(getDictationPropertyInfoObject(sPropertyID), nValue);
        }

        /// <summary>
        /// The display texts of a value given as text: one for a bool or a number, one for each
        /// ','-separated value of an enum.
        /// </summary>
        internal static string[] getMultiEnumTextArray(string sPropertyID, string sValue)
        {
            IDictationPropertyInformation info = getDictationPropertyInfoObject(sPropertyID);
            if (info != null && info.Type == enBasicTypes.eShort)
                return Array.ConvertAll(sValue.Split(','), s => getEnumText(sPropertyID, int.Parse(s.Trim())));
            return new string[] { PropertyCollectionValueFormatter.I.Format(info, DictationPropertyDictionary.ConvertValue(sPropertyID, sValue)) };
        }

        /// <summary>
        /// True when another user has the dictation: it is locked or open (in progress) and was
        /// last used by someone other than the active user.
        /// </summary>
        internal static bool isLockedForCurrentUser(bool bLocked, enDictationState state, string sLastUserName)
        {
            if (!bLocked && !Utilities.isDictationInProgress(state))
                return false;
            return string.Compare(sLastUserName ?? "", UserSettController.QuickAccess.Rules_ActiveAuthorProfileName ?? "", true) != 0;
        }

        /// <summary>
        /// The user may change the dictation's properties: it is not another user's and its files
        /// are not read-only.
        /// </summary>
        internal static bool isDictPropEditableByUser(IDictationProperty dictProp)
        {
            if (dictProp == null || isLockedForCurrentUser(dictProp.Locked, dictProp.State, dictProp.LastUserName))
                return false;
            return !DictFileMan.IsDictationReadOnly(dictProp.XMLFileName);
        }

        internal static bool isDictPropEditableByUser(string sDictFileSpec)
        {
            return isDictPropEditableByUser(getDictationPropertyObject(sDictFileSpec));
        }

        /// <summary>Copies the dictation into the folder under its name.</summary>
        internal static void copyDictation(string sDictFileSpec, string sDestFolder)
        {
            Trace.LogEnter("DictContWrapper", "copyDictation", "{0}, {1}", sDictFileSpec, sDestFolder);
            DictFileMan.CopyDictation(sDictFileSpec, sDestFolder);
        }

        /// <summary>Copies the dictation to the new sound file name; one by one its worklist entry is refreshed.</summary>
        internal static void copyDictationWithNewName(string sDictFileSpec, string sDestFileSpec, enDictationRefreshMode refreshMode)
        {
            Trace.LogEnter("DictContWrapper", "copyDictationWithNewName", "{0}, {1}", sDictFileSpec, sDestFileSpec);
            DictFileMan.CopyDictationWithNewName(sDictFileSpec, sDestFileSpec);
            if (refreshMode == enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                FolderDSManager.I.refreshDictationEntry(sDestFileSpec);
        }

        /// <summary>Moves the dictation to a new sound file name or into a folder; a missing one is left alone.</summary>
        internal static void moveDictation(string sDictFileSpec, string sDest)
        {
            Trace.LogEnter("DictContWrapper", "moveDictation", "{0}, {1}", sDictFileSpec, sDest);
            DictFileMan.MoveDictation(sDictFileSpec, sDest);
            DictPropController.RemoveFromCache(sDictFileSpec);
        }

        internal static void deleteDictation(string sDictFileSpec)
        {
            Trace.LogEnter("DictContWrapper", "deleteDictation", "{0}", sDictFileSpec);
            DictFileMan.DeleteDictation(sDictFileSpec);
            DictPropController.RemoveFromCache(sDictFileSpec);
        }

        /// <summary>Clears the read-only flags of the dictation's files; a failure is only logged.</summary>
        internal static void clearReadOnlyDictationFlagSafe(string sDictFileSpec)
        {
            try
            {
                DictFileMan.ClearReadOnlyFlag(sDictFileSpec);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
    }
}
