/*
 * Response-code input window derived from the plain WndBase. It loads its XAML and binds the
 * supplied view model, and this code-behind holds no other logic, so input handling lives in the
 * view model and markup.
 */
using Zentevik.ActivationSL;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndResponseCodeInput.xaml
    /// </summary>
    public partial class WndResponseCodeInput : WndBase
    {
        public WndResponseCodeInput(ResponseCodeInputVM vm)
        {
            Trace.LogEnter(nameof(WndResponseCodeInput), nameof(WndResponseCodeInput));
            InitializeComponent();
            DataContext = vm;
        }
    }
}
