/*
 * Builds a fixed table, once per process in the static constructor, that links each toolbar
 * MainFunctionality value to a functionality ID string and the handler that runs it. Callers look
 * entries up backwards, from an ID string to its MainFunctionality key, using the two static query
 * methods. Both lookups scan the whole table linearly, because the dictionary is keyed by the enum
 * and not by the ID. HasFunctionalityBinding is meant to be checked before GetFunctionality, since
 * GetFunctionality throws when no binding carries the given ID.
 */
using Zentevik.GALNENIA.SpeechExec.Common;
using SpExec.Common.Environment;
using SpExec.Functionality.Main;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
	/// <summary>
	/// Maps actual existing functionalities in the application with the functionality
	/// groups that are dealt with by the toolbar
	/// </summary>
	public static class ToolbarFunctionalityBindings
	{
		/// <summary>
		/// Instance of static bindigns between the main functionalities defined in the assemby group
		/// and the actual code that is performs the actions
		/// </summary>
		public static readonly Dictionary<MainFunctionality, FunctionalityBinding> FunctionalityBindings = new Dictionary<MainFunctionality, FunctionalityBinding>();

		/// <summary>
		/// Initialize the static bindings
		/// </summary>
		static ToolbarFunctionalityBindings()
		{
			// Because of clean the queue of dictation state we will not allow it on Dictation Station
			if (ApplicationInfo.I.Role != Role.Dictation)
			{
				// This is the only conditional entry, so on a Dictation role the transcribe ID has
				// no binding at all. For that ID, HasFunctionalityBinding returns false and
				// GetFunctionality throws.
				FunctionalityBindings.Add(MainFunctionality.TransDictationsProcessSelected, new FunctionalityBinding(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE.ID, FunctionalityHandlers.processExistingDictation));
			}

			// Dictionary.Add throws ArgumentException on a repeated MainFunctionality key. Inside
			// a static constructor, that surfaces as a TypeInitializationException on every later
			// use of this class, so each key must appear once.
			FunctionalityBindings.Add(MainFunctionality.TransDictationsExternalSR,						new FunctionalityBinding(FunctionalityID.MNU_FILE_EXTERNAL_SPEECH_RECOGNITION.ID,	FunctionalityHandlers.sendSelectedDictationsToSR));
			FunctionalityBindings.Add(MainFunctionality.SenderSendNow,									new FunctionalityBinding(FunctionalityID.MNU_FILE_RECEIVE_NOW.ID,					FunctionalityHandlers.sendNow));
			FunctionalityBindings.Add(MainFunctionality.SettingsConfigureFootControl,					new FunctionalityBinding(FunctionalityID.MNU_SETT_FOOTCONTROL_SETTINGS.ID,			FunctionalityHandlers.ShowFootControlSettings));
			FunctionalityBindings.Add(MainFunctionality.SpeechMikeConfig,								new FunctionalityBinding(FunctionalityID.MNU_SETT_SPEECHMIKE_SETTINGS.ID,			FunctionalityHandlers.ShowSpeechMikeSettings));
			// The play, stop and pause toolbar key maps to the toggle ID, so one binding covers
			// all three states. The handler decides which action applies.
			FunctionalityBindings.Add(MainFunctionality.TransDictationsPlayStopPauseDictation,			new FunctionalityBinding(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID,			FunctionalityHandlers.hiddenPlaySelectedDictation));
			FunctionalityBindings.Add(MainFunctionality.TransDictationsProperties,						new FunctionalityBinding(FunctionalityID.MNU_EDIT_DICT_PROPERTIES.ID,				FunctionalityHandlers.showDictationPropertiesDialog));
			FunctionalityBindings.Add(MainFunctionality.TransDictationsDelete,							new FunctionalityBinding(FunctionalityID.MNU_EDIT_DELETE_DICT.ID,					FunctionalityHandlers.deleteSelectedDictations));
			FunctionalityBindings.Add(MainFunctionality.TransDictationsRename,							new FunctionalityBinding(FunctionalityID.MNU_EDIT_RENAME_DICT.ID,					FunctionalityHandlers.renameSelectedDictation));
			FunctionalityBindings.Add(MainFunctionality.QueueManagementCopyToFolder,					new FunctionalityBinding(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER.ID,				FunctionalityHandlers.copySelectedDictations));
			FunctionalityBindings.Add(MainFunctionality.QueueManagementMoveToFolder,					new FunctionalityBinding(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER.ID,				FunctionalityHandlers.moveSelectedDictations));
			FunctionalityBindings.Add(MainFunctionality.QueueManagementChangeState,						new FunctionalityBinding(FunctionalityID.MNU_EDIT_CHANGE_STATE.ID,					FunctionalityHandlers.changeSelectedDictationState));
			FunctionalityBindings.Add(MainFunctionality.SettingsGeneral,								new FunctionalityBinding(FunctionalityID.MNU_SETT_GENERAL.ID,						FunctionalityHandlers.showGeneralSettingsDialog));
			// Refreshing the current folder runs the synchronize handler rather than a dedicated
			// refresh handler.
			FunctionalityBindings.Add(MainFunctionality.RefreshCurrentFolder,							new FunctionalityBinding(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER.ID,			FunctionalityHandlers.synchronize));
			FunctionalityBindings.Add(MainFunctionality.HelpContents,									new FunctionalityBinding(FunctionalityID.MNU_HELP_CONTENTS.ID,						FunctionalityHandlers.showHelpContents));
			FunctionalityBindings.Add(MainFunctionality.ImportDictation,								new FunctionalityBinding(FunctionalityID.MNU_FILE_IMPORT_DICT.ID,					FunctionalityHandlers.showImportDictationDialog));

			// WebDrive related stuff
			FunctionalityBindings.Add(MainFunctionality.WebDriveStart,									new FunctionalityBinding(FunctionalityID.FUNC_WEBDRIVE_START.ID,					FunctionalityHandlers.StartWebDrive));
			// The WebDrive bindings are added whatever the application role is, unlike the
			// transcribe binding above.
			FunctionalityBindings.Add(MainFunctionality.WebDriveSettings,								new FunctionalityBinding(FunctionalityID.FUNC_WEBDRIVE_SETTINGS.ID,					FunctionalityHandlers.ShowWebDriveSettings));
			FunctionalityBindings.Add(MainFunctionality.WebDriveGoOnline,								new FunctionalityBinding(FunctionalityID.FUNC_WEBDRIVE_CONNECT.ID,					FunctionalityHandlers.GoOnline));
			FunctionalityBindings.Add(MainFunctionality.WebDriveShowUploadQueue,						new FunctionalityBinding(FunctionalityID.FUNC_WEBDRIVE_UPLOADS.ID,					FunctionalityHandlers.toggleShowUploadQueue));
			// Sending to and recalling from the transcription service are separate keys with
			// separate IDs. Each one resolves back to its own enum value.
			FunctionalityBindings.Add(MainFunctionality.TransDictationsSendForTranscriptionService,		new FunctionalityBinding(FunctionalityID.MNU_EDIT_SEND_FOR_TRANSCRIPTION_SERVICE.ID,FunctionalityHandlers.SendSelectedDictationsForTranscriptionService));
			FunctionalityBindings.Add(MainFunctionality.TransDictationsRecallFromTranscriptionService,	new FunctionalityBinding(FunctionalityID.MNU_EDIT_RECALL_FROM_TRANSCRIPTION_SERVICE.ID,	FunctionalityHandlers.PerformRecallFromTS));

			// SpeechLive related stuff
			FunctionalityBindings.Add(MainFunctionality.TransDictationsSendForVoiceRecognition,			new FunctionalityBinding(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION.ID,				FunctionalityHandlers.SendSelectedDictationsForVoiceRecognition));
			// This key belongs to the WebDrive group of MainFunctionality values, but it is
			// registered here with the SpeechLive bindings because its ID opens SpeechLive.
			FunctionalityBindings.Add(MainFunctionality.WebDriveGoTo,									new FunctionalityBinding(FunctionalityID.FUNC_WEBDRIVE_GO_TO_SPEECHLIVE.ID,			FunctionalityHandlers.ShowGoToSpeechLive));
			FunctionalityBindings.Add(MainFunctionality.DiscoverMore,									new FunctionalityBinding(FunctionalityID.MNU_DISCOVER_MORE_SELIVE.ID,				FunctionalityHandlers.ShowDiscoverMore));
		}

		/// <summary>
		/// Returns true whenever this functionality id has a binding in this implementation
		/// </summary>
		/// <param name="functionalityID">the functionality</param>
		/// <returns>true whenever there is a binding</returns>
		public static bool HasFunctionalityBinding(string functionalityID)
		{
			// Only the method entry and the requested ID are traced; the result is not logged.
			Trace.LogEnter("ToolbarFunctionalityBindings", "HasFunctionalityBinding", "{0}", functionalityID);
			// Counts every binding whose ID equals the argument using ordinal, case-sensitive
			// string equality. The result is true for one or more matches, so a duplicated ID
			// still returns true.
			return (FunctionalityBindings.Where((x) => x.Value.FunctionalityID == functionalityID).Count() > 0);
		}

		/// <summary>
		/// Returns the functionality for a given functionality name
		/// </summary>
		/// <param name="functionalityID">the functionality</param>
		/// <returns>the functionality</returns>
		public static MainFunctionality GetFunctionality(string functionalityID)
		{
			// The trace call runs before the lookup, so a failed lookup still leaves an entry
			// record in the log.
			Trace.LogEnter("ToolbarFunctionalityBindings", "GetFunctionality", "{0}", functionalityID);
			// First throws InvalidOperationException when no binding has this ID. If two bindings
			// shared an ID, the key returned would depend on Dictionary enumeration order, which
			// is unspecified.
			return FunctionalityBindings.Where((x) => x.Value.FunctionalityID == functionalityID).First().Key;
		}
	}
}
