/*
 * Shows the dictations of a DSFILELIST in the grid, one row each, and reports row counts and
 * lengths for the active grid. showList first attaches to the table's row-changed and row-deleted
 * events, then lays out the columns and binds the table; deactivate detaches and unbinds. Every
 * row change or delete raises OnContentChanged. The columns, their order and their widths come
 * from the WL_DictationListColumnsOrder setting, which shownColumns parses and
 * storeGridColumnSettings writes back in the same "ID:width,ID:width" form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Drives the main window's dictation grid: it shows the dictations of a folder (a DSFILELIST),
    /// one row each, in the columns the user has chosen (setting WL_DictationListColumnsOrder:
    /// "ID:width" of the shown columns, in order, separated by ','; a default set while it is empty).
    /// </summary>
    internal sealed partial class FileListController : GridControllerBase
    {
        /// <summary>
        /// The one shared controller, built when the type is first used and reached through
        /// Instance.
        /// </summary>
        private static readonly FileListController s_instance = new FileListController();

        /// <summary>Shown while the user has not chosen columns.</summary>
        private static readonly string[] DefaultColumnIDs =
        {
            DSFILELIST.DICTATIONDataTable.WL_FILENAME, "Author", "Worktype", "Status", "Priority", "DictationLength",
            "CreationDateTime", "LastModified", "Comment", DSFILELIST.DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE
        };

        /// <summary>
        /// The list whose table events are subscribed, or null while nothing is shown;
        /// getDictationsInfo reads its rows.
        /// </summary>
        private DSFILELIST m_shownList;

        internal static FileListController Instance
        {
            get { return s_instance; }
        }

        /// <summary>Columns never shown, whatever the user has chosen.</summary>
        internal List<string> AlwaysHiddenColumnIDs { get; } = new List<string>
        {
            DSFILELIST.DICTATIONDataTable.FILESPEC, DSFILELIST.DICTATIONDataTable.LOCKED
        };

        internal WorklistGrid FileListGrid
        {
            get { return Grid; }
        }

        /// <summary>The dictation being worked on: its row stays while its file is away for the work.</summary>
        internal string CurrentProcessingFileName { get; set; }

        internal void ResetCurrentProcessingFileName()
        {
            CurrentProcessingFileName = null;
        }

        /// <summary>The file of the first selected dictation, or null.</summary>
        internal string SelectedDictationFileSpec
        {
            // Null when no row is selected, since FirstOrDefault gives the default for an empty
            // sequence.
            get { return GridDragDropController.getSelectedFileSpecs(Grid).FirstOrDefault(); }
        }

        /// <summary>
        /// showList casts without a check, so only lists accepted here may be passed to it.
        /// </summary>
        internal override bool canShow(object list)
        {
            return list is DSFILELIST;
        }

        internal override void showList(object list)
        {
            Trace.LogEnter("FileListController", "showList");

            DSFILELIST dictations = (DSFILELIST)list;

            // Subscribing happens even without a grid, so content changes are still reported.
            setShownList(dictations);

            if (Grid != null)
            {
                // Band 0 gets its columns before the table is bound.
                setupColumns(dictations.DICTATION);
                Grid.DataSource = dictations.DICTATION;
            }
        }

        internal override void deactivate()
        {
            Trace.LogEnter("FileListController", "deactivate");

            // Detaching stops edits to the old list from raising content changes.
            setShownList(null);

            if (Grid != null)
            {
                Grid.DataSource = null;
            }
        }

        internal override ActiveGridDictationsInfo getDictationsInfo()
        {
            ActiveGridDictationsInfo info = new ActiveGridDictationsInfo();

            // With no list shown, the info keeps its defaults and IsInfoValid stays unset.
            if (m_shownList == null)
            {
                return info;
            }

            // Deleted and detached rows are left out; reading the fields of a deleted DataRow
            // throws.
            DSFILELIST.DICTATIONRow[] rows = m_shownList.DICTATION.Rows.Cast<DSFILELIST.DICTATIONRow>()
                .Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).ToArray();

            info.IsInfoValid = true;
            info.RowCount = rows.Length;
            // Durations are summed as ticks, so 90 s and 30 s give 2 minutes.
            info.TotalLength = new TimeSpan(rows.Sum(r => r.DictationLength.Ticks));
            info.PriorityDictationCount = rows.Count(r => r.Priority > 0);

            if (Grid != null)
            {
                foreach (UltraGridRow gridRow in Grid.Selected.Rows)
                {
                    // A selected grid row is matched to the table by its file spec; a row whose
                    // spec is not in the table is not counted.
                    DSFILELIST.DICTATIONRow row = m_shownList.DICTATION.FindByFILESPEC(gridRow.Cells[WorklistGrid.FILESPEC_COLUMN].Value as string);

                    if (row != null)
                    {
                        info.SelectedRowCount++;
                        info.SelectedLength += row.DictationLength;
                    }
                }
            }

            return info;
        }

        /// <summary>Stores the shown columns with their widths, in their order; true when that changed the setting.</summary>
        internal override bool storeGridColumnSettings()
        {
            // Nothing can be stored without a grid, a band or the settings controller.
            if (Grid == null || Grid.DisplayLayout.Bands.Count == 0 || UserSettController.I == null)
            {
                return false;
            }

            // Only visible columns are stored, in their on-screen order; for example Author (width
            // 120) then Status (width 80) gives "Author:120,Status:80".
            string value = string.Join(",", Grid.DisplayLayout.Bands[0].Columns
                .Where(c => !c.Hidden)
                .OrderBy(c => c.Header.VisiblePosition)
                .Select(c => c.Key + ":" + c.Width.ToString(CultureInfo.InvariantCulture)));

            // When the stored value already matches, nothing is written and the result is false.
            if (value == UserSettController.I.getStringItem(SettingIDs.WL_DictationListColumnsOrder).Value)
            {
                return false;
            }

            UserSettController.I.setStringItemValue(SettingIDs.WL_DictationListColumnsOrder, value, false);
            return true;
        }

        private void setShownList(DSFILELIST dictations)
        {
            // The old list is detached before the new one is attached, so handlers never pile up
            // on one table.
            if (m_shownList != null)
            {
                m_shownList.DICTATION.RowChanged -= onDictationsChanged;
                m_shownList.DICTATION.RowDeleted -= onDictationsChanged;
            }

            m_shownList = dictations;

            if (m_shownList != null)
            {
                m_shownList.DICTATION.RowChanged += onDictationsChanged;
                m_shownList.DICTATION.RowDeleted += onDictationsChanged;
            }
        }

        private void onDictationsChanged(object sender, DataRowChangeEventArgs e)
        {
            OnContentChanged();
        }

        /// <summary>The shown columns (by ID) with their stored widths (0: not stored), in order.</summary>
        private static KeyValuePair<string, int>[] shownColumns()
        {
            // A missing settings controller is treated like an empty setting, which gives the
            // default columns.
            string value = (UserSettController.I != null) ? UserSettController.I.getStringItem(SettingIDs.WL_DictationListColumnsOrder).Value : null;

            if (string.IsNullOrEmpty(value))
            {
                return DefaultColumnIDs.Select(id => new KeyValuePair<string, int>(id, 0)).ToArray();
            }

            // Empty entries are dropped, so ",," or a trailing comma adds no column.
            return value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(entry =>
            {
                string[] parts = entry.Split(':');
                int width;
                // "Author:120" gives ("Author", 120); "Status" or "Status:abc" gives width 0,
                // meaning no stored width.
                return new KeyValuePair<string, int>(parts[0], (parts.Length > 1 && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)) ? width : 0);
            }).ToArray();
        }

        private void setupColumns(DSFILELIST.DICTATIONDataTable table)
        {
            // With no band yet, one named after the table is added.
            if (Grid.DisplayLayout.Bands.Count == 0)
            {
                Grid.DisplayLayout.Bands.Add(new UltraGridBand(table.TableName, -1));
            }

            UltraGridBand band = Grid.DisplayLayout.Bands[0];
            KeyValuePair<string, int>[] shown = shownColumns();
            List<string> shownIDs = shown.Select(c => c.Key).ToList();

            foreach (DataColumn dataColumn in table.Columns)
            {
                string id = dataColumn.ColumnName;

                if (!band.Columns.Contains(id))
                {
                    // Grid columns are created only for table columns the band lacks; existing
                    // ones are reused.
                    band.Columns.Add(new UltraGridColumn(id));
                }

                UltraGridColumn column = band.Columns[id];
                // A column is hidden unless it is listed in the setting, and the always-hidden
                // columns stay hidden even when listed.
                column.Hidden = !shownIDs.Contains(id) || AlwaysHiddenColumnIDs.Contains(id);
                // An unlisted column gets position -1, but it is hidden anyway.
                column.Header.VisiblePosition = shownIDs.IndexOf(id);
                column.Header.Caption = columnCaption(id);
                column.CellActivation = Activation.NoEdit;

                // An unlisted ID yields the default pair, width 0; with duplicate IDs, the first
                // entry's width wins.
                int width = shown.FirstOrDefault(c => c.Key == id).Value;

                // A width of 0 keeps the column's current width.
                if (width > 0)
                {
                    column.Width = width;
                }
            }
        }

        private static string columnCaption(string id)
        {
            // The file-name and upload-state columns take captions from resource strings; any
            // other column uses its property display name, or the ID itself when no property
            // information exists.
            if (id == DSFILELIST.DICTATIONDataTable.WL_FILENAME)
            {
                return WLStrings.DBCOL_NAME_WL_FILENAME;
            }

            if (id == DSFILELIST.DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE)
            {
                return MainWindowStrings.DBCOL_NAME_WL_WEBDRIVE_UPLOAD_STATE;
            }

            IDictationPropertyInformation info = DictContWrapper.getDictationPropertyInfoObject(id);
            return (info != null) ? info.DisplayName : id;
        }
    }
}
