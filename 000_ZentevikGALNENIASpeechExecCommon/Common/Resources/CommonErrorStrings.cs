/*
 * Gives the shared error texts by name: each property looks up its own name in the resource
 * manager, in the culture set in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Common.Resources
{
    /// <summary>
    /// Error texts shared by the SpeechExec programs, from CommonErrorStrings.resx.
    /// </summary>
    public static partial class CommonErrorStrings
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            // The manager is made on the first read and then kept for every later lookup.
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(CommonErrorStrings))); }
        }

        /// <summary>
        /// While null, each lookup uses the calling thread's current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// nameof keeps the resource key equal to the property name.
        /// </summary>
        public static string ERROR_ACCESS_TO_THE_PATH_DENIED => ResourceManager.GetString(nameof(ERROR_ACCESS_TO_THE_PATH_DENIED), Culture);
        public static string ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST => ResourceManager.GetString(nameof(ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST), Culture);
        public static string ERROR_SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST => ResourceManager.GetString(nameof(ERROR_SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST), Culture);
        public static string SPX_E_NOT_INITIALIZED => ResourceManager.GetString(nameof(SPX_E_NOT_INITIALIZED), Culture);
    }
}
