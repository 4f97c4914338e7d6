using System;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo
{
    /// <summary>
    /// Drop-down list of DomainComboItemBase items whose DiscreetValue is the value of the selected
    /// item.
    /// </summary>
    public partial class DomainCombo : ComboBox
    {
        /// <summary>
        /// Setting it selects the item with this value. Null selects none; a value that no item
        /// has throws ArgumentOutOfRangeException.
        /// </summary>
        public object DiscreetValue
        {
            get { return (SelectedItem as DomainComboItemBase)?.Value; }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Equals((Items[i] as DomainComboItemBase)?.Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                throw new ArgumentOutOfRangeException(nameof(value), value, "No item of the list has this value.");
            }
        }
    }

    /// <summary>
    /// An item of a DomainCombo: the value it stands for and the text shown.
    /// </summary>
    public partial class DomainComboItemBase
    {
        public DomainComboItemBase(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; }
        public string Text { get; }

        public override string ToString()
        {
            return Text;
        }
    }

    public partial class DomainComboItemIntValue : DomainComboItemBase
    {
        public DomainComboItemIntValue(int value, string text) : base(value, text)
        {
        }
    }

    /// <summary>
    /// The unit word shown after an item's text.
    /// </summary>
    public enum DomainComboItemPostfixType
    {
        Never,
        Second,
        Seconds,
        Minute,
        Minutes,
        Hour,
        Hours
    }
}
