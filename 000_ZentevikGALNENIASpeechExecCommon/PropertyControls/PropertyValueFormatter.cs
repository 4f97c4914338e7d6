/*
 * Turns a stored property value into display text, choosing the conversion by the property's
 * registered type. Bools become the yes and no texts given to the constructor, numbers of eShort
 * properties are looked up in the property's enum values, and dates and the dictation length are
 * handed to date helpers. Other values use the current culture.
 */
using System;
using System.Globalization;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.PropertyControls
{
    /// <summary>
    /// Turns dictation property values into display texts: yes/no for bools, the value's text for
    /// enums, a local date and time, a length as hh:mm:ss.
    /// </summary>
    public partial class PropertyValueFormatter
    {
        private readonly string m_sYes;
        private readonly string m_sNo;

        public PropertyValueFormatter(string sYes, string sNo)
        {
            m_sYes = sYes;
            m_sNo = sNo;
        }

        public string Format(IDictationPropertyInformation info, object value)
        {
            // A null value is shown as an empty text for every type.
            if (value == null)
                return "";
            // A null info is treated as a string, so the code below reads info only in branches
            // where it is not null.
            switch (info == null ? enBasicTypes.eString : info.Type)
            {
                case enBasicTypes.eBool:
                    // Strings such as "true" are parsed, nonzero numbers count as true, and text
                    // like "yes" throws FormatException.
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? m_sYes : m_sNo;
                case enBasicTypes.eShort:
                    int n = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    // The first entry with a matching Value wins; for example, the number of
                    // enDictationState.READY on Status shows as "Finished".
                    foreach (IEnumDescription ed in info.EnumValues)
                        if (ed.Value == n)
                            return ed.Text;
                    // A number with no matching entry, or a property without enum values, is shown
                    // as the number itself.
                    return n.ToString(CultureInfo.CurrentCulture);
                case enBasicTypes.eDateTime:
                    DateTime dt = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    return dt.isEmptyDate() ? "" : dt.dateTimeToDisplayedDateTimeString();
                case enBasicTypes.eLong:
                    // The value is converted to an int, so a stored length above int.MaxValue
                    // throws OverflowException.
                    int l = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    // An ordinal, case-sensitive comparison, unlike the case-insensitive lookup in
                    // the property dictionary; only the exact ID "DictationLength" is shown as a
                    // time span.
                    if (info.PropertyIdentifier == "DictationLength")
                        return DateHelper.intMillisecToTimeSpanSecondRounded(l).ToString();
                    return l.ToString(CultureInfo.CurrentCulture);
                default:
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
