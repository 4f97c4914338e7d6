/*
 * Every text comes from a single ResourceManager, created on first use and then shared by all the
 * static properties below. Each property looks up the key equal to its own name, passing Culture.
 * The manager's base name is the class's full name in the same assembly, so the embedded resources
 * must be named after this namespace and class. If they are not, any lookup throws
 * MissingManifestResourceException instead of returning a text.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources
{
    /// <summary>
    /// The texts of the licensing windows, from Strings.resx, in the UI culture or in Culture.
    /// </summary>
    public partial class Strings
    {
        /// <summary>
        /// Null until the first read of ResourceManager, which fills it. Later reads return the
        /// same instance.
        /// </summary>
        private static ResourceManager s_resourceManager;

        /// <summary>
        /// The ?? assignment creates the manager only while the field is still null. Nothing else
        /// writes s_resourceManager, so after the first read the lookups never rebuild it.
        /// </summary>
        public static ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly));

        /// <summary>
        /// Left null, GetString uses CultureInfo.CurrentUICulture at each call. Setting it forces
        /// one language for every text below. For example, with de-DE a key missing there is looked
        /// up in de, then in the neutral resources.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// The text is not cached: every read calls GetString again, so a change to Culture shows
        /// at the next read. A key absent from every culture returns null rather than throwing.
        /// </summary>
        public static string ActivateOffline => ResourceManager.GetString("ActivateOffline", Culture);
        public static string ActivateOnline => ResourceManager.GetString("ActivateOnline", Culture);
        public static string ActivationDescription => ResourceManager.GetString("ActivationDescription", Culture);
        public static string ActivationTitle => ResourceManager.GetString("ActivationTitle", Culture);
        public static string ButtonActivate => ResourceManager.GetString("ButtonActivate", Culture);
        public static string ButtonBack => ResourceManager.GetString("ButtonBack", Culture);
        public static string ButtonCancel => ResourceManager.GetString("ButtonCancel", Culture);
        public static string ButtonChangeProductKey => ResourceManager.GetString("ButtonChangeProductKey", Culture);
        public static string ButtonClose => ResourceManager.GetString("ButtonClose", Culture);
        public static string ButtonContinueTrial => ResourceManager.GetString("ButtonContinueTrial", Culture);
        public static string ButtonNext => ResourceManager.GetString("ButtonNext", Culture);
        public static string ButtonOK => ResourceManager.GetString("ButtonOK", Culture);
        public static string ButtonProductInfo => ResourceManager.GetString("ButtonProductInfo", Culture);
        public static string ButtonRegister => ResourceManager.GetString("ButtonRegister", Culture);
        public static string ButtonRetry => ResourceManager.GetString("ButtonRetry", Culture);
        public static string ButtonSkip => ResourceManager.GetString("ButtonSkip", Culture);
        /// <summary>
        /// Keys follow ordinal alphabetical order, and each property name equals its key. A new
        /// text therefore goes in as one more line of this form, in its sorted place.
        /// </summary>
        public static string ButtonTurnOffAutoLogin => ResourceManager.GetString("ButtonTurnOffAutoLogin", Culture);
        public static string BuyActivationsLink => ResourceManager.GetString("BuyActivationsLink", Culture);
        public static string CompanyLabel => ResourceManager.GetString("CompanyLabel", Culture);
        public static string EmailLabel => ResourceManager.GetString("EmailLabel", Culture);
        public static string LicenseInfoTitle => ResourceManager.GetString("LicenseInfoTitle", Culture);
        public static string LicensingModeLabel => ResourceManager.GetString("LicensingModeLabel", Culture);
        public static string NameLabel => ResourceManager.GetString("NameLabel", Culture);
        public static string OfflineActivationDescription => ResourceManager.GetString("OfflineActivationDescription", Culture);
        public static string OfflineActivationTitle => ResourceManager.GetString("OfflineActivationTitle", Culture);
        public static string ProductInfoTitle => ResourceManager.GetString("ProductInfoTitle", Culture);
        public static string ProductKeyLabel => ResourceManager.GetString("ProductKeyLabel", Culture);
        public static string ProductKeyModifierDescription => ResourceManager.GetString("ProductKeyModifierDescription", Culture);
        public static string ProductKeyModifierTitle => ResourceManager.GetString("ProductKeyModifierTitle", Culture);
        public static string ProductTypeLabel => ResourceManager.GetString("ProductTypeLabel", Culture);
        /// <summary>
        /// ActivationManager passes this as the message that WndProgress shows while an online or
        /// offline activation request runs.
        /// </summary>
        public static string ProgressActivating => ResourceManager.GetString("ProgressActivating", Culture);
        /// <summary>
        /// Shown by WndProgress during the registration request, which ActivationManager.Register
        /// runs through RunRequest.
        /// </summary>
        public static string ProgressRegistering => ResourceManager.GetString("ProgressRegistering", Culture);
        public static string ProgressTitle => ResourceManager.GetString("ProgressTitle", Culture);
        public static string RegisterDescription => ResourceManager.GetString("RegisterDescription", Culture);
        public static string RegisterTitle => ResourceManager.GetString("RegisterTitle", Culture);
        public static string RequestCodeLabel => ResourceManager.GetString("RequestCodeLabel", Culture);
        public static string ResetLicenseWarning => ResourceManager.GetString("ResetLicenseWarning", Culture);
        public static string ResponseCodeDescription => ResourceManager.GetString("ResponseCodeDescription", Culture);
        public static string ResponseCodeLabel => ResourceManager.GetString("ResponseCodeLabel", Culture);
        public static string ResponseCodeTitle => ResourceManager.GetString("ResponseCodeTitle", Culture);
        public static string StartupActivationTitle => ResourceManager.GetString("StartupActivationTitle", Culture);
        public static string TrialDaysLeft => ResourceManager.GetString("TrialDaysLeft", Culture);
        public static string TrialExpired => ResourceManager.GetString("TrialExpired", Culture);
        public static string WarningNoRemainingActivations => ResourceManager.GetString("WarningNoRemainingActivations", Culture);
        public static string WarningOneRemainingActivation => ResourceManager.GetString("WarningOneRemainingActivation", Culture);
        public static string WarningSkipRegistration => ResourceManager.GetString("WarningSkipRegistration", Culture);
        /// <summary>
        /// Last key in the sorted list. A property read before the resources are embedded under the
        /// class's full name throws on lookup, as described above.
        /// </summary>
        public static string WarningTitle => ResourceManager.GetString("WarningTitle", Culture);
    }
}
