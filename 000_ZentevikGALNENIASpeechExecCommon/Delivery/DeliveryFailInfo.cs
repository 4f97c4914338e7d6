namespace Zentevik.GALNENIA.SpeechExec.Delivery
{
    public enum DeliveryFailInfoType
    {
        /// <summary>An item failed for a reason the delivery plug-in could not tell apart.</summary>
        TypeUnknown
    }

    /// <summary>
    /// One received item that could not be taken over (it stays on the server).
    /// </summary>
    public partial class DeliveryFailInfo
    {
        public DeliveryFailInfoType FailInfoType;

        /// <summary>The name the item is known by: the subject of the mail.</summary>
        public string DictationName;

        public string Description;
    }
}
