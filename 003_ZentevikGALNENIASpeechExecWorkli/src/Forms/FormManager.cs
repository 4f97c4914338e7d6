using System.Linq;
using System.Windows.Forms;
using SpExec.Core.UI;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Knows the program's open windows: the main window, and the modal dialog on top that owns any
    /// further dialog or message box.
    /// </summary>
    internal sealed class FormManager
    {
        internal static FormManager I { get; } = new FormManager();

        internal FrmWorkListMain WLMain
        {
            get { return WorklistMainClass.I.NormalMainForm; }
        }

        /// <summary>
        /// The modal dialog opened last that is still open, or null.
        /// </summary>
        internal IWindow LastOpenedModalDialog
        {
            get
            {
                return Application.OpenForms.Cast<Form>()
                    .LastOrDefault(f => f.Modal && !f.IsDisposed && f is IWindow) as IWindow;
            }
        }

        internal bool IsAModalDialogOpen
        {
            get { return LastOpenedModalDialog != null; }
        }

        /// <summary>
        /// The window a new dialog belongs to: the last modal dialog, else the main window.
        /// </summary>
        internal IWindow TopMostForm
        {
            get { return LastOpenedModalDialog ?? WLMain; }
        }

        internal static DialogResult MsgBox(string sMessage, string sTitle)
        {
            return MsgBox(sMessage, sTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows a message box owned by the top-most window, on the main window's thread when there
        /// is a main window.
        /// </summary>
        internal static DialogResult MsgBox(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (I.WLMain != null && !I.WLMain.IsDisposed)
                return I.WLMain.showMsgBoxInWLThread(sMessage, sTitle, buttons, icon);

            return MessageBox.Show(sMessage, sTitle, buttons, icon);
        }

        internal static DialogResult MsgBoxError(string sMessage)
        {
            return MsgBox(sMessage, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
