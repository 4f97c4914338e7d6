using System;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The properties of one dictation: its sound file and the properties file beside it
    /// ("&lt;sound file&gt;.xml"). Values are read and set by property ID (see
    /// DictionaryProperties.DictationPropertyDictionary) or through the typed members; nothing is
    /// written until SaveDictationProperties.
    /// </summary>
    public partial interface IDictationProperty
    {
        enDictationState State { get; set; }
        string Author { get; set; }
        string LastUserName { get; set; }
        string DictationId { get; set; }
        int Priority { get; set; }
        DictationType DictationType { get; set; }
        DateTime CreationDateTime { get; }
        DateTime LastModificationDateTime { get; }
        /// <summary>Length of the sound in milliseconds.</summary>
        int DictationLength { get; }
        int DictationPosition { get; set; }
        int TranscriptionPosition { get; set; }
        int RecognitionPosition { get; set; }
        int CorrectionPosition { get; set; }
        bool Encrypted { get; }
        bool Locked { get; }
        bool IsSrDictation { get; }
        string MainDocumentFileName { get; set; }
        /// <summary>The special instruction file beside the sound file ("namei.ext"), or "" if there is none.</summary>
        string SpecialInstructionFileName { get; }
        /// <summary>Attached documents, relative to the dictation's folder.</summary>
        string[] AttachedDocuments { get; }
        int SELiveLastDictationErrorCode { get; set; }
        string SELiveLastDictationErrorText { get; set; }

        /// <summary>The value, or the property's default when the dictation has none.</summary>
        void GetCustomProperty(string sPropertyID, ref object oValue);

        /// <summary>With bStoredValueOnly the value only if the dictation has one stored, else null.</summary>
        void GetCustomProperty(string sPropertyID, bool bStoredValueOnly, ref object oValue);

        void SetCustomProperty(string sPropertyID, object oValue);

        /// <summary>Writes the properties file.</summary>
        void SaveDictationProperties();

        /// <summary>Full path of the audio file.</summary>
        string DictationFileName { get; }

        /// <summary>Full path of the property (XML) file.</summary>
        string XMLFileName { get; }
    }
}
