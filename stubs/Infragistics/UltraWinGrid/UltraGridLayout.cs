// Stand-in for the Infragistics.Win.UltraWinGrid layout classes (UltraGridLayout, bands, columns, overrides, row layouts), applied to a DataGridView.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// How a grid looks and what the user may do in it. Apply shows on the DataGridView what it can
    /// show: borders, fitting, selection, editing, scroll bars, headers and the columns of band 0.
    /// </summary>
    public partial class UltraGridLayout
    {
        private readonly UltraGrid _grid;

        internal UltraGridLayout(UltraGrid grid)
        {
            _grid = grid;
            RowScrollRegions = new RowScrollRegionsCollection(grid);
            Override = new UltraGridOverride(applyBorders);
        }

        /// <summary>
        /// Apply reads only Appearance's colours, AutoFitStyle, BorderStyle, Scrollbars, the
        /// selected colours, Override and band 0 of the layout. The other settings are only stored,
        /// while in Infragistics they change the grid. For example, CaptionVisible shows a caption
        /// and GroupByBox shows a box above the rows.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public AutoFitStyle AutoFitStyle { get; set; }
        public BandsCollection Bands { get; } = new BandsCollection();
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public Color DefaultSelectedBackColor { get; set; }
        public Color DefaultSelectedForeColor { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; }
        public RowConnectorStyle RowConnectorStyle { get; set; }
        public RowScrollRegionsCollection RowScrollRegions { get; }
        public Scrollbars Scrollbars { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }

        /// <summary>The bands as the designer stores them (the same collection as Bands).</summary>
        public BandsCollection BandsSerializer
        {
            get { return Bands; }
        }

        internal UltraGridColumn FindColumn(DataGridViewColumn gridColumn)
        {
            if (Bands.Count == 0)
                return null;

            string key = string.IsNullOrEmpty(gridColumn.DataPropertyName) ? gridColumn.Name : gridColumn.DataPropertyName;
            return Bands[0].Columns.Contains(key) ? Bands[0].Columns[key] : null;
        }

        /// <summary>The lines between the cells (BorderStyleCell) and between the rows (BorderStyleRow).</summary>
        private void applyBorders()
        {
            _grid.CellBorderStyle = Override.BorderStyleCell != UIElementBorderStyle.None ? DataGridViewCellBorderStyle.Single
                : Override.BorderStyleRow != UIElementBorderStyle.None ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.None;
        }

        internal void Apply()
        {
            DataGridView grid = _grid;

            grid.BorderStyle = BorderStyle == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            grid.AutoSizeColumnsMode = AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.ScrollBars = Scrollbars == Scrollbars.None ? ScrollBars.None : Scrollbars == Scrollbars.Horizontal ? ScrollBars.Horizontal
                : Scrollbars == Scrollbars.Vertical ? ScrollBars.Vertical : ScrollBars.Both;

            if (!Appearance.ForeColor.IsEmpty)
                grid.DefaultCellStyle.ForeColor = Appearance.ForeColor;
            if (Appearance.BackColor.A == 255)
                grid.BackgroundColor = grid.DefaultCellStyle.BackColor = Appearance.BackColor;
            if (DefaultSelectedBackColor.A == 255)
                grid.DefaultCellStyle.SelectionBackColor = DefaultSelectedBackColor;
            if (!DefaultSelectedForeColor.IsEmpty)
                grid.DefaultCellStyle.SelectionForeColor = DefaultSelectedForeColor;

            grid.RowHeadersVisible = Override.RowSelectors != DefaultableBoolean.False;
            grid.AllowUserToAddRows = Override.AllowAddNew == AllowAddNew.Yes;
            grid.AllowUserToDeleteRows = Override.AllowDelete != DefaultableBoolean.False;
            grid.ReadOnly = Override.AllowUpdate == DefaultableBoolean.False;
            grid.AllowUserToResizeColumns = Override.AllowColSizing != AllowColSizing.None;
            grid.AllowUserToOrderColumns = Override.AllowColMoving != AllowColMoving.NotAllowed;
            grid.SelectionMode = Override.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            grid.MultiSelect = Override.SelectTypeRow != SelectType.None && Override.SelectTypeRow != SelectType.Single;

            if (Bands.Count == 0)
                return;

            grid.ColumnHeadersVisible = Bands[0].ColHeadersVisible;

            // Placed from the lowest header position up, so that each column keeps its place.
            foreach (DataGridViewColumn gridColumn in grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => FindColumn(c)?.Header.VisiblePosition ?? -1).ToList())
            {
                UltraGridColumn column = FindColumn(gridColumn);
                if (column == null)
                    continue;

                gridColumn.Visible = !column.Hidden;
                // A MinWidth below 2 becomes 2, because a DataGridView column throws for a
                // MinimumWidth under 2. Infragistics takes a MinWidth of 0 as no minimum.
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                if (column.Width > 0)
                    gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width);
                gridColumn.ReadOnly = column.CellActivation != Activation.AllowEdit;
                if (column.Header.VisiblePosition >= 0)
                    gridColumn.DisplayIndex = Math.Min(column.Header.VisiblePosition, grid.Columns.Count - 1);
            }
        }
    }

    /// <summary>Defaults for the rows, cells and headers of a grid or band.</summary>
    public partial class UltraGridOverride
    {
        private readonly Action _bordersChanged;
        private UIElementBorderStyle _borderStyleCell;
        private UIElementBorderStyle _borderStyleRow;

        public UltraGridOverride()
        {
        }

        /// <summary>The grid's own defaults: a change of the cell or row borders is shown at once.</summary>
        internal UltraGridOverride(Action bordersChanged)
        {
            _bordersChanged = bordersChanged;
        }

        /// <summary>
        /// Only some of these reach the DataGridView: the row selectors, the add, delete and update
        /// permissions, column sizing and moving, row selection, the cell click action, the cell
        /// and row borders, and CellAppearance. The rest are only stored, while in Infragistics
        /// they change the grid; HeaderAppearance, for example, colours the headers.
        /// </summary>
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public int ActiveCellBorderThickness { get; set; }
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowGroupSwapping AllowGroupSwapping { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get; set; }
        public GridBagLayoutAllowMoving AllowRowLayoutColMoving { get; set; }
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
        public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell
        {
            get { return _borderStyleCell; }
            set { _borderStyleCell = value; _bordersChanged?.Invoke(); }
        }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public UIElementBorderStyle BorderStyleRow
        {
            get { return _borderStyleRow; }
            set { _borderStyleRow = value; _bordersChanged?.Invoke(); }
        }
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public DefaultableBoolean GroupByColumnsHidden { get; set; }
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public Appearance RowAppearance { get; set; } = new Appearance();
        public DefaultableBoolean RowSelectors { get; set; }
        public Appearance SelectedCellAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public SelectType SelectTypeRow { get; set; }
    }

    /// <summary>The box above the grid where columns are dropped to group by them.</summary>
    public partial class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
        public Appearance PromptAppearance { get; set; } = new Appearance();
    }

    public partial class BandsCollection : KeyedCollection<string, UltraGridBand>
    {
        protected override string GetKeyForItem(UltraGridBand item) { return item.Key; }
    }

    /// <summary>A level of the bound data (band 0: the rows of the grid) with its columns.</summary>
    public partial class UltraGridBand
    {
        /// <summary>
        /// parentColumn is ignored here. In Infragistics it ties a child band to a column of its
        /// parent band, so this class keeps no band hierarchy.
        /// </summary>
        public UltraGridBand(string key, int parentColumn)
        {
            Key = key;
        }

        public string Key { get; }
        public bool ColHeadersVisible { get; set; } = true;
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public bool Expandable { get; set; } = true;
        /// <summary>
        /// Nothing reads a band's own Override. In Infragistics, its settings take precedence over
        /// the layout's Override for that band.
        /// </summary>
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        /// <summary>
        /// RowLayoutStyle and RowLayouts are only stored, and Apply places columns by header
        /// position alone. Infragistics, with a row layout style set, lays cells out by the origins
        /// and spans of their column infos.
        /// </summary>
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public RowLayoutsCollection RowLayouts { get; } = new RowLayoutsCollection();
    }

    public partial class ColumnsCollection : KeyedCollection<string, UltraGridColumn>
    {
        protected override string GetKeyForItem(UltraGridColumn item) { return item.Key; }

        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns)
                Add(column);
        }
    }

    /// <summary>A column of a band, keyed by the name of the bound data column.</summary>
    public partial class UltraGridColumn
    {
        public UltraGridColumn(string key)
        {
            Key = key;
            RowLayoutColumnInfo = new RowLayoutColumnInfo(RowLayoutColumnInfoContext.Column, key, -1, DefaultableBoolean.Default);
        }

        public string Key { get; }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public ColumnHeader Header { get; } = new ColumnHeader();
        public bool Hidden { get; set; }
        public int MinWidth { get; set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; }
        public bool TabStop { get; set; } = true;
        public int Width { get; set; }
    }

    /// <summary>The header of a column; VisiblePosition is its place from the left.</summary>
    public partial class ColumnHeader
    {
        public int VisiblePosition { get; set; } = -1;
    }

    public partial class RowLayoutsCollection : Collection<RowLayout>
    {
        public void AddRange(RowLayout[] rowLayouts)
        {
            foreach (RowLayout rowLayout in rowLayouts)
                Add(rowLayout);
        }
    }

    /// <summary>A named placement of a band's cells in a row.</summary>
    public partial class RowLayout
    {
        public RowLayout(string key) { Key = key; }

        public string Key { get; }
        public RowLayoutColumnInfosCollection ColumnInfos { get; } = new RowLayoutColumnInfosCollection();
        public RowLayoutStyle RowLayoutStyle { get; set; }
    }

    public partial class RowLayoutColumnInfosCollection : Collection<RowLayoutColumnInfo>
    {
        public void AddRange(RowLayoutColumnInfo[] infos)
        {
            foreach (RowLayoutColumnInfo info in infos)
                Add(info);
        }
    }

    /// <summary>Where a column's cell lies in a row layout (grid cells from the origin, spans).</summary>
    public partial class RowLayoutColumnInfo
    {
        /// <summary>
        /// parentGroupIndex is ignored here, so a column info belongs to no group.
        /// </summary>
        public RowLayoutColumnInfo(RowLayoutColumnInfoContext context, string key, int parentGroupIndex, DefaultableBoolean hidden)
        {
            Context = context;
            Key = key;
            Hidden = hidden;
        }

        public RowLayoutColumnInfoContext Context { get; }
        public string Key { get; }
        public DefaultableBoolean Hidden { get; }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    public partial class RowScrollRegionsCollection
    {
        private readonly UltraGrid _grid;

        internal RowScrollRegionsCollection(UltraGrid grid) { _grid = grid; }

        /// <summary>The grid has one row scroll region.</summary>
        public RowScrollRegion this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return new RowScrollRegion(_grid);
            }
        }
    }

    /// <summary>The scrolled area of the rows.</summary>
    public partial class RowScrollRegion
    {
        private readonly UltraGrid _grid;

        internal RowScrollRegion(UltraGrid grid) { _grid = grid; }

        /// <summary>Scrolls so that the row can be seen, if it cannot be now.</summary>
        public void ScrollRowIntoView(UltraGridRow row)
        {
            if (!row.GridRow.Displayed && row.GridRow.Visible)
                _grid.FirstDisplayedScrollingRowIndex = row.Index;
        }
    }

    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes }
    public enum AllowColMoving { Default, NotAllowed, WithinBand }
    public enum AllowColSizing { Default, None, Free }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand }
    public enum AllowGroupMoving { Default, NotAllowed, WithinGroup }
    public enum AllowGroupSwapping { Default, NotAllowed, WithinGroup }
    public enum AllowMultiCellOperation { Default, None }
    public enum AllowRowSummaries { Default, False, True }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect }
    public enum ExcludeFromColumnChooser { Default, True, False }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum RowConnectorStyle { Default, None }
    public enum RowLayoutColumnInfoContext { Column, Group }
    public enum RowLayoutSizing { Default, None }
    public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum SelectType { Default, None, Single, Extended }
    public enum ViewStyle { MultiBand, SingleBand }
}

namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowMoving { Default, None }
    public enum GridBagLayoutAllowSpanSizing { Default, None }
}
