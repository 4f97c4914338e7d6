using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    /// <summary>
    /// Speech recognition page, in the settings dialog and in the wizard: whether the account's
    /// speech recognition is used, and in which language. The languages the account supports and
    /// prefers come from the service as comma separated codes; AlwaysAskLanguageCode means that
    /// the language is asked for each dictation.
    /// </summary>
    public class VoiceRecognitionPageVM : ObservableObject
    {
        public const string AlwaysAskLanguageCode = "alw-ASK";

        private readonly DSAPPSETTINGS _model;
        private bool _isVoiceRecognitionEnabled;
        private string _selectedLanguageCode;

        public VoiceRecognitionPageVM(DSAPPSETTINGS model)
        {
            Trace.LogEnter(nameof(VoiceRecognitionPageVM), nameof(VoiceRecognitionPageVM));
            _model = model;
            IsVoiceRecognitionEnabled = model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseVoiceRecognition, false);
            SetLanguages(model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, ""),
                model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.VoiceRecognitionPreferredLanguages, ""));
            SelectedLanguageCode = model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SelectedVoiceRecognitionLanguage, AlwaysAskLanguageCode);
        }

        /// <summary>For a new account: recognition is used where the account offers it, asking for the language.</summary>
        public VoiceRecognitionPageVM(bool isVoiceRecognitionEnabled, string supportedLanguageCodes, string preferredLanguageCodes)
        {
            Trace.LogEnter(nameof(VoiceRecognitionPageVM), nameof(VoiceRecognitionPageVM), "{0}", isVoiceRecognitionEnabled);
            IsVoiceRecognitionEnabled = isVoiceRecognitionEnabled;
            SetLanguages(supportedLanguageCodes, preferredLanguageCodes);
            SelectedLanguageCode = AlwaysAskLanguageCode;
        }

        public bool IsVoiceRecognitionEnabled
        {
            get => _isVoiceRecognitionEnabled;
            set => Set(ref _isVoiceRecognitionEnabled, value);
        }

        public string SupportedLanguageCodes { get; private set; }

        public string PreferredLanguageCodes { get; private set; }

        /// <summary>The choices of the page: always ask, then the preferred languages, then the other supported ones.</summary>
        public ObservableCollection<string> LanguageCodes { get; } = new ObservableCollection<string>();

        public string SelectedLanguageCode
        {
            get => _selectedLanguageCode;
            set => Set(ref _selectedLanguageCode, value);
        }

        public void SetLanguages(string supportedLanguageCodes, string preferredLanguageCodes)
        {
            SupportedLanguageCodes = supportedLanguageCodes ?? "";
            PreferredLanguageCodes = preferredLanguageCodes ?? "";

            LanguageCodes.Clear();
            foreach (string code in new[] { AlwaysAskLanguageCode }.Concat(Split(PreferredLanguageCodes)).Concat(Split(SupportedLanguageCodes)).Distinct())
                LanguageCodes.Add(code);
        }

        public void Save()
        {
            Trace.LogEnter(nameof(VoiceRecognitionPageVM), nameof(Save));
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseVoiceRecognition, IsVoiceRecognitionEnabled);
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, SupportedLanguageCodes);
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.VoiceRecognitionPreferredLanguages, PreferredLanguageCodes);
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.SelectedVoiceRecognitionLanguage, SelectedLanguageCode);
        }

        private static string[] Split(string codes)
        {
            return codes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(code => code.Trim()).ToArray();
        }
    }
}
