/*
 * Exposes the assembly's localized texts as static properties, each a lookup in one shared
 * ResourceManager. Every property passes its own name to Get, so the property name is the resource
 * key. Nothing is cached here: each read asks the manager again, in the current UI culture.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace SpExec.WebDrive.Client.Properties
{
    /// <summary>
    /// The texts of the cloud account settings and activation (Resources.resx). Folder type names
    /// are read by key, WebDriveFolder_TypeName_ + the type, through ResourceManager.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// The base name must equal the namespace-qualified name of the embedded resource in this
        /// assembly, or lookups fail with MissingManifestResourceException. The manager is built
        /// once, when the class is first used.
        /// </summary>
        public static ResourceManager ResourceManager { get; } = new ResourceManager("SpExec.WebDrive.Client.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// The compiler fills key with the calling property's name, so ErrorUnknownError looks up
        /// "ErrorUnknownError". Renaming a property therefore renames its key, and a key absent
        /// from the resources yields null rather than an error.
        /// </summary>
        private static string Get([CallerMemberName] string key = null) => ResourceManager.GetString(key);

        /// <summary>
        /// Get is called without an argument so that the caller's name becomes the key. Passing a
        /// string would override it, and that property would read a different entry.
        /// </summary>
        public static string ChangeUserErrorAccountCanceled => Get();
        public static string CheckIfActivationIdEnteredCorrectly => Get();
        public static string DefaultSubscriptionName => Get();
        public static string ErrorActivationAccountCanceled => Get();
        public static string ErrorActivationIdHasMultipleAccount => Get();
        public static string ErrorActivationIdNotFound => Get();
        public static string ErrorActivationIdNotValidForRole => Get();
        public static string ErrorBrokerAuthenticationFailed => Get();
        public static string ErrorCannotConnectToService => Get();
        public static string ErrorEmailLockedOut => Get();
        public static string ErrorNoSuitableServiceFound => Get();
        public static string ErrorPasswordConfirmationDoesNotMatchPassword => Get();
        public static string ErrorPasswordDoesNotMatchWithWebActivation => Get();
        public static string ErrorPasswordIsInvalid => Get();
        public static string ErrorRegionalServiceUnreachable => Get();
        public static string ErrorServiceCallTimeOut => Get();
        public static string ErrorUnknownError => Get();
        public static string LoginErrorUserDoesNotExistOrPasswordIsInvalid => Get();
        public static string TSNumberOfSpeakersOptionAlwaysAsk => Get();
        public static string TSNumberOfSpeakersOptionOne => Get();
        public static string TSNumberOfSpeakersOptionTwo => Get();
        public static string TSNumberOfSpeakersOptionThree => Get();
        public static string TSNumberOfSpeakersOptionFourToFive => Get();
        public static string TSNumberOfSpeakersOptionSixAndMore => Get();
        public static string WarningChangeToSuspendedUser => Get();
        public static string WebDriveConfiguration_AccountAndFoldersPage_AutoRefreshArchiveFolderCheck => Get();
        public static string WebDriveConfiguration_AccountAndFoldersPage_AutoRefreshArchiveFolderCheckInTranscribe => Get();
        public static string WebDriveConfiguration_AccountAndFoldersPage_RefreshWhileWorkingCheck => Get();
        public static string WebDriveConfiguration_AccountAndFoldersPage_TranscribeFolderNotSpecifiedError => Get();
        public static string WebDriveConfiguration_ConnectionPage_PortNumberError => Get();
        public static string WebDriveConfiguration_ConnectionPage_ServerAddressError => Get();
        public static string WebDriveConfiguration_ConnectionPage_UserNameError => Get();
        public static string WebDriveFolder_FriendlyName_OtherUser => Get();
        public static string WebDriveFolder_FriendlyName_Todo => Get();
    }
}
