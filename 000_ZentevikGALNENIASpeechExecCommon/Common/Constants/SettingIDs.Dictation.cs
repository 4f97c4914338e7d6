using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Common.Constants
{
    /// <summary>Settings of the dictation layer.</summary>
    public static partial class SettingIDs
    {
        /// <summary>Keep the user-edited properties of the last finished dictation.</summary>
        public static readonly SettingID Dict_StoreEditableProperties = new SettingID("Dict_StoreEditableProperties", false);
    }
}
