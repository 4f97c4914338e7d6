// Stand-in for the device control's capabilities object of a connected pocket device, which can't
// be had here: what a simulated device of a given type can do.
using System;

namespace PIA.DpmCtrlLib
{
    /// <summary>
    /// The capabilities the control reports for a connected device, given by its type.
    /// </summary>
    public partial class DPMDeviceCapabilities : IDPMDeviceCapabilities
    {
        private readonly dpmDeviceType m_deviceType;

        public DPMDeviceCapabilities(dpmDeviceType deviceType)
        {
            m_deviceType = deviceType;
        }

        public int VendorId { get { throw new NotImplementedException(); } }
        public int ProductId { get { throw new NotImplementedException(); } }
        public string DeviceName { get { throw new NotImplementedException(); } }
        public int DisplayModeCount { get { throw new NotImplementedException(); } }
        public int KeywordUsageMax { get { throw new NotImplementedException(); } }
        public int KeywordContentMax { get { throw new NotImplementedException(); } }
        public bool Instruction { get { throw new NotImplementedException(); } }
        public bool Priority { get { throw new NotImplementedException(); } }
        public bool KeywordsReadOnly { get { throw new NotImplementedException(); } }
        public bool RequiredInputType { get { throw new NotImplementedException(); } }
        public int UserStringMax { get { throw new NotImplementedException(); } }
        public bool LinkKeywords { get { throw new NotImplementedException(); } }
        public bool ScanKeywordsFromBarcode { get { throw new NotImplementedException(); } }
        public bool KeywordBarcodeScan { get { throw new NotImplementedException(); } }
        public bool KeywordVoiceCommand { get { throw new NotImplementedException(); } }
        public bool KeywordMandatory { get { throw new NotImplementedException(); } }
        public int this[dpmVoiceCommandType enType] { get { throw new NotImplementedException(); } }
        public bool BarcodeScanButton { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Quality play recording came with the third and fourth device generations.
        /// </summary>
        public bool QualityPlay
        {
            get { return m_deviceType.ToString().StartsWith("DPM3_") || m_deviceType.ToString().StartsWith("DPM4_"); }
        }

        public bool BarcodeEvent { get { throw new NotImplementedException(); } }
        public bool FunctionKey { get { throw new NotImplementedException(); } }
        public bool Encryption { get { throw new NotImplementedException(); } }
        public bool Security { get { throw new NotImplementedException(); } }
        public bool ProhibitFileAlteration { get { throw new NotImplementedException(); } }
        public bool FourPosSwitch { get { throw new NotImplementedException(); } }
        public int MaxKeywordLength { get { throw new NotImplementedException(); } }
    }
}
