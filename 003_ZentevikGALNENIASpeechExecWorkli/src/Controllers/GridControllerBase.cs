using System;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Drives one grid of the main window: shows the lists it can show, tells when the selection or
    /// the shown dictations change, counts them, and keeps the user's columns.
    /// </summary>
    internal abstract partial class GridControllerBase
    {
        internal event EventHandler SelectionChanged;

        /// <summary>Raised when dictations were added to, changed in or removed from the shown list.</summary>
        internal event EventHandler ContentChanged;

        internal WorklistGrid Grid { get; private set; }

        internal virtual void attachGrid(WorklistGrid grid)
        {
            Trace.LogEnter("GridControllerBase", "attachGrid");

            Grid = grid;
            grid.AfterSelectChange += onGridSelectionChanged;
        }

        internal virtual void detachGrid()
        {
            Trace.LogEnter("GridControllerBase", "detachGrid");

            if (Grid != null)
            {
                Grid.AfterSelectChange -= onGridSelectionChanged;
                Grid = null;
            }
        }

        internal abstract bool canShow(object list);

        internal abstract void showList(object list);

        /// <summary>Shows nothing.</summary>
        internal abstract void deactivate();

        internal abstract ActiveGridDictationsInfo getDictationsInfo();

        /// <summary>Stores the order and widths of the grid's columns in the user's settings (not saved yet); true when they changed.</summary>
        internal abstract bool storeGridColumnSettings();

        private void onGridSelectionChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnContentChanged()
        {
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The counts the status bar shows for the active grid: all and selected dictations with their
    /// lengths, and the priority dictations. Not valid when no list is shown.
    /// </summary>
    internal partial class ActiveGridDictationsInfo
    {
        internal bool IsInfoValid { get; set; }

        internal int RowCount { get; set; }

        internal int SelectedRowCount { get; set; }

        internal int PriorityDictationCount { get; set; }

        internal TimeSpan TotalLength { get; set; }

        internal TimeSpan SelectedLength { get; set; }

        /// <summary>The length of all dictations, as hours:minutes:seconds.</summary>
        internal string LengthOfAllDictations
        {
            get { return formatLength(TotalLength); }
        }

        internal string LengthOfSelectedDictations
        {
            get { return formatLength(SelectedLength); }
        }

        private static string formatLength(TimeSpan length)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)length.TotalHours, length.Minutes, length.Seconds);
        }
    }
}
