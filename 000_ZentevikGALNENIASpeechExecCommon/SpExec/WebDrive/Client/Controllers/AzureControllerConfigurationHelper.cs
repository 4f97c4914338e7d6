using Microsoft.Win32;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Connection settings of the cloud client, read from
    /// HKCU\SOFTWARE\Zentevik Speech\SpeechExec\SpeechDrive.
    /// </summary>
    public partial class AzureControllerConfigurationHelper
    {
        private const string SpeechDriveKey = @"SOFTWARE\Zentevik Speech\SpeechExec\SpeechDrive";

        /// <summary>Seconds to wait for a service call; 30 unless set.</summary>
        public int GetWebDriveGeneralConnectionTimeoutSecondsFromRegistry()
        {
            object value = ReadValue("GeneralConnectionTimeoutSeconds");
            return value == null ? 30 : System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Base address of the cloud service's broker: the BrokerServiceAddress value as the
        /// helper was made, this machine unless set.
        /// </summary>
        public string BrokerServiceAddress { get; set; } = ReadValue("BrokerServiceAddress") as string ?? "http://localhost:8750/SpeechLive/";

        private static object ReadValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SpeechDriveKey, false))
            {
                return key?.GetValue(name);
            }
        }
    }
}
