// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinGrid:
// the members UltraResults uses. When the grid is bound, band 0's columns are tied to the
// DataGridView's columns, so hiding a column or setting its caption or format shows in the grid;
// a cell's appearance colours the cell; the layout saves and loads the columns' order, width
// and visibility as XML.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyle { SingleBand, MultiBand }
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }

    [Flags]
    public enum PropertyCategories { None = 0, Bands = 1, SortedColumns = 2, General = 4, All = 0xFFFF }

    public partial class ColumnHeader
    {
        private string caption;
        public UltraGridColumn Column { get; internal set; }

        public override string Caption
        {
            get { return caption ?? Column?.Key; }
            set { caption = value; Column?.Apply(); }
        }
    }

    public partial class UltraGridColumn
    {
        private bool hidden;
        private IFormatProvider formatInfo;
        internal DataGridViewColumn GridColumn { get; set; }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Apply(); }
        }

        public IFormatProvider FormatInfo
        {
            get { return formatInfo; }
            set { formatInfo = value; Apply(); }
        }

        internal void Apply()
        {
            if (GridColumn == null)
                return;
            GridColumn.Visible = !hidden;
            GridColumn.HeaderText = Header.Caption;
            if (formatInfo != null)
                GridColumn.DefaultCellStyle.FormatProvider = formatInfo;
            ApplyEditing();
        }

        partial void ApplyEditing();
    }

    public partial class ColumnsCollection
    {
        /// <summary>The band's column for the grid column (added when the band has none of its key).</summary>
        internal void Bind(DataGridViewColumn gridColumn)
        {
            string key = string.IsNullOrEmpty(gridColumn.DataPropertyName) ? gridColumn.Name : gridColumn.DataPropertyName;
            UltraGridColumn column = columns.Find(c => c.Key == key);
            if (column == null)
            {
                column = new UltraGridColumn(key);
                columns.Add(column);
            }
            column.Header.Column = column;
            column.Owner = this;
            column.GridColumn = gridColumn;
            column.Apply();
        }
    }

    public partial class UltraGridBand
    {
        public string AddButtonCaption { get; set; }
    }

    public partial class UltraGridOverride
    {
        public SelectType SelectTypeRow { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public CellClickAction CellClickAction { get; set; }
    }

    public partial class UltraGridLayout
    {
        public ViewStyle ViewStyle { get; set; }
        public TabNavigation TabNavigation { get; set; }

        /// <summary>Writes each bound column of band 0: key, position, width and whether it is hidden.</summary>
        public void SaveAsXml(string fileName, PropertyCategories categories)
        {
            XElement layout = new XElement("Layout");
            if (Bands.Count > 0)
            {
                foreach (UltraGridColumn column in Bands[0].Columns)
                {
                    if (column.GridColumn != null)
                        layout.Add(new XElement("Column", new XAttribute("Key", column.Key), new XAttribute("Position", column.GridColumn.DisplayIndex),
                            new XAttribute("Width", column.GridColumn.Width), new XAttribute("Hidden", column.Hidden)));
                }
            }
            layout.Save(fileName);
        }

        /// <summary>Applies a saved layout to the columns of band 0 that it names.</summary>
        public void LoadFromXml(string fileName, PropertyCategories categories)
        {
            foreach (XElement saved in XElement.Load(fileName).Elements("Column"))
            {
                foreach (UltraGridColumn column in Bands[0].Columns)
                {
                    if (column.Key != (string)saved.Attribute("Key"))
                        continue;
                    column.Hidden = (bool)saved.Attribute("Hidden");
                    if (column.GridColumn != null)
                    {
                        column.GridColumn.Width = (int)saved.Attribute("Width");
                        column.GridColumn.DisplayIndex = Math.Min((int)saved.Attribute("Position"), column.GridColumn.DataGridView.Columns.Count - 1);
                    }
                }
            }
        }
    }

    public partial class UltraGridCell
    {
        /// <summary>The cell's appearance: its colours are the cell's.</summary>
        public Appearance Appearance
        {
            get
            {
                Appearance appearance = new Appearance();
                appearance.Changed += (sender, e) =>
                {
                    cell.Style.BackColor = appearance.BackColor;
                    cell.Style.ForeColor = appearance.ForeColor;
                };
                return appearance;
            }
        }
    }

    public partial class UltraGridRow
    {
        public void Activate()
        {
            foreach (DataGridViewCell cell in GridRow.Cells)
            {
                if (cell.Visible)
                {
                    GridRow.DataGridView.CurrentCell = cell;
                    return;
                }
            }
        }
    }

    public partial class RowsCollection
    {
        public int VisibleRowCount
        {
            get
            {
                int count = 0;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (!row.IsNewRow && row.Visible)
                        count++;
                }
                return count;
            }
        }
    }

    public partial class UltraGrid
    {
        partial void BindLayoutColumns()
        {
            if (DisplayLayout.Bands.Count == 0)
                DisplayLayout.Bands.Add(new UltraGridBand("", -1));
            foreach (DataGridViewColumn column in Columns)
                DisplayLayout.Bands[0].Columns.Bind(column);
        }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public partial class PaneSettings
    {
        public DefaultableBoolean AllowPin { get; set; }
    }
}
