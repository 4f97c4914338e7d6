namespace Zentevik.GALNENIA.SpeechExec.Common.Interfaces
{
    /// <summary>
    /// Told when a background operation starts and ends.
    /// </summary>
    public partial interface IBeginEndCallback
    {
        void Begin();

        /// <summary>Starts with the range the progress will run through.</summary>
        void Begin(int minimum, int maximum);

        void End();
    }
}
