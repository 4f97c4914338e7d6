/*
 * Reads the main window's texts from the MainWindowStrings resources, with the ResourceManager
 * created on first use. Each property looks up the key equal to its own name, in the culture set
 * in Culture or, while that is null, in the current UI culture. A property therefore finds its
 * text only while its name matches an entry of the resource file.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Resources
{
    /// <summary>
    /// Texts of the main window, from MainWindowStrings.resx: the menus (by the functions'
    /// localization IDs, the menus themselves by "&lt;prefix&gt;_TOP"), the panes and the folder
    /// tree's commands.
    /// </summary>
    internal static partial class MainWindowStrings
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager
        {
            // The manager is created on the first read and then reused; the type's full name gives
            // the resource base name and the type's assembly.
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(MainWindowStrings))); }
        }

        /// <summary>
        /// Null until set; with null, ResourceManager looks up the current UI culture, and setting
        /// it makes every property below use that culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>The text of the key, or null when there is none.</summary>
        internal static string GetString(string key)
        {
            // Every property below goes through here, so Culture applies to all of them alike.
            return ResourceManager.GetString(key, Culture);
        }

        /// <summary>
        /// nameof makes the property name the key: renaming a property changes the key looked up,
        /// and the resource entry has to be renamed with it.
        /// </summary>
        internal static string PANE_FOLDERS => GetString(nameof(PANE_FOLDERS));
        internal static string PANE_DEVICES => GetString(nameof(PANE_DEVICES));
        internal static string LOCAL_FOLDERS_TOP_NODE => GetString(nameof(LOCAL_FOLDERS_TOP_NODE));
        internal static string DBCOL_NAME_WL_WEBDRIVE_UPLOAD_STATE => GetString(nameof(DBCOL_NAME_WL_WEBDRIVE_UPLOAD_STATE));
        internal static string TITLE_CREATE_FOLDER => GetString(nameof(TITLE_CREATE_FOLDER));
        internal static string TITLE_RENAME_FOLDER => GetString(nameof(TITLE_RENAME_FOLDER));
        internal static string TITLE_DELETE_FOLDER => GetString(nameof(TITLE_DELETE_FOLDER));
        internal static string TITLE_FOLDER_PROPERTIES => GetString(nameof(TITLE_FOLDER_PROPERTIES));
        internal static string LABEL_FOLDER_NAME => GetString(nameof(LABEL_FOLDER_NAME));
        internal static string MESSAGE_INVALID_FOLDER_NAME => GetString(nameof(MESSAGE_INVALID_FOLDER_NAME));
        internal static string MESSAGE_CONFIRM_DELETE_FOLDER => GetString(nameof(MESSAGE_CONFIRM_DELETE_FOLDER));
        internal static string LABEL_NAME => GetString(nameof(LABEL_NAME));
        internal static string LABEL_PATH => GetString(nameof(LABEL_PATH));
        internal static string LABEL_NUMBER_OF_DICTATIONS => GetString(nameof(LABEL_NUMBER_OF_DICTATIONS));
        internal static string CHECK_SHOW_SUBFOLDER_CONTENTS => GetString(nameof(CHECK_SHOW_SUBFOLDER_CONTENTS));
    }
}
