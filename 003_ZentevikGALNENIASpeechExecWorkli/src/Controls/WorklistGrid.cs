using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// The grid of the dictations of a folder: whole rows are selected (several at once), nothing is
    /// edited in place, a click on a header sorts. Each row has the dictation's file in the FILESPEC
    /// column. Its hot keys run cut, copy, paste, refresh and the dictation's properties.
    /// </summary>
    internal partial class WorklistGrid : UltraGrid
    {
        internal const string FILESPEC_COLUMN = "FILESPEC";

        /// <summary>
        /// The hot key functions with the keys of the Edit and View menus; a hot key of the user's
        /// settings whose ID is the function's LocalizationID takes the place of the key.
        /// </summary>
        private static readonly KeyValuePair<FunctionalityID, Keys>[] s_hotkeyFunctionalities = new[]
        {
            new KeyValuePair<FunctionalityID, Keys>(FunctionalityID.FUNC_CUT_BY_HOTKEY, Keys.Control | Keys.X),
            new KeyValuePair<FunctionalityID, Keys>(FunctionalityID.FUNC_COPY_BY_HOTKEY, Keys.Control | Keys.C),
            new KeyValuePair<FunctionalityID, Keys>(FunctionalityID.FUNC_PASTE_BY_HOTKEY, Keys.Control | Keys.V),
            new KeyValuePair<FunctionalityID, Keys>(FunctionalityID.FUNC_REFRESH_BY_HOTKEY, Keys.F5),
            new KeyValuePair<FunctionalityID, Keys>(FunctionalityID.HOTKEY_SHOW_DICT_PROPERTIES, Keys.None)
        };

        private bool m_gridLinesVisible = true;

        internal void Initialize()
        {
            Trace.LogEnter("WorklistGrid", "Initialize");

            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayLayout.GroupByBox.Hidden = true;
            DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            DisplayLayout.Override.SelectTypeCell = SelectType.None;
            DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;

            GridLinesVisible = m_gridLinesVisible;
        }

        /// <summary>The lines between the cells and the rows.</summary>
        internal bool GridLinesVisible
        {
            get { return m_gridLinesVisible; }
            set
            {
                m_gridLinesVisible = value;
                DisplayLayout.Override.BorderStyleCell = value ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
                DisplayLayout.Override.BorderStyleRow = value ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
                Invalidate();
            }
        }

        /// <summary>
        /// The file of the first row scrolled into view (null when there are no rows); setting it
        /// scrolls the row of that file to the top, if there is one.
        /// </summary>
        internal string FirstVisibleRowFileSpec
        {
            get
            {
                UltraGridRow row = DisplayLayout.RowScrollRegions[0].FirstRow;
                return (row != null) ? row.Cells[FILESPEC_COLUMN].Value as string : null;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                foreach (UltraGridRow row in Rows)
                {
                    if (string.Equals(row.Cells[FILESPEC_COLUMN].Value as string, value, System.StringComparison.OrdinalIgnoreCase))
                    {
                        DisplayLayout.RowScrollRegions[0].FirstRow = row;
                        return;
                    }
                }
            }
        }

        /// <summary>Runs the hot key function of the key, before the grid's own keys.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            HotkeySettingItem[] hotkeys = UserSettController.I.getAllHotkeyItems();
            FunctionalityID funcID = s_hotkeyFunctionalities.FirstOrDefault(f =>
                (hotkeys.FirstOrDefault(h => h.ID == f.Key.LocalizationID)?.Hotkey ?? f.Value) == keyData).Key;

            if (keyData != Keys.None && funcID != null)
            {
                FunctionalityController.executeFunctionality(funcID);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>The index of the first selected row, or -1.</summary>
        internal int FirstSelectedRowIndex
        {
            get { return (Selected.Rows.Count > 0) ? Selected.Rows[0].Index : -1; }
        }

        /// <summary>The selected rows; clearing them unselects them.</summary>
        internal new SelectedRowsCollection SelectedRows
        {
            get { return Selected.Rows; }
        }
    }
}
