// Stand-in for the outside telemetry service: it writes each event it is sent as a line in
// telemetry-events.log (beside the program's log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs.Telemetry
{
    public static class TelemetryServiceStandIn
    {
        private static readonly object s_lock = new object();

        public static string EventLogPath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik", "SpeechExec", "Logs", "telemetry-events.log");

        public static void Send(string eventName, IDictionary<string, string> properties)
        {
            lock (s_lock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(EventLogPath));
                    File.AppendAllText(EventLogPath, DateTime.Now.ToString("s") + " " + eventName + " " +
                        string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
