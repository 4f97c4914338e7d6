/*
 * Startup activation window that binds its view model, sets help id 130 and, once loaded, moves
 * keyboard focus to the first visible child of the stacki panel. When that focused child later
 * becomes hidden, focus moves again to whichever child is now first visible.
 */
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    public partial class WndStartupActivation : WndBaseWithHelp
    {
        public WndStartupActivation(StartupActivationVM vm)
        {
            Trace.LogEnter(nameof(WndStartupActivation), nameof(WndStartupActivation));
            InitializeComponent();
            DataContext = vm;
            this.HelpId = 130;
            // Focus is set on Loaded because elements can't take keyboard focus before the visual
            // tree is built.
            this.Loaded += WndStartupActivation_Loaded;
        }

        private void SetFocusToFirstVisibleChild()
        {
            foreach (UIElement ui in stacki.Children)
            {
                if (ui.Visibility == Visibility.Visible)
                {
                    // A child gains another subscription each time it is chosen, and handlers are
                    // never removed here.
                    ui.IsVisibleChanged += FocusedChildVisibilityChanged;
                    ui.Focus();
                    break;
                }
            }
        }
        private void WndStartupActivation_Loaded(object sender, RoutedEventArgs e)
        {
            SetFocusToFirstVisibleChild();
        }
        private void FocusedChildVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the child turns hidden; turning visible is ignored. If no child is
            // visible, the loop finds nothing and focus is left unchanged.
            if ((sender as UIElement).Visibility != Visibility.Visible)
            {
                SetFocusToFirstVisibleChild();
            }
        }
    }
}
