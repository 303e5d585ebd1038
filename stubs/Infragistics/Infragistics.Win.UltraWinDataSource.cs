// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinDataSource.
// UltraDataSource is a list source over a DataTable whose columns are the band's columns and whose
// rows are the data rows added. Only the members the project uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataColumn
    {
        public UltraDataColumn(string key) { Key = key; }
        public string Key { get; private set; }
        public Type DataType { get; set; } = typeof(string);
    }

    public class UltraDataRow
    {
        public UltraDataRow(object[] values) { Values = values; }
        internal object[] Values { get; private set; }
    }

    public class UltraDataColumnsCollection
    {
        private readonly DataTable table;

        internal UltraDataColumnsCollection(DataTable table) { this.table = table; }

        public int Count { get { return table.Columns.Count; } }
        public void Add(UltraDataColumn column) { table.Columns.Add(column.Key, column.DataType); }
        public void AddRange(object[] columns) { foreach (UltraDataColumn column in columns) Add(column); }
    }

    public class UltraDataBand
    {
        internal UltraDataBand(DataTable table) { Columns = new UltraDataColumnsCollection(table); }
        public UltraDataColumnsCollection Columns { get; private set; }
        public string Key { get; set; }
    }

    public class UltraDataRowsCollection
    {
        private readonly DataTable table;

        internal UltraDataRowsCollection(DataTable table) { this.table = table; }

        public int Count { get { return table.Rows.Count; } }
        public void Add(object[] values) { table.Rows.Add(values); }
        /// <summary>Designer rows: their values are column key and cell value pairs.</summary>
        public void AddRange(object[] rows)
        {
            foreach (UltraDataRow row in rows)
            {
                DataRow dataRow = table.NewRow();
                for (int i = 0; i + 1 < row.Values.Length; i += 2)
                    dataRow[(string)row.Values[i]] = row.Values[i + 1];
                table.Rows.Add(dataRow);
            }
        }
        public void Clear() { table.Rows.Clear(); }
    }

    public partial class UltraDataSource : Component, IListSource, System.ComponentModel.ISupportInitialize
    {
        private readonly DataTable table = new DataTable("Band 0");

        public UltraDataSource() { Band = new UltraDataBand(table); Rows = new UltraDataRowsCollection(table); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }

        public UltraDataBand Band { get; private set; }
        public UltraDataRowsCollection Rows { get; private set; }

        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return table.DefaultView; }
    }
}
