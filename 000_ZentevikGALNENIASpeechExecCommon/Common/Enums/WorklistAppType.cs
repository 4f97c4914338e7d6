namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
    /// <summary>The worklist program's kind: for dictating or for transcribing.</summary>
    public enum WorklistAppType
    {
        Dictation,
        Transcription
    }
}
