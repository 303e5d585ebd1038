/*
 * Holds the spreadsheet's current DataTable and performs the row, column and cell changes used by
 * the command classes. Column insertion builds a new table with letter-named columns and swaps it
 * in, while deletion removes columns in place and renames the rest A, B, C and so on; both raise
 * DataTableChanged, and ColumnOperated only when canRaise is true. Row insertion and deletion
 * change the table in place and raise no event. Cell writes raise CellContentChanged only when the
 * value changed and canRaise is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evnezo.CustomControls.Spreadsheet
{
    internal class ServiceProvider
    {
        private DataTable currentDataTable;

        public event EventHandler<CellContentChangedEventArgs> CellContentChanged;
        public event EventHandler<ColumnOperatedEventArgs> ColumnOperated;
        public event EventHandler DataTableChanged;

        public bool IsDefaultColumnName { get; set; }

        public DataTable CurrentDataTable
        {
            get { return this.currentDataTable; }
            set
            {
                // Assigning the same instance again does nothing and raises no event; null is
                // accepted and still raises DataTableChanged.
                if (!ReferenceEquals(this.currentDataTable, value))
                {
                    this.currentDataTable = value;

                    if (this.IsDefaultColumnName && value != null)
                    {
                        this.RefreshCurrentDataTableColumnName();
                    }
                    this.DataTableChanged?.Invoke(this, EventArgs.Empty);
                }     
            }
        }
        
        #region Column Command

        public void InsertColumn(List<string> columnValues, int columnIndex, int columnSpan, bool isInserted = true, bool canRaise = false)
        {
            // columnIndex may equal Columns.Count, which appends the new columns at the end.
            if (this.currentDataTable == null || 
                columnIndex < 0 ||
                columnIndex > this.currentDataTable.Columns.Count ||
                columnSpan <= 0)
            {
                return;
            }

            DataTable newDataTable = new DataTable();
            // The new table always gets letter names, whatever IsDefaultColumnName says; with 3
            // old columns and columnSpan 2 it has columns A to E.
            for (int i = 0; i < (this.currentDataTable.Columns.Count + columnSpan); i++)
            {
                string columnName = ConvertToExcelColumnName(i + 1);
                newDataTable.Columns.Add(new DataColumn(columnName, typeof(string)));
            }

            for (int i = 0; i < this.currentDataTable.Rows.Count; i++)
            {
                DataRow newRow = newDataTable.NewRow();
                for (int j = 0; j < columnIndex; j++)
                {
                    newRow[j] = this.currentDataTable.Rows[i][j];
                }

                for (int j = columnIndex; j < (columnIndex + columnSpan); j++)
                {
                    // columnValues is read column by column: with 3 rows, row 1 of the second new
                    // column is index 1 * 3 + 1 = 4, matching the order DeleteColumn returns.
                    newRow[j] = columnValues == null ? string.Empty : columnValues[(j - columnIndex) * this.currentDataTable.Rows.Count + i];
                }

                for (int j = columnIndex; j < this.currentDataTable.Columns.Count; j++)
                {
                    newRow[j + columnSpan] = this.currentDataTable.Rows[i][j];
                }
                newDataTable.Rows.Add(newRow);
            }

            // The table reference is replaced, so code still holding the old DataTable does not
            // see the new columns; DataTableChanged tells listeners to read CurrentDataTable
            // again.
            this.currentDataTable = newDataTable;
            this.DataTableChanged?.Invoke(this, EventArgs.Empty);

            if (canRaise)
            {
                if (isInserted)
                {
                    this.ColumnOperated?.Invoke(this, new ColumnOperatedEventArgs(Operation.Insert, columnIndex, columnSpan));
                }
                else
                {
                    this.ColumnOperated?.Invoke(this, new ColumnOperatedEventArgs(Operation.Duplicate, columnIndex, columnSpan));
                }
            }
        }

        public List<string> DeleteColumn(int columnIndex, int columnSpan, bool canRaise = false)
        {
            List<string> columnValues = null;
            if (this.currentDataTable == null ||
               columnIndex < 0 ||
               columnIndex >= this.currentDataTable.Columns.Count ||
               columnSpan <= 0)
            {
                return columnValues;
            }

            columnValues = new List<string>();
            // Columns are gathered first and removed afterwards, because removing by index inside
            // the loop would shift the remaining columns.
            List<DataColumn> deleteColumns = new List<DataColumn>();
            for (int i = columnIndex; i < (columnIndex + columnSpan); i++)
            {
                for (int j = 0; j < this.currentDataTable.Rows.Count; j++)
                {
                    // A cell that holds no string, such as DBNull, is saved as null.
                    columnValues.Add(this.currentDataTable.Rows[j][i] as string);
                }
                deleteColumns.Add(this.currentDataTable.Columns[i]);
            }

            foreach (DataColumn column in deleteColumns)
            {
                this.currentDataTable.Columns.Remove(column);
            }

            // Names are reset to A, B, C and so on after any deletion, independent of
            // IsDefaultColumnName.
            this.RefreshCurrentDataTableColumnName();
            this.DataTableChanged?.Invoke(this, EventArgs.Empty);

            if (canRaise)
            {
                this.ColumnOperated?.Invoke(this, new ColumnOperatedEventArgs(Operation.Delete, columnIndex, columnSpan));
            }

            return columnValues;
        }

        #endregion

        #region Row Command

        public void InsertRow(int rowIndex, DataRow row)
        {
            // Only a negative index is rejected; DataRowCollection.InsertAt appends the row when
            // rowIndex is past the end.
            if (this.currentDataTable == null || rowIndex < 0)
            {
                return;
            }

            DataRow newRow = this.currentDataTable.NewRow();
            if (row != null)
            {
                // Copies by position, so row must have at least as many columns as the current
                // table.
                for (int j = 0; j < this.currentDataTable.Columns.Count; j++)
                {
                    newRow[j] = row[j];
                }
            }
            this.currentDataTable.Rows.InsertAt(newRow, rowIndex);
        }

        public DataRow DeleteRow(int rowIndex)
        {
            DataRow originalRow = null;
            if (this.currentDataTable ==null || rowIndex < 0 || rowIndex >= this.currentDataTable.Rows.Count)
            {
                return originalRow;
            }

            // The copy comes from NewRow and is never added to the table, so it keeps the values
            // after the original row is removed.
            originalRow = this.currentDataTable.NewRow();
            DataRow selectedRow = this.currentDataTable.Rows[rowIndex];
            for (int j = 0; j < this.currentDataTable.Columns.Count; j++)
            {
                originalRow[j] = selectedRow[j];
            }

            this.currentDataTable.Rows.RemoveAt(rowIndex);
            return originalRow;
        }

        #endregion

        #region Value Converter

        public string GetCellContents(int rowIndex, int columnIndex)
        {
            string value = null;
            if (this.currentDataTable != null && 
                rowIndex >= 0 &&
                rowIndex < this.currentDataTable.Rows.Count &&
                columnIndex >= 0 &&
                columnIndex < this.currentDataTable.Columns.Count)
            {
                // Non-string contents, including DBNull in a blank row, read as null.
                value = this.currentDataTable.Rows[rowIndex][columnIndex] as string;            
            }
            return value;
        }

        public bool SetCellContents(string guid, int rowIndex, int columnIndex, string value, out string originalValue, bool canRaise = false)
        {
            string previousValue = null;
            if (this.currentDataTable == null ||
               rowIndex < 0 ||
               rowIndex >= this.currentDataTable.Rows.Count ||
               columnIndex < 0 ||
               columnIndex >= this.currentDataTable.Columns.Count)
            {
                originalValue = previousValue;
                return false;
            }

            // Comparison is string equality, so writing the same text, or null into a cell that
            // reads as null, returns false and raises nothing.
            previousValue = this.currentDataTable.Rows[rowIndex][columnIndex] as string;

            if (previousValue == value)
            {
                originalValue = previousValue;
                return false;
            }

            this.currentDataTable.Rows[rowIndex][columnIndex] = value;

            if (canRaise)
            {
                CellContentChangedEventArgs eventArgs = new CellContentChangedEventArgs(guid, rowIndex, columnIndex, previousValue, value);
                this.CellContentChanged?.Invoke(this, eventArgs);
            }

            originalValue = previousValue;
            return true;
        }

        #endregion

        private void RefreshCurrentDataTableColumnName()
        {
            for (int i = 0; i < this.currentDataTable.Columns.Count; i++)
            {
                this.currentDataTable.Columns[i].ColumnName = ConvertToExcelColumnName(i + 1);
            }
        }

        /// <summary>
        /// Bijective base 26 with 65 as the char code of 'A': 1 gives A, 26 gives Z, and 27 gives
        /// (26 % 26) + 65 = A with number becoming 1, then A again, so AA. Zero yields an empty
        /// string.
        /// </summary>
        private string ConvertToExcelColumnName(int number)
        {
            string excelColumnName = String.Empty;

            while (number != 0)
            {
                excelColumnName = ((char)((number - 1) % 26 + 65)) + excelColumnName;
                number = (number - 1) / 26;
            }
            return excelColumnName;
        }
    }
}
