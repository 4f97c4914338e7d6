// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (rows, cells, selection, layout, header captions, AfterSelectChange,
// the first row of a scroll region, the columns' order and widths as the user leaves them), on WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A grid bound to a data source. Rows, cells and the selection are those of the DataGridView;
    /// DisplayLayout (band 0 columns, overrides, appearances) is applied whenever the grid binds.
    /// </summary>
    public partial class UltraGrid : DataGridView
    {
        private Font _boldFont;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Selected = new Selected(this);
        }

        public UltraGridLayout DisplayLayout { get; }

        /// <summary>The selected items of the grid.</summary>
        public Selected Selected { get; }

        public bool UseAppStyling { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        /// <summary>The bound data; for a DataSet the first table is shown, as in band 0.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (value is DataSet dataSet && dataSet.Tables.Count > 0 && string.IsNullOrEmpty(DataMember))
                    DataMember = dataSet.Tables[0].TableName;

                base.DataSource = value;
            }
        }

        /// <summary>The rows of the grid, in display order.</summary>
        public new RowsCollection Rows
        {
            get { return new RowsCollection(this); }
        }


        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            DisplayLayout.Apply();
        }

        /// <summary>Newly bound rows start unselected.</summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            DisplayLayout.Apply();
            ClearSelection();
        }

        /// <summary>Shows the appearances of the override, the column and the row on each cell.</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            ApplyAppearance(DisplayLayout.Override.CellAppearance, e.CellStyle);

            UltraGridColumn column = DisplayLayout.FindColumn(base.Columns[e.ColumnIndex]);
            if (column != null)
                ApplyAppearance(column.CellAppearance, e.CellStyle);
        }

        private void ApplyAppearance(Appearance appearance, DataGridViewCellStyle style)
        {
            if (appearance == null)
                return;
            if (!appearance.ForeColor.IsEmpty)
                style.ForeColor = appearance.ForeColor;
            if (appearance.BackColor.A == 255)
                style.BackColor = appearance.BackColor;
            if (appearance.FontData.Bold == DefaultableBoolean.True)
                style.Font = _boldFont ?? (_boldFont = new Font(Font, FontStyle.Bold));
        }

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

    /// <summary>The rows of a grid by index.</summary>
    public partial class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid _grid;

        internal RowsCollection(UltraGrid grid) { _grid = grid; }

        public int Count
        {
            get { return ((DataGridView)_grid).Rows.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return UltraGridRow.Of(((DataGridView)_grid).Rows[index]); }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>What is selected in a grid.</summary>
    public partial class Selected
    {
        private readonly UltraGrid _grid;

        internal Selected(UltraGrid grid) { _grid = grid; }

        public SelectedRowsCollection Rows
        {
            get { return new SelectedRowsCollection(_grid); }
        }
    }

    /// <summary>The selected rows of a grid, in display order.</summary>
    public partial class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> _rows = new List<UltraGridRow>();

        internal SelectedRowsCollection(UltraGrid grid)
        {
            foreach (DataGridViewRow row in ((DataGridView)grid).Rows)
            {
                if (row.Selected)
                    _rows.Add(UltraGridRow.Of(row));
            }
        }

        public int Count
        {
            get { return _rows.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return _rows[index]; }
        }

        /// <summary>Unselects the rows.</summary>
        public void Clear()
        {
            foreach (UltraGridRow row in _rows)
                row.Selected = false;
            _rows.Clear();
        }

        public IEnumerator<UltraGridRow> GetEnumerator() { return _rows.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row of a grid (one per DataGridViewRow, kept in its Tag) with its cells and appearance.</summary>
    public partial class UltraGridRow
    {
        private UltraGridRow(DataGridViewRow row)
        {
            GridRow = row;
            Cells = new CellsCollection(row);
        }

        internal static UltraGridRow Of(DataGridViewRow row)
        {
            if (!(row.Tag is UltraGridRow ultraRow))
                row.Tag = ultraRow = new UltraGridRow(row);
            return ultraRow;
        }

        internal DataGridViewRow GridRow { get; }

        public CellsCollection Cells { get; }
        public Appearance Appearance { get; } = new Appearance();

        public int Index
        {
            get { return GridRow.Index; }
        }

        public bool Selected
        {
            get { return GridRow.Selected; }
            set { GridRow.Selected = value; }
        }
    }

    /// <summary>The cells of a row, by column key (the bound column name) or index.</summary>
    public partial class CellsCollection
    {
        private readonly DataGridViewRow _row;

        internal CellsCollection(DataGridViewRow row) { _row = row; }

        public UltraGridCell this[string key]
        {
            get
            {
                foreach (DataGridViewCell cell in _row.Cells)
                {
                    if (cell.OwningColumn.DataPropertyName == key || cell.OwningColumn.Name == key)
                        return new UltraGridCell(cell);
                }

                throw new ArgumentException("No column with key " + key, nameof(key));
            }
        }
    }

    /// <summary>A cell: its value, its text as shown and its tool tip.</summary>
    public partial class UltraGridCell
    {
        private readonly DataGridViewCell _cell;

        internal UltraGridCell(DataGridViewCell cell) { _cell = cell; }

        public object Value
        {
            get { return _cell.Value; }
        }

        public string Text
        {
            get { return Convert.ToString(_cell.FormattedValue); }
        }

        public string ToolTipText
        {
            get { return _cell.ToolTipText; }
            set { _cell.ToolTipText = value; }
        }
    }

    /// <summary>Arguments of InitializeRow: the row that was created or whose data changed.</summary>
    public partial class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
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
