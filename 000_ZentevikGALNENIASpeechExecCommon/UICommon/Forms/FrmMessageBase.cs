/*
 * Builds a message-box style dialog in a two-column table. The icon sits beside the message,
 * panExtra sits under the message, and the button row spans both columns. Setting
 * MessageBoxButtons rebuilds the buttons and the accept and cancel buttons. OnLoad copies the
 * form's Icon into the picture box, so Icon may be set any time before the dialog is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// A message box as a dialog: the window's Icon beside the Message, below it what a derived
    /// dialog adds (panExtra), and the buttons of MessageBoxButtons, each closing the dialog
    /// with its DialogResult.
    /// </summary>
    public partial class FrmMessageBase : FrmBase
    {
        private readonly PictureBox m_picIcon = new PictureBox { Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly Label m_lblMessage = new Label { AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(8) };
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        private MessageBoxButtons m_messageBoxButtons;

        /// <summary>
        /// The row under the message, for a check box, a link or a count-down.
        /// </summary>
        protected readonly FlowLayoutPanel panExtra = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };

        public FrmMessageBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The window sizes itself to its content, so the size FrmBase stored when a dialog of
            // this name last closed is not applied on first paint.
            RestoreSizeInFirstPaint = false;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(m_picIcon, 0, 0);
            table.Controls.Add(m_lblMessage, 1, 0);
            table.Controls.Add(panExtra, 1, 1);
            table.Controls.Add(m_buttons, 0, 2);
            table.SetColumnSpan(m_buttons, 2);
            Controls.Add(table);
            // Going through the property builds the single OK button, so a dialog that never sets
            // buttons still has one that closes it.
            MessageBoxButtons = MessageBoxButtons.OK;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message
        {
            get { return m_lblMessage.Text; }
            set { m_lblMessage.Text = value; }
        }

        /// <summary>
        /// The buttons, named after their DialogResult; the first one is the default button.
        /// </summary>
        public MessageBoxButtons MessageBoxButtons
        {
            get { return m_messageBoxButtons; }
            set
            {
                m_messageBoxButtons = value;
                m_buttons.Controls.Clear();
                // Resets the Esc button so that switching, for example, from OKCancel to YesNo
                // leaves no stale Cancel; YesNo then has no Esc button at all.
                CancelButton = null;
                DialogResult[] results = getResults(value);
                // The flow runs right to left, so adding the last result first keeps the
                // left-to-right order: for YesNo, No is added first and ends rightmost, with Yes
                // to its left.
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    Button button = new Button { Text = results[i].ToString(), DialogResult = results[i] };
                    m_buttons.Controls.Add(button);
                    if (i == 0)
                        AcceptButton = button;
                    // Esc answers Cancel when there is one; a lone OK button also answers Esc.
                    if (results[i] == DialogResult.Cancel || results.Length == 1)
                        CancelButton = button;
                }
            }
        }

        private static DialogResult[] getResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                // OK, and any value not listed, gives a single OK button.
                default: return new[] { DialogResult.OK };
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // The form's Icon is read here, at load, so it must be set before the dialog is shown.
            m_picIcon.Image = Icon.ToBitmap();
            base.OnLoad(e);
        }
    }
}
