// The device handler in the common part creates the event provider over the device control, as the
// runtime does for a control that declares its event interface.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Zentevik.GALNENIA.SpeechExec.Common")]
