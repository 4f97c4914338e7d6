namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The audio format and length of a dictation's sound file.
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
        /// <summary>Where the sound data starts in the file.</summary>
        long DataOffset { get; }
        long DataLength { get; }
        /// <summary>Length of the sound in milliseconds.</summary>
        int LengthMilliseconds { get; }
    }
}
