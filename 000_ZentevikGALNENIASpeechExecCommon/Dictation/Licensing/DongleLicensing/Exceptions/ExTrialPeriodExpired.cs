using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    /// <summary>The trial period has run out; ErrorHelper shows FrmTrialExpired for it.</summary>
    public partial class ExTrialPeriodExpired : Exception
    {
        public ExTrialPeriodExpired()
            : base("The trial period has expired.")
        {
        }
    }
}
