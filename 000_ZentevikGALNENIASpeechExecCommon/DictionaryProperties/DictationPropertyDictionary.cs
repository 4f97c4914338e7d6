/*
 * Builds, in its static constructor, a fixed registry of the dictation properties the program
 * knows, each with its ID, display name, basic type, default and editability, and serves lookups
 * by ID in any letter case. The list keeps the order of registration for display, while the
 * dictionary answers Get and Exists. ConvertValue uses the registered type to turn raw values,
 * such as texts from a properties file, into int, bool, DateTime or string, and leaves values of
 * unknown IDs as they are.
 */
using System;
using System.Collections.Generic;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.DictionaryProperties
{
    /// <summary>
    /// The dictation properties the program knows, by ID. A properties file may hold other IDs too;
    /// they are kept as strings.
    /// </summary>
    public static partial class DictationPropertyDictionary
    {
        /// <summary>
        /// Case-insensitive, so "author" and "AUTHOR" both find the Author entry; registering one
        /// ID twice would throw in Dictionary.Add.
        /// </summary>
        private static readonly Dictionary<string, DictationPropertyInformation> s_infos =
            new Dictionary<string, DictationPropertyInformation>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds the same objects as s_infos, in the order add was called, which is the order All
        /// returns.
        /// </summary>
        private static readonly List<IDictationPropertyInformation> s_order = new List<IDictationPropertyInformation>();

        /// <summary>
        /// Runs once before the first use of the class; an exception here, such as a duplicate ID,
        /// makes every later use of the class fail with TypeInitializationException.
        /// </summary>
        static DictationPropertyDictionary()
        {
            DictationPropertyInformation author = add("Author", "Author", enBasicTypes.eString, "", true);
            author.StringSimpleEdit = enStringEditTypes.Combobox;
            DictationPropertyInformation worktype = add("Worktype", "Worktype", enBasicTypes.eString, "", true);
            worktype.StringSimpleEdit = enStringEditTypes.Combobox;
            // Worktype is an eString property, and PropertyValueFormatter reads EnumValues only
            // for eShort, so a stored worktype is shown as its own text and not looked up in this
            // list.
            worktype.EnumValues = new IEnumDescription[] {
                new EnumDescription(0, "Letter", "Letter"), new EnumDescription(1, "Memo", "Memo"), new EnumDescription(2, "Report", "Report") };
            add("Comment", "Comment", enBasicTypes.eString, "", true);
            add("Priority", "Priority", enBasicTypes.eLong, 0, true);
            add("MainDocumentFileName", "Document", enBasicTypes.eString, "", true);
            // Defaults of enum properties are stored as boxed ints, the same type ConvertValue
            // returns for eShort values.
            add("Status", "State", enBasicTypes.eShort, (int)enDictationState.NEW, false).EnumValues = new IEnumDescription[] {
                state(enDictationState.NEW, "New"), state(enDictationState.DICTATING, "Dictating"),
                state(enDictationState.READY_PAUSING, "Suspended"), state(enDictationState.READY, "Finished"),
                state(enDictationState.TRANSCRIBING, "Transcribing"), state(enDictationState.TRANSCRIBING_PAUSING, "Transcription suspended"),
                state(enDictationState.READY_TRANSCRIBING, "Transcribed"), state(enDictationState.READ_PROCESSING, "Ready for editing"),
                state(enDictationState.DEF_RECOGNIZING, "Recognizing"), state(enDictationState.DEF_RECOGNIZING_PAUSING, "Recognition suspended"),
                state(enDictationState.READY_PAUSING_SR, "Suspended for recognition"), state(enDictationState.DEF_TRANSCRIBING, "Recognized"),
                state(enDictationState.DEF_TRANSCRIBING_PAUSING, "Correction suspended"), state(enDictationState.CORRECTING, "Correcting"),
                state(enDictationState.Redispatched, "Redispatched"), state(enDictationState.WRTrRedispatch, "Waiting for redispatch"),
                state(enDictationState.Authored, "Approved") };
            add("DictationType", "Dictation type", enBasicTypes.eShort, (int)DictationType.Normal, false).EnumValues = new IEnumDescription[] {
                new EnumDescription((int)DictationType.Normal, "Normal", "Normal"), new EnumDescription((int)DictationType.Edit, "Edit", "Edit"),
                new EnumDescription((int)DictationType.DefNuance, "DefNuance", "Speech recognition") };
            add("CreationDateTime", "Created", enBasicTypes.eDateTime, DateTime.MinValue, false);
            add("LastModified", "Last modified", enBasicTypes.eDateTime, DateTime.MinValue, false);
            add("DictationLength", "Length", enBasicTypes.eLong, 0, false);
            add("DictationPosition", "Dictation position", enBasicTypes.eLong, 0, false);
            add("TranscriptionPosition", "Transcription position", enBasicTypes.eLong, 0, false);
            add("RecognitionPosition", "Recognition position", enBasicTypes.eLong, 0, false);
            add("CorrectionPosition", "Correction position", enBasicTypes.eLong, 0, false);
            add("LastUserName", "Last user", enBasicTypes.eString, "", false);
            add("DictationId", "Dictation ID", enBasicTypes.eString, "", false);
            add("Encrypted", "Encrypted", enBasicTypes.eBool, false, false);
            add("Locked", "Locked", enBasicTypes.eBool, false, false);
            add("IsSrDictation", "Speech recognition", enBasicTypes.eBool, false, false);
            add("AttachedDocuments", "Attachments", enBasicTypes.eString, "", false);
            add("SELiveLastDictationErrorCode", "Transfer error", enBasicTypes.eLong, 0, false);
            add("SELiveLastDictationErrorText", "Transfer error text", enBasicTypes.eString, "", false);
        }

        /// <summary>
        /// Puts each entry into both the lookup and the ordered list, and returns it so the caller
        /// can set StringSimpleEdit or EnumValues afterwards.
        /// </summary>
        private static DictationPropertyInformation add(string sID, string sName, enBasicTypes type, object defaultValue, bool bEditable)
        {
            DictationPropertyInformation info = new DictationPropertyInformation(sID, sName, type, defaultValue, bEditable);
            s_infos.Add(sID, info);
            s_order.Add(info);
            return info;
        }

        private static IEnumDescription state(enDictationState state, string sText)
        {
            // The Identifier is the enum member's own name, and Text is the label shown to the
            // user.
            return new EnumDescription((int)state, state.ToString(), sText);
        }

        /// <summary>All known properties, in the order they are shown.</summary>
        public static IDictationPropertyInformation[] All
        {
            // Returns a new array on each call, so changing the returned array does not change the
            // registry.
            get { return s_order.ToArray(); }
        }

        /// <summary>The description of the property, or null for an unknown ID.</summary>
        public static IDictationPropertyInformation Get(string sPropertyID)
        {
            DictationPropertyInformation info;
            // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException
            // for a null key.
            return sPropertyID != null && s_infos.TryGetValue(sPropertyID, out info) ? info : null;
        }

        public static bool Exists(string sPropertyID)
        {
            return Get(sPropertyID) != null;
        }

        /// <summary>
        /// The value in the property's type: numbers for enums and longs, bool, DateTime or string.
        /// Texts are read invariantly, as the properties file holds them.
        /// </summary>
        public static object ConvertValue(string sPropertyID, object value)
        {
            IDictationPropertyInformation info = Get(sPropertyID);
            // With a null value or an unregistered ID there is no type to convert to, so the value
            // is returned unchanged.
            if (value == null || info == null)
                return value;
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (info.Type)
            {
                case enBasicTypes.eShort:
                case enBasicTypes.eLong:
                    // Enum values go through Int64 and are then cast to int, so an
                    // enDictationState member becomes its number. Other values are parsed
                    // invariantly, so "42" gives 42, and a value outside the int range throws
                    // OverflowException; the result is an int even for eLong.
                    return value is Enum ? (int)Convert.ToInt64(value) : Convert.ToInt32(value, inv);
                case enBasicTypes.eBool:
                    // bool.Parse accepts "True" or "false" in any letter case and throws
                    // FormatException for other text; numbers go through Convert, so any nonzero
                    // value gives true.
                    return value is string ? bool.Parse((string)value) : Convert.ToBoolean(value, inv);
                case enBasicTypes.eDateTime:
                    // RoundtripKind keeps the time-zone marker of the text: a trailing Z gives a
                    // Utc kind, an offset gives Local, and no marker gives Unspecified.
                    return value is string ? DateTime.Parse((string)value, inv, System.Globalization.DateTimeStyles.RoundtripKind) : Convert.ToDateTime(value, inv);
                default:
                    // eString and any other type end up as invariant text, so 1.5 becomes "1.5"
                    // and not "1,5".
                    return Convert.ToString(value, inv);
            }
        }
    }
}
