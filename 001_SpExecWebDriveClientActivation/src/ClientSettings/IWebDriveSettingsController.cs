using System;
using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// Defines interface for SpeechLive client settings controller. Reports settings changes made by 3rd parties.
    /// </summary>
    [PublicAPI]
    public interface IWebDriveSettingsController
    {
        /// <summary>
        /// Event shows if something in Speechlive client settings has been changed. This event is triggered when
        /// user makes changes in SpeechLive client configuration menus.
        /// </summary>
        /// <example>
        /// iWebDriveSettingsController.SELiveClientSettingsChanged += (args) => {
        ///    Console.WriteLine("SpeechLive client settings were changed for user id: " + args.ID);
        /// };
        /// </example>
        event Action<SELiveClientSettingsChangedEventArgs> SELiveClientSettingsChanged;
    }
}
