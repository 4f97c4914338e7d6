/*
 * Shows a folder's name, path and dictation count in a fixed-size dialog, and lets the caller read
 * back an edited name and subfolder flag. The constructor lays out a two-column table of labels
 * and controls. The caller's bEditable decides whether the name box and check box can be changed.
 * OK runs accept, which sets DialogResult only when the trimmed name is usable, so otherwise the
 * dialog stays open. After ShowDialog returns OK, the caller reads FolderName and
 * ShowSubfolderContents.
 */
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The properties of a folder of the tree: its name, its path and the number of dictations it
    /// lists (when known). For a worklist folder the name and whether the list shows the
    /// dictations of its subfolders can be changed.
    /// </summary>
    internal partial class FrmFolderProperties : Form
    {
        private readonly TextBox m_name = new TextBox { Width = 320 };
        private readonly CheckBox m_subfolders = new CheckBox { Text = MainWindowStrings.CHECK_SHOW_SUBFOLDER_CONTENTS, AutoSize = true };

        internal FrmFolderProperties(string sName, string sPath, int? dictationCount, bool bShowSubfolderContents, bool bEditable)
        {
            Text = MainWindowStrings.TITLE_FOLDER_PROPERTIES;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            m_name.Text = sName;
            // One flag enables or disables both editable controls together; with bEditable false
            // the dialog only displays the values it was given.
            m_name.Enabled = m_subfolders.Enabled = bEditable;
            m_subfolders.Checked = bShowSubfolderContents;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = MainWindowStrings.LABEL_NAME, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(m_name);
            table.Controls.Add(new Label { Text = MainWindowStrings.LABEL_PATH, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(new Label { Text = sPath, AutoSize = true });
            table.Controls.Add(new Label { Text = MainWindowStrings.LABEL_NUMBER_OF_DICTATIONS, AutoSize = true, Anchor = AnchorStyles.Left });
            // A null count is shown as "-".
            table.Controls.Add(new Label { Text = dictationCount.HasValue ? dictationCount.Value.ToString() : "-", AutoSize = true });
            table.Controls.Add(m_subfolders);
            // The table fills row by row, two cells each: three label pairs, then this check box
            // spanning both columns on its own row, then the buttons.
            table.SetColumnSpan(m_subfolders, 2);

            // OK has no DialogResult of its own, so it closes the dialog only through accept;
            // Cancel closes directly.
            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => accept();
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            // With RightToLeft flow the first control added sits rightmost, so Cancel appears to
            // the right of OK.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);

            Controls.Add(table);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal string FolderName
        {
            // Trimmed: "  Notes " yields "Notes", and a name of only spaces yields "".
            get { return m_name.Text.Trim(); }
        }

        internal bool ShowSubfolderContents
        {
            get { return m_subfolders.Checked; }
        }

        /// <summary>
        /// A folder name must not be empty nor hold characters a file name cannot have.
        /// </summary>
        private void accept()
        {
            // Example: "a/b" contains '/', which is among the invalid file name characters, so the
            // message is shown and the dialog stays open.
            if (FolderName == "" || FolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "Enter a valid folder name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
