using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseIdentification;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing
{
    /// <summary>
    /// Licensing facts of the enterprise program: whether its licence comes from a smart key or
    /// from the licence server, and which licence this program requests from a key.
    /// </summary>
    public partial class EntLicHelper
    {
        public static EntLicHelper I => ObjectFactory.GetInstance<EntLicHelper>();

        /// <summary>True unless the licence is served by the enterprise licence server.</summary>
        public bool IsDongleLicensing => LicensingSettings.StoredLicensingMode != SpeechExecLicenseType.EnterpriseServer;

        /// <summary>The dictating and the transcribing program each have their own licence.</summary>
        public static DongleLicenseId GetRequestableLicenseId()
        {
            return new DongleLicenseId(AppType.I.IsAuthor ? "SpeechExecDictate" : "SpeechExecTranscribe");
        }
    }
}
