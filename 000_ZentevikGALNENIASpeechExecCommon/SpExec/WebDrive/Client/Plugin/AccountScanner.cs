using System;
using System.Threading;
using SpExec.WebDrive.Client.Controllers;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.WebDrive.Client.Plugin
{
    /// <summary>
    /// Asks the cloud service for the current account's settings every minute, so that folders
    /// shared or removed on the service reach the client. It is stopped while the account is
    /// being changed.
    /// </summary>
    public partial class AccountScanner
    {
        public static AccountScanner I { get; } = new AccountScanner();

        public static readonly TimeSpan ScanInterval = TimeSpan.FromSeconds(60);

        private Timer _timer;

        /// <summary>Starts scanning, unless it runs already or no account is set.</summary>
        public void StartIfNeeded()
        {
            lock (this)
            {
                if (_timer == null && ObjectFactory.GetInstance<AzureController>().CurrentUserAccount != null)
                    _timer = new Timer(_ => ObjectFactory.GetInstance<MainController>().RetrieveUserSettings(), null, ScanInterval, ScanInterval);
            }
        }

        public void StopIfRunning()
        {
            lock (this)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }
}
