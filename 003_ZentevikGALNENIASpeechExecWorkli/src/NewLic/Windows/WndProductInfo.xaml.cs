/*
 * Product information window. It loads its XAML, binds the given view model as DataContext and
 * uses help id 131, the same id the licence info window sets.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{    
    public partial class WndProductInfo : WndBaseWithHelp
    {
        public WndProductInfo(ProductInfoVM productInfoVM)
        {
            Trace.LogEnter(nameof(WndProductInfo), nameof(WndProductInfo));
            InitializeComponent();
            DataContext = productInfoVM;
            this.HelpId = 131;
        }
    }
}
