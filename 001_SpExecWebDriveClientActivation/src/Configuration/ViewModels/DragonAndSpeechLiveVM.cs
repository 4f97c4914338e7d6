using System;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
    /// <summary>
    /// The Dragon and SpeechLive page (radiologists): opening Dragon with SpeechLive needs the
    /// cloud client switched on. With it on, the settings are saved and the host is asked to open
    /// it after the dialog; otherwise the account and folders page is shown to switch it on.
    /// </summary>
    public class DragonAndSpeechLiveVM : ObservableObject
    {
        private readonly AccountAndFoldersConfigurationVM _accountAndFoldersVM;

        public DragonAndSpeechLiveVM(AccountAndFoldersConfigurationVM accountAndFoldersVM)
        {
            Trace.LogEnter(nameof(DragonAndSpeechLiveVM), nameof(DragonAndSpeechLiveVM));
            _accountAndFoldersVM = accountAndFoldersVM;
            OpenDragonAndSpeechLiveCommand = new RelayCommand<object>(OpenDragonAndSpeechLiveAfterSaving);
        }

        public bool IsSpeechLiveEnabled => _accountAndFoldersVM.UseWebDrive;

        /// <summary>Saves the settings dialog; the parameter is its window.</summary>
        public Action<object> SaveSettings { get; set; }

        public Action SelectAccountAndFoldersPage { get; set; }

        public bool OpenDragonAndSpeechLive { get; private set; }

        public RelayCommand<object> OpenDragonAndSpeechLiveCommand { get; private set; }

        private void OpenDragonAndSpeechLiveAfterSaving(object window)
        {
            Trace.LogEnter(nameof(DragonAndSpeechLiveVM), nameof(OpenDragonAndSpeechLiveAfterSaving));
            if (!IsSpeechLiveEnabled)
            {
                SelectAccountAndFoldersPage();
                return;
            }

            OpenDragonAndSpeechLive = true;
            SaveSettings(window);
        }
    }
}
