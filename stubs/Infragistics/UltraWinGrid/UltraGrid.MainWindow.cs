// Stand-in for the Infragistics.Win.UltraWinGrid members the worklist's main window (part 003) uses: header captions, AfterSelectChange, the first row of a scroll region, and the columns' order and widths as the user leaves them.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        /// <summary>Raised when the selection has changed.</summary>
        public event AfterSelectChangeEventHandler AfterSelectChange;

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs());
        }

        /// <summary>A bound column is headed by its layout column's caption.</summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            UltraGridColumn column = DisplayLayout.FindColumn(e.Column);
            if (column != null && column.Header.Caption != null)
                e.Column.HeaderText = column.Header.Caption;
        }

        /// <summary>The layout column takes the place the user moved the column to.</summary>
        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            UltraGridColumn column = DisplayLayout.FindColumn(e.Column);
            if (column != null)
                column.Header.VisiblePosition = e.Column.DisplayIndex;
        }

        /// <summary>The layout column takes the width the user gave the column.</summary>
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            UltraGridColumn column = DisplayLayout.FindColumn(e.Column);
            if (column != null)
                column.Width = e.Column.Width;
        }
    }

    public partial class ColumnHeader
    {
        /// <summary>The text of the header (null: the bound column's name).</summary>
        public string Caption { get; set; }
    }

    public partial class RowScrollRegion
    {
        /// <summary>The first row scrolled into view (null without rows); setting it scrolls that row to the top.</summary>
        public UltraGridRow FirstRow
        {
            get
            {
                int index = _grid.FirstDisplayedScrollingRowIndex;
                return index < 0 ? null : UltraGridRow.Of(((DataGridView)_grid).Rows[index]);
            }
            set
            {
                if (value != null && value.GridRow.Visible)
                    _grid.FirstDisplayedScrollingRowIndex = value.Index;
            }
        }
    }

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    /// <summary>Arguments of AfterSelectChange.</summary>
    public partial class AfterSelectChangeEventArgs : EventArgs
    {
    }
}
