/*
 * Shows a text in a read-only, selectable box so it can be copied. show creates the dialog, shows
 * it modally over the owner, and disposes it when it closes.
 */
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Shows a text to read (the Help menu's about box, privacy and legal information, and the
    /// result of the system check); the text can be selected and copied.
    /// </summary>
    internal partial class FrmTextViewer : Form
    {
        internal FrmTextViewer(string sTitle, string sText)
        {
            Text = sTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // Line ends are made "\r\n", which a multiline TextBox needs to break lines. "\r\n"
            // first becomes "\n" so existing pairs are not doubled, then every "\n" becomes
            // "\r\n"; "a\nb\r\nc" becomes "a\r\nb\r\nc".
            TextBox text = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, WordWrap = true,
                Width = 540, Height = 300, Text = sText.Replace("\r\n", "\n").Replace("\n", "\r\n")
            };
            // Places the caret at the start with nothing selected.
            text.Select(0, 0);
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Width = 540 };
            buttons.Controls.Add(btnClose);
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { text, buttons });
            Controls.Add(panel);
            // The single Close button is both the accept and the cancel button, so Enter and Esc
            // both close the dialog.
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }

        internal static void show(IWin32Window owner, string sTitle, string sText)
        {
            using (FrmTextViewer frm = new FrmTextViewer(sTitle, sText))
                frm.ShowDialog(owner);
        }
    }
}
