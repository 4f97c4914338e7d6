/*
 * Shows how many trial days remain and offers to activate now or to continue the trial. Every
 * shown value is derived from the read-only day count, so nothing needs change notifications. Zero
 * or fewer days count as expired: then the trial text says so and continuing is hidden.
 */
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// The startup activation window: the trial days left, activating now, or going on with the
    /// trial while it lasts.
    /// </summary>
    public partial class StartupActivationVM : ObservableObject
    {
        public StartupActivationVM(int remainingTrialDays)
        {
            RemainingTrialDays = remainingTrialDays;
            // The startup window closes first, and the activation window is opened after it.
            ActivateCommand = new RelayCommand<Window>(window =>
            {
                window.Close();
                ActivationManager.I.ShowActivation();
            });
            ContinueTrialCommand = new RelayCommand<Window>(window => window.Close());
        }

        public int RemainingTrialDays { get; }

        /// <summary>
        /// Example: 0 or -3 gives true, 1 gives false.
        /// </summary>
        public bool IsTrialExpired => RemainingTrialDays <= 0;

        public bool IsContinueTrialVisible => !IsTrialExpired;

        /// <summary>
        /// With 5 days left, the TrialDaysLeft format gets 5 as its argument; with 0 days, the
        /// TrialExpired text is used without formatting.
        /// </summary>
        public string TrialInfoText => IsTrialExpired ? Strings.TrialExpired : string.Format(Strings.TrialDaysLeft, RemainingTrialDays);

        public RelayCommand<Window> ActivateCommand { get; }

        public RelayCommand<Window> ContinueTrialCommand { get; }
    }
}
