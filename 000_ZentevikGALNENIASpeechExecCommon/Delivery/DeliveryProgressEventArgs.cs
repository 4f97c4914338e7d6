using System.ComponentModel;

namespace Zentevik.GALNENIA.SpeechExec.Delivery
{
    /// <summary>
    /// Progress of a running transfer. A listener sets Cancel to stop the transfer before its next item.
    /// </summary>
    public partial class DeliveryProgressEventArgs : CancelEventArgs
    {
        /// <summary>0..100</summary>
        public int iPercentageCompleted;

        /// <summary>True when the transfer only asks whether to stop and nothing new is to be shown.</summary>
        public bool requestForCancellationOnly;
    }

    public delegate void DelDeliveryProgress(DeliveryProgressEventArgs e);
}
