using System;
using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.ClientState
{
    /// <summary>
    /// Defines interface for SpeechLive client state controller and reporter. Reports client state changes made
    /// by 3rd parties.
    /// </summary>
    [PublicAPI]
    public interface IClientStateController
    {
        /// <summary>
        /// Event shows if SpeechLive client state has been changed. This event is triggered when user changes the connection state.
        /// </summary>
        /// <example>
        /// iClientStateController.AggregatedClientStateChanged += (args) => {
        ///    Console.WriteLine("SpeechLive client state was changed to " + args.State + " for user id: " + args.ID);
        /// };
        /// </example>
        event Action<ClientStateChangedEventArgs> AggregatedClientStateChanged;

        /// <summary>
        /// Current SpeechLive client state
        /// </summary>
        AggregatedClientState ClientState { get; }

    }
}
