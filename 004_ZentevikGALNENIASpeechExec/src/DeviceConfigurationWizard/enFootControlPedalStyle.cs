namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    /// <summary>
    /// What the left, middle and right pedal of a foot control do.
    /// </summary>
    public enum enFootControlPedalStyle
    {
        /// <summary>
        /// An assignment that is none of the styles below.
        /// </summary>
        Custom,
        RewindPlayFastForward,
        RewindFastForwardPlay
    }
}
