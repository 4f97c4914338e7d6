/*
 * Lists the rows of a DSMANUALSYNC data set in a grid bound to its SYNCFILES table and lets the
 * user pick a target folder for each row from a combo box column. Through data binding the grid
 * edits the table itself. When OK runs, onOK reads TARGETFOLDER straight from the rows and passes
 * the rows with a non-empty target to DictCopyHelper.copyDictations. Rows left empty are not
 * passed. The caller owns the data set and can still read the chosen targets from it after the
 * dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Lists the local work folder's dictations that are not moved by themselves; the user picks
    /// the worklist folder of each (some are preset), and OK moves them there. A dictation left
    /// without a folder stays in the local work folder.
    /// </summary>
    internal class FrmManualSynchronization : FrmBase
    {
        /// <summary>
        /// The caller's data set; the grid binds to its SYNCFILES table, and onOK reads the edited
        /// rows from it.
        /// </summary>
        private readonly DSMANUALSYNC m_dsSyncFiles;
        private readonly Label m_lblDescription = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(6) };
        private readonly DataGridView m_grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false
        };

        internal FrmManualSynchronization(DSMANUALSYNC dsSyncFiles)
        {
            m_dsSyncFiles = dsSyncFiles;
            Text = WLStrings.SYNCHRONIZE_TASK_DIALOG_CAPTION;
            ClientSize = new Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            // Set through the property below, which the caller may overwrite after construction.
            Description = "Choose the folder each dictation is moved to.";

            // Columns bind to table columns by DataPropertyName; with AutoGenerateColumns off,
            // only these four appear.
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Dictation", DataPropertyName = "FILENAME", ReadOnly = true });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Author", DataPropertyName = "AUTHOR", ReadOnly = true });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "State", DataPropertyName = "STATE", ReadOnly = true });
            var targetColumn = new DataGridViewComboBoxColumn { HeaderText = "Folder", DataPropertyName = "TARGETFOLDER", FillWeight = 200 };
            // The combo's choices are an empty entry, each folder item's resolved path, then each
            // row's preset target, with duplicates removed. The preset targets are included
            // because a combo box cell whose bound value is not among its items raises DataError
            // when displayed.
            targetColumn.Items.AddRange(new[] { "" }.Concat(UserSettController.I.getFolderItems().Select(f => DirectoryHelper.resolvePath(f.Path)))
                .Concat(dsSyncFiles.SYNCFILES.Rows.Cast<DataRow>().Select(r => (string)r["TARGETFOLDER"])).Distinct().ToArray());
            m_grid.Columns.Add(targetColumn);
            m_grid.CellFormatting += (sender, e) =>
            {
                // Only the display of the first column is cut to the file name; the bound FILENAME
                // value stays the full string that onOK passes on.
                if (e.ColumnIndex == 0 && e.Value is string)
                    e.Value = Path.GetFileName((string)e.Value);
            };
            m_grid.DataSource = dsSyncFiles.SYNCFILES;

            // OK carries DialogResult.OK, so the dialog closes once onOK returns.
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += onOK;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.AddRange(new Control[] { m_grid, m_lblDescription, buttons });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        internal string Description
        {
            get { return m_lblDescription.Text; }
            set { m_lblDescription.Text = value; }
        }

        private void onOK(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmManualSynchronization", "onOK");

            // Commits the combo edit in progress, so the chosen value reaches the bound row before
            // it is read.
            m_grid.EndEdit();
            // A DBNull or "" target gives null or "" here, and that row is left out.
            DataRow[] rows = m_dsSyncFiles.SYNCFILES.Rows.Cast<DataRow>().Where(r => !string.IsNullOrEmpty(r["TARGETFOLDER"] as string)).ToArray();
            // With no target chosen in any row, nothing is copied.
            if (rows.Length > 0)
            {
                // Both arrays come from the same rows in the same order, so the i-th file goes to
                // the i-th folder.
                DictCopyHelper.copyDictations(rows.Select(r => (string)r["FILENAME"]).ToArray(), rows.Select(r => (string)r["TARGETFOLDER"]).ToArray(),
                    true, enCopyDictationsCreateTargetFolders.YES, true, Text, false, enDictationState.All, enDictationRefreshMode.REFRESH_ONE_BY_ONE, false, false);
            }
        }
    }
}
