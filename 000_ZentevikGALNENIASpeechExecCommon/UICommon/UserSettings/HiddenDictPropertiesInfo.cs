namespace Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings
{
    /// <summary>
    /// A list of dictation property IDs: the ones the property dialog hides, or the order it shows
    /// them in. Null IDs mean the settings give no list.
    /// </summary>
    public partial class HiddenDictPropertiesInfo
    {
        public HiddenDictPropertiesInfo(string[] propertyIDs)
        {
            HiddenPropertyIDs = propertyIDs;
        }

        public string[] HiddenPropertyIDs { get; }
    }
}
