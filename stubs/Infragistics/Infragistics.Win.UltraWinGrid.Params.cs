// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinGrid:
// the members the QTM application's parameter and loop grids use. The grid is flat (one band, no
// child rows): a cell's and row's activation is the DataGridView cell's read-only state, the grid's
// events are raised from the DataGridView's, and the layout's element tree is built from the cells
// and headers shown, each element carrying its row, column, cell or header as context.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColSizing { Default, None, Free, Synchronized }
    public enum SiblingRow { First, Last, Next, Previous }
    public enum ChildRow { First, Last }
    public enum RowScrollAction { LineUp, LineDown, PageUp, PageDown, Top, Bottom }
    public enum BandOrigin { PreRowArea, RowSelector, RowCellArea }
    public enum VisibleRelation { First, Last, Next, Previous }

    public partial class ColumnsCollection
    {
        public bool Exists(string key)
        {
            return columns.Exists(c => c.Key == key);
        }

        /// <summary>The band's column tied to the grid column (tied now if it was not).</summary>
        internal UltraGridColumn For(DataGridViewColumn gridColumn)
        {
            UltraGridColumn column = columns.Find(c => c.GridColumn == gridColumn);
            if (column == null)
            {
                Bind(gridColumn);
                column = columns.Find(c => c.GridColumn == gridColumn);
            }
            return column;
        }

        internal int IndexOf(UltraGridColumn column)
        {
            return columns.IndexOf(column);
        }

        internal DataGridView Grid
        {
            get { return columns.Find(c => c.GridColumn != null)?.GridColumn.DataGridView; }
        }
    }

    public partial class UltraGridColumn
    {
        private Activation? cellActivation;
        private DefaultableBoolean cellMultiLine;

        internal ColumnsCollection Owner { get; set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }
        public DefaultableBoolean AutoSizeEdit { get; set; }

        public Activation CellActivation
        {
            get { return cellActivation ?? Activation.AllowEdit; }
            set { cellActivation = value; ApplyEditing(); }
        }

        public DefaultableBoolean CellMultiLine
        {
            get { return cellMultiLine; }
            set { cellMultiLine = value; ApplyEditing(); }
        }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        public int Extent
        {
            get { return GridColumn != null ? GridColumn.Width : Width; }
        }

        partial void ApplyEditing()
        {
            if (GridColumn == null)
                return;
            if (cellActivation.HasValue)
                GridColumn.ReadOnly = cellActivation.Value != Activation.AllowEdit;
            if (cellMultiLine != DefaultableBoolean.Default)
                GridColumn.DefaultCellStyle.WrapMode = cellMultiLine == DefaultableBoolean.True ? DataGridViewTriState.True : DataGridViewTriState.False;
        }

        /// <summary>The visible column next to (or first/last of) this one in display order.</summary>
        public UltraGridColumn GetRelatedVisibleColumn(VisibleRelation relation)
        {
            if (GridColumn == null || Owner == null)
                return null;
            DataGridViewColumnCollection gridColumns = GridColumn.DataGridView.Columns;
            DataGridViewColumn related;
            switch (relation)
            {
                case VisibleRelation.First: related = gridColumns.GetFirstColumn(DataGridViewElementStates.Visible); break;
                case VisibleRelation.Last: related = gridColumns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None); break;
                case VisibleRelation.Next: related = gridColumns.GetNextColumn(GridColumn, DataGridViewElementStates.Visible, DataGridViewElementStates.None); break;
                default: related = gridColumns.GetPreviousColumn(GridColumn, DataGridViewElementStates.Visible, DataGridViewElementStates.None); break;
            }
            return related == null ? null : Owner.For(related);
        }
    }

    public partial class UltraGridBand
    {
        private bool colHeadersVisible = true;

        public int Index { get; internal set; }
        public bool HeaderVisible { get; set; }
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public HeaderBase Header { get; } = new HeaderBase();

        public bool ColHeadersVisible
        {
            get { return colHeadersVisible; }
            set
            {
                colHeadersVisible = value;
                if (Columns.Grid != null) Columns.Grid.ColumnHeadersVisible = value;
            }
        }

        public UltraGridColumn GetFirstVisibleCol(ColScrollRegion region, bool includeFixedColumns)
        {
            DataGridView grid = Columns.Grid;
            DataGridViewColumn first = grid?.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return first == null ? null : Columns.For(first);
        }

        /// <summary>Where the band's part starts: the cells start after the row selectors.</summary>
        public int GetOrigin(BandOrigin origin)
        {
            DataGridView grid = Columns.Grid;
            return origin == BandOrigin.RowCellArea && grid != null && grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
        }

        /// <summary>The width of the band from the origin: the visible columns (and the row selectors before the cells).</summary>
        public int GetExtent(BandOrigin origin)
        {
            DataGridView grid = Columns.Grid;
            if (grid == null)
                return 0;
            int extent = grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            if (origin != BandOrigin.RowCellArea && grid.RowHeadersVisible)
                extent += grid.RowHeadersWidth;
            return extent;
        }
    }

    public partial class UltraGridOverride
    {
        public TipStyle TipStyleCell { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance SelectedCellAppearance { get; set; } = new Appearance();
        public Infragistics.Win.UltraWinTree.ShowExpansionIndicator ExpansionIndicator { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
    }

    public partial class UltraGridLayout
    {
        internal UltraGridBase Grid { get; set; }

        public Appearance CaptionAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// The grid's elements as shown now: the column headers (context: their header) and, for each
        /// shown row (context: the row), its cells (context: the column) holding their text (context: the cell).
        /// </summary>
        public UIElement UIElement
        {
            get
            {
                DataAreaUIElement area = new DataAreaUIElement(null) { Rect = Grid.ClientRectangle };
                foreach (DataGridViewColumn gridColumn in Grid.Columns)
                {
                    if (!gridColumn.Displayed) continue;
                    UltraGridColumn column = Columns(gridColumn);
                    if (Grid.ColumnHeadersVisible)
                        area.ChildElements.Add(new HeaderUIElement(area) { Rect = Grid.GetCellDisplayRectangle(gridColumn.Index, -1, false), PrimaryContext = column.Header });
                }
                foreach (DataGridViewRow gridRow in Grid.Rows)
                {
                    if (!gridRow.Displayed) continue;
                    UIElement rowElement = new UIElement(area) { Rect = Grid.GetRowDisplayRectangle(gridRow.Index, false), PrimaryContext = new UltraGridRow(gridRow) };
                    area.ChildElements.Add(rowElement);
                    foreach (DataGridViewCell gridCell in gridRow.Cells)
                    {
                        if (!gridCell.Displayed) continue;
                        Rectangle rect = Grid.GetCellDisplayRectangle(gridCell.ColumnIndex, gridRow.Index, false);
                        UIElement cellElement = new UIElement(rowElement) { Rect = rect, PrimaryContext = Columns(gridCell.OwningColumn) };
                        cellElement.ChildElements.Add(new EditorWithTextDisplayTextUIElement(cellElement, Convert.ToString(gridCell.FormattedValue)) { Rect = rect, PrimaryContext = new UltraGridCell(gridCell) });
                        rowElement.ChildElements.Add(cellElement);
                    }
                }
                return area;
            }
        }

        internal UltraGridColumn Columns(DataGridViewColumn gridColumn)
        {
            if (Bands.Count == 0)
                Bands.Add(new UltraGridBand("", -1));
            return Bands[0].Columns.For(gridColumn);
        }
    }

    /// <summary>What the grid keeps for a cell or row beyond the DataGridView's own state.</summary>
    internal class GridItemState
    {
        private static readonly ConditionalWeakTable<object, GridItemState> states = new ConditionalWeakTable<object, GridItemState>();

        internal static GridItemState Of(object item) { return states.GetOrCreateValue(item); }

        public Activation Activation;
        public ColumnStyle Style;
        public ValueList ValueList;
        public int RowSpacingBefore;
        public bool Initialized;
    }

    public partial class UltraGridCell
    {
        public UltraGridRow Row
        {
            get { return new UltraGridRow(cell.OwningRow); }
        }

        public UltraGridColumn Column
        {
            get { return ((UltraGridBase)cell.DataGridView).DisplayLayout.Columns(cell.OwningColumn); }
        }

        public UltraGridBand Band
        {
            get { return ((UltraGridBase)cell.DataGridView).DisplayLayout.Bands[0]; }
        }

        public Activation Activation
        {
            get { return GridItemState.Of(cell).Activation; }
            set
            {
                GridItemState.Of(cell).Activation = value;
                cell.ReadOnly = value != Activation.AllowEdit;
            }
        }

        /// <summary>The cell's own style; Default uses the column's.</summary>
        public ColumnStyle Style
        {
            get { return GridItemState.Of(cell).Style; }
            set { GridItemState.Of(cell).Style = value; }
        }

        public ValueList ValueList
        {
            get { return GridItemState.Of(cell).ValueList; }
            set { GridItemState.Of(cell).ValueList = value; }
        }

        public string ToolTipText
        {
            get { return cell.ToolTipText; }
            set { cell.ToolTipText = value; }
        }

        public bool Activated
        {
            get { return cell.DataGridView != null && cell.DataGridView.CurrentCell == cell; }
        }

        public bool IsInEditMode
        {
            get { return cell.IsInEditMode; }
        }

        /// <summary>Drops the edit in progress; the cell keeps its value.</summary>
        public void CancelUpdate()
        {
            if (cell.IsInEditMode)
                cell.DataGridView.CancelEdit();
        }

        internal DataGridViewCell GridCell
        {
            get { return cell; }
        }

        public override bool Equals(object obj)
        {
            UltraGridCell other = obj as UltraGridCell;
            return other != null && other.cell == cell;
        }

        public override int GetHashCode()
        {
            return cell.GetHashCode();
        }
    }

    public partial class CellsCollection : IEnumerable
    {
        public int Count
        {
            get { return row.Cells.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (DataGridViewCell cell in row.Cells)
                yield return new UltraGridCell(cell);
        }
    }

    public partial class UltraGridRow
    {
        public object Tag
        {
            get { return GridRow.Tag; }
            set { GridRow.Tag = value; }
        }

        public bool Hidden
        {
            get { return !GridRow.Visible; }
            set { GridRow.Visible = !value; }
        }

        public int Height
        {
            get { return GridRow.Height; }
            set { GridRow.Height = value; }
        }

        /// <summary>Space above the row (the parameter grids leave room for their header strip).</summary>
        public int RowSpacingBefore
        {
            get { return GridItemState.Of(GridRow).RowSpacingBefore; }
            set
            {
                GridItemState.Of(GridRow).RowSpacingBefore = value;
                GridRow.DividerHeight = 0;
                GridRow.DefaultCellStyle.Padding = new Padding(0, value, 0, 0);
            }
        }

        public Activation Activation
        {
            get { return GridItemState.Of(GridRow).Activation; }
            set
            {
                GridItemState.Of(GridRow).Activation = value;
                GridRow.ReadOnly = value != Activation.AllowEdit;
            }
        }

        /// <summary>The row's appearance: its colours are the row's cells'.</summary>
        public Appearance Appearance
        {
            get
            {
                Appearance appearance = new Appearance();
                appearance.Changed += (sender, e) =>
                {
                    GridRow.DefaultCellStyle.BackColor = appearance.BackColor;
                    GridRow.DefaultCellStyle.ForeColor = appearance.ForeColor;
                };
                return appearance;
            }
        }

        /// <summary>The grid is flat: no row has child bands.</summary>
        public ChildBandsCollection ChildBands
        {
            get { return null; }
        }

        public UltraGridRow ParentRow
        {
            get { return null; }
        }

        public bool HasParent()
        {
            return ParentRow != null;
        }

        public void ExpandAll()
        {
        }

        public UltraGridRow GetChild(ChildRow child)
        {
            return null;
        }

        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            RowsCollection rows = new RowsCollection(GridRow.DataGridView);
            int index = rows.IndexOf(this);
            switch (sibling)
            {
                case SiblingRow.First: index = 0; break;
                case SiblingRow.Last: index = rows.Count - 1; break;
                case SiblingRow.Next: index++; break;
                default: index--; break;
            }
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }

        /// <summary>The object the row shows (the bound list's item).</summary>
        public object ListObject
        {
            get { return GridRow.DataBoundItem; }
        }

        public bool Delete(bool displayPrompt)
        {
            return Delete();
        }

        public bool Delete()
        {
            DataGridView grid = GridRow.DataGridView;
            if (grid == null || GridRow.IsNewRow)
                return false;
            grid.Rows.Remove(GridRow);
            return true;
        }
    }

    public class ChildBandsCollection : List<UltraGridChildBand>
    {
    }

    public partial class UltraGridChildBand
    {
        public List<UltraGridRow> Rows { get; } = new List<UltraGridRow>();
    }

    public partial class RowsCollection : IEnumerable<UltraGridRow>
    {
        IEnumerator<UltraGridRow> IEnumerable<UltraGridRow>.GetEnumerator()
        {
            return DataRows.GetEnumerator();
        }
    }

    public partial class SelectedRowsCollection : IEnumerable
    {
        public UltraGridRow this[int index]
        {
            get { return new UltraGridRow(grid.SelectedRows[index]); }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
                yield return new UltraGridRow(row);
        }
    }

    public class SelectedCellsCollection : IEnumerable
    {
        private readonly DataGridView grid;

        internal SelectedCellsCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.SelectedCells.Count; }
        }

        public UltraGridCell this[int index]
        {
            get { return new UltraGridCell(grid.SelectedCells[index]); }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (DataGridViewCell cell in grid.SelectedCells)
                yield return new UltraGridCell(cell);
        }
    }

    public partial class Selected
    {
        private readonly DataGridView grid;

        public SelectedCellsCollection Cells
        {
            get { return new SelectedCellsCollection(grid); }
        }
    }

    public partial class HeaderUIElement
    {
        public HeaderBase Header
        {
            get { return PrimaryContext as HeaderBase; }
        }
    }

    public partial class BandHeadersUIElement
    {
        public BandHeadersUIElement(Infragistics.Win.UIElement parent, UltraGridBand band, bool isTopHeader, IEnumerable rows) : base(parent)
        {
            Band = band;
        }
    }

    public partial class RowScrollRegion
    {
        internal DataGridView Grid { get; set; }

        /// <summary>The first row shown.</summary>
        public UltraGridRow FirstRow
        {
            get
            {
                int index = Grid.FirstDisplayedScrollingRowIndex;
                return index >= 0 && index < Grid.Rows.Count && !Grid.Rows[index].IsNewRow ? new UltraGridRow(Grid.Rows[index]) : null;
            }
            set { Grid.FirstDisplayedScrollingRowIndex = value.GridRow.Index; }
        }

        public void Scroll(RowScrollAction action)
        {
            int first = Math.Max(Grid.FirstDisplayedScrollingRowIndex, 0);
            int page = Math.Max(Grid.DisplayedRowCount(false), 1);
            switch (action)
            {
                case RowScrollAction.LineUp: first--; break;
                case RowScrollAction.LineDown: first++; break;
                case RowScrollAction.PageUp: first -= page; break;
                case RowScrollAction.PageDown: first += page; break;
                case RowScrollAction.Top: first = 0; break;
                default: first = Grid.Rows.Count - 1; break;
            }
            first = Math.Min(first, Grid.Rows.Count - 1);
            if (first >= 0)
                Grid.FirstDisplayedScrollingRowIndex = first;
        }
    }

    public partial class UltraGridBase
    {
        public UltraGridBase()
        {
            displayLayout.Grid = this;
        }

        /// <summary>The horizontal scroll position of the columns.</summary>
        public ColScrollRegion ActiveColScrollRegion
        {
            get { return new ColScrollRegion { Position = HorizontalScrollingOffset }; }
        }
    }

    public partial class UltraGrid
    {
        private int updateLevel;

        public event InitializeRowEventHandler InitializeRow;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event EventHandler AfterCellActivate;
        public event CellEventHandler ClickCellButton;
        public event CellEventHandler CellListSelect;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event RowEventHandler AfterRowExpanded;
        public event CancelableAutoSizeEditEventHandler BeforeAutoSizeEdit;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public UpdateMode UpdateMode { get; set; }
        private IUIElementCreationFilter creationFilter;

        /// <summary>A filter that adds a band's headers to the data area (the parameter grids' header strip) shows the column headers.</summary>
        public IUIElementCreationFilter CreationFilter
        {
            get { return creationFilter; }
            set
            {
                creationFilter = value;
                if (value == null) return;
                RowColRegionIntersectionUIElement region = new RowColRegionIntersectionUIElement(new DataAreaUIElement(null) { Rect = ClientRectangle })
                    { RowScrollRegion = ActiveRowScrollRegion, ColScrollRegion = ActiveColScrollRegion };
                value.AfterCreateChildElements(region);
                if (region.ChildElements.Exists(e => e is BandHeadersUIElement)) ColumnHeadersVisible = true;
            }
        }

        private System.Data.DataTable boundTable;

        /// <summary>A column added to the bound table shows, as the grid it stands in for shows it (Mono's grid takes the columns only when bound).</summary>
        private void OnBoundColumnsChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            DataSource = DataSource;
        }

        /// <summary>A DataSet shows its first table as band 0 (the grid is flat: related tables are not shown).</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                System.Data.DataSet set = value as System.Data.DataSet;
                if (boundTable != null) boundTable.Columns.CollectionChanged -= OnBoundColumnsChanged;
                boundTable = set != null && set.Tables.Count > 0 ? set.Tables[0] : value as System.Data.DataTable;
                if (boundTable != null) boundTable.Columns.CollectionChanged += OnBoundColumnsChanged;
                base.DataSource = null;
                DataMember = "";
                base.DataSource = value;
                // Mono's grid empties the member when a new source replaces a shown one: the member is set after it, which binds the table's columns.
                DataMember = set != null && set.Tables.Count > 0 ? set.Tables[0].TableName : "";
            }
        }

        public UltraGridCell ActiveCell
        {
            get { return CurrentCell == null ? null : new UltraGridCell(CurrentCell); }
            set { CurrentCell = value?.GridCell; }
        }

        public RowScrollRegion ActiveRowScrollRegion
        {
            get { return new RowScrollRegion { Grid = this }; }
        }

        public void BeginUpdate()
        {
            if (updateLevel++ == 0)
                SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
            {
                ResumeLayout();
                Invalidate();
            }
        }

        public void SuspendRowSynchronization()
        {
            BeginUpdate();
        }

        public void ResumeRowSynchronization()
        {
            EndUpdate();
        }

        private UltraGridCell CellAt(int column, int row)
        {
            return column >= 0 && row >= 0 ? new UltraGridCell(base.Rows[row].Cells[column]) : null;
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                RaiseInitializeRow(base.Rows[i]);
        }

        /// <summary>Mono's DataGridView adds the rows of a bound list without RowsAdded: they are initialised once bound.</summary>
        partial void InitializeBoundRows()
        {
            foreach (DataGridViewRow row in base.Rows)
                RaiseInitializeRow(row);
        }

        private void RaiseInitializeRow(DataGridViewRow row)
        {
            if (InitializeRow == null || row.IsNewRow || GridItemState.Of(row).Initialized)
                return;
            GridItemState.Of(row).Initialized = true;
            InitializeRow(this, new InitializeRowEventArgs(new UltraGridRow(row), false));
        }

        /// <summary>Return ends the cell's edit, as the grid it stands in for does.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return && IsCurrentCellInEditMode)
                return EndEdit();
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            if (BeforeCellUpdate == null || !IsCurrentCellInEditMode || e.RowIndex < 0)
                return;
            BeforeCellUpdateEventArgs args = new BeforeCellUpdateEventArgs(CellAt(e.ColumnIndex, e.RowIndex), e.FormattedValue);
            BeforeCellUpdate(this, args);
            // A cancelled update is not committed: the cell shows its value again.
            e.Cancel = args.Cancel;
            if (args.Cancel)
                CancelEdit();
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (AfterCellUpdate != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                AfterCellUpdate(this, new CellEventArgs(CellAt(e.ColumnIndex, e.RowIndex)));
        }

        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellEnter(e);
            UltraGridCell cell = CellAt(e.ColumnIndex, e.RowIndex);
            if (cell == null)
                return;
            CancelableCellEventArgs args = new CancelableCellEventArgs(cell);
            BeforeCellActivate?.Invoke(this, args);
            if (!args.Cancel)
                AfterCellActivate?.Invoke(this, EventArgs.Empty);
        }

        // The cell draws no button of its own: a click anywhere in it is the button's (a click on the
        // content only left an empty edit-button cell, such as a parameter's GV Set, without its dialog).
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            UltraGridCell cell = CellAt(e.ColumnIndex, e.RowIndex);
            if (cell == null || ClickCellButton == null)
                return;
            ColumnStyle style = cell.Style != ColumnStyle.Default ? cell.Style : cell.Column.Style;
            if (cell.GridCell is DataGridViewButtonCell || style == ColumnStyle.Button || style == ColumnStyle.EditButton)
            {
                // The click's edit ends first, so the value the button's editor sets is not overwritten by the edit's text.
                EndEdit();
                ClickCellButton(this, new CellEventArgs(cell));
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
            {
                combo.SelectionChangeCommitted -= OnCellListSelect;
                combo.SelectionChangeCommitted += OnCellListSelect;
            }
        }

        private void OnCellListSelect(object sender, EventArgs e)
        {
            if (CellListSelect != null && CurrentCell != null)
                CellListSelect(this, new CellEventArgs(new UltraGridCell(CurrentCell)));
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(SelectionMode == DataGridViewSelectionMode.FullRowSelect ? typeof(UltraGridRow) : typeof(UltraGridCell)));
        }

        /// <summary>A multi-line cell of a column that sizes its editor grows to the size the handler asks, within its limits.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            UltraGridCell cell = CellAt(e.ColumnIndex, e.RowIndex);
            if (e.Cancel || cell == null || BeforeAutoSizeEdit == null || cell.Column.AutoSizeEdit != DefaultableBoolean.True)
                return;
            CancelableAutoSizeEditEventArgs args = new CancelableAutoSizeEditEventArgs(DefaultableBoolean.True);
            BeforeAutoSizeEdit(this, args);
            if (args.Cancel)
                return;
            if (args.StartWidth > Columns[e.ColumnIndex].Width)
                Columns[e.ColumnIndex].Width = args.MaxWidth > 0 ? Math.Min(args.StartWidth, args.MaxWidth) : args.StartWidth;
            if (args.StartHeight > base.Rows[e.RowIndex].Height)
                base.Rows[e.RowIndex].Height = args.MaxHeight > 0 ? Math.Min(args.StartHeight, args.MaxHeight) : args.StartHeight;
        }

        private UIElement ElementOf(int column, int row)
        {
            DataAreaUIElement area = new DataAreaUIElement(null);
            if (column < 0)
                return area;
            UltraGridColumn gridColumn = DisplayLayout.Columns(Columns[column]);
            if (row < 0)
                return new HeaderUIElement(area) { PrimaryContext = gridColumn.Header };
            UIElement rowElement = new UIElement(area) { PrimaryContext = new UltraGridRow(base.Rows[row]) };
            UIElement cellElement = new UIElement(rowElement) { PrimaryContext = gridColumn };
            return new EditorWithTextDisplayTextUIElement(cellElement, Convert.ToString(base.Rows[row].Cells[column].FormattedValue)) { PrimaryContext = CellAt(column, row) };
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            MouseEnterElement?.Invoke(this, new UIElementEventArgs(ElementOf(e.ColumnIndex, e.RowIndex)));
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            MouseLeaveElement?.Invoke(this, new UIElementEventArgs(ElementOf(e.ColumnIndex, e.RowIndex)));
        }
    }

    public partial class UltraCombo
    {
        /// <summary>Typed letters are set in this case.</summary>
        public CharacterCasing CharacterCasing { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (CharacterCasing == CharacterCasing.Upper) e.KeyChar = char.ToUpper(e.KeyChar);
            else if (CharacterCasing == CharacterCasing.Lower) e.KeyChar = char.ToLower(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
