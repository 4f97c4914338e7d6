/*
 * Gives the shared texts by name, as the error texts do: each property asks the resource manager,
 * made on first use, for its own name in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Common.Resources
{
    /// <summary>
    /// Texts shared by the SpeechExec programs, from CommonStrings.resx.
    /// </summary>
    public static partial class CommonStrings
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(CommonStrings))); }
        }

        /// <summary>
        /// Null means the current UI culture of the calling thread.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// A key missing from the resources reads as null, not as an error.
        /// </summary>
        public static string BOOL_NO => ResourceManager.GetString(nameof(BOOL_NO), Culture);
        public static string BOOL_YES => ResourceManager.GetString(nameof(BOOL_YES), Culture);
        public static string MESSAGE_ERROR_FILE_CANNOT_BE_FOUND => ResourceManager.GetString(nameof(MESSAGE_ERROR_FILE_CANNOT_BE_FOUND), Culture);
        public static string TEXT_HELP => ResourceManager.GetString(nameof(TEXT_HELP), Culture);
    }
}
