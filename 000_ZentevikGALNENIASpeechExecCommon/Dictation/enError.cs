namespace Zentevik.GALNENIA.SpeechExec.Dictation
{
    /// <summary>
    /// Errors of the player/recorder, as the HRESULT of an ExAudioComException. The names are the
    /// keys of their texts in Resources.ErrorStrings.
    /// </summary>
    public enum enError
    {
        AUDIO_E_FILE_NOT_FOUND = unchecked((int)0x80045001),
        AUDIO_E_FILE_ACCESS_DENIED = unchecked((int)0x80045002),
    }
}
