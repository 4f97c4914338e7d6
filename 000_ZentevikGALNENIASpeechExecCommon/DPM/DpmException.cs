using System;
using PIA.DpmCtrlLib;

namespace Zentevik.GALNENIA.SpeechExec.DPM
{
    /// <summary>
    /// A failed call or file operation of the device control, with the control's error code.
    /// </summary>
    [Serializable]
    public partial class DpmException : Exception
    {
        public DpmException(dpmCtrlError errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public dpmCtrlError ErrorCode { get; }
    }
}
