using System.ComponentModel;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Resources;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// The check of a password entered to encrypt dictations.
    /// </summary>
    public static partial class PasswordHelper
    {
        /// <summary>
        /// Handler of the password dialog's OKButtonClick: an entry that does not pass
        /// checkEncryptionPassword is refused with a message, and the dialog stays open.
        /// </summary>
        public static void commonOnEncryPwdOKButtonClick(object sender, CancelEventArgs e)
        {
            FrmPwdDlg dlg = (FrmPwdDlg)sender;
            string sError = checkEncryptionPassword(dlg.Password, dlg.ConfirmPassword, dlg.ConfirmPasswordEditable);
            if (sError != null)
            {
                MessageBox.Show(dlg, sError, dlg.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Null when the password can be used for encryption, else the text telling why not: it must not be
        /// empty, and it must equal its confirmation when the confirmation is asked for.
        /// </summary>
        public static string checkEncryptionPassword(string sPassword, string sConfirmation, bool bConfirmationAsked)
        {
            if (string.IsNullOrEmpty(sPassword))
            {
                return UICommonStrings.MESSAGE_ERROR_PASSWORD_EMPTY;
            }

            if (bConfirmationAsked && sPassword != sConfirmation)
            {
                return UICommonStrings.MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH;
            }

            return null;
        }
    }
}
