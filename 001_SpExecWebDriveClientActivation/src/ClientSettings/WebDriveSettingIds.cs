/*
 * Setting ID strings used to read WebDrive values from the APPSETTINGS table, plus the subset
 * treated as proxy configuration.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  public static class WebDriveSettingIds
  {
    /// <summary>
    /// Read with a default of false when the event args are built, so a missing row means disabled.
    /// UseTranscriptionService and UseVoiceRecognition are read the same way.
    /// </summary>
    public const string UseWebDrive = @"WebDrive_UseWebDrive";
    public const string SubscriptionName = @"WebDrive_SubscriptionName";
    public const string SubscriptionId = @"WebDrive_SubscriptionId";
    public const string UserId = @"WebDrive_UserId";
    public const string AccountName = @"WebDrive_AccountName";
    public const string AccountPassword = @"WebDrive_AccountPassword";
    /// <summary>
    /// The settings comparer checks this value once the APPSETTINGS row counts match. A change in
    /// it alone marks the app settings as changed.
    /// </summary>
    public const string TranscribePendingFolder = @"WebDrive_TranscribePendingFolder";
    public const string ProxyType = @"WebDrive_ProxyType";
    public const string ProxyServerAddress = @"WebDrive_ProxyServerAddress";
    public const string ProxyServerPort = @"WebDrive_ProxyServerPort";
    public const string ProxyServerUseAuthentication = @"WebDrive_ProxyServerUseAuthentication";
    public const string ProxyServerUserName = @"WebDrive_ProxyServerUserName";
    public const string ProxyServerPassword = @"WebDrive_ProxyServerPassword";
    public const string BlobPassword = @"WebDrive_BlobPassword";
    public const string TranscriptionServiceEnabledInAccount = @"WebDrive_TranscriptionServiceEnabledInAccount";
    public const string UseTranscriptionService = @"WebDrive_UseTranscriptionService";
    public const string MultiSpeakerTranscriptionEnabledInAccount = @"WebDrive_MultiSpeakerTranscriptionEnabledInAccount";
    public const string TSNumberOfSpeakers = @"WebDrive_TSNumberOfSpeakers";
    public const string UseVoiceRecognition = @"WebDrive_UseVoiceRecognition";
    public const string VoiceRecognitionSupportedLanguages = @"WebDrive_VoiceRecognitionSupportedLanguages";
    public const string VoiceRecognitionPreferredLanguages = @"WebDrive_VoiceRecognitionPreferredLanguages";
    public const string SelectedVoiceRecognitionLanguage = @"WebDrive_SelectedVoiceRecognitionLanguage";
    public const string AutoRefreshIntervalSeconds = @"WebDrive_AutoRefreshIntervalSeconds";
    public const string IsAutoRefreshArchiveFolderEnabled = @"WebDrive_IsAutoRefreshArchiveFolderEnabled";
    public const string IsRefreshWhileWorkingEnabled = @"WebDrive_IsRefreshWhileWorkingEnabled";

    /// <summary>
    /// Settings listed here are ignored when deciding whether an account is configured. A new proxy
    /// setting ID must be added here too; otherwise a dataset holding only proxy values would count
    /// as configured. Matching uses == on the setting ID, so case must agree exactly.
    /// </summary>
    public static readonly string[] ProxySettings = new string[]
    {
        ProxyType,
        ProxyServerAddress,
        ProxyServerPort,
        ProxyServerUseAuthentication,
        ProxyServerUserName,
        ProxyServerPassword
    };
  }
}
