using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager.Domain.Events
{
    /// <summary>
    /// The remote control of the device with this instance id was connected or disconnected.
    /// </summary>
    public delegate void RemoteControlStatusChangedEventHandler(int deviceId, SpeechMikeRemoteControlStatus remoteControlStatus);
}
