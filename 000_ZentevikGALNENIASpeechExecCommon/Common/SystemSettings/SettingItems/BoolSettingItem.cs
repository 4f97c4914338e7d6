/*
 * Holds one yes/no setting and writes it as "True" or "False", which the ValueText setter parses
 * back.
 */
namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>A yes/no setting.</summary>
    public partial class BoolSettingItem : SettingItemBase
    {
        public BoolSettingItem(string id, bool value) : base(id)
        {
            BoolValue = value;
        }

        public bool BoolValue { get; set; }

        public override string ValueText
        {
            get { return BoolValue.ToString(); }
            // Any text but true or false, case ignored, throws.
            set { BoolValue = bool.Parse(value); }
        }
    }
}
