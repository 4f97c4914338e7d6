using System.Globalization;
using System.Resources;

namespace SpExec.Controls.Wpf.Toolbar
{
    /// <summary>
    /// The captions of the main toolbar's buttons (by MainFunctionality name), from ToolbarStrings.resx.
    /// </summary>
    public partial class ToolbarStrings
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new ResourceManager(
                    "SpExec.Controls.Wpf.Toolbar.ToolbarStrings", typeof(ToolbarStrings).Assembly));
            }
        }

        public static CultureInfo Culture { get; set; }
    }
}
