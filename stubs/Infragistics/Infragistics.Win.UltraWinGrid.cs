// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinGrid.
// UltraGrid is a DataGridView bound to the same data source; its rows and cells are views on the
// DataGridView's rows and cells. Layout settings are kept as set; only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    #region Enums

    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ColumnStyle { Default, Edit, DropDown, DropDownList, CheckBox, Button, EditButton }
    /// <summary>Whether a cell shows its tool tip.</summary>
    public enum TipStyle { Default, Show, Hide }
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum RowConnectorStyle { Default, None, Dotted, Dashed, Solid }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Deferred, Immediate }

    #endregion

    #region Events

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }

    public class BeforeCellUpdateEventArgs : System.ComponentModel.CancelEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; private set; }
        public object NewValue { get; private set; }
    }

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        /// <summary>The type of what was selected (rows, cells or columns).</summary>
        public Type Type { get; private set; }
    }

    public class CancelableAutoSizeEditEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableAutoSizeEditEventArgs(Infragistics.Win.DefaultableBoolean autoSize) { AutoSize = autoSize; }
        public Infragistics.Win.DefaultableBoolean AutoSize { get; set; }
        public int StartWidth { get; set; }
        public int StartHeight { get; set; }
        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void CancelableAutoSizeEditEventHandler(object sender, CancelableAutoSizeEditEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    #endregion

    #region Layout

    public partial class ColumnHeader : HeaderBase
    {
        public int VisiblePosition { get; set; }
    }

    public partial class UltraGridColumn
    {
        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader();
        }

        public string Key { get; private set; }
        public ColumnHeader Header { get; private set; }
        public int Width { get; set; }
        public ColumnStyle Style { get; set; }
        public ValueList ValueList { get; set; }
    }

    public partial class ColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        public void AddRange(object[] columnsToAdd)
        {
            foreach (UltraGridColumn column in columnsToAdd)
            {
                column.Owner = this;
                columns.Add(column);
            }
        }

        public UltraGridColumn this[int index]
        {
            get { return columns[index]; }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = columns.Find(c => c.Key == key);
                if (column == null)
                    throw new ArgumentException("Key not found: " + key);
                return column;
            }
        }

        public int Count
        {
            get { return columns.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }

    public partial class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection();
        }

        public string Key { get; private set; }
        public ColumnsCollection Columns { get; private set; }
    }

    public class BandsCollection : IEnumerable
    {
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

        public void Add(UltraGridBand band)
        {
            band.Index = bands.Count;
            bands.Add(band);
        }

        public UltraGridBand this[int index]
        {
            get { return bands[index]; }
        }

        public int Count
        {
            get { return bands.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return bands.GetEnumerator();
        }
    }

    public partial class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance RowSelectorAppearance { get; set; }
        public Appearance SelectedRowAppearance { get; set; }
        public int RowSelectorWidth { get; set; }
        public int RowSpacingBefore { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
    }

    public partial class UltraGridLayout
    {
        public UltraGridLayout()
        {
            BandsSerializer = new BandsCollection();
            Override = new UltraGridOverride();
        }

        public Appearance Appearance { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        /// <summary>The bands the designer code adds.</summary>
        public BandsCollection BandsSerializer { get; private set; }
        public BandsCollection Bands
        {
            get { return BandsSerializer; }
        }
        public int InterBandSpacing { get; set; }
        public UltraGridOverride Override { get; private set; }
        public Color RowConnectorColor { get; set; }
        public RowConnectorStyle RowConnectorStyle { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
    }

    #endregion

    #region Rows and cells

    public partial class UltraGridCell
    {
        private readonly DataGridViewCell cell;

        internal UltraGridCell(DataGridViewCell cell)
        {
            this.cell = cell;
        }

        public object Value
        {
            get { return cell.Value; }
            set { cell.Value = value; }
        }

        public void Activate()
        {
            cell.DataGridView.CurrentCell = cell;
        }
    }

    public partial class CellsCollection
    {
        private readonly DataGridViewRow row;

        internal CellsCollection(DataGridViewRow row)
        {
            this.row = row;
        }

        public UltraGridCell this[int index]
        {
            get { return new UltraGridCell(row.Cells[index]); }
        }

        public UltraGridCell this[string key]
        {
            get { return new UltraGridCell(row.Cells[key]); }
        }
    }

    public partial class UltraGridRow
    {
        internal UltraGridRow(DataGridViewRow row)
        {
            GridRow = row;
        }

        internal DataGridViewRow GridRow { get; private set; }

        public CellsCollection Cells
        {
            get { return new CellsCollection(GridRow); }
        }

        public bool Selected
        {
            get { return GridRow.Selected; }
            set { GridRow.Selected = value; }
        }

        public int Index
        {
            get { return GridRow.Index; }
        }

        public override bool Equals(object obj)
        {
            UltraGridRow other = obj as UltraGridRow;
            return other != null && other.GridRow == GridRow;
        }

        public override int GetHashCode()
        {
            return GridRow.GetHashCode();
        }
    }

    /// <summary>
    /// The data rows of the grid; the DataGridView's row for adding new data is not one of them.
    /// </summary>
    public partial class RowsCollection : IEnumerable
    {
        private readonly DataGridView grid;

        internal RowsCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        private List<UltraGridRow> DataRows
        {
            get
            {
                List<UltraGridRow> rows = new List<UltraGridRow>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (!row.IsNewRow)
                        rows.Add(new UltraGridRow(row));
                }
                return rows;
            }
        }

        public int Count
        {
            get { return DataRows.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return DataRows[index]; }
        }

        public int IndexOf(UltraGridRow row)
        {
            return row == null ? -1 : DataRows.IndexOf(row);
        }

        public IEnumerator GetEnumerator()
        {
            return DataRows.GetEnumerator();
        }
    }

    public partial class SelectedRowsCollection
    {
        private readonly DataGridView grid;

        internal SelectedRowsCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.SelectedRows.Count; }
        }
    }

    public partial class Selected
    {
        internal Selected(DataGridView grid)
        {
            this.grid = grid;
            Rows = new SelectedRowsCollection(grid);
        }

        public SelectedRowsCollection Rows { get; private set; }
    }

    #endregion

    /// <summary>The grid's drawn band headers; the stand-in draws through the DataGridView and builds none.</summary>
    public partial class BandHeadersUIElement : Infragistics.Win.UIElement
    {
        public BandHeadersUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
        public UltraGridBand Band { get; set; }
    }

    public partial class HeaderUIElement : Infragistics.Win.UIElement
    {
        public HeaderUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
    }

    public class HeaderBase
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public virtual string Caption { get; set; }
        public int Height { get; set; }
    }

    /// <summary>What UltraGrid and its drop-down share.</summary>
    public partial class UltraGridBase : DataGridView
    {
        internal readonly UltraGridLayout displayLayout = new UltraGridLayout();

        public UltraGridLayout DisplayLayout
        {
            get { return displayLayout; }
        }
    }

    public partial class UltraGrid : UltraGridBase
    {

        public event InitializeLayoutEventHandler InitializeLayout;
        public event RowEventHandler AfterRowInsert;
        public event CellEventHandler CellChange;

        public UltraGrid()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Mono's DataGridView loses a row added to the bound table while its add-row line is
            // shown, so rows are added through the data source only.
            AllowUserToAddRows = false;
        }

        public new RowsCollection Rows
        {
            get { return new RowsCollection(this); }
        }

        public Selected Selected
        {
            get { return new Selected(this); }
        }

        public UltraGridRow ActiveRow
        {
            get { return CurrentRow == null ? null : new UltraGridRow(CurrentRow); }
            set { CurrentCell = value.GridRow.Cells[0]; }
        }

        /// <summary>
        /// Commits the edit in progress to the data source.
        /// </summary>
        public void UpdateData()
        {
            EndEdit();
            if (DataSource != null && BindingContext != null)
                BindingContext[DataSource, DataMember].EndCurrentEdit();
        }

        public void DeleteSelectedRows(bool displayPrompt)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in SelectedRows)
            {
                if (!row.IsNewRow)
                    rows.Add(row);
            }
            foreach (DataGridViewRow row in rows)
                base.Rows.Remove(row);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            BindLayoutColumns();
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset && InitializeLayout != null)
                InitializeLayout(this, new InitializeLayoutEventArgs(displayLayout));
            InitializeBoundRows();
        }

        partial void BindLayoutColumns();
        partial void InitializeBoundRows();

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            base.OnUserAddedRow(e);
            if (AfterRowInsert != null && e.Row.Index > 0)
                AfterRowInsert(this, new RowEventArgs(new UltraGridRow(base.Rows[e.Row.Index - 1])));
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (CellChange != null && CurrentCell != null)
                CellChange(this, new CellEventArgs(new UltraGridCell(CurrentCell)));
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraComboStyle { DropDown, DropDownList }

    /// <summary>
    /// A drop-down list over a data source. Bound to an UltraDataSource it lists the first column
    /// unless a display member is set; its Value is the selected value (the text when not bound).
    /// </summary>
    public partial class UltraCombo : ComboBox, System.ComponentModel.ISupportInitialize
    {
        public UltraCombo()
        {
            DisplayLayout = new UltraGridLayout();
        }

        public event EventHandler ValueChanged;

        public UltraGridLayout DisplayLayout { get; private set; }
        public string DataMember { get; set; }
        public bool LimitToList { get; set; }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                System.Data.DataView view = (value as System.ComponentModel.IListSource)?.GetList() as System.Data.DataView;
                if (view != null && string.IsNullOrEmpty(DisplayMember) && view.Table.Columns.Count > 0)
                    DisplayMember = view.Table.Columns[0].ColumnName;
            }
        }

        public new UltraComboStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown; }
            set { base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public object Value
        {
            get { return base.DataSource != null && SelectedIndex >= 0 && !string.IsNullOrEmpty(ValueMember) ? SelectedValue : Text; }
            set
            {
                if (base.DataSource != null && !string.IsNullOrEmpty(ValueMember)) SelectedValue = value ?? "";
                if (base.DataSource == null || SelectedIndex < 0) Text = Convert.ToString(value);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (SelectedIndex < 0) ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Whether a cell can be activated and edited.</summary>
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    /// <summary>When an edited cell's value goes to the data source.</summary>
    public enum UpdateMode { OnCellChange, OnCellChangeOrLostFocus, OnRowChange, OnRowChangeOrLostFocus, OnUpdate, OnPropertyChanged }
    public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }

    public class CancelableCellEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

    /// <summary>The rows of a band below a row.</summary>
    public partial class UltraGridChildBand
    {
        public UltraGridChildBand(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; private set; }
    }

    /// <summary>The visible part of the rows (the grid scrolls as one region).</summary>
    public partial class RowScrollRegion
    {
        public int Position { get; set; }
    }

    /// <summary>The visible part of the columns (the grid scrolls as one region).</summary>
    public partial class ColScrollRegion
    {
        public int Position { get; set; }
    }

    /// <summary>Where a row region and a column region cross (built by no stand-in).</summary>
    public class RowColRegionIntersectionUIElement : Infragistics.Win.UIElement
    {
        public RowColRegionIntersectionUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
        public RowScrollRegion RowScrollRegion { get; set; }
        public ColScrollRegion ColScrollRegion { get; set; }
    }

    public class DataAreaUIElement : Infragistics.Win.UIElement
    {
        public DataAreaUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
    }
}
