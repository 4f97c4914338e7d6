using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// Runs one licence request in the background while WndProgress shows it. Start must be
    /// called on the window's thread. On success Completed is raised; on failure the error is
    /// shown with Retry and Close. The window can be closed only in one of these two states.
    /// </summary>
    public partial class ProgressVM : ObservableObject
    {
        static readonly PropertyChangedEventArgs _MessageChangedArgs = ObservableObject.CreateArgs<ProgressVM>(o => o.Message);
        static readonly PropertyChangedEventArgs _IsRunningChangedArgs = ObservableObject.CreateArgs<ProgressVM>(o => o.IsRunning);
        static readonly PropertyChangedEventArgs _IsRetryVisibleChangedArgs = ObservableObject.CreateArgs<ProgressVM>(o => o.IsRetryVisible);
        static readonly PropertyChangedEventArgs _IsCloseVisibleChangedArgs = ObservableObject.CreateArgs<ProgressVM>(o => o.IsCloseVisible);

        private readonly string _runningMessage;
        private readonly Func<int> _request;
        private string _message;
        private bool _isRunning;
        private bool _isRetryVisible;
        private bool _isCloseVisible;

        public ProgressVM(string runningMessage, Func<int> request)
        {
            _runningMessage = runningMessage;
            _request = request;
            RetryCommand = new RelayCommand(Start);
            CloseCommand = new RelayCommand<Window>(window => window.Close());
        }

        /// <summary>Raised on the window's thread when the request has succeeded.</summary>
        public event Action Completed;

        public string Message
        {
            get { return _message; }
            private set { _message = value; RaisePropertyChanged(_MessageChangedArgs); }
        }

        public bool IsRunning
        {
            get { return _isRunning; }
            private set { _isRunning = value; RaisePropertyChanged(_IsRunningChangedArgs); }
        }

        public bool IsRetryVisible
        {
            get { return _isRetryVisible; }
            private set { _isRetryVisible = value; RaisePropertyChanged(_IsRetryVisibleChangedArgs); }
        }

        public bool IsCloseVisible
        {
            get { return _isCloseVisible; }
            private set { _isCloseVisible = value; RaisePropertyChanged(_IsCloseVisibleChangedArgs); }
        }

        /// <summary>The request's answer, once it has succeeded.</summary>
        public int Result { get; private set; }

        /// <summary>The last failure; null after a success.</summary>
        public Exception Error { get; private set; }

        public RelayCommand RetryCommand { get; }

        public RelayCommand<Window> CloseCommand { get; }

        public void Start()
        {
            Error = null;
            IsRetryVisible = IsCloseVisible = false;
            IsRunning = true;
            Message = _runningMessage;
            Task.Run(_request).ContinueWith(task =>
            {
                IsRunning = false;
                if (task.IsFaulted)
                {
                    Error = task.Exception.InnerException;
                    Message = Error.Message;
                    IsRetryVisible = IsCloseVisible = true;
                }
                else
                {
                    Result = task.Result;
                    IsCloseVisible = true;
                    Completed?.Invoke();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
