using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>Tells that the activated product key can be activated on one more computer only.</summary>
    public partial class WarningOneRemainingActivationVM : ObservableObject
    {
        public WarningOneRemainingActivationVM(string productKey)
        {
            ProductKey = productKey;
        }

        public string ProductKey { get; }

        public string Message => string.Format(Strings.WarningOneRemainingActivation, ProductKey);
    }
}
