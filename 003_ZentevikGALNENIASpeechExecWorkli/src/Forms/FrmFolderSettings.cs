/*
 * Edits the user's folder items in a grid, one row per folder, and writes changed values back
 * through UserSettController. The constructor reads the folder items once, orders them by
 * FolderType and keeps that array, so row i of the grid matches m_folders[i]. Columns are
 * addressed through the COL_ constants. OK calls apply, which checks every unlocked row first,
 * then writes all unlocked rows and saves once, so a failed check leaves the settings untouched.
 * Locked rows are read-only in the grid and skipped when writing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The worklist's folders (Settings, Folders), one row each: the job of the folder, its name,
    /// its path, whether the folder tree shows it and whether the list shows the dictations of its
    /// subfolders. A folder locked by the administrator cannot be changed. OK stores the folders
    /// in the user's settings and saves them.
    /// </summary>
    internal partial class FrmFolderSettings : Form
    {
        /// <summary>
        /// Column 0 is the read-only folder type; these indexes must follow the order in which the
        /// constructor adds the columns.
        /// </summary>
        private const int COL_NAME = 1, COL_PATH = 2, COL_VISIBLE = 3, COL_SUBFOLDERS = 4;

        /// <summary>
        /// The sorted folders; their order is the row order, which apply relies on to map a row
        /// index back to its folder.
        /// </summary>
        private readonly FolderItem[] m_folders;
        private readonly DataGridView m_grid = new DataGridView
        {
            Width = 760, Height = 260, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        internal FrmFolderSettings()
        {
            Text = "Folders";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Folder", ReadOnly = true });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name" });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Path", FillWeight = 200 });
            m_grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Shown" });
            m_grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "With subfolders" });

            m_folders = UserSettController.I.getFolderItems().OrderBy(f => f.FolderType).ToArray();
            foreach (FolderItem folder in m_folders)
            {
                // Rows.Add takes the cell values in column order, so the arguments must follow the
                // COL_ indexes.
                int row = m_grid.Rows.Add(folder.FolderType.ToString(), folder.DisplayName, folder.Path, folder.Visible, folder.ShowSubfolderContentsInFileList);
                // Locked rows cannot be edited in the grid, and apply skips them as well.
                m_grid.Rows[row].ReadOnly = folder.Locked;
            }

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => apply();
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { m_grid, buttons });
            Controls.Add(panel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Every changeable folder needs a name and a valid path; then all are stored and saved.
        /// </summary>
        private void apply()
        {
            // Commits an edit still in progress, so a value typed into the current cell without
            // leaving it is read below.
            m_grid.EndEdit();
            for (int i = 0; i < m_folders.Length; i++)
            {
                string sName = cellText(i, COL_NAME), sPath = cellText(i, COL_PATH);
                // Locked rows pass whatever they hold. Example: an unlocked row with name "Inbox"
                // and path "" fails, and the cursor goes to its Path cell because the name is not
                // empty.
                if (!m_folders[i].Locked && (sName == "" || sPath == "" || sPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0))
                {
                    MessageBox.Show(this, "Enter a name and the path of each folder.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Focuses the offending cell: Name if it is empty, otherwise Path.
                    m_grid.CurrentCell = m_grid.Rows[i].Cells[sName == "" ? COL_NAME : COL_PATH];
                    return;
                }
            }

            // This pass is reached only when every row passed the check, so no folder is written
            // while any row is invalid.
            for (int i = 0; i < m_folders.Length; i++)
            {
                FolderItem folder = m_folders[i];
                if (folder.Locked)
                    continue;
                folder.DisplayName = cellText(i, COL_NAME);
                folder.Path = cellText(i, COL_PATH);
                // The check box cells were filled with bools in the constructor, so the casts read
                // either those values or the user's toggled ones.
                folder.Visible = (bool)m_grid.Rows[i].Cells[COL_VISIBLE].Value;
                folder.ShowSubfolderContentsInFileList = (bool)m_grid.Rows[i].Cells[COL_SUBFOLDERS].Value;
                // Each folder is stored in the settings object one at a time; the save below
                // follows once all are set.
                UserSettController.I.SettingsObject.setItem(folder);
            }
            UserSettController.I.save();
            DialogResult = DialogResult.OK;
        }

        private string cellText(int row, int column)
        {
            // A cell whose value is null or not a string reads as "", and surrounding spaces are
            // dropped.
            return ((m_grid.Rows[row].Cells[column].Value as string) ?? "").Trim();
        }
    }
}
