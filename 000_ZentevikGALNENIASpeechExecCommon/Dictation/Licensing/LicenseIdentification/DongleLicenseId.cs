namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseIdentification
{
    /// <summary>
    /// Names a licence that a smart key can hold, by its product code, e.g. "SpeechExecDictate".
    /// </summary>
    public partial class DongleLicenseId
    {
        public DongleLicenseId(string productCode)
        {
            ProductCode = productCode;
        }

        public string ProductCode { get; }

        public override string ToString()
        {
            return ProductCode;
        }
    }
}
