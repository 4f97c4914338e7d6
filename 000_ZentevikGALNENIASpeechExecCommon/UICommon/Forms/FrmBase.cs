using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Forms;
using SpExec.Core.UI;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Base of the program's dialogs. A dialog opened again in the same session gets, on its first
    /// paint, the size it had when it was last closed, unless RestoreSizeInFirstPaint is off.
    /// </summary>
    public partial class FrmBase : FrmCoreBase, IWindow
    {
        private static readonly Dictionary<string, Size> s_closedSizes = new Dictionary<string, Size>();
        private bool m_painted;

        public bool RestoreSizeInFirstPaint { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            Size closedSize;
            if (!m_painted && RestoreSizeInFirstPaint && s_closedSizes.TryGetValue(Name, out closedSize))
            {
                Size = closedSize;
            }
            bool firstPaint = !m_painted;
            m_painted = true;
            base.OnPaint(e);
            if (firstPaint)
                OnFirstPaint(e);
        }

        /// <summary>
        /// Runs once, after the window has been painted for the first time.
        /// </summary>
        protected virtual void OnFirstPaint(PaintEventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            s_closedSizes[Name] = Size;
            base.OnFormClosed(e);
        }

        // The dialog's help (F1 opens the topic of HelpID through HelpWrapperObject) and the dialog as
        // an IWindow, the owner of further dialogs.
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
