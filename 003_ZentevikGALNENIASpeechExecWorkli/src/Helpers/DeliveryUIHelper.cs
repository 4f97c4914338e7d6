/*
 * Maps a delivery profile to the ID of the plug-in that serves it, through the one shared instance
 * I; the private constructor keeps any other instance from being made.
 */
using SpExec.Common.Profiles.Delivery;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Delivery helpers of the worklist.
    /// </summary>
    internal sealed class DeliveryUIHelper
    {
        internal static readonly DeliveryUIHelper I = new DeliveryUIHelper();

        private DeliveryUIHelper()
        {
        }

        /// <summary>The ID of the delivery plug-in that serves the profile.</summary>
        internal string getPluginIDFromProfile(DeliveryProfileBase profile)
        {
            if (profile is FTPProfile)
                return Delivery.Delivery.PLUGIN_FTP;

            // Any profile that is not an FTPProfile is cast to EMailProfileBase, so a profile of
            // another kind throws InvalidCastException here, and a null profile passes the cast
            // and fails on MailSystem.
            switch (((EMailProfileBase)profile).MailSystem)
            {
                case enEMailSystem.SimpleMAPI:
                    return Delivery.Delivery.PLUGIN_SIMPLE_MAPI;
                case enEMailSystem.ExtendedMAPI:
                    return Delivery.Delivery.PLUGIN_EXTENDED_MAPI;
                case enEMailSystem.GroupWise:
                    return Delivery.Delivery.PLUGIN_GROUPWISE;
                case enEMailSystem.Notes:
                    return Delivery.Delivery.PLUGIN_NOTES;
                // Each mail system without its own case goes to PLUGIN_POPSMTP.
                default:
                    return Delivery.Delivery.PLUGIN_POPSMTP;
            }
        }
    }
}
