using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Resources
{
    /// <summary>
    /// Texts of the player/recorder errors (ErrorStrings.resx), keyed by the enError name.
    /// </summary>
    public static partial class ErrorStrings
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("Zentevik.GALNENIA.SpeechExec.Dictation.Resources.ErrorStrings", typeof(ErrorStrings).Assembly);
                return s_resourceManager;
            }
        }

    }
}
