/*
 * Progress window that keeps a reference to its view model and uses it to decide whether a close
 * request may go through. While neither the close option nor the retry option is visible, WM_CLOSE
 * is swallowed.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndProgress.xaml
    /// </summary>
    public partial class WndProgress : WndBase
    {
        /// <summary>
        /// Set in Initialize and read by WndProc, so it must be assigned before any close message
        /// arrives.
        /// </summary>
        ProgressVM _viewModel;
        public WndProgress(ProgressVM viewModel)
        {
            Trace.LogEnter(nameof(WndProgress), nameof(WndProgress));
            this.Initialize(viewModel);
        }

        /// <summary>
        /// Virtual, so a derived window can change the setup. It loads the XAML, stores the view
        /// model for WndProc, binds it and hides the control box.
        /// </summary>
        protected virtual void Initialize(ProgressVM viewModel)
        {
            Trace.LogEnter(nameof(WndProgress), nameof(Initialize));
            InitializeComponent();
            this._viewModel = viewModel;
            DataContext = viewModel;
            this.ShowControlBox = false;
        }

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WindowMessages.WM_CLOSE)
            {
                Trace.LogDebug("WndProgress.WndProc({0})", msg);
                // Marks the message handled only when both Close and Retry are hidden. If either
                // one is visible, the close proceeds normally.
                if (!_viewModel.IsCloseVisible && !_viewModel.IsRetryVisible)
                {
                    handled = true;
                }
            }
            // Returns zero in every case. The handled flag, not the return value, decides whether
            // WM_CLOSE is blocked.
            return IntPtr.Zero;
        }
    }
}
