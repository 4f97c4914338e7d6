using System.Windows.Input;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// A window with a context help topic; derived windows name their topic through HelpId, which
    /// F1 opens through the program's help (HelpWrapper, set by the main window).
    /// </summary>
    public partial class WndBaseWithHelp : WndBase
    {
        public static IHelpWrapper HelpWrapper { get; set; }

        public virtual int HelpId { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.F1 && HelpWrapper != null)
            {
                HelpWrapper.ShowHelp(null, HelpId);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
