namespace Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings
{
    /// <summary>Whether a bar, panel or view item (by its localization ID) was shown.</summary>
    public partial class UIItemInfo
    {
        public UIItemInfo(string id, bool visible)
        {
            ID = id;
            Visible = visible;
        }

        public string ID { get; }

        public bool Visible { get; set; }
    }
}
