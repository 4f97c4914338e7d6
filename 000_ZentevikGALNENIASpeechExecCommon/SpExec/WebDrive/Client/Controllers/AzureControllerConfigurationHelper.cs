using System.Net;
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

        /// <summary>
        /// Sets the proxy that the client's connections go through from the next call on: the proxy
        /// server at host and port, logged on to with the user name and password when a user name is
        /// given, or the system's proxy when host is null. It is set as the program's default web
        /// proxy, which the client's bindings use (WCF under Mono ignores a binding's own proxy
        /// address).
        /// </summary>
        public void SetProxy(string host, int port, string userName, string password)
        {
            WebRequest.DefaultWebProxy = host == null ? WebRequest.GetSystemWebProxy() :
                new WebProxy(host, port) { Credentials = string.IsNullOrEmpty(userName) ? null : new NetworkCredential(userName, password) };
        }

        private static object ReadValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SpeechDriveKey, false))
            {
                return key?.GetValue(name);
            }
        }
    }
}
