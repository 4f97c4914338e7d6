namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The kind of a functionality: a plain command, or an audio feature changed by a step.
    /// </summary>
    internal enum enFunctionalityType
    {
        Standard = 0,
        Volume,
        Speed,
        Tone,
        RecordingVolume,
        AdaptivePlayback
    }
}
