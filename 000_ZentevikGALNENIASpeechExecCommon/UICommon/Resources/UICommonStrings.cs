/*
 * Gives the common user interface's texts as static properties. Each property looks its key up in
 * the assembly's embedded resources through one shared ResourceManager, under the culture held in
 * Culture.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Resources
{
    /// <summary>
    /// Texts of the common user interface, from UICommonStrings.resx.
    /// </summary>
    public partial class UICommonStrings
    {
        /// <summary>
        /// Made on the first read of ResourceManager and reused for every later lookup.
        /// </summary>
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The base name must equal the embedded resource's full name, namespace included;
                // with a wrong name, the first text read throws MissingManifestResourceException.
                return s_resourceManager ?? (s_resourceManager = new ResourceManager(
                    "Zentevik.GALNENIA.SpeechExec.UICommon.Resources.UICommonStrings", typeof(UICommonStrings).Assembly));
            }
        }

        /// <summary>
        /// Null by default, which makes each lookup use the current thread's UI culture; setting it
        /// fixes the language of every text read afterwards.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each text is looked up anew on every read, so a change of Culture shows at the next
        /// read; a key the resources lack gives null.
        /// </summary>
        public static string TEXT_NEVER { get { return ResourceManager.GetString("TEXT_NEVER", Culture); } }
        public static string TEXT_SECOND { get { return ResourceManager.GetString("TEXT_SECOND", Culture); } }
        /// <summary>
        /// Singular and plural units are separate keys, as are minutes and hours below.
        /// </summary>
        public static string TEXT_SECONDS { get { return ResourceManager.GetString("TEXT_SECONDS", Culture); } }
        public static string TEXT_MINUTE { get { return ResourceManager.GetString("TEXT_MINUTE", Culture); } }
        public static string TEXT_MINUTES { get { return ResourceManager.GetString("TEXT_MINUTES", Culture); } }
        public static string TEXT_HOUR { get { return ResourceManager.GetString("TEXT_HOUR", Culture); } }
        public static string TEXT_HOURS { get { return ResourceManager.GetString("TEXT_HOURS", Culture); } }

        public static string MESSAGE_ERROR_FOOTCONTROL_WIZARD_NOT_SUPPORTED_UNDER_CITRIX_TS
        {
            get { return ResourceManager.GetString("MESSAGE_ERROR_FOOTCONTROL_WIZARD_NOT_SUPPORTED_UNDER_CITRIX_TS", Culture); }
        }

        public static string WARNING_YOU_NEED_ADMIN_PRIVS { get { return ResourceManager.GetString("WARNING_YOU_NEED_ADMIN_PRIVS", Culture); } }
        public static string TEXT_SHOW_DETAILS { get { return ResourceManager.GetString("TEXT_SHOW_DETAILS", Culture); } }
        public static string TEXT_HIDE_DETAILS { get { return ResourceManager.GetString("TEXT_HIDE_DETAILS", Culture); } }
        public static string MESSAGE_ERROR_PASSWORD_EMPTY { get { return ResourceManager.GetString("MESSAGE_ERROR_PASSWORD_EMPTY", Culture); } }
        public static string MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH { get { return ResourceManager.GetString("MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH", Culture); } }
    }
}
