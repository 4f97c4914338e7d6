/*
 * Holds the description of one dictation property and one labelled value of an enum property. The
 * dictionary of properties creates them, and the value formatter reads them.
 */
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.DictionaryProperties
{
    /// <summary>
    /// The description of one dictation property.
    /// </summary>
    public partial class DictationPropertyInformation : IDictationPropertyInformation
    {
        public DictationPropertyInformation(string sID, string sDisplayName, enBasicTypes type, object defaultValue, bool bEditableByUser)
        {
            PropertyIdentifier = sID;
            DisplayName = sDisplayName;
            Type = type;
            DefaultValue = defaultValue;
            EditableByUser = bEditableByUser;
            // Starts as an empty array, not null, so code that loops over EnumValues, such as the
            // value formatter, works for properties that are not enums.
            EnumValues = new IEnumDescription[0];
        }

        public string PropertyIdentifier { get; private set; }
        public string DisplayName { get; private set; }
        public enBasicTypes Type { get; private set; }
        /// <summary>
        /// StringSimpleEdit, EnumValues and the two Required flags have public setters and are set
        /// after construction; the shown registry sets only the first two, so both Required flags
        /// stay false there.
        /// </summary>
        public enStringEditTypes StringSimpleEdit { get; set; }
        public IEnumDescription[] EnumValues { get; set; }
        public object DefaultValue { get; private set; }
        public bool EditableByUser { get; private set; }
        public bool RequiredByAuthor { get; set; }
        public bool RequiredByTranscriptionist { get; set; }
    }

    /// <summary>
    /// One value of an enum property.
    /// </summary>
    public partial class EnumDescription : IEnumDescription
    {
        /// <summary>
        /// Value is the stored number that the value formatter matches against, and Text is what it
        /// shows for that number.
        /// </summary>
        public EnumDescription(int nValue, string sIdentifier, string sText)
        {
            Value = nValue;
            Identifier = sIdentifier;
            Text = sText;
        }

        public int Value { get; private set; }
        public string Identifier { get; private set; }
        public string Text { get; private set; }
    }
}
