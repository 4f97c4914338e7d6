namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Resources of the wizard from Resources.resx: the lists of the sleep mode and power-off
    /// combo boxes, as DSDomainCombo XML.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager
        {
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly)); }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Times in seconds.
        /// </summary>
        internal static string SleepModeValues
        {
            get { return ResourceManager.GetString("SleepModeValues", Culture); }
        }

        /// <summary>
        /// Times in minutes.
        /// </summary>
        internal static string PowerOffModeValues
        {
            get { return ResourceManager.GetString("PowerOffModeValues", Culture); }
        }
    }
}
