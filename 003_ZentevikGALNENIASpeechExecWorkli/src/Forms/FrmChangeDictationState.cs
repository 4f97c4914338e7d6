/*
 * Builds the dialog in code: a drop-down of the "Status" enum descriptions, preselected with the
 * current state, and OK and Cancel buttons. Both buttons close the modal dialog through their
 * DialogResult, so no click handlers are needed. After OK, the caller reads SelectedState, which
 * casts the chosen description's Value back to enDictationState.
 */
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Lets the user choose a dictation state (Edit, Change state): the states of the dictations'
    /// "Status" property, by their display texts.
    /// </summary>
    internal partial class FrmChangeDictationState : Form
    {
        /// <summary>
        /// DropDownList lets the user pick only one of the listed descriptions, never type a text
        /// of their own.
        /// </summary>
        private readonly ComboBox m_states = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };

        internal FrmChangeDictationState(enDictationState currentState)
        {
            Text = "Change state";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            IEnumDescription[] states = DictContWrapper.getDictationPropertyInfoObject("Status").EnumValues;
            // DisplayMember "Text" shows each description's Text property instead of its ToString.
            m_states.DisplayMember = "Text";
            m_states.Items.AddRange(states);
            // If no description has the current state's value, the first entry is preselected
            // rather than leaving the list empty.
            m_states.SelectedItem = states.FirstOrDefault(s => s.Value == (int)currentState) ?? states[0];

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Width = 260 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { new Label { Text = "New state of the selected dictations:", AutoSize = true }, m_states, buttons });
            Controls.Add(panel);
            // Enter and Esc press OK and Cancel, and close the dialog with the buttons'
            // DialogResult.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal enDictationState SelectedState
        {
            get { return (enDictationState)((IEnumDescription)m_states.SelectedItem).Value; }
        }
    }
}
