/*
 * Window for modifying the product key. It loads its XAML, makes the supplied view model its
 * DataContext and sets help id 129, so all displayed data comes from that view model.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndProductKeyModifier.xaml
    /// </summary>
    public partial class WndProductKeyModifier : WndBaseWithHelp
    {
        public WndProductKeyModifier(ProductKeyModifierVM vm)
        {
            Trace.LogEnter(nameof(WndProductKeyModifier), nameof(WndProductKeyModifier));
            InitializeComponent();
            DataContext = vm;
            this.HelpId = 129;
        }
    }
}
