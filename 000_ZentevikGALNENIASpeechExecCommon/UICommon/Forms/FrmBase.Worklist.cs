using System;
using System.Windows.Forms;
using SpExec.Core.UI;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// The dialog's help (F1 opens the topic of HelpID through HelpWrapperObject) and the dialog as
    /// an IWindow, which the worklist hands around as the owner of further dialogs.
    /// </summary>
    public partial class FrmBase : IWindow
    {
        public IHelpWrapper HelpWrapperObject { get; set; }

        public int HelpID { get; set; }

        public virtual void ShowHelp()
        {
            HelpWrapperObject?.ShowHelp(this, HelpID);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            if (HelpWrapperObject != null)
            {
                ShowHelp();
                hevent.Handled = true;
            }
            base.OnHelpRequested(hevent);
        }

        /// <summary>
        /// Shows the dialog modally; dialogs that answer in their own way override it.
        /// </summary>
        public new virtual DialogResult ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        public bool IsInvokeRequired
        {
            get { return InvokeRequired; }
        }

        public void ActivateForm()
        {
            Activate();
        }
    }
}
