using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Common.Constants
{
    /// <summary>
    /// The active FTP profiles of the delivery after a device download and when a dictation is finished.
    /// </summary>
    public static partial class SettingIDs
    {
        public static readonly SettingID DPM_ActiveFTPProfileIDAfterDownload = new SettingID("DPM_ActiveFTPProfileIDAfterDownload", "");
        public static readonly SettingID Dict_ActiveFTPProfileIDWhenDictFinished = new SettingID("Dict_ActiveFTPProfileIDWhenDictFinished", "");
    }
}
