/*
 * Builds a fixed-size modal dialog entirely in code: a description, two masked text boxes and the
 * buttons, stacked top to bottom, with the form sizing itself to that content. OK does not close
 * the form on its own. btnOK_Click hands a CancelEventArgs to the OKButtonClick subscribers and
 * sets DialogResult only if none of them set Cancel, so checking the entry is left to those
 * handlers. Callers read Password and ConfirmPassword after the dialog has returned OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Asks for a password (to encrypt or decrypt a dictation), with its confirmation when that is
    /// editable. OK raises OKButtonClick, whose handler checks the entry and may keep the dialog
    /// open; without CancelButtonEnabled the dialog cannot be left without a password.
    /// </summary>
    public partial class FrmPwdDlg : FrmBase
    {
        private readonly Label m_lblDescription = new Label { AutoSize = true, MaximumSize = new Size(320, 0) };
        private readonly TextBox m_txtPassword = new TextBox { Width = 320, UseSystemPasswordChar = true };
        private readonly TextBox m_txtConfirmPassword = new TextBox { Width = 320, UseSystemPasswordChar = true };
        private readonly Button m_btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        /// <summary>
        /// Raised when OK is clicked; a handler that sets Cancel keeps the dialog open.
        /// </summary>
        public event CancelEventHandler OKButtonClick;

        public FrmPwdDlg()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The size follows the content through AutoSize with GrowAndShrink, so FrmBase does
            // not apply a size stored from an earlier closing.
            RestoreSizeInFirstPaint = false;

            Button btnOK = new Button { Text = "OK" };
            btnOK.Click += btnOK_Click;
            // With RightToLeft flow the first control added sits at the right, so Cancel ends up
            // rightmost and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Width = 320 };
            buttons.Controls.AddRange(new Control[] { m_btnCancel, btnOK });
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[]
            {
                m_lblDescription,
                new Label { Text = "Password:", AutoSize = true }, m_txtPassword,
                new Label { Text = "Confirm password:", AutoSize = true }, m_txtConfirmPassword,
                buttons
            });
            Controls.Add(panel);
            // Enter clicks OK and so goes through btnOK_Click and its OKButtonClick check. Esc
            // clicks m_btnCancel, whose DialogResult of Cancel closes the dialog.
            AcceptButton = btnOK;
            CancelButton = m_btnCancel;
        }

        /// <summary>
        /// Decrypts the passwords that are kept encrypted.
        /// </summary>
        public static Encryption EncryptionObject
        {
            get { return Encryption.I; }
        }

        public string DescriptionText
        {
            get { return m_lblDescription.Text; }
            set { m_lblDescription.Text = value; }
        }

        public bool ConfirmPasswordEditable
        {
            get { return m_txtConfirmPassword.Enabled; }
            // The confirmation box is disabled, not hidden: it and its label stay in the layout,
            // but the user cannot type into it.
            set { m_txtConfirmPassword.Enabled = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return m_btnCancel.Enabled; }
            set
            {
                // Turning this off also removes the title-bar close box and clears CancelButton,
                // so neither the title bar nor Esc closes the dialog.
                m_btnCancel.Enabled = value;
                ControlBox = value;
                CancelButton = value ? m_btnCancel : null;
            }
        }

        public string Password
        {
            get { return m_txtPassword.Text; }
        }

        public string ConfirmPassword
        {
            get { return m_txtConfirmPassword.Text; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            // With no subscriber, args.Cancel stays false and OK always closes the dialog with
            // DialogResult.OK.
            OKButtonClick?.Invoke(this, args);
            if (!args.Cancel)
                DialogResult = DialogResult.OK;
        }
    }
}
