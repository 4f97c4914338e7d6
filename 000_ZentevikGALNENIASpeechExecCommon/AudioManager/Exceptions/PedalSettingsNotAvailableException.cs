using System;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager.Exceptions
{
    /// <summary>
    /// The connected foot control has no pedal settings that can be changed.
    /// </summary>
    [Serializable]
    public partial class PedalSettingsNotAvailableException : Exception
    {
        public PedalSettingsNotAvailableException(string message) : base(message)
        {
        }
    }
}
