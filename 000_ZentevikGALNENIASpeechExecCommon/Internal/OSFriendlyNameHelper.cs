using System;
using Microsoft.Win32;

namespace Zentevik.GALNENIA.SpeechExec.Internal
{
    /// <summary>
    /// The operating system's product name as the user knows it, for the log's startup banner.
    /// </summary>
    public static class OSFriendlyNameHelper
    {
        public static string FriendlyName
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    {
                        if (key?.GetValue("ProductName") is string productName)
                            return productName;
                    }
                }
                return Environment.OSVersion.VersionString;
            }
        }
    }
}
