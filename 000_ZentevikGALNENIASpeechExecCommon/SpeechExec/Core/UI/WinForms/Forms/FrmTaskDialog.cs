using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace SpeechExec.Core.UI.WinForms.Forms
{
    /// <summary>
    /// A task dialog: the window's Icon beside the Message, and under it one command button per
    /// option (its title with its description), in the order of their indexes. ShowDialog returns
    /// the result of the clicked button; Cancel when the dialog was closed without one, which Esc
    /// does only when IsCancelable.
    /// </summary>
    public partial class FrmTaskDialog : FrmCoreBase
    {
        private readonly SortedDictionary<int, ExeComBtnOptionItem> m_options = new SortedDictionary<int, ExeComBtnOptionItem>();
        private int m_result;

        public FrmTaskDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message { get; set; }

        public bool IsCancelable { get; set; }

        /// <summary>
        /// Whether F1 may ask for help; the task dialog has no help topic of its own, so F1 opens none.
        /// </summary>
        public bool UseF1Help { get; set; } = true;

        /// <summary>
        /// Sets the button at the index. It answers as in a yes/no question: the first button Yes,
        /// the others No.
        /// </summary>
        public void SetButtonOptions(int index, string title, string description, ExeComBtnOptionItem.CommandButtonType buttonType, Image image)
        {
            m_options[index] = new ExeComBtnOptionItem(title, description, buttonType, image,
                index == 0 ? (int)DialogResult.Yes : (int)DialogResult.No);
        }

        /// <summary>
        /// Sets the button at the index, which answers result; the first button has the focus.
        /// </summary>
        public void SetButtonOptions(int index, string title, string description, int result)
        {
            m_options[index] = new ExeComBtnOptionItem(title, description,
                index == 0 ? ExeComBtnOptionItem.CommandButtonType.Focused_Push_Button : ExeComBtnOptionItem.CommandButtonType.Unfocused_Push_Button,
                null, result);
        }

        public new int ShowDialog(IWin32Window owner)
        {
            Controls.Clear();
            ControlBox = IsCancelable;
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(new PictureBox { Image = Icon.ToBitmap(), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage }, 0, 0);
            table.Controls.Add(new Label { Text = Message, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(8) }, 1, 0);
            int row = 1;
            foreach (ExeComBtnOptionItem option in m_options.Values)
            {
                Button button = new Button
                {
                    Text = option.Title + "\r\n" + option.Description, Image = option.Image, TextImageRelation = TextImageRelation.ImageBeforeText,
                    TextAlign = ContentAlignment.MiddleLeft, Size = new Size(400, 52)
                };
                button.Click += (sender, e) =>
                {
                    m_result = option.Result;
                    DialogResult = DialogResult.OK;
                };
                table.Controls.Add(button, 1, row);
                button.TabIndex = row++;
                if (option.ButtonType == ExeComBtnOptionItem.CommandButtonType.Focused_Push_Button)
                {
                    AcceptButton = button;
                    button.TabIndex = 0;
                }
            }
            Controls.Add(table);

            m_result = (int)DialogResult.Cancel;
            base.ShowDialog(owner);
            return m_result;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && IsCancelable)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
