#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Used as the current to display pivot reports and also export to excel
    /// </summary>
    [Serializable]
    public class Table<T>
    {
        /// <summary>
        /// The current table in jagged array representation
        /// First dim for rows
        /// second dim for columns
        /// </summary>
        private List<List<T>> internalTbl = new List<List<T>>();

        /// <summary>
        /// columns dictionary with their column name
        /// </summary>
        private Dictionary<string, int> columnDict = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// Rows which are header rows
        /// can be used as secondary header in the output
        /// </summary>
        public List<int> HeaderRowIndicies
        {
            get { return headerRowIndicies; }
            set { headerRowIndicies = value; }
        }

        private List<int> headerRowIndicies = new List<int>();

        /// <summary>
        /// Add a new column to the table
        /// </summary>
        /// <returns>index of the column</returns>
        public int AddColumn()
        {
            // The generated name is based on the current column count, so if a column was deleted
            // it can clash with an existing name and -1 is returned.
            var colName = "Column_" + columnDict.Keys.Count.ToString();
            if (!columnDict.ContainsKey(colName))
                return AddColumn(colName);
            else
                return -1;
        }

        /// <summary>
        /// Add a new column to the table
        /// </summary>
        /// <param name="columnName">name of the new column</param>
        /// <returns>index of the column</returns>
        public int AddColumn(string columnName)
        {
            var colIndex = -1;

            if (string.IsNullOrEmpty(columnName))
                throw new ArgumentException("empty column names are not allowed");

            //each column has to have it's own key
            if (columnDict.ContainsKey(columnName))
                throw new System.Exception("Column with name" + columnName + " already present");

            // The new index is the column count; indexes stay contiguous because DeleteColumn
            // shifts the later columns down.
            colIndex = columnDict.Count;
            columnDict.Add(columnName, colIndex);

            //fills the column with default values
            FillCurrentRowsForNewColumn(); ;

            return colIndex;
        }

        /// <summary>
        /// Get the column name based on the index
        /// </summary>
        /// <param name="columnIndex">column index</param>
        /// <returns>name of the column, null if not found</returns>
        public string GetColumnName(int columnIndex)
        {
            // The column index is found by a linear scan of the dictionary, so each lookup costs
            // time proportional to the column count.
            for (int i = 0; i < columnDict.Count; i++)
            {
                var item = columnDict.ElementAt(i);
                if (item.Value == columnIndex)
                    return columnDict.ElementAt(i).Key;
            }
            return null;
        }
        public int GetColumnIndex(string columnName)
        {
            for (int i = 0; i < columnDict.Count; i++)
            {
                var item = columnDict.ElementAt(i);
                if (item.Key == columnName)
                    return columnDict.ElementAt(i).Value;
            }
            return -1;
        }

        /// <summary>
        /// Initializes the column with default values
        /// </summary>
        private void FillCurrentRowsForNewColumn()
        {
            // Every existing row gets a new cell, keeping all rows the same length as the column
            // count.
            for (int i = 0; i < internalTbl.Count; i++)
            {
                internalTbl[i].Add(default(T));
            }
        }

        /// <summary>
        /// Get the value of the RC in the table
        /// </summary>
        /// <param name="rowIndex">Row index</param>
        /// <param name="columnIndex">Column Index</param>
        /// <returns>element in the R,C</returns>
        public T GetValue(int rowIndex, int columnIndex)
        {
            // Negative indexes are not checked here, so they reach the List indexer and throw
            // ArgumentOutOfRangeException.
            if (internalTbl.Count > rowIndex && internalTbl[rowIndex].Count > columnIndex)
                return internalTbl[rowIndex][columnIndex];
            else
                throw new System.ArgumentException("row index or column index out of range");
        }

        /// <summary>
        /// Gets the value for the row using the column name
        /// </summary>
        /// <param name="rowIndex">Row index</param>
        /// <param name="columnName">Column name</param>
        /// <returns>element in the given row and column</returns>
        public T GetValue(int rowIndex, string columnName)
        {
            if (columnDict.ContainsKey(columnName))
                return GetValue(rowIndex, columnDict[columnName]);
            else
                throw new ArgumentException("Column " + columnName + " doesn't exist");
        }

        /// <summary>
        /// Sets the value in the R,C of the table
        /// </summary>
        /// <param name="val">new value to set</param>
        /// <param name="rowIndex">Row index</param>
        /// <param name="columnIndex">Column Index</param>
        public void SetValue(T val, int rowIndex, int columnIndex)
        {
            if (internalTbl.Count > rowIndex)
            {
                if (internalTbl[rowIndex].Count > columnIndex)
                    internalTbl[rowIndex][columnIndex] = val;
                else
                    throw new System.Exception("column index specified doesn't exist");
            }
            else
            {
                throw new System.Exception("row specifed doesn't exist");
            }
        }

        /// <summary>
        /// Add a new row at the end of the table with default values
        /// </summary>
        /// <returns>index of the row inserted</returns>
        public int AddNewRow()
        {
            var lst = new List<T>();
            for (int i = 0; i < columnDict.Count; i++)
            {
                lst.Add(default(T));
            }
            internalTbl.Add(lst);
            // IndexOf finds this same list because it was just added and lists are compared by
            // reference, so the result is always the last index.
            return internalTbl.IndexOf(lst);
        }

        /// <summary>
        /// Number of rows in the table
        /// </summary>
        public int RowCount
        {
            get
            {
                return internalTbl.Count;
            }
        }

        /// <summary>
        /// Gets the number of columns in the table
        /// </summary>
        public int ColumnCount
        {
            get { return columnDict.Count; }
        }

        /// <summary>
        /// Checks whether the tbl contains a column with given name
        /// </summary>
        /// <param name="colName">name of the column</param>
        /// <returns>true if the column exists</returns>
        public bool ContainsColumn(string colName)
        {
            bool ret = false;
            if (columnDict != null && columnDict.Count > 0)
            {
                if (columnDict.ContainsKey(colName))
                    ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Deletes the tbl row denoted by the passed index
        /// </summary>
        /// <param name="index">the index of the row to delete/</param>
        public void DeleteRow(int index)
        {
            // A negative index passes this check and makes RemoveAt throw
            // ArgumentOutOfRangeException.
            if (internalTbl.Count > index)
                internalTbl.RemoveAt(index);
            else
                throw new System.Exception("Invalid row index entered");
        }

        /// <summary>
        /// Deltes the column denoted by the key
        /// </summary>
        /// <param name="colKey">name of the column to delete</param>
        public void DeleteColumn(string colKey)
        {
            // The name and the row cells are removed, and later column indexes shift down by one.
            if (columnDict != null && columnDict.ContainsKey(colKey))
            {
                var colIndex = columnDict[colKey];
                columnDict.Remove(colKey);
                foreach (var row in internalTbl)
                    row.RemoveAt(colIndex);
                foreach (var key in columnDict.Keys.ToList())
                {
                    if (columnDict[key] > colIndex)
                        columnDict[key] = columnDict[key] - 1;
                }
            }
            else
                throw new System.Exception("Invalid row index entered");
        }
    }
}
