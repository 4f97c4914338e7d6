namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The description of one dictation property: its ID, name, type, choices and who must fill it.
    /// </summary>
    public partial interface IDictationPropertyInformation
    {
        string PropertyIdentifier { get; }
        string DisplayName { get; }
        enBasicTypes Type { get; }
        enStringEditTypes StringSimpleEdit { get; }
        /// <summary>The numbers and texts of an enum property, or the offered strings of a combo box.</summary>
        IEnumDescription[] EnumValues { get; }
        object DefaultValue { get; }
        /// <summary>False for the properties the program keeps itself (state, length, positions...).</summary>
        bool EditableByUser { get; }
        bool RequiredByAuthor { get; set; }
        bool RequiredByTranscriptionist { get; set; }
    }

    /// <summary>One value of an enum property.</summary>
    public partial interface IEnumDescription
    {
        int Value { get; }
        string Identifier { get; }
        string Text { get; }
    }

    /// <summary>Value types of dictation properties.</summary>
    public enum enBasicTypes
    {
        eString,
        /// <summary>An enum: a number out of EnumValues.</summary>
        eShort,
        eLong,
        eBool,
        eDateTime,
    }

    /// <summary>How a string property is edited.</summary>
    public enum enStringEditTypes
    {
        Textbox,
        /// <summary>Free text with the EnumValues identifiers offered.</summary>
        Combobox,
    }

    /// <summary>What kind of work a dictation is.</summary>
    public enum DictationType
    {
        Normal = 0,
        /// <summary>Edited again after it was finished.</summary>
        Edit = 1,
        /// <summary>Sent to deferred speech recognition.</summary>
        DefNuance = 2,
    }
}
