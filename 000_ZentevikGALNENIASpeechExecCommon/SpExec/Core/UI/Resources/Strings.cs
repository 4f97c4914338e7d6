using System.Globalization;
using System.Resources;

namespace SpExec.Core.UI.Resources
{
    /// <summary>
    /// Texts shared by the SpeechExec programs, from Strings.resx and WorklistStrings.resx.
    /// </summary>
    public partial class Strings
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new ResourceManager(
                    "SpExec.Core.UI.Resources.Strings", typeof(Strings).Assembly));
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string ERROR_GENERIC_TITLE
        {
            get { return ResourceManager.GetString("ERROR_GENERIC_TITLE", Culture); }
        }

        // WorklistStrings.resx is a resource of its own beside Strings.resx. No class is named after it,
        // so its manifest name is the project's root namespace, its folder and its file name.
        private static ResourceManager s_worklistResourceManager;

        private static ResourceManager WorklistResourceManager
        {
            get
            {
                return s_worklistResourceManager ?? (s_worklistResourceManager = new ResourceManager(
                    "Zentevik.GALNENIA.SpeechExec.SpExec.Core.UI.Resources.WorklistStrings", typeof(Strings).Assembly));
            }
        }

        public static string MESSAGE_CONFIRM_SYSTEM_SHUTDOWN => WorklistResourceManager.GetString(nameof(MESSAGE_CONFIRM_SYSTEM_SHUTDOWN), Culture);

        public static string MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN => WorklistResourceManager.GetString(nameof(MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN), Culture);
    }
}
