/*
 * Carries the aggregated state that a change led to. The constructor sets it once, and handlers
 * can only read it.
 */
using System;

namespace SpExec.WebDrive.Client.Activation.ClientState
{
    /// <summary>The state the client has changed to.</summary>
    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientStateChangedEventArgs(AggregatedClientState clientState)
        {
            ClientState = clientState;
        }

        public AggregatedClientState ClientState { get; private set; }
    }
}
