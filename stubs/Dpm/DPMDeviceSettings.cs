// Stand-in for the device control's settings object (the coclass DPMDeviceSettings, which the
// interop assembly PIA.DpmCtrlLib does not contain): it holds every setting of a pocket device.
using System;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// The settings of one pocket device, or of the program's default settings, that the device
    /// control hands out and takes back. Keywords: KeywordUsageCount usages (e.g. "Author"), each
    /// with up to KeywordContentCount values.
    /// </summary>
    public partial class DPMDeviceSettings : IDPMDeviceSettings
    {
        private string[] m_keywordUsages = new string[5];
        private string[,] m_keywordContents = new string[5, 10];

        public string FileNamePrefixString { get; set; }
        public dpmFilenamePrefixType FileNamePrefixType { get; set; }
        public int FileCounter { get; set; }
        public bool DLSButtonEnabled { get; set; }
        public dpmDateTimeFormat DateTimeFormat { get; set; }
        public bool DeviceBeep { get; set; }
        public dpmCompressionMode RecordingMode { get; set; }
        public bool VoiceActivation { get; set; }
        public bool ProtectDevice { get; set; }
        public string MACAddress { get; }
        public string FirmwareVersion { get; }
        public dpmAppearance Appearance { get; set; }
        public int DownloadMode { get; set; }
        public int DownloadFilter { get; set; }
        public string Keyword1String { get; set; }
        public bool DeleteFilesAfterDownload { get; set; }
        public dpmMicrophoneSensitivity MicrophoneSensitivity { get; set; }
        public dpmFileCounterSource FileCounterSource { get; set; }
        public dpmRequiredInputType RequiredInputType { get; set; }
        public dpmTotalTimeType TotalTimeType { get; set; }
        public int UserStringCount { get; set; }
        public bool DELButtonEnabled { get; set; }
        public bool InsertButtonEnabled { get; set; }
        public bool EOLButtonEnabled { get; set; }
        public bool LinkKeywords { get; set; }
        public bool ScanKeywordsFromBarcode { get; set; }
        public dpmBarcodeScanButton BarcodeScanButton { get; set; }
        public bool OneFile { get; set; }
        public bool RecordNotify { get; set; }
        public int DisplayKeywords { get; set; }
        public dpmOS OS { get; set; }
        public dpmBarcodeMode BarcodeMode { get; set; }
        public dpmFunSettings FunctionKey { get; set; }
        public bool NoiseReduction { get; set; }
        public dpmFourPosSwitch FourPosSwitch { get; set; }
        public bool RecordLevelInd { get; set; }
        public bool ProhibitFileAlteration { get; set; }
        public bool ProMode { get; set; }
        public bool PCMEnabled { get; set; }
        public bool AppendMode { get; set; }
        public int LockTime { get; set; }
        public bool EnableUSBAudio { get; set; }
        public bool USBHighPowerMode { get; set; }
        public dpmLowerArea LowerArea { get; set; }
        public bool CueReviewSound { get; set; }
        public bool MassStorageWriteProtection { get; set; }
        public int SliderJumpBackTime { get; set; }
        public bool ObligatoryKeywordSelection { get; set; }
        public dpmEditMode EditMode { get; set; }
        public dpmFootpedalMode FootpedalMode { get; set; }
        public dpmBacklight Backlight { get; set; }
        public bool PlusButtonEnabled { get; set; }
        public bool MinusButtonEnabled { get; set; }
        public bool IsAuthorPinListUsed { get; set; }
        public dpmRecordingProfile ActiveRecordingProfile { get; set; }

        public int KeywordUsageCount { get { return m_keywordUsages.Length; } }
        public int KeywordContentCount { get { return m_keywordContents.GetLength(1); } }

        public string this[int index]
        {
            get { return m_keywordUsages[index]; }
            set { m_keywordUsages[index] = value; }
        }

        public string get_KeywordContentString(int indexUsage, int indexContent)
        {
            return m_keywordContents[indexUsage, indexContent];
        }

        public void set_KeywordContentString(int indexUsage, int indexContent, string pVal)
        {
            m_keywordContents[indexUsage, indexContent] = pVal;
        }

        /// <summary>
        /// A copy that shares nothing with this object.
        /// </summary>
        public void Clone(ref IDPMDeviceSettings ppNewCopy)
        {
            DPMDeviceSettings copy = (DPMDeviceSettings)MemberwiseClone();
            copy.m_keywordUsages = (string[])m_keywordUsages.Clone();
            copy.m_keywordContents = (string[,])m_keywordContents.Clone();
            ppNewCopy = copy;
        }

        /// <summary>
        /// Every per-keyword and smart-button accessor in this stub throws NotImplementedException.
        /// The device control's own settings object stores these values like its other settings.
        /// </summary>
        public bool get_KeywordBarcodeScan(int index) { throw new NotImplementedException(); }
        public void set_KeywordBarcodeScan(int index, bool pVal) { throw new NotImplementedException(); }
        public bool get_KeywordMandatory(int index) { throw new NotImplementedException(); }
        public void set_KeywordMandatory(int index, bool pVal) { throw new NotImplementedException(); }
        public bool get_KeywordVoiceCommand(int index) { throw new NotImplementedException(); }
        public void set_KeywordVoiceCommand(int index, bool pVal) { throw new NotImplementedException(); }
        public dpmVoiceCommandType get_VoiceCommandType(int index) { throw new NotImplementedException(); }
        public void set_VoiceCommandType(int index, dpmVoiceCommandType pVal) { throw new NotImplementedException(); }
        public dpmDisplayAreaString get_KeywordDisplayAreaStrings(int index) { throw new NotImplementedException(); }
        public void set_KeywordDisplayAreaStrings(int index, dpmDisplayAreaString pVal) { throw new NotImplementedException(); }
        public dpmSmartButtonConfiguration get_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state) { throw new NotImplementedException(); }
        public void set_SmartButtonConfiguration(dpmSmartButtons button, dpmRecordingState state, dpmSmartButtonConfiguration pVal) { throw new NotImplementedException(); }

        public IDPMRecordingProfile get_RecordingProfile(dpmRecordingProfile index)
        {
            throw new NotImplementedException();
        }
    }
}
