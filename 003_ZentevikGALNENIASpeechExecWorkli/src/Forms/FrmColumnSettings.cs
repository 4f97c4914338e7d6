using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The columns of the dictation list (View, Columns): a ticked column is shown, in the order
    /// of the list. OK puts the choice on the grid's columns; the columns that are never shown are
    /// not offered.
    /// </summary>
    internal partial class FrmColumnSettings : Form
    {
        private readonly CheckedListBox m_columns = new CheckedListBox { Width = 280, Height = 260, CheckOnClick = true };

        internal FrmColumnSettings(UltraGridBand band, IEnumerable<string> neverShownColumnIDs)
        {
            Text = "Columns";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The shown columns first, in their order, then the hidden ones.
            foreach (UltraGridColumn column in band.Columns.Where(c => !neverShownColumnIDs.Contains(c.Key))
                .OrderBy(c => c.Hidden).ThenBy(c => c.Header.VisiblePosition))
            {
                m_columns.Items.Add(new ColumnItem(column), !column.Hidden);
            }

            Button btnUp = new Button { Text = "Move up", AutoSize = true };
            Button btnDown = new Button { Text = "Move down", AutoSize = true };
            btnUp.Click += (s, e) => moveSelected(m_columns, -1);
            btnDown.Click += (s, e) => moveSelected(m_columns, 1);
            FlowLayoutPanel moveButtons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            moveButtons.Controls.AddRange(new Control[] { btnUp, btnDown });

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => apply();
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            Label label = new Label { Text = "Shown columns, in their order:", AutoSize = true };
            table.Controls.Add(label);
            table.SetColumnSpan(label, 2);
            table.Controls.Add(m_columns);
            table.Controls.Add(moveButtons);
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>A column in the list, shown by its header text.</summary>
        private sealed class ColumnItem
        {
            internal ColumnItem(UltraGridColumn column)
            {
                Column = column;
            }

            internal UltraGridColumn Column { get; }

            public override string ToString()
            {
                return Column.Header.Caption ?? Column.Key;
            }
        }

        /// <summary>Moves the selected item of the list one place up (-1) or down (1), keeping its check.</summary>
        internal static void moveSelected(CheckedListBox list, int step)
        {
            int index = list.SelectedIndex;
            int newIndex = index + step;
            if (index < 0 || newIndex < 0 || newIndex >= list.Items.Count)
                return;

            object item = list.Items[index];
            bool bChecked = list.GetItemChecked(index);
            list.Items.RemoveAt(index);
            list.Items.Insert(newIndex, item);
            list.SetItemChecked(newIndex, bChecked);
            list.SelectedIndex = newIndex;
        }

        /// <summary>
        /// The ticked columns are shown at the positions of the list; the others are hidden.
        /// </summary>
        private void apply()
        {
            int position = 0;
            for (int i = 0; i < m_columns.Items.Count; i++)
            {
                UltraGridColumn column = ((ColumnItem)m_columns.Items[i]).Column;
                column.Hidden = !m_columns.GetItemChecked(i);
                column.Header.VisiblePosition = column.Hidden ? -1 : position++;
            }
        }
    }
}
