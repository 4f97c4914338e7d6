using System.Globalization;
using System.Resources;

namespace SpExec.Core.UI.Resources
{
    /// <summary>
    /// Texts shared by the SpeechExec programs, from Strings.resx.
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
    }
}
