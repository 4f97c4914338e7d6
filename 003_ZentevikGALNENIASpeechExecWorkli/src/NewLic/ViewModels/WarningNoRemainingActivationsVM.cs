using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>Tells that the activated product key has no activations left for other computers.</summary>
    public partial class WarningNoRemainingActivationsVM : ObservableObject
    {
        public WarningNoRemainingActivationsVM(string productKey)
        {
            ProductKey = productKey;
        }

        public string ProductKey { get; }

        public string Message => string.Format(Strings.WarningNoRemainingActivations, ProductKey);
    }
}
