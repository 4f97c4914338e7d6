using System.ComponentModel;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// Second step of an offline activation: the response code from the activation website,
    /// entered beside the request code it answers. OK closes with true.
    /// </summary>
    public partial class ResponseCodeInputVM : ObservableObject
    {
        static readonly PropertyChangedEventArgs _ResponseCodeChangedArgs = ObservableObject.CreateArgs<ResponseCodeInputVM>(o => o.ResponseCode);

        private string _responseCode;

        public ResponseCodeInputVM(string requestCode)
        {
            RequestCode = requestCode;
            OkCommand = new RelayCommand<Window>(window => window.DialogResult = true, window => !string.IsNullOrWhiteSpace(ResponseCode))
                .ListenOn(this, x => x.ResponseCode, null);
        }

        public string RequestCode { get; }

        public string ResponseCode
        {
            get { return _responseCode; }
            set
            {
                _responseCode = value;
                RaisePropertyChanged(_ResponseCodeChangedArgs);
            }
        }

        public RelayCommand<Window> OkCommand { get; }
    }
}
