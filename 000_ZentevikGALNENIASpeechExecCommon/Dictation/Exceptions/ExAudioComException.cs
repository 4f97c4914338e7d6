using System.Runtime.InteropServices;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Exceptions
{
    /// <summary>
    /// The player/recorder failed; HResult is the enError.
    /// </summary>
    public partial class ExAudioComException : COMException
    {
        public ExAudioComException(string sMessage, enError error) : base(sMessage, (int)error) { }
    }
}
