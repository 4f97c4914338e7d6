namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    /// <summary>No connected smart key holds the licence asked for.</summary>
    public partial class ExDongleLicenseNotFound : DongleBaseException
    {
        public ExDongleLicenseNotFound(string licenseId)
            : base("No smart key with a license for " + licenseId + " is connected.")
        {
        }
    }
}
