using System.Drawing;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Properties
{
    /// <summary>
    /// The worklist program's own resources: its icon (a blank placeholder) and, from
    /// AppSpecificResources.resx, the toolbar layout used until the user changes it.
    /// </summary>
    internal static partial class AppSpecificResources
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager
        {
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(AppSpecificResources))); }
        }

        internal static Icon AppIcon => UICommon.Properties.Resources.BlankIcon(32);

        internal static string DefaultToolbarXml => ResourceManager.GetString(nameof(DefaultToolbarXml));
    }
}
