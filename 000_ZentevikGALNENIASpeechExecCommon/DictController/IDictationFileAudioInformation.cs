namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The audio format of a dictation's sound file.
    /// </summary>
    public partial interface IDictationFileAudioInformation
    {
        int FormatTag { get; }
        int Channels { get; }
        int SamplesPerSec { get; }
        int AvgBytesPerSec { get; }
        int BlockAlign { get; }
        int BitsPerSample { get; }
        /// <summary>Size of the extra format information.</summary>
        int Size { get; }
    }
}
