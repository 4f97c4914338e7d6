using System;
using System.Threading;

namespace SpExec.WebDrive.Client.AutoRefresh
{
    /// <summary>
    /// Asks for a refresh of the cloud folders (RefreshRequested, on a timer thread) each time the
    /// configured interval has passed since it started or was last reset.
    /// </summary>
    public partial class WebDriveAutoRefresher
    {
        private readonly object _lock = new object();
        private Timer _timer;
        private TimeSpan _interval;

        public event Action RefreshRequested;

        public void Initialize(WebDriveAutoRefresherConfiguration configuration)
        {
            _interval = configuration.RefreshInterval;
        }

        public void Start()
        {
            lock (_lock)
            {
                if (_timer == null)
                    _timer = new Timer(_ => RefreshRequested?.Invoke(), null, _interval, _interval);
            }
        }

        /// <summary>The next refresh is asked for one interval from now.</summary>
        public void Reset()
        {
            lock (_lock)
                _timer?.Change(_interval, _interval);
        }

        public void Deinitialize()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }
}
