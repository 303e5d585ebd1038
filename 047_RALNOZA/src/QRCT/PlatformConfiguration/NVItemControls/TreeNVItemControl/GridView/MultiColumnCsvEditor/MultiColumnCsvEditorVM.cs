/*
 * Edits one row of a source DataTable whose cells hold comma-separated lists, giving each part of
 * a checked list column its own row in a second table. Three views of the selected row are kept: a
 * copy of the whole row, a list of the cells without commas, and EditorDataTable, which has an
 * Index column plus one column per checked list column. Edits in the editor are joined back into
 * the source row, and changes to the source row refresh the editor. Checking or unchecking a
 * column rebuilds the editor's columns.
 */
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor
{
    public class MultiColumnCsvEditorVM : ViewModelBase
    {
        private ColumnSelectorVM columnSelectorView;
        private DataTable editorDataTable;
        private readonly DataTable _sourceDataTable;
        private int _selectedRowIndex;
        private readonly GridLayoutVM _gridVM;
        private DataRow _selectedDataRow;
        private DataTable selectedRowDataTable;
        ObservableCollection<RowCell> editingRowCells;

        /// <summary>
        /// selectedRowIndex must be a valid row index of the source table. The source is subscribed
        /// first, so later changes to the selected row reach the editor. The row is copied by value
        /// into a clone of the source schema.
        /// </summary>
        public MultiColumnCsvEditorVM(GridLayoutVM gridVM, DataTable dataTable, int selectedRowIndex, DataRow selectedDataRow)
        {
            _sourceDataTable = dataTable;
            _selectedRowIndex = selectedRowIndex;
            _gridVM = gridVM;
            _selectedDataRow = selectedDataRow;

            _sourceDataTable.ColumnChanged += SourceDataTable_ColumnChanged;

            this.editorDataTable = new DataTable();
            editingRowCells = new ObservableCollection<RowCell>();
            this.editorDataTable.RowChanged += EditorDataTable_RowChanged;

            this.selectedRowDataTable = _sourceDataTable.Clone();
            this.selectedRowDataTable.Rows.Add(_sourceDataTable.Rows[_selectedRowIndex].ItemArray);

            foreach (DataColumn column in this._sourceDataTable.Columns)
            {
                if (!this._sourceDataTable.Rows[_selectedRowIndex][_sourceDataTable.Columns.IndexOf(column)].ToString().Contains(","))
                    EditingRowCells.Add(new RowCell(column.ColumnName));
            }

            var dataRow = this._sourceDataTable.Rows[_selectedRowIndex];
            foreach (var rowcell in EditingRowCells)
            {
                rowcell.Value = this._sourceDataTable.Rows[_selectedRowIndex][rowcell.ColumnName].ToString();
            }

            InitializeView();
        }

        #region Binding Properties
        public ColumnSelectorVM ColumnSelectorView
        {
            get { return columnSelectorView; }
            set { columnSelectorView = value; OnPropertyChanged("ColumnSelectorView"); }
        }

        public DataTable EditorDataTable
        {
            get { return editorDataTable; }
            set { editorDataTable = value; OnPropertyChanged("EditorDataTable"); }
        }

        public DataTable SelectedRowDataTable
        {
            get { return selectedRowDataTable; }
            set { selectedRowDataTable = value; OnPropertyChanged("SelectedRowDataTable"); }
        }

        public ObservableCollection<RowCell> EditingRowCells
        {
            get { return editingRowCells; }
            set { editingRowCells = value; OnPropertyChanged("EditingRowCells"); }
        }

        public int SelectedRowIndex
        {
            get { return _selectedRowIndex; }
        }
        #endregion

        #region Commands
        RelayCommand nextRow;
        public ICommand NextRow
        {
            get
            {
                if (nextRow == null)
                {
                    nextRow = new RelayCommand(parameter =>
                    {
                        OnNextRow();
                    }, parameter =>
                    {
                        return CanNextRow();
                    });
                }
                return nextRow;
            }
        }

        RelayCommand previousRow;
        public ICommand PreviousRow
        {
            get
            {
                if (previousRow == null)
                {
                    previousRow = new RelayCommand(parameter =>
                    {
                        OnPreviousRow();
                    }, parameter =>
                    {
                        return CanPreviousRow();
                    });
                }
                return previousRow;
            }
        }

        /// <summary>
        /// Enabled on every row except the first.
        /// </summary>
        private bool CanPreviousRow()
        {
            if (_selectedRowIndex != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Moves back one row and rebuilds all three views. Every editor column except Index is
        /// dropped first, so RefreshEditorDataGrid treats all checked columns as new and fills them
        /// from the new row. Afterwards the index is passed to the grid view model.
        /// </summary>
        private void OnPreviousRow()
        {
            _selectedRowIndex--;

            RefreshCurrentRowDataGrid();
            RefreshCurrentRowData();

            // Names are collected first because removing columns while enumerating Columns would
            // invalidate the enumerator.
            List<string> editorDataTableCoumns = new List<string>();
            foreach (DataColumn column in this.EditorDataTable.Columns)
            {
                if (column.ColumnName != "Index")
                {
                    editorDataTableCoumns.Add(column.ColumnName);
                }
            }

            foreach (string item in editorDataTableCoumns)
            {
                this.EditorDataTable.Columns.Remove(item);
            }

            RefreshEditorDataGrid();
            _gridVM.SelectedRowIndex = _selectedRowIndex;
        }

        /// <summary>
        /// Same steps as OnPreviousRow, one row forward.
        /// </summary>
        private void OnNextRow()
        {
            _selectedRowIndex++;
            RefreshCurrentRowDataGrid();
            RefreshCurrentRowData();

            List<string> editorDataTableCoumns = new List<string>();
            foreach (DataColumn column in this.EditorDataTable.Columns)
            {
                if(column.ColumnName != "Index")
                {
                    editorDataTableCoumns.Add(column.ColumnName);
                }
            }

            foreach (string item in editorDataTableCoumns)
            {
                this.EditorDataTable.Columns.Remove(item);
            }

            RefreshEditorDataGrid();
            _gridVM.SelectedRowIndex = _selectedRowIndex;
        }

        /// <summary>
        /// Example: in a three-row table, indexes 0 and 1 allow moving on and index 2 does not.
        /// </summary>
        private bool CanNextRow()
        {
            if (_selectedRowIndex != _sourceDataTable.Rows.Count - 1)
                return true;
            return false;
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Acts only on committed edits to existing rows. For each checked column, the first Size
        /// cells are joined with commas and written into the source row; for example, cells a, b
        /// and c give "a,b,c". That write fires SourceDataTable_ColumnChanged, which refreshes the
        /// editor with this handler detached, so it does not loop back.
        /// </summary>
        private void EditorDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                foreach (ColumnsVM columnVM in this.ColumnSelectorView.EditableColumns)
                {
                    if (columnVM != null && columnVM.IsChecked)
                    {
                        var cv = columnVM.Size;
                        var index = this.EditorDataTable.Columns.IndexOf(columnVM.ColumnName);
                        List<string> list = new List<string>();

                        // Rows past Size are not read, so a shorter column writes back only its
                        // own number of parts.
                        for (var i = 0; i < cv; i++)
                            list.Add(this.EditorDataTable.Rows[i][index].ToString());

                        var res = string.Join(",", list.ToArray());
                        _sourceDataTable.Rows[_selectedRowIndex][_sourceDataTable.Columns.IndexOf(columnVM.ColumnName)] = res;
                    }
                }

                // Updates the whole-row copy so it shows the joined values.
                RefreshCurrentRowDataGrid();
            }
        }

        private void SourceDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (_sourceDataTable.Rows.IndexOf(e.Row) == this._selectedRowIndex)
            {
                RefreshEditorDataGrid();
            }
        }

        /// <summary>
        /// Changes to other rows are ignored. A change to the selected row rewrites the editor's
        /// values but leaves its columns as they are.
        /// </summary>
        private void SourceDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (_sourceDataTable.Rows.IndexOf(e.Row) == this._selectedRowIndex)
            {
                RefreshEditorDataGridData();
            }
        }

        /// <summary>
        /// Every property change of a ColumnsVM triggers a rebuild, so select-all causes one
        /// rebuild per column.
        /// </summary>
        private void Column_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshEditorDataGrid();
        }
        #endregion

        #region PrivateMethods

        /// <summary>
        /// The columns offered depend on the source table's first row, not on the selected row.
        /// Only Index is created here; list columns appear when checked.
        /// </summary>
        private void InitializeView()
        {
            this.ColumnSelectorView = new ColumnSelectorVM(_sourceDataTable);
            EditorDataTable.Columns.Add("Index");              //Creating 'Index' row numbering column

            foreach (ColumnsVM column in this.ColumnSelectorView.EditableColumns)
            {
                column.PropertyChanged += Column_PropertyChanged;
            }
        }

        /// <summary>
        /// Splits each newly added column's value on commas and writes the parts down the column
        /// from row 0; for example, "4,5" fills rows 0 and 1. RefreshIndexes must run first so that
        /// enough rows exist.
        /// </summary>
        private void AddColumnData(List<string> columnsAdded)
        {
            var selectedRow = _sourceDataTable.Rows[_selectedRowIndex];
            foreach (var column in columnsAdded)
            {
                var ele = selectedRow[_sourceDataTable.Columns.IndexOf(column)].ToString().Split(',');
                int i = 0;
                foreach (var item in ele)
                {
                    EditorDataTable.Rows[i++][column] = item;
                }
            }
        }

        /// <summary>
        /// Stores each checked column's part count in Size and grows the editor to the largest
        /// count, numbering rows from 0. Example: "a,b" and "x,y,z" give Sizes 2 and 3 and rows 0
        /// to 2. An empty value counts as one part. Rows are only added here, never removed.
        /// </summary>
        private void RefreshIndexes()
        {
            if (_sourceDataTable.Rows.Count > 0)
            {
                var maxValue = 0;
                var row = _sourceDataTable.Rows[_selectedRowIndex];
                foreach (var item in this.ColumnSelectorView.EditableColumns.Where(_column => _column.IsChecked))
                {
                    var length = row[_sourceDataTable.Columns.IndexOf(item.ColumnName)].ToString().Split(',').Count();
                    item.Size = length;

                    if (length > maxValue)
                        maxValue = length;
                }

                if (EditorDataTable.Rows.Count < maxValue)
                {
                    while (EditorDataTable.Rows.Count < maxValue)
                    {
                        var rowNew = EditorDataTable.NewRow();
                        EditorDataTable.Rows.Add(rowNew);
                    }
                }


                for (int i = 0; i < maxValue; i++)
                {
                    EditorDataTable.Rows[i]["Index"] = i;
                }
            }
        }

        /// <summary>
        /// Removes unchecked columns and adds newly checked ones, filling the new ones from the
        /// selected row; columns already present keep their cells. RowChanged is detached
        /// throughout, so filling cells does not write back to the source.
        /// </summary>
        private void RefreshEditorDataGrid()
        {
            editorDataTable.RowChanged -= EditorDataTable_RowChanged;

            var selectedColumns = new List<string>();
            foreach (var column in ColumnSelectorView.EditableColumns)
            {
                if (column.IsChecked)
                {
                    selectedColumns.Add(column.ColumnName);
                }
            }

            List<string> existingColumns = new List<string>();

            foreach (DataColumn column in this.EditorDataTable.Columns)
            {
                if (column.ColumnName != "Index")
                    existingColumns.Add(column.ColumnName);
            }

            
            // Example: existing columns a and b with checked columns b and c remove a and add c.
            List<string> columnsRemoved = existingColumns.Where(existingColumn => !selectedColumns.Any(selectedColumn => selectedColumn == existingColumn)).ToList();
            var columnsAdded = selectedColumns.Where(selectedColumn => !existingColumns.Any(existingColumn => existingColumn == selectedColumn)).ToList();


            foreach (string s in columnsRemoved)
            {
                EditorDataTable.Columns.Remove(s);
            }

            foreach (string s in columnsAdded)
            {
                EditorDataTable.Columns.Add(s);
            }
           
            RefreshIndexes();
            AddColumnData(columnsAdded);

            // Setting the property to null and back raises two notices, so a bound grid reloads
            // the table and shows the new columns.
            var copy = editorDataTable;
            EditorDataTable = null;
            EditorDataTable = copy;
            editorDataTable.RowChanged += EditorDataTable_RowChanged;
        }

        /// <summary>
        /// Refreshes the values of columns already present without changing the columns. Rows are
        /// added when a source value has more parts, and rows past a shorter value are cleared.
        /// </summary>
        private void RefreshEditorDataGridData()
        {
            List<string> existingColumns = new List<string>();

            foreach (DataColumn column in this.EditorDataTable.Columns)
            {
                if (column.ColumnName != "Index")
                    existingColumns.Add(column.ColumnName);
            }

            var row = _sourceDataTable.Rows[_selectedRowIndex];

            // Detached before RefreshIndexes and the writes, because both change editor rows that
            // must not be joined back into the source.
            editorDataTable.RowChanged -= EditorDataTable_RowChanged;

            RefreshIndexes();

            foreach (string item in existingColumns)
            {
                var ele = row[_sourceDataTable.Columns.IndexOf(item)].ToString().Split(',');
                for (var i = 0; i < EditorDataTable.Rows.Count; i++)
                {
                    EditorDataTable.Rows[i][item] = i < ele.Length ? (object)ele[i] : DBNull.Value;
                }
            }

            editorDataTable.RowChanged += EditorDataTable_RowChanged;
        }

        /// <summary>
        /// Replaces the single row with the current source values, then resets the property so
        /// bindings reload it.
        /// </summary>
        private void RefreshCurrentRowDataGrid()
        {
            selectedRowDataTable.Rows.Clear();
            selectedRowDataTable.Rows.Add(_sourceDataTable.Rows[_selectedRowIndex].ItemArray);
            var copy = selectedRowDataTable;
            SelectedRowDataTable = null;
            SelectedRowDataTable = copy;
        }

        /// <summary>
        /// Rebuilds the plain-cell list the same way the constructor does. Example: values "3",
        /// "1,2" and "x" give RowCells for the first and third columns.
        /// </summary>
        private void RefreshCurrentRowData()
        {
            EditingRowCells.Clear();

            foreach (DataColumn column in this._sourceDataTable.Columns)
            {
                if (!this._sourceDataTable.Rows[_selectedRowIndex][_sourceDataTable.Columns.IndexOf(column)].ToString().Contains(","))
                    EditingRowCells.Add(new RowCell(column.ColumnName));
            }

            var dataRow = this._sourceDataTable.Rows[_selectedRowIndex];
            foreach (var rowcell in EditingRowCells)
            {
                rowcell.Value = this._sourceDataTable.Rows[_selectedRowIndex][rowcell.ColumnName].ToString();
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one plain cell's column name and text. It has no change notification, so the list is
    /// rebuilt instead of updated in place.
    /// </summary>
    public class RowCell
    {
        public string ColumnName { get; set; }
        public string Value { get; set; }

        public RowCell()
        {
        }

        public RowCell(string ColumnName)
        {
            this.ColumnName = ColumnName;
        }

        public RowCell(string ColumnName, string Value)
        {
            this.ColumnName = ColumnName;
            this.Value = Value;
        }
    }
}
