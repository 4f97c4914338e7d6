using System.Collections.Generic;
using Stubs.Telemetry;

namespace Zentevik.GALNENIA.SpeechExec.Analytics
{
    /// <summary>
    /// Sends usage events to the telemetry service.
    /// </summary>
    public static class SEProTelemetry
    {
        /// <summary>
        /// Sends one event with its named properties; a property without a value is left out.
        /// </summary>
        public static void TrackEvent(string eventName, params (string Name, string Value)[] properties)
        {
            Dictionary<string, string> eventProperties = new Dictionary<string, string>();
            foreach ((string name, string value) in properties)
            {
                if (value != null)
                    eventProperties[name] = value;
            }
            TelemetryServiceStandIn.Send(eventName, eventProperties);
        }
    }
}
