namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    internal enum enDeliveryProgressStatus
    {
        Waiting,
        InProgress,
        Done,
        Failed,
        Canceled,
        ErrorsOccurred
    }

    /// <summary>
    /// One step of a send/receive run as the progress window shows it.
    /// </summary>
    internal sealed class DeliveryProgressItem
    {
        internal string ItemName = "";

        internal string Description = "";

        /// <summary>Set when a stop was asked for while the step ran.</summary>
        internal bool Canceled;

        internal enDeliveryProgressStatus Status { get; private set; }

        /// <summary>0..100, of a step in progress.</summary>
        internal int Percentage { get; private set; }

        internal void setStatusInProgress()
        {
            Status = enDeliveryProgressStatus.InProgress;
        }

        internal void setStatusInProgress(int iPercentage)
        {
            Status = enDeliveryProgressStatus.InProgress;
            Percentage = iPercentage;
        }

        internal void setStatusDone()
        {
            Status = enDeliveryProgressStatus.Done;
            Percentage = 100;
        }

        internal void setStatusFailed()
        {
            Status = enDeliveryProgressStatus.Failed;
        }

        internal void setStatusCanceled()
        {
            Status = enDeliveryProgressStatus.Canceled;
        }

        internal void setStatusErrorsOccurred(string sDescription)
        {
            Status = enDeliveryProgressStatus.ErrorsOccurred;
            Description = sDescription;
        }
    }
}
