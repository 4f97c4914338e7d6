namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>A text setting (a name, a path, a list separated by ';' or an encoded layout).</summary>
    public partial class StringSettingItem : SettingItemBase
    {
        public StringSettingItem(string id, string value) : base(id)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string ValueText
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
