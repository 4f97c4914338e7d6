namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    /// <summary>
    /// A wizard of pages shown by FrmDialogWizard, which drives it with Back, Next and Finish.
    /// The page methods return the title of the page then shown.
    /// </summary>
    public interface IWizardControl
    {
        string ShowNextPage();
        string ShowPreviousPage();

        /// <summary>
        /// Title of the first page.
        /// </summary>
        string FirstPage { get; }
        bool IsFirstPage { get; }
        bool IsLastPage { get; }

        /// <summary>
        /// Whether the page shown needs a choice before Next may be used.
        /// </summary>
        bool IsMandatorySelectionPage { get; }

        /// <summary>
        /// Reads the device and fills the pages; false when the wizard cannot be shown.
        /// </summary>
        bool LoadWizard();

        /// <summary>
        /// Writes the settings chosen on the pages to the device.
        /// </summary>
        enDevConfWizResult UploadDeviceSettings();
    }
}
