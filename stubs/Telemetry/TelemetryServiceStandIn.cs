// Stand-in for the outside telemetry service: it keeps each event it is sent, in memory for a
// test and as a line in telemetry-events.log (beside the program's log) for a person.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs.Telemetry
{
    public static class TelemetryServiceStandIn
    {
        private static readonly List<KeyValuePair<string, IDictionary<string, string>>> s_events = new List<KeyValuePair<string, IDictionary<string, string>>>();

        public static string EventLogPath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik", "SpeechExec", "Logs", "telemetry-events.log");

        public static IList<KeyValuePair<string, IDictionary<string, string>>> Events
        {
            get { lock (s_events) return s_events.ToList(); }
        }

        public static void Send(string eventName, IDictionary<string, string> properties)
        {
            lock (s_events)
            {
                s_events.Add(new KeyValuePair<string, IDictionary<string, string>>(eventName, properties));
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
