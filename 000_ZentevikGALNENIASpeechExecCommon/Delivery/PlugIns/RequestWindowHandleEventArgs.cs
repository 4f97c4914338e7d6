using System;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// Asks the program for the window that owns the delivery's own dialogs; Handle stays 0 when there is none.
    /// </summary>
    public partial class RequestWindowHandleEventArgs : EventArgs
    {
        public int Handle;
    }

    public delegate void DelRequestWindowHandle(RequestWindowHandleEventArgs e);
}
