/*
 * Asks for one line of text in a modal dialog. Ask builds the dialog, shows it, returns the text
 * on OK or null on Cancel, and disposes the form either way. The password flag hides typed
 * characters behind the system password character.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Asks for one line of text (a new dictation name, a password).
    /// </summary>
    internal partial class FrmTextInput : Form
    {
        private readonly TextBox m_text = new TextBox { Width = 360 };

        internal FrmTextInput(string sTitle, string sPrompt, string sText, bool bPassword)
        {
            Text = sTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_text.Text = sText;
            m_text.UseSystemPasswordChar = bPassword;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Width = 360 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            // A MaximumSize of width 360 and height 0 makes a long prompt wrap at 360 pixels and
            // grow downward.
            panel.Controls.AddRange(new Control[] { new Label { Text = sPrompt, AutoSize = true, MaximumSize = new Size(360, 0) }, m_text, buttons });
            Controls.Add(panel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal string InputText
        {
            // Returned as typed, without trimming.
            get { return m_text.Text; }
        }

        /// <summary>The text entered, or null when the user cancelled.</summary>
        internal static string Ask(string sTitle, string sPrompt, string sText, bool bPassword)
        {
            using (FrmTextInput frm = new FrmTextInput(sTitle, sPrompt, sText, bPassword))
                return frm.ShowDialog() == DialogResult.OK ? frm.InputText : null;
        }
    }
}
