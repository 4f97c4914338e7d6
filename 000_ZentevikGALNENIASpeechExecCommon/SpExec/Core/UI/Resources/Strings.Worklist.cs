using System.Resources;

namespace SpExec.Core.UI.Resources
{
    /// <summary>
    /// The worklist's shared texts, from WorklistStrings.resx (a resource of its own beside
    /// Strings.resx, which another part owns; named after its folder, as no class shares its name).
    /// </summary>
    public partial class Strings
    {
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
