using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.ClientState
{
    /// <summary>
    /// Internal enumerator indicating the state of the client.
    /// </summary>
    [PublicAPI]
    public enum AggregatedClientState
    {
        /// <summary>
        /// Not used
        /// </summary>
        AnIndeterminateValue = 0,

        /// <summary>
        /// Offline state
        /// </summary>
        Offline = 1,

        /// <summary>
        /// Online state
        /// </summary>
        Online = 2,

        /// <summary>
        /// Disabled state
        /// </summary>
        Disabled = 3,

        /// <summary>
        /// The client isn't configured
        /// </summary>
        Unconfigured = 4,

        /// <summary>
        /// Not known yet: no answer from the service since the client was switched on
        /// </summary>
        Unknown = 5,

        /// <summary>
        /// The client is switched off or has no account
        /// </summary>
        WebDriveFeatureHasBeenTurnedOff = 6,

        /// <summary>
        /// The service refused the account, e.g. a cancelled account or a changed password
        /// </summary>
        WebDriveUnavailableInternalError = 7
    }
}
