/*
 * Drives the configuration wizard's view model the way a first configuration does: from the
 * sign-in page back to Welcome and on to Activation, where a code is checked against the service
 * and a new user is activated. Each test seeds its own account and code in the shared service,
 * validates the code and waits for the asynchronous answer. The cases are a successful activation
 * and the settings it writes, an unknown code, a web activation with the wrong password, a
 * cancelled account and a suspended one.
 */
using System;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Enums;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.WebDriveServer;
using Stubs.CloudService;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace Tests.Cloud
{
    /// <summary>
    /// The wizard as a first configuration runs it, through activation by code. (The sign-in
    /// page's service calls end in Dispatcher.Invoke(Action), which Mono's WindowsBase lacks.)
    /// </summary>
    [Collection("Cloud")]
    public class ConfigurationWizardTests
    {
        /// <summary>
        /// The shared service of the "Cloud" collection, passed in by xunit.
        /// </summary>
        private readonly CloudServiceFixture _cloud;

        public ConfigurationWizardTests(CloudServiceFixture cloud)
        {
            _cloud = cloud;
        }

        /// <summary>A first configuration: from the sign-in page back to Welcome, on to Activation.</summary>
        private static ActivationVM OpenActivationPage(out ConfigurationWizardVM wizard)
        {
            // With an empty email and password the wizard opens on ChangeUser, as the next line
            // checks.
            wizard = new ConfigurationWizardVM(UserRole.Typist, "", "", null);
            Assert.Equal(ConfigurationWizardPages.ChangeUser, wizard.CurrentPage);
            Assert.True(wizard.BackCommand.CanExecute(null));
            // Back from ChangeUser lands on Welcome, whose RequestPageCommand jumps straight to
            // the Activation page.
            wizard.BackCommand.Execute(null);
            ((WelcomePageVM)wizard.CurrentPageVM).RequestPageCommand.Execute(ConfigurationWizardPages.Activation);
            return (ActivationVM)wizard.CurrentPageVM;
        }

        private static void Validate(ActivationVM activation, Guid code)
        {
            // The page reads the code as text, so the Guid goes in as its string form.
            activation.EditingActivationId = code.ToString();
            activation.ValidateActivationIdCommand.Execute(null);
            // Validation runs asynchronously; it is done once it is no longer running and has
            // either been accepted or left an error.
            CloudServiceFixture.WaitFor(() => !activation.IsValidatingActivation && (activation.IsActivationValidatedInServer || activation.HasErrors));
        }

        [Fact]
        public void ActivationWithACodeConfiguresTheNewAccount()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            // Enabling recognition for en-US on the account lets the test check that activation
            // copies it into UseVoiceRecognition and the supported languages.
            account.SpeechRecognitionSettings = new NdevSrSettingsContext { IsNdevSrEnabled = true, SupportedNdevLanguageCodes = "en-US", PreferredNdevLanguageCodes = "en-US" };
            // The code is for a user not yet on the account; false makes it a local activation,
            // while the web test passes true.
            Guid code = _cloud.Service.AddActivationCode(account.Id, "new@" + account.Id + ".test", UserRole.Typist, false);
            // One Finished folder for the new user, so the settings should end up with exactly one
            // live folder row.
            _cloud.Service.AddFolder(account.Id, Guid.NewGuid(), "new@" + account.Id + ".test", (int)WebDriveFolderTypes.Finished);
            ActivationVM activation = OpenActivationPage(out ConfigurationWizardVM wizard);

            Validate(activation, code);
            Assert.True(activation.IsActivationValidatedInServer);
            Assert.Equal("new@" + account.Id + ".test", activation.Email);
            Assert.Equal(account.Name, activation.AccountName);

            // "abc" fails the password rule and "secret2" passes it; the confirmation is then
            // checked against the password.
            activation.Password = "abc";
            Assert.False(activation.IsPasswordValid);
            activation.Password = "secret2";
            activation.PasswordConfirmation = "secret";
            Assert.Equal(Resources.ErrorPasswordConfirmationDoesNotMatchPassword, activation.ErrorText["PasswordConfirmation"]);
            activation.PasswordConfirmation = "secret2";
            Assert.True(activation.IsPasswordValidAndNotActivatingAndNotActivatedAndActivationValidatedInServer);

            // After a successful activation the wizard moves on to TranscriptionService by itself;
            // one Next from there reaches the finish step.
            activation.ActivateCommand.Execute(null);
            CloudServiceFixture.WaitFor(() => wizard.CurrentPage == ConfigurationWizardPages.TranscriptionService);
            wizard.NextCommand.Execute(null);
            Assert.True(wizard.IsFinishStep);

            DSAPPSETTINGS settings = wizard.WebDriveSettings;
            // The default of -1 would show that no subscription id was written.
            Assert.Equal(account.Id, settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1));
            Assert.True(settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseVoiceRecognition, false));
            Assert.Equal("en-US", settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, ""));
            Assert.Equal(1, settings.LIVEFOLDERS.Rows.Count);
            Assert.False(wizard.IsAccountSuspended);
            // The user chose the password of the new account.
            Assert.Single(ObjectFactory.GetInstance<AzureController>().GetAssociatedSubscriptionList(activation.Email, "secret2", (int)UserRole.Typist).AssociatedSubscriptions);
        }

        [Fact]
        public void AWrongActivationCodeIsRefused()
        {
            ActivationVM activation = OpenActivationPage(out ConfigurationWizardVM wizard);

            // A freshly made Guid is not registered with the service, so the code is unknown.
            Validate(activation, Guid.NewGuid());

            Assert.False(activation.IsActivationValidatedInServer);
            // StartsWith allows for more text after the resource message.
            Assert.StartsWith(Resources.ErrorActivationIdNotFound, activation.ErrorText["ActivationId"]);
            // An unknown code can be corrected and checked again.
            Assert.True(activation.IsActivationIdValidationRetryable);
        }

        [Fact]
        public void AWebActivationNeedsThePasswordSetOnTheWeb()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            // true makes this a web activation, where the password was set on the web and the one
            // typed here must match it.
            Guid code = _cloud.Service.AddActivationCode(account.Id, email, UserRole.Typist, true);
            ActivationVM activation = OpenActivationPage(out ConfigurationWizardVM wizard);
            bool finished = false;
            activation.ActivationFinished += () => finished = true;

            Validate(activation, code);
            Assert.True(activation.IsActivationPerformedInWeb);
            activation.Password = "wrong-password";
            // The local check accepts a single password here; only the service can tell it is the
            // wrong one.
            Assert.True(activation.IsPasswordValid);

            activation.ActivateCommand.Execute(null);
            // Waits first for the error, then for the activation to end, so the assertions below
            // see its final state.
            CloudServiceFixture.WaitFor(() => activation.HasError["IsActivating"]);
            CloudServiceFixture.WaitFor(() => !activation.IsActivating);

            Assert.Equal(Resources.ErrorPasswordDoesNotMatchWithWebActivation, activation.ErrorText["IsActivating"]);
            Assert.False(activation.IsActivated);
            Assert.False(finished);
            Assert.Equal(ConfigurationWizardPages.Activation, wizard.CurrentPage);
        }

        [Fact]
        public void ACancelledAccountCannotBeActivated()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            // Adding ".new" to the email gives a user who is not yet on the account.
            Guid code = _cloud.Service.AddActivationCode(account.Id, email + ".new", UserRole.Typist, false);
            ActivationVM activation = OpenActivationPage(out ConfigurationWizardVM wizard);
            Validate(activation, code);
            activation.Password = activation.PasswordConfirmation = "secret3";

            // Cancelled after the code was checked: the regional service refuses the activation.
            account.IsCanceled = true;
            activation.ActivateCommand.Execute(null);
            CloudServiceFixture.WaitFor(() => activation.HasError["ActivationId"]);

            // The refusal is reported against the code and clears its validation, so the code has
            // to be checked again.
            Assert.Equal(Resources.ErrorActivationAccountCanceled, activation.ErrorText["ActivationId"]);
            Assert.False(activation.IsActivationValidatedInServer);

            // Checking the code again is refused by the broker.
            Validate(activation, code);
            Assert.Equal(Resources.ErrorActivationAccountCanceled, activation.ErrorText["ActivationId"]);
        }

        [Fact]
        public void ASuspendedAccountIsActivatedWithAWarning()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            // Suspended before the code is made, while the cancelled account above was cancelled
            // after validation.
            account.IsSuspended = true;
            Guid code = _cloud.Service.AddActivationCode(account.Id, email + ".new", UserRole.Typist, false);
            ActivationVM activation = OpenActivationPage(out ConfigurationWizardVM wizard);
            Validate(activation, code);
            activation.Password = activation.PasswordConfirmation = "secret4";

            activation.ActivateCommand.Execute(null);
            // A suspended account still reaches TranscriptionService with settings; the wizard
            // records the suspension for the warning.
            CloudServiceFixture.WaitFor(() => wizard.CurrentPage == ConfigurationWizardPages.TranscriptionService);

            Assert.NotNull(wizard.WebDriveSettings);
            Assert.True(wizard.IsAccountSuspended);
        }
    }
}
