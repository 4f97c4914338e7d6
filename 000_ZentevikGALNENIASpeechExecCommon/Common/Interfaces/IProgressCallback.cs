namespace Zentevik.GALNENIA.SpeechExec.Common.Interfaces
{
    /// <summary>
    /// Shows the progress of a background operation and tells it whether the user wants it to stop.
    /// </summary>
    public partial interface IProgressCallback : IBeginEndCallback
    {
        void SetRange(int minimum, int maximum);

        void StepTo(int val);

        void StepToMax();

        void Increment(int val);

        void SetProgressLabel(string progressLabel);

        int ProgressValue { get; }

        /// <summary>Set when the user has asked the operation to stop; the operation polls it.</summary>
        bool IsAborting { get; }

        void InterruptBackgroundSynchronization();
    }
}
