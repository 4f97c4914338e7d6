/*
 * Holds one whole-number setting and keeps its text culture-free, so the file reads the same on
 * every machine.
 */
using System.Globalization;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>A whole-number setting (a count, minutes, seconds or an enum's value).</summary>
    public partial class IntSettingItem : SettingItemBase
    {
        public IntSettingItem(string id, int value) : base(id)
        {
            IntValue = value;
        }

        public int IntValue { get; set; }

        public override string ValueText
        {
            get { return IntValue.ToString(CultureInfo.InvariantCulture); }
            // Invariant parsing takes "1500" but not "1,500"; text outside the int range throws an
            // OverflowException.
            set { IntValue = int.Parse(value, CultureInfo.InvariantCulture); }
        }
    }
}
