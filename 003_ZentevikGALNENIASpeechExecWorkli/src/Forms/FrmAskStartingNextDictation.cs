using System;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Asks whether the next dictation is started. While it is open, acceptIfOpen answers it with
    /// Yes, so that a second request to start the next dictation does not start another one.
    /// </summary>
    internal partial class FrmAskStartingNextDictation : FrmMessageBase
    {
        private static FrmAskStartingNextDictation s_openForm;

        internal static bool IsOpen
        {
            get { return s_openForm != null; }
        }

        /// <summary>
        /// Answers the open question with Yes; may be called from any thread.
        /// </summary>
        internal static void acceptIfOpen()
        {
            Trace.LogEnter("FrmAskStartingNextDictation", "acceptIfOpen");

            FrmAskStartingNextDictation frm = s_openForm;
            if (frm != null)
            {
                frm.Invoke(new Action(() => frm.DialogResult = DialogResult.Yes));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            s_openForm = this;
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            s_openForm = null;
            base.OnFormClosed(e);
        }
    }
}
