using SpExec.WebDrive.Client.Activation.ClientState;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Whether the cloud client works offline: its account is set up, but the service did not
    /// answer the last time it was asked.
    /// </summary>
    public partial class ConnectionManager
    {
        public bool IsOffline
        {
            get { return ObjectFactory.GetInstance<ClientStateController>().ClientState == AggregatedClientState.Offline; }
        }
    }
}
