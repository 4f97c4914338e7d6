using System;

namespace Zentevik.GALNENIA.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// Raised when a pocket device has become ready for use or has been disconnected.
    /// </summary>
    public delegate void DpmConnectionStatusChangedEventHandler(object sender, DpmConnectionStatusChangedEventArgs e);

    public partial class DpmConnectionStatusChangedEventArgs : EventArgs
    {
        public DpmConnectionStatusChangedEventArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }

        /// <summary>
        /// True: a device is connected and ready; false: the device was disconnected.
        /// </summary>
        public bool IsConnected { get; }
    }
}
