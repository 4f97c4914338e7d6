namespace Zentevik.GALNENIA.SpeechExec.AudioManager.Enums
{
    /// <summary>
    /// Which connected devices a count or a check is about.
    /// </summary>
    public enum SpeechMikeDeviceType
    {
        /// <summary>
        /// Every connected device.
        /// </summary>
        Any = 0,
        /// <summary>
        /// Older name of Any.
        /// </summary>
        All = Any,
        /// <summary>
        /// No device.
        /// </summary>
        None,
        /// <summary>
        /// Older names under which SpeechOne headsets are counted.
        /// </summary>
        Unknown,
        UnknownEx,
        FootControl,
        /// <summary>
        /// Hand-held SpeechMikes, wired or wireless.
        /// </summary>
        SpeechMike,
        SpeechMikeWireless,
        SpeechOne,
        /// <summary>
        /// Every wireless device; Wired counts every other one.
        /// </summary>
        Wireless,
        Wired
    }

    /// <summary>
    /// Device buttons by number. A foot control's pedals are its buttons 1 to 3.
    /// </summary>
    public enum SpeechMikeButton
    {
        Button01 = 1,
        Button02 = 2,
        Button03 = 3,
        Button06 = 6,
        Button07 = 7,
        Button16 = 16,
        Button17 = 17
    }

    /// <summary>
    /// What a SpeechMike button does.
    /// </summary>
    public enum SpeechMikeConfigurationEvent
    {
        NoEvent,
        ActivateLeftMouseButton,
        ActivateRightMouseButton
    }

    /// <summary>
    /// What a pedal of a foot control does.
    /// </summary>
    public enum SpeechMikeControlDeviceEvent
    {
        NoEvent,
        Rewind,
        Play,
        FastForward
    }

    /// <summary>
    /// What the microphone does when the device is put down.
    /// </summary>
    public enum SpeechMikeMotionControl
    {
        Nothing,
        MuteMic,
        ReduceMicSensitivity
    }

    /// <summary>
    /// How a scanned barcode reaches the computer. Keyboard and Event are the older names of
    /// InsertViaHID and HIDEvent.
    /// </summary>
    public enum SpeechMikeBarcodeMode
    {
        /// <summary>
        /// Typed into the active window like keyboard input.
        /// </summary>
        InsertViaHID = 0,
        Keyboard = InsertViaHID,
        /// <summary>
        /// Reported to the program as an event.
        /// </summary>
        HIDEvent = 1,
        Event = HIDEvent
    }

    public enum SpeechMikeRemoteControlStatus
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// Languages of the SpeechOne voice prompts, numbered from 0 without gaps.
    /// </summary>
    public enum SpeechMikeVoicePromptLanguage
    {
        English,
        German,
        French,
        Spanish,
        Italian
    }

    public enum SpeechMikeTrackballSpeed
    {
        Slow,
        Medium,
        Fast,
        VeryFast
    }
}
