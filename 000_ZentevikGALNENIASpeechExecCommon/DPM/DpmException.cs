using System;

namespace Zentevik.GALNENIA.SpeechExec.DPM
{
    /// <summary>
    /// A failed call or file operation of the device control.
    /// </summary>
    [Serializable]
    public partial class DpmException : Exception
    {
        public DpmException(string message) : base(message)
        {
        }
    }
}
