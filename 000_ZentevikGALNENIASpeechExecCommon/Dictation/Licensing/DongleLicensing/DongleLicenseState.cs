namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing
{
    /// <summary>
    /// The licence a smart key (dongle) holds: none, a 30-day licence, a licence moved to this
    /// computer as a file, a full licence on the key itself, or an old-generation key.
    /// </summary>
    public enum DongleLicenseState
    {
        Empty,
        Trial,
        LicenseFile,
        HardwareFile,
        OldDongle
    }
}
