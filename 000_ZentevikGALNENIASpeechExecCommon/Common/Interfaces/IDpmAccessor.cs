using Zentevik.GALNENIA.SpeechExec.Common.Data.DictationFileInfo;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;

namespace Zentevik.GALNENIA.SpeechExec.Common.Interfaces
{
    /// <summary>
    /// Access to the connected pocket device for the program's parts that cannot see the worklist:
    /// its state, its recording format and its dictations.
    /// </summary>
    public interface IDpmAccessor
    {
        event DpmConnectionStatusChangedEventHandler DpmConnectionStatusChanged;

        /// <summary>
        /// A device is connected and ready.
        /// </summary>
        bool IsConnected { get; }
        string DeviceTypeString { get; }
        bool IsQPCapable { get; }
        bool IsRecordingFormatQP { get; }

        void SetRecordingFormatToQP();

        /// <summary>
        /// The dictations on the device long enough for training speech recognition.
        /// </summary>
        DPMFILESDataTable GetSuitableDictationsForDragonTraining();

        /// <summary>
        /// Copies a file of the device's drive to destinationPath.
        /// </summary>
        void DownloadDictationFromDPM(string sourcePath, string destinationPath);
    }
}
