/*
 * Defines a fixed set of identifiers for the application's functions, each held in a static
 * readonly field and built once when the class is first used. Each identifier keeps two strings:
 * the base name it was created with, and a unique ID made of that name plus a fresh GUID, so
 * Equals and GetHashCode tell apart even two entries built from the same name. Two subclasses
 * attach an enFunctionalityType and a signed step value to audio-related entries, recording the
 * type through the protected setType. Callers compare entries with Equals or use them as hash
 * keys, and read LocalizationID for the plain base name.
 */
using System;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// Identifier for a major function of the app neither standard nor key-combination
    /// </summary>
    internal class FunctionalityID
    {
        #region Enumeration of the declared IDs --------------------------------------
        /// <summary>
        /// Built from the same base string as MNU_FILE_RECEIVE_NOW, so the two share a
        /// LocalizationID, but each construction appends its own GUID, so their IDs differ and
        /// Equals treats them as separate functionalities.
        /// </summary>
        internal static readonly FunctionalityID ICON_FILE_SEND_RECEIVE_NOW = new FunctionalityID("MNU_FILE_RECEIVE_NOW");
        /// <summary>
        /// Entries built with the plain constructor never call setType, so their FunctionType is
        /// the enum's default value, and isStandardType reports whether that default is Standard.
        /// </summary>
        internal static readonly FunctionalityID MNU_FILE_CREATE_DICTATION = new FunctionalityID("MNU_FILE_CREATE_DICTATION");
        internal static readonly FunctionalityID MNU_FILE_CREATE_DICTATION_WITH_SR = new FunctionalityID("MNU_FILE_CREATE_DICTATION_WITH_SR");
        internal static readonly FunctionalityID MNU_SR_TRAIN_USER = new FunctionalityID("MNU_SR_TRAIN_USER");
        internal static readonly FunctionalityID MNU_SR_SETTINGS = new FunctionalityID("MNU_SR_SETTINGS");
        internal static readonly FunctionalityID MNU_FILE_CREATE_SEQUENCED_DICTATION = new FunctionalityID("MNU_FILE_CREATE_SEQUENCED_DICTATION");
        
        internal static readonly FunctionalityID MNU_FILE_AUTHOR_DICTATE = new FunctionalityID("MNU_FILE_AUTHOR_DICTATE");
        internal static readonly FunctionalityID MNU_FILE_TRANS_TRANSCRIBE = new FunctionalityID("MNU_FILE_TRANS_TRANSCRIBE");
        internal static readonly FunctionalityID MNU_FILE_RECEIVE_NOW = new FunctionalityID("MNU_FILE_RECEIVE_NOW");
        
        internal static readonly FunctionalityID MNU_FILE_ENCRYPT_SELECTED = new FunctionalityID("MNU_FILE_ENCRYPT_SELECTED");
        internal static readonly FunctionalityID MNU_FILE_DECRYPT_SELECTED = new FunctionalityID("MNU_FILE_DECRYPT_SELECTED");
        internal static readonly FunctionalityID MNU_FILE_SEND_EMAIL = new FunctionalityID("MNU_FILE_SEND_EMAIL");
        internal static readonly FunctionalityID MNU_FILE_UPLOAD_FTP = new FunctionalityID("MNU_FILE_UPLOAD_FTP");

        internal static readonly FunctionalityID MNU_FILE_EXTERNAL_SPEECH_RECOGNITION = new FunctionalityID("MNU_FILE_EXTERNAL_SPEECH_RECOGNITION");
        
        internal static readonly FunctionalityID MNU_FILE_PLAY_STOP_DICT_TOGGLE = new FunctionalityID("MNU_FILE_PLAY_STOP_DICT_TOGGLE");
        internal static readonly FunctionalityID MNU_FILE_PLAY_SPEC_INSTR = new FunctionalityID("MNU_FILE_PLAY_SPEC_INSTR");
        internal static readonly FunctionalityID MNU_FILE_CONVERT = new FunctionalityID("MNU_FILE_CONVERT");
        internal static readonly FunctionalityID MNU_FILE_IMPORT_DICT = new FunctionalityID("MNU_FILE_IMPORT_DICT");
        internal static readonly FunctionalityID MNU_FILE_MOVE_FROM_LOCALWORK = new FunctionalityID("MNU_FILE_MOVE_FROM_LOCALWORK");
        internal static readonly FunctionalityID MNU_FILE_START_DPM_DOWNLOAD = new FunctionalityID("MNU_FILE_START_DPM_DOWNLOAD");
        internal static readonly FunctionalityID MNU_FILE_MINIMIZE_APP = new FunctionalityID("MNU_FILE_MINIMIZE_APP");
        internal static readonly FunctionalityID MNU_FILE_EXIT_APP = new FunctionalityID("MNU_FILE_EXIT_APP");

        
        internal static readonly FunctionalityID MNU_EDIT_DELETE_DICT = new FunctionalityID("MNU_EDIT_DELETE_DICT");
        internal static readonly FunctionalityID MNU_EDIT_RENAME_DICT = new FunctionalityID("MNU_EDIT_RENAME_DICT");
        internal static readonly FunctionalityID MNU_EDIT_CUT = new FunctionalityID("MNU_EDIT_CUT");
        internal static readonly FunctionalityID MNU_EDIT_COPY = new FunctionalityID("MNU_EDIT_COPY");
        internal static readonly FunctionalityID MNU_EDIT_PASTE = new FunctionalityID("MNU_EDIT_PASTE");
        internal static readonly FunctionalityID MNU_EDIT_SELECT_ALL = new FunctionalityID("MNU_EDIT_SELECT_ALL");
        internal static readonly FunctionalityID MNU_EDIT_TAKE_OVER_DICTATION = new FunctionalityID("MNU_EDIT_TAKE_OVER_DICTATION");
        internal static readonly FunctionalityID MNU_EDIT_COPY_TO_FOLDER = new FunctionalityID("MNU_EDIT_COPY_TO_FOLDER");
        internal static readonly FunctionalityID MNU_EDIT_MOVE_TO_FOLDER = new FunctionalityID("MNU_EDIT_MOVE_TO_FOLDER");
        internal static readonly FunctionalityID MNU_EDIT_CHANGE_STATE = new FunctionalityID("MNU_EDIT_CHANGE_STATE");
        internal static readonly FunctionalityID MNU_EDIT_DICT_PROPERTIES = new FunctionalityID("MNU_EDIT_DICT_PROPERTIES");

        internal static readonly FunctionalityID MNU_EDIT_SEND_FOR_TRANSCRIPTION_SERVICE = new FunctionalityID("MNU_EDIT_SEND_FOR_TRANSCRIPTION_SERVICE");
        internal static readonly FunctionalityID MNU_EDIT_RECALL_FROM_TRANSCRIPTION_SERVICE = new FunctionalityID("MNU_EDIT_RECALL_FROM_TRANSCRIPTION_SERVICE");

        internal static readonly FunctionalityID MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION = new FunctionalityID("MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION");
        internal static readonly FunctionalityID MNU_EDIT_SHOW_DELIVERY_INFO = new FunctionalityID("MNU_EDIT_SHOW_DELIVERY_INFO");

        internal static readonly FunctionalityID MNU_FOLDER_CREATE_SUB_FOLDER = new FunctionalityID("MNU_FOLDER_CREATE_SUB_FOLDER");
        internal static readonly FunctionalityID MNU_FOLDER_REMOVE_FROM_TREE = new FunctionalityID("MNU_FOLDER_REMOVE_FROM_TREE");
        internal static readonly FunctionalityID MNU_FOLDER_DELETE = new FunctionalityID("MNU_FOLDER_DELETE");
        internal static readonly FunctionalityID MNU_FOLDER_RENAME = new FunctionalityID("MNU_FOLDER_RENAME");
        internal static readonly FunctionalityID MNU_FOLDER_PROPERTIES = new FunctionalityID("MNU_FOLDER_PROPERTIES");
        internal static readonly FunctionalityID MNU_TREE_FOLDER_PROPERTIES = new FunctionalityID("MNU_TREE_FOLDER_PROPERTIES");
        internal static readonly FunctionalityID MNU_TREE_REMOVE_FOLDER_FROM_TREE = new FunctionalityID("MNU_TREE_REMOVE_FOLDER_FROM_TREE");
        internal static readonly FunctionalityID MNU_FOLDER_BACKUP_ENTIRE_WEBDRIVEFOLDER = new FunctionalityID("MNU_FOLDER_BACKUP_ENTIRE_WEBDRIVEFOLDER");
        
        internal static readonly FunctionalityID MNU_DPM_CONFIG = new FunctionalityID("MNU_DPM_CONFIG");
        internal static readonly FunctionalityID MNU_DPM_WIZARD = new FunctionalityID("MNU_DPM_WIZARD");
        internal static readonly FunctionalityID MNU_DPM_UPLOAD_SETT_TO_DEVICE = new FunctionalityID("MNU_DPM_UPLOAD_SETT_TO_DEVICE");
        internal static readonly FunctionalityID MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE = new FunctionalityID("MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE");
        internal static readonly FunctionalityID MNU_DPM_EXPORT_DPM_SETTINGS = new FunctionalityID("MNU_DPM_EXPORT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_DPM_IMPORT_DPM_SETTINGS = new FunctionalityID("MNU_DPM_IMPORT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_TREE_DPM_FOLDER_PROPERTIES = new FunctionalityID("MNU_TREE_DPM_FOLDER_PROPERTIES");
        
        internal static readonly FunctionalityID MNU_SETT_GENERAL = new FunctionalityID("MNU_SETT_GENERAL");
        internal static readonly FunctionalityID MNU_SETT_OS_AUDIO_PROPERTIES = new FunctionalityID("MNU_SETT_OS_AUDIO_PROPERTIES");
        
        internal static readonly FunctionalityID MNU_SETT_FOOTCONTROL_SETTINGS = new FunctionalityID("MNU_SETT_FOOTCONTROL_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_DPM_SETTINGS = new FunctionalityID("MNU_SETT_DPM_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_SPEECHMIKE_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHMIKE_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_FOLDER_SETTINGS = new FunctionalityID("MNU_SETT_FOLDER_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_SPEECHAIR_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHAIR_SETTINGS");
        internal static readonly FunctionalityID MNU_SETT_SPEECHONE_DEVICE_SETTINGS = new FunctionalityID("MNU_SETT_SPEECHONE_DEVICE_SETTINGS");
        
        internal static readonly FunctionalityID MNU_VIEW_CAROUSEL = new FunctionalityID("MNU_VIEW_CAROUSEL");
        internal static readonly FunctionalityID MNU_VIEW_TOOLBAR = new FunctionalityID("MNU_VIEW_TOOLBAR");
        internal static readonly FunctionalityID MNU_VIEW_STATUSBAR = new FunctionalityID("MNU_VIEW_STATUSBAR");
        internal static readonly FunctionalityID MNU_VIEW_TREE = new FunctionalityID("MNU_VIEW_TREE");
        internal static readonly FunctionalityID MNU_VIEW_UPLOAD_QUEUE = new FunctionalityID("MNU_VIEW_UPLOAD_QUEUE");
        internal static readonly FunctionalityID MNU_VIEW_GRIDLINES = new FunctionalityID("MNU_VIEW_GRIDLINES");
        internal static readonly FunctionalityID MNU_VIEW_RESET_UI = new FunctionalityID("MNU_VIEW_RESET_UI");
        internal static readonly FunctionalityID MNU_VIEW_REFRESH_ACTUAL_FOLDER = new FunctionalityID("MNU_VIEW_REFRESH_ACTUAL_FOLDER");
        internal static readonly FunctionalityID MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE = new FunctionalityID("MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE");
        internal static readonly FunctionalityID MNU_VIEW_FILTERED_VIEW = new FunctionalityID("MNU_VIEW_FILTERED_VIEW");
        internal static readonly FunctionalityID MNU_VIEW_EDIT_FILTER = new FunctionalityID("MNU_VIEW_EDIT_FILTER");
        internal static readonly FunctionalityID MNU_VIEW_SEARCH = new FunctionalityID("MNU_VIEW_SEARCH");
        internal static readonly FunctionalityID MNU_VIEW_SORT_TOP = new FunctionalityID("MNU_VIEW_SORT_TOP");
        internal static readonly FunctionalityID MNU_VIEW_COLUMNS_DIALOG = new FunctionalityID("MNU_VIEW_COLUMNS_DIALOG");
        

        internal static readonly FunctionalityID HOTKEY_SHOW_DICT_PROPERTIES = new FunctionalityID("HOTKEY_SHOW_DICT_PROPERTIES");


        
        internal static readonly FunctionalityID MNU_HELP_CONTENTS = new FunctionalityID("MNU_HELP_CONTENTS");
        internal static readonly FunctionalityID MNU_HELP_ABOUT = new FunctionalityID("MNU_HELP_ABOUT");
        internal static readonly FunctionalityID MNU_HELP_LICENSING = new FunctionalityID("MNU_HELP_LICENSING");
        internal static readonly FunctionalityID MNU_HELP_PRIVACY = new FunctionalityID("MNU_HELP_PRIVACY");
        internal static readonly FunctionalityID MNU_HELP_SYSTEM_CHECK = new FunctionalityID("MNU_HELP_SYSTEM_CHECK");
        internal static readonly FunctionalityID MNU_HELP_LEGAL_INFO = new FunctionalityID("MNU_HELP_LEGAL_INFO");
        internal static readonly FunctionalityID MNU_TREE_CREATE_TOP_FOLDER = new FunctionalityID("MNU_TREE_CREATE_TOP_FOLDER");
        internal static readonly FunctionalityID MNU_DISCOVER_MORE_SELIVE = new FunctionalityID("MNU_DISCOVER_MORE_SELIVE");
        /// <summary>
        /// The FUNC_ prefix lives only in the string; nothing in this class treats FUNC_, MNU_ or
        /// PR_ entries differently because of it.
        /// </summary>
        internal static readonly FunctionalityID FUNC_DPM_AUTO_DOWNLOAD = new FunctionalityID("FUNC_DPM_AUTO_DOWNLOAD");
        internal static readonly FunctionalityID FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS = new FunctionalityID("FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS");

        internal static readonly FunctionalityID FUNC_WEBDRIVE_START = new FunctionalityID("FUNC_WEBDRIVE_START");
        internal static readonly FunctionalityID FUNC_WEBDRIVE_SETTINGS = new FunctionalityID("FUNC_WEBDRIVE_SETTINGS");
        internal static readonly FunctionalityID FUNC_WEBDRIVE_CONNECT = new FunctionalityID("FUNC_WEBDRIVE_CONNECT");
        internal static readonly FunctionalityID FUNC_WEBDRIVE_UPLOADS = new FunctionalityID("FUNC_WEBDRIVE_UPLOADS");
        internal static readonly FunctionalityID FUNC_WEBDRIVE_GO_TO_SPEECHLIVE = new FunctionalityID("FUNC_WEBDRIVE_GO_TO_SPEECHLIVE");
        internal static readonly FunctionalityID FUNC_START_NEXT_TRANSCRIPTION = new FunctionalityID("FUNC_START_NEXT_TRANSCRIPTION");
                
        internal static readonly FunctionalityID FUNC_SHOW_F1_HELP = new FunctionalityID("FUNC_SHOW_F1_HELP");
        internal static readonly FunctionalityID FUNC_REFRESH_BY_HOTKEY = new FunctionalityID("FUNC_REFRESH_BY_HOTKEY");

        /// <summary>
        /// These are separate objects from MNU_EDIT_CUT, MNU_EDIT_COPY and MNU_EDIT_PASTE with
        /// different base strings, so Equals never matches a hotkey entry with its menu
        /// counterpart.
        /// </summary>
        internal static readonly FunctionalityID FUNC_CUT_BY_HOTKEY = new FunctionalityID("FUNC_CUT_BY_HOTKEY");
        internal static readonly FunctionalityID FUNC_COPY_BY_HOTKEY = new FunctionalityID("FUNC_COPY_BY_HOTKEY");
        internal static readonly FunctionalityID FUNC_PASTE_BY_HOTKEY = new FunctionalityID("FUNC_PASTE_BY_HOTKEY");

        /// <summary>
        /// These are AudioFeatureHotkeyableFunctionalityID instances carrying a type and a signed
        /// step: FUNC_VOLUME_UP has Volume with ChangeBy 5, and FUNC_VOLUME_DOWN the same type with
        /// -5, so each pair differs only by sign.
        /// </summary>
        internal static readonly FunctionalityID FUNC_VOLUME_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_VOLUME_UP", enFunctionalityType.Volume, 5);
        internal static readonly FunctionalityID FUNC_VOLUME_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_VOLUME_DOWN", enFunctionalityType.Volume, -5);

        internal static readonly FunctionalityID FUNC_SPEED_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_SPEED_UP", enFunctionalityType.Speed, 5);
        internal static readonly FunctionalityID FUNC_SPEED_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_SPEED_DOWN", enFunctionalityType.Speed, -5);

        internal static readonly FunctionalityID FUNC_TONE_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_TONE_UP", enFunctionalityType.Tone, 5);
        internal static readonly FunctionalityID FUNC_TONE_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_TONE_DOWN", enFunctionalityType.Tone, -5);

        internal static readonly FunctionalityID FUNC_RECORDING_VOLUME_UP = new AudioFeatureHotkeyableFunctionalityID("FUNC_RECORDING_VOLUME_UP", enFunctionalityType.RecordingVolume, 5);
        internal static readonly FunctionalityID FUNC_RECORDING_VOLUME_DOWN = new AudioFeatureHotkeyableFunctionalityID("FUNC_RECORDING_VOLUME_DOWN", enFunctionalityType.RecordingVolume, -5);
        
        /// <summary>
        /// Each adaptive-playback entry gets type AdaptivePlayback and its trailing number as
        /// ChangeBy, so PR_FUNC_ADAPT_PB3 holds 3; the fields are declared as the base type, so
        /// reaching ChangeBy needs a cast.
        /// </summary>
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB1 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB1", 1);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB2 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB2", 2);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB3 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB3", 3);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB4 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB4", 4);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB5 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB5", 5);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB6 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB6", 6);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB7 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB7", 7);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB8 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB8", 8);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB9 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB9", 9);
        internal static readonly FunctionalityID PR_FUNC_ADAPT_PB10 = new AdaptivePlaybackHotkeyableFunctionalityID("PR_FUNC_ADAPT_PB10", 10);

        /// <summary>
        /// From here on the entries are plain FunctionalityID objects again, with no ChangeBy and
        /// no type set.
        /// </summary>
        internal static readonly FunctionalityID PR_INS_OVRWRITE_TOGGLE = new FunctionalityID("PR_INS_OVRWRITE_TOGGLE");
        
        internal static readonly FunctionalityID PR_STOP = new FunctionalityID("PR_STOP");
        internal static readonly FunctionalityID PR_PLAY = new FunctionalityID("PR_PLAY");
        internal static readonly FunctionalityID PR_FFWD = new FunctionalityID("PR_FFWD");
        internal static readonly FunctionalityID PR_REW = new FunctionalityID("PR_REW");
        internal static readonly FunctionalityID PR_REC_STOP_DICT_TOGGLE = new FunctionalityID("PR_REC_STOP_DICT_TOGGLE");
        internal static readonly FunctionalityID PR_REC_STOP_SPEC_INSTR_TOGGLE = new FunctionalityID("PR_REC_STOP_SPEC_INSTR_TOGGLE");
        internal static readonly FunctionalityID PR_REC_STOP_SPOKEN_INSTR_TOGGLE = new FunctionalityID("PR_REC_STOP_SPOKEN_INSTR_TOGGLE");
        internal static readonly FunctionalityID PR_GOTO_PREV_SPOKEN_INSTR = new FunctionalityID("PR_GOTO_PREV_SPOKEN_INSTR");
        internal static readonly FunctionalityID PR_GOTO_NEXT_SPOKEN_INSTR = new FunctionalityID("PR_GOTO_NEXT_SPOKEN_INSTR");

        internal static readonly FunctionalityID PR_FINISH = new FunctionalityID("PR_FINISH");
        internal static readonly FunctionalityID PR_SUSPEND = new FunctionalityID("PR_SUSPEND");
        internal static readonly FunctionalityID PR_CANCEL = new FunctionalityID("PR_CANCEL");
        internal static readonly FunctionalityID PR_START_NEW_SEQUENCE = new FunctionalityID("PR_START_NEW_SEQUENCE");
        /// <summary>
        /// The field name and base string differ here: LocalizationID is PR_CREATE_INDEX_MARKER,
        /// and ID begins with that string, not with the field name.
        /// </summary>
        internal static readonly FunctionalityID PR_CREATE_NEW_INDEX_MARKER = new FunctionalityID("PR_CREATE_INDEX_MARKER");

        internal static readonly FunctionalityID PR_GOTO_BEGINNING_OF_DICTATION = new FunctionalityID("PR_GOTO_BEGINNING_OF_DICTATION");
        internal static readonly FunctionalityID PR_GOTO_END_OF_DICTATION = new FunctionalityID("PR_GOTO_END_OF_DICTATION");

        internal static readonly FunctionalityID PR_MARK_BEGINNING_OF_SELECTION = new FunctionalityID("PR_MARK_BEGINNING_OF_SELECTION");
        internal static readonly FunctionalityID PR_MARK_END_OF_SELECTION = new FunctionalityID("PR_MARK_END_OF_SELECTION");
        internal static readonly FunctionalityID PR_DELETE_MARKED_SELECTION = new FunctionalityID("PR_DELETE_MARKED_SELECTION");
        internal static readonly FunctionalityID PR_UNDO_IN_RECORDER = new FunctionalityID("PR_UNDO_IN_RECORDER");
        internal static readonly FunctionalityID PR_UNDO_MARKED_SELECTION = new FunctionalityID("PR_UNDO_MARKED_SELECTION");
        #endregion //Enumeration of the declared IDs

        #region Instance variables -----------------------------------------------------
        /// <summary>
        /// Key that Equals and GetHashCode rely on; it is never null, because C# string
        /// concatenation treats a null base as empty.
        /// </summary>
        private string m_ID;
        /// <summary>
        /// Base string exactly as passed, with no suffix; unlike m_ID it can be shared by several
        /// instances and is the same in every run.
        /// </summary>
        private string m_LocalizationID;
        /// <summary>
        /// Changed only through setType, which only derived constructors call.
        /// </summary>
        private enFunctionalityType m_Type;
        #endregion //Instance variables


        #region Constructors -----------------------------------------------------
        /// <summary>
        /// Keeps idBase as LocalizationID and derives ID from it: with bAddGuid true the suffix is
        /// an underscore plus a GUID in format N (32 hex digits, no hyphens), so MNU_EDIT_CUT
        /// becomes MNU_EDIT_CUT_ followed by those digits; with false, ID equals idBase, and two
        /// such instances with the same base compare equal.
        /// </summary>
        internal FunctionalityID(string idBase, bool bAddGuid)
        {
            m_LocalizationID = idBase;
            // Guid.NewGuid runs at construction, so every static entry gets a new ID each time the
            // program starts; an ID saved in one run will not match the entries of the next, while
            // LocalizationID will.
            m_ID = idBase + (bAddGuid ? "_" + Guid.NewGuid().ToString("N") : "");
        }
        /// <summary>
        /// Every declared entry above goes through this overload, directly or via the subclasses,
        /// so all of them carry a GUID suffix.
        /// </summary>
        internal FunctionalityID(string idBase) : this(idBase, true)
        {
        }
        internal FunctionalityID() : this("")
        { 
        }
        #endregion //Constructors
        #region Interface methods ------------------------------------------------------
        /// <summary>
        /// Fixed at construction, so the hash code taken from it does not change while an instance
        /// sits in a hash-based collection.
        /// </summary>
        internal string ID
        {
            get { return m_ID; }
        }
        internal string LocalizationID
        {
            get { return m_LocalizationID; }
        }
        /// <summary>
        /// The base returns the stored m_Type; AudioFeatureHotkeyableFunctionalityID sets it in its
        /// constructor.
        /// </summary>
        internal virtual enFunctionalityType FunctionType
        {
            get { return m_Type; }
        }
        protected void setType(enFunctionalityType type)
        {
            m_Type = type;
        }
        /// <summary>
        /// Reads the m_Type field directly, not the virtual FunctionType property, so an override
        /// of FunctionType does not change the answer; a null funcID throws NullReferenceException.
        /// </summary>
        internal static bool isStandardType(FunctionalityID funcID)
        {
            return funcID.m_Type == enFunctionalityType.Standard;
        }
        #endregion // Interface methods

        #region Overrides ----------------------------------------------------
        /// <summary>
        /// Equality is by full ID alone, not by reference or LocalizationID; with GUID suffixes,
        /// two distinct entries never match even when built from the same base string.
        /// </summary>
        public override bool Equals(object obj)
        {
            FunctionalityID other = obj as FunctionalityID;
            // The as-cast yields null for a null or non-FunctionalityID argument, so the result is
            // false instead of an exception.
            return other != null && m_ID == other.m_ID;
        }
        /// <summary>
        /// Hashes the same m_ID that Equals compares, so equal instances always hash alike, as
        /// hash-based collections require.
        /// </summary>
        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }
        /// <summary>
        /// Returns the full ID with its GUID suffix, not the LocalizationID.
        /// </summary>
        public override string ToString()
        {
            return ID;
        }
        #endregion // Overrides
    }
    /// <summary>
    /// Hotkeyable audio feature IDs used for the specialized audio player
    /// </summary>
    internal class AdaptivePlaybackHotkeyableFunctionalityID : AudioFeatureHotkeyableFunctionalityID
    {
        #region Constructors -----------------------------------------------------
        /// <summary>
        /// Passes AdaptivePlayback as the type and iAdaptivePBSeconds as the step to the base
        /// constructor, so PR_FUNC_ADAPT_PB4 ends with type AdaptivePlayback and ChangeBy 4.
        /// </summary>
        internal AdaptivePlaybackHotkeyableFunctionalityID(string idBase, int iAdaptivePBSeconds) : base(idBase, enFunctionalityType.AdaptivePlayback, iAdaptivePBSeconds)
        {
            setType(enFunctionalityType.AdaptivePlayback);
        }
        #endregion //Constructors
    }
    /// <summary>
    /// Hotkeyable audio feature IDs used for the specialized audio player
    /// </summary>
    internal class AudioFeatureHotkeyableFunctionalityID : FunctionalityID
    {
        #region Instance variables -----------------------------------------------------
        /// <summary>
        /// The initializer runs before any constructor body, but the constructor then overwrites it
        /// through ChangeBy, so each instance ends with the value passed in.
        /// </summary>
        protected int m_iChangeBy = 5;
        #endregion //Instance variables
        #region Constructors -----------------------------------------------------
        /// <summary>
        /// Calls the one-argument base constructor, so the ID gets a GUID suffix; the step may be
        /// negative, as the DOWN entries pass -5.
        /// </summary>
        internal AudioFeatureHotkeyableFunctionalityID(string idBase, enFunctionalityType type, int iChangeBy) : base(idBase)
        {
            setType(type);
            // Goes through the virtual setter rather than the field, so a subclass overriding
            // ChangeBy would have its setter run during construction.
            ChangeBy = iChangeBy;
        }
        #endregion //Constructors

        #region Interface methods ------------------------------------------------------
        /// <summary>
        /// The instances live in static readonly fields, but readonly only fixes the reference:
        /// assigning ChangeBy on FUNC_VOLUME_UP changes the step every other user of that entry
        /// sees.
        /// </summary>
        internal virtual int ChangeBy
        {
            get { return m_iChangeBy; }
            set { m_iChangeBy = value;}
        }
        #endregion // Interface methods
    }
}
