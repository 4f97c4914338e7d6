using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Enums;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    /// <summary>
    /// Transcription service page, in the settings dialog (on the settings) and in the wizard (on
    /// the new account's flags). The user can use the service only where the account offers it,
    /// and choose the number of speakers to bill only where the account offers several.
    /// </summary>
    public class TranscriptionServicePageVM : ObservableObject
    {
        private readonly DSAPPSETTINGS _model;
        private bool _isTranscriptionServiceAvailable;
        private bool _isTranscriptionServiceEnabled;
        private bool _isMultiSpeakersTranscriptionAvailable;
        private NumberOfSpeakersOption _selectedNumberOfSpeakersOption;

        public TranscriptionServicePageVM(DSAPPSETTINGS model)
        {
            Trace.LogEnter(nameof(TranscriptionServicePageVM), nameof(TranscriptionServicePageVM));
            _model = model;
            IsTranscriptionServiceAvailable = model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.TranscriptionServiceEnabledInAccount, false);
            IsTranscriptionServiceEnabled = model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseTranscriptionService, false);
            IsMultiSpeakersTranscriptionAvailable = model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.MultiSpeakerTranscriptionEnabledInAccount, false);
            SelectedNumberOfSpeakersOption = (NumberOfSpeakersOption)model.APPSETTINGS.GetSettingValue(WebDriveSettingIds.TSNumberOfSpeakers, 0);
        }

        /// <summary>For a new account: the service is used wherever the account offers it, for one speaker.</summary>
        public TranscriptionServicePageVM(bool isTranscriptionServiceAvailable, bool isMultiSpeakersTranscriptionAvailable)
        {
            Trace.LogEnter(nameof(TranscriptionServicePageVM), nameof(TranscriptionServicePageVM), "{0}, {1}", isTranscriptionServiceAvailable, isMultiSpeakersTranscriptionAvailable);
            IsTranscriptionServiceAvailable = isTranscriptionServiceAvailable;
            IsTranscriptionServiceEnabled = isTranscriptionServiceAvailable;
            IsMultiSpeakersTranscriptionAvailable = isMultiSpeakersTranscriptionAvailable;
            SelectedNumberOfSpeakersOption = NumberOfSpeakersOption.One;
        }

        public bool IsTranscriptionServiceAvailable
        {
            get => _isTranscriptionServiceAvailable;
            set
            {
                if (Set(ref _isTranscriptionServiceAvailable, value))
                    RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IsTranscriptionServiceAvailableAndEnabled)));
            }
        }

        public bool IsTranscriptionServiceEnabled
        {
            get => _isTranscriptionServiceEnabled;
            set
            {
                if (Set(ref _isTranscriptionServiceEnabled, value))
                    RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IsTranscriptionServiceAvailableAndEnabled)));
            }
        }

        public bool IsTranscriptionServiceAvailableAndEnabled => IsTranscriptionServiceAvailable && IsTranscriptionServiceEnabled;

        public bool IsMultiSpeakersTranscriptionAvailable
        {
            get => _isMultiSpeakersTranscriptionAvailable;
            set => Set(ref _isMultiSpeakersTranscriptionAvailable, value);
        }

        public NumberOfSpeakersOption SelectedNumberOfSpeakersOption
        {
            get => _selectedNumberOfSpeakersOption;
            set => Set(ref _selectedNumberOfSpeakersOption, value);
        }

        /// <summary>The speaker options with their texts, for the page's list.</summary>
        public IList<KeyValuePair<NumberOfSpeakersOption, string>> NumberOfSpeakersOptions { get; } =
            Enum.GetValues(typeof(NumberOfSpeakersOption)).Cast<NumberOfSpeakersOption>()
                .Select(option => new KeyValuePair<NumberOfSpeakersOption, string>(option,
                    ((DescriptionAttribute)typeof(NumberOfSpeakersOption).GetField(option.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description))
                .ToList();

        /// <summary>Writes the user's choices; the account's flags come from the service and stay as they are.</summary>
        public void Save()
        {
            Trace.LogEnter(nameof(TranscriptionServicePageVM), nameof(Save));
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseTranscriptionService, IsTranscriptionServiceAvailableAndEnabled);
            _model.APPSETTINGS.SetSettingValue(WebDriveSettingIds.TSNumberOfSpeakers, (int)SelectedNumberOfSpeakersOption);
        }
    }
}
