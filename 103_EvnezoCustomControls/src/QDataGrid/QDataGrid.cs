/*
 * Extends the WPF DataGrid for editing a DataTable shown through a DataView. When such a view
 * becomes the items source, the table and its column names are captured, and cell edits, pastes,
 * inserts and deletions then write straight to the table rather than through the grid. A context
 * menu built on load offers cut, copy, paste, clear, insert and delete, and the Delete key runs
 * the same row deletion. Row positions are translated between grid and table by counting only rows
 * not in the Deleted state. IsRotated narrows the columns to a fixed width and makes the mouse
 * wheel scroll sideways; the class also exports the grid as CSV through the clipboard and lets a
 * third header click remove a sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using Microsoft.Win32;

namespace Evnezo.CustomControls.QDataGrid
{
    public class QDataGrid : DataGrid
    {
        private ICommand _export;
        private ICommand _deleteRows;
        /// <summary>
        /// Column widths saved when rotation is switched on, in Columns order; restoring reads them
        /// back by the same position.
        /// </summary>
        private List<DataGridLength> _columnWidthList;
        /// <summary>
        /// Column names of the table as they were when the DataView was assigned; they are measured
        /// for MaxHeaderWidth.
        /// </summary>
        private List<string> _columnNameList;
        /// <summary>
        /// Table behind the current DataView items source; it stays unset until one is assigned,
        /// and the editing, insert and delete methods all read it.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Row views selected as whole rows, kept in step by OnSelectionChanged; they drive row
        /// deletion, the insert position and whether Insert and Delete are enabled.
        /// </summary>
        private readonly IList<DataRowView> _selectedRows = new List<DataRowView>();

        /// <summary>
        /// Changing IsRotated calls OnIsRotatedPropertyChanged, which narrows or restores the
        /// columns; the default is false.
        /// </summary>
        public static readonly DependencyProperty IsRotatedProperty =
            DependencyProperty.Register("IsRotated", typeof(bool), typeof(QDataGrid), new UIPropertyMetadata(false, OnIsRotatedPropertyChanged));

        static QDataGrid()
        {
            // Makes the grid look up a default style keyed by QDataGrid instead of using the
            // DataGrid style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QDataGrid), new FrameworkPropertyMetadata(typeof(QDataGrid)));
        }

        public QDataGrid()
        {
            // ClickCommand receives the clicked header as its parameter and selects that column's
            // cells.
            ClickCommand = new RelayCommand(arg => ClickColumnHeader(arg));
            // Reading DeleteSelectedRowsCommand here creates it. The Delete key then deletes the
            // selected rows or, failing that, clears the selected cells.
            InputBindings.Add(new InputBinding(DeleteSelectedRowsCommand, new KeyGesture(Key.Delete)));
        }

        public ICommand ClickCommand { get; private set; }

        /// <summary>
        /// Width of the longest column name in the grid's font plus 20 percent, recalculated
        /// whenever a DataView source is assigned.
        /// </summary>
        public double MaxHeaderWidth { get; private set; }

        public bool IsRotated
        {
            get { return (bool)GetValue(IsRotatedProperty); }
            set { SetValue(IsRotatedProperty, value); }
        }

        private MenuItem insertItem;
        private MenuItem deleteItem;
        private static void OnIsRotatedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QDataGrid dataGrid = (QDataGrid)d;
            // Any value other than true restores the saved widths.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                dataGrid.SetColumnsToFixedWidth();
            }
            else
            {
                dataGrid.SetColumnsToOriginalWidth();
            }
        }

        /// <summary>
        /// Saves the old width and converts to fixed width.
        /// </summary>
        private void SetColumnsToFixedWidth()
        {
            // A fresh list each time, so the saved widths are those from just before this
            // rotation.
            _columnWidthList = new List<DataGridLength>();
            foreach (DataGridColumn column in this.Columns)
            {
                _columnWidthList.Add(column.Width);
                // Every column becomes 25 device-independent pixels, whatever its previous sizing
                // mode.
                column.Width = 25;
            }
        }

        /// <summary>
        /// Uses the old width to convert the grid back
        /// </summary>
        private void SetColumnsToOriginalWidth()
        {
            // Restores by position, so the column count and order must match those at the last
            // switch to fixed width.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                this.Columns[i].Width = _columnWidthList[i];
            }
        }

        #region Methods

        public ICommand ExportCommand
        {
            get
            {
                // Created on first read and reused; this command always exports with the header
                // row.
                if (_export == null)
                {
                    _export = new RelayCommand(o =>
                    {
                        Export(true);
                    });
                }
                return _export;
            }
        }

        public ICommand DeleteSelectedRowsCommand
        {
            get
            {
                if (_deleteRows == null)
                {
                    _deleteRows = new RelayCommand(o =>
                    {
                        DeleteSelectedRows();
                    });
                }
                return _deleteRows;
            }
        }

        /// <summary>
        /// Builds six items. Insert and Delete are kept in fields so UpdateMenu can enable them
        /// only while whole rows are selected.
        /// </summary>
        private ContextMenu BuildMenu()
        {
            var contextMenu = new ContextMenu();

            var cut = new MenuItem()
            {
                Header = "Cut",
            };
            cut.Click += Cut_Click;
            contextMenu.Items.Add(cut);

            var copy = new MenuItem()
            {
                Header = "Copy",
            };
            copy.Click += Copy_Click;
            contextMenu.Items.Add(copy);

            var paste = new MenuItem()
            {
                Header = "Paste",
            };
            paste.Click += Paste_Click;
            contextMenu.Items.Add(paste);

            var clear = new MenuItem()
            {
                Header = "Clear Contents",
            };
            clear.Click += ClearContents_Click;
            contextMenu.Items.Add(clear);

            insertItem = new MenuItem()
            {
                Header = "Insert",                
            };
            insertItem.Click += Insert_Click;
            contextMenu.Items.Add(insertItem);

            deleteItem = new MenuItem()
            {
                Header = "Delete",                
            };
            deleteItem.Click += DeleteItem_Click;
            contextMenu.Items.Add(deleteItem);

            return contextMenu;
        }

        private void CutCell()
        {
            // Copy runs first so the clipboard holds the values before the cells are emptied;
            // cells in read-only columns are copied but keep their values.
            Copy_Click(this, null);
            SetCells(string.Empty);
        }

        private void ClearCells()
        {
            SetCells(string.Empty);
        }

        private void PasteCells()
        {
            // Only text data is pasted; any other clipboard content leaves the grid unchanged.
            string clipboardValue = Clipboard.GetData("Text") as string;

            if (clipboardValue == null)
                return;

            // With one cell selected, the whole clipboard block is pasted with that cell as its
            // top-left corner.
            if (this.SelectedCells.Count == 1)
            {
                DataGridCellInfo dataGridCellInfo = this.SelectedCells[0];
                int indexOffset = GetNonDeletedIndex(dataGridCellInfo.Item);
                int columnIndex = this.Columns.IndexOf(dataGridCellInfo.Column);
                // Lines are split on the platform newline with empty lines dropped, and each line
                // is then split on tabs, the layout spreadsheets use when copying as text.
                List<string> clipboardRows = new List<string>(clipboardValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));

                int rowIndexOffset = indexOffset;
                while (clipboardRows.Count != 0)
                {
                    string clipboardRow = clipboardRows[0];
                    clipboardRows.RemoveAt(0);
                    List<string> clipboardColumns = new List<string>(clipboardRow.Split(new char[] { '\t' }));

                    int colIndexOffset = columnIndex;
                    while (clipboardColumns.Count != 0)
                    {
                        string clipboardColumn = clipboardColumns[0];
                        clipboardColumns.RemoveAt(0);

                        // Past the last live row, SetCellContents appends a row, so a block longer
                        // than the remaining rows grows the table by one row per line; cells
                        // beyond the last column are skipped.
                        SetCellContents(rowIndexOffset, colIndexOffset, clipboardColumn);

                        colIndexOffset++;
                    }

                    rowIndexOffset++;
                }
            }
            else if (this.SelectedCells.Count > 1)
            {
                // With several cells selected, the block starts at the first selected cell, and
                // each line writes at most as many cells as are selected: with two cells selected,
                // a line holding a, b and c separated by tabs writes only a and b.
                DataGridCellInfo dataGridCellInfo = this.SelectedCells[0];
                int indexOffset = GetNonDeletedIndex(dataGridCellInfo.Item);
                int columnIndex = this.Columns.IndexOf(dataGridCellInfo.Column);
                List<string> clipboardRows = new List<string>(clipboardValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));

                int rowIndexOffset = indexOffset;
                while (clipboardRows.Count != 0)
                {
                    int iterateColumnCount = 0;
                    string clipboardRow = clipboardRows[0];
                    clipboardRows.RemoveAt(0);
                    List<string> clipboardColumns = new List<string>(clipboardRow.Split(new char[] { '\t' }));

                    int colIndexOffset = columnIndex;
                    while (clipboardColumns.Count != 0 && iterateColumnCount < this.SelectedCells.Count)
                    {
                        string clipboardColumn = clipboardColumns[0];
                        clipboardColumns.RemoveAt(0);

                        SetCellContents(rowIndexOffset, colIndexOffset, clipboardColumn);

                        colIndexOffset++;
                        iterateColumnCount++;
                    }

                    rowIndexOffset++;
                }
            }
        }

        private void SetCells(string value)
        {
            // Cells of read-only columns are left out and reported once in a message box; the
            // remaining selected cells get the value.
            List<DataGridCellInfo> dataGridCellInfosToIgnore = this.SelectedCells.Where(a => a.Column.IsReadOnly).ToList();
            if (dataGridCellInfosToIgnore.Any())
            {
                MessageBox.Show("Readonly data from selected cell are not deleted.");
            }

            foreach (DataGridCellInfo dataGridCellInfo in this.SelectedCells.Except(dataGridCellInfosToIgnore))
            {
                int indexOffset = GetNonDeletedIndex(dataGridCellInfo.Item);
                int columnIndex = this.Columns.IndexOf(dataGridCellInfo.Column);
                SetCellContents(indexOffset, columnIndex, value);
            }
        }

        private Boolean SetCellContents(int rowIndex, int columnIndex, string value)
        {
            // A row index equal to the number of live rows means one past the end, so an empty row
            // is appended first: with 3 live rows, index 3 adds a fourth row and is then in range.
            if (rowIndex == _dataTable.Rows.Cast<DataRow>().Count(r => r.RowState != DataRowState.Deleted))
            {
                _dataTable.Rows.Add(_dataTable.NewRow());
            }

            // A row or column outside the table returns false without writing.
            if (_dataTable != null && (rowIndex < 0 || rowIndex >= _dataTable.Rows.Count) ||
                columnIndex < 0 || columnIndex >= _dataTable.Columns.Count)
            {
                return false;
            }

            DataRow dataRow = GetNonDeletedRow(rowIndex);
            // The write is skipped when the cell already holds this value as a string; cells of
            // other types never match this test.
            if (dataRow == null || dataRow[columnIndex] as string == value)
                return false;

            // Blank or whitespace input stores the default for the current value's type, so an int
            // cell holding 7 becomes 0; for a reference type the default is null.
            if (string.IsNullOrWhiteSpace(value))
                dataRow[columnIndex] = DefaultForType(dataRow[columnIndex].GetType());
            else
                dataRow[columnIndex] = value;

            return true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Expects the template to provide a ScrollViewer part named DG_ScrollViewer, whose
            // wheel events are intercepted for rotated mode.
            ScrollViewer scrollViewer = GetTemplateChild("DG_ScrollViewer") as ScrollViewer;
            scrollViewer.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
            // The context menu is built on Loaded and only for a DataView source; header sorting
            // goes through QDataGrid_Sorting.
            this.Loaded += QDataGrid_Loaded;
            Sorting += QDataGrid_Sorting;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Only a DataView source updates the captured table and column names; for any other
            // source they keep their earlier values.
            if (newValue is DataView)
            {
                _dataTable = (newValue as DataView).Table;
                _columnNameList = new List<string>();
                foreach (DataColumn dataColumn in _dataTable.Columns)
                {
                    _columnNameList.Add(dataColumn.ColumnName);
                }
                SetMaxHeaderWidth();
            }
            base.OnItemsSourceChanged(oldValue, newValue);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Items that are not DataRowView are stored as null, and DeleteSelectedRows filters
            // those out.
            foreach (var item in e.AddedItems)
            {
                _selectedRows.Add(item as DataRowView);
            }
            foreach (var item in e.RemovedItems)
            {
                _selectedRows.Remove(item as DataRowView);
            }

            // Runs after the tracked rows are updated, so menu enabling reflects the new
            // selection.
            UpdateMenu();
        }

        /// <summary>
        /// Maps a position among live rows to the table row: with rows A, B (Deleted), C, index 1
        /// returns C. Returns null past the last live row.
        /// </summary>
        private DataRow GetNonDeletedRow(int rowIndex)
        {
            var visibleIndex = -1;
            foreach (DataRow dataRow in _dataTable.Rows)
            {
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    ++visibleIndex;
                    if (rowIndex == visibleIndex)
                        return dataRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the index of the item's row among rows that are not deleted, in table order.
        /// </summary>
        private int GetNonDeletedIndex(object item)
        {
            // Items that are not row views fall back to their position in the grid's Items.
            DataRowView rowView = item as DataRowView;
            if (rowView == null)
                return this.Items.IndexOf(item);
            // The list is in table order, so the result is the index GetNonDeletedRow turns back
            // into the same row; a row not in the table gives -1.
            return _dataTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList().IndexOf(rowView.Row);
        }

        /// <summary>
        /// Runs through ClickCommand with a column header as the parameter; any other parameter is
        /// ignored.
        /// </summary>
        private void ClickColumnHeader(object sender)
        {
            DataGridColumnHeader dataGridColumnHeader = sender as DataGridColumnHeader;
            if (dataGridColumnHeader != null)
            {
                // A plain click replaces the selection, Ctrl adds the column to it, and Shift
                // extends it.
                if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    this.SelectedCells.Clear();
                }

                // Shift extends from the column of the last selected cell to the clicked one. From
                // display index 1 to 4 it adds columns 2 to 4; from 4 to 1 it adds columns 1 to 3,
                // since the starting column is already selected.
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && this.SelectedCells.Count > 0)
                {
                    int newDisplayIndex = dataGridColumnHeader.DisplayIndex;
                    DataGridCellInfo lastSelectedCell = this.SelectedCells[this.SelectedCells.Count - 1];
                    int lastSelectedColumnDisplayIndex = lastSelectedCell.Column.DisplayIndex;
                    if (lastSelectedColumnDisplayIndex < newDisplayIndex)
                    {
                        for (int i = lastSelectedColumnDisplayIndex + 1; i <= newDisplayIndex; i++)
                        {
                            AddSelectedCells(Columns[i]);
                        }
                    }
                    else
                    {
                        for (int i = newDisplayIndex; i < lastSelectedColumnDisplayIndex; i++)
                        {
                            AddSelectedCells(Columns[i]);
                        }
                    }
                }
                else
                {
                    // Shift with nothing selected also lands here and selects only the clicked
                    // column.
                    AddSelectedCells(dataGridColumnHeader.Column);
                }
                // Focus moves to the grid so its key bindings, such as Delete, act on the new
                // selection.
                this.Focus();
            }
        }

        private void AddSelectedCells(DataGridColumn column)
        {
            // Adds one cell per item and skips cells already selected, so the selection holds no
            // duplicates.
            foreach (object dataRow in this.Items)
            {
                DataGridCellInfo dataGridCellInfo = new DataGridCellInfo(dataRow, column);

                if (!SelectedCells.Contains(dataGridCellInfo))
                {
                    SelectedCells.Add(dataGridCellInfo);
                }
            }
        }

        private void GenerateColumns()
        {
            this.Columns.Clear();
            foreach (DataColumn col in _dataTable.Columns)
            {
                string columnHeader = col.ColumnName;
                columnHeader = columnHeader.Replace("_", "__");
                col.ColumnName = GetValidColumnName(col.ColumnName);
                Columns.Add(new DataGridTextColumn
                {
                    Header = columnHeader,
                    Binding = new Binding(col.ColumnName)
                });
            }
        }

        private void SetMaxHeaderWidth()
        {
            // An empty name list yields an empty string and so a width of 0.
            string longestString = FindLongestString(_columnNameList);
            double fontSize = this.FontSize;
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            FormattedText ft = new FormattedText(longestString, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black);

            // The 20 percent margin: a name 100 pixels wide gives a MaxHeaderWidth of 120.
            MaxHeaderWidth = ft.Width * 1.2;
        }

        private string GetValidColumnName(string columnName)
        {
            foreach (string item in new string[] { " ", ".", "[", "]", "(", ")", "/" })
            {
                columnName = columnName.Replace(item, string.Empty);
            }
            return columnName;
        }

        private string FindLongestString(IEnumerable<string> list)
        {
            // On a tie, the first name of that length is kept.
            var result = string.Empty;
            foreach (var item in list)
            {
                if (item.Length > result.Length)
                {
                    result = item;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks every column of the table, not only the selected ones, so one read-only column
        /// anywhere blocks row deletion.
        /// </summary>
        private Boolean ContainsReadOnlyColumns()
        {
            foreach (DataColumn column in _dataTable.Columns)
            {
                if (column.ReadOnly)
                {
                    return true;
                }
            }
            return false;
        }

        private object DefaultForType(Type targetType)
        {
            // Value types get their zero value, such as 0 for int or false for bool; reference
            // types, including DBNull, get null.
            return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
        }

        private void InsertRow()
        {
            // NewRow only creates a row with the table's schema; InsertAt below adds it to the
            // table.
            DataRow newRow = _dataTable.NewRow();

            // The default position is the end of the table.
            int index = _dataTable.Rows.Count;
            if (_selectedRows.Any())
            {
                // The first tracked selected row gives a table index, and the new row goes before
                // it: if the selected row is at 2, the new row takes 2 and the selected row moves
                // to 3.
                index = _dataTable.Rows.IndexOf(_selectedRows.First().Row);
            }
            else if (SelectedCells.Any())
            {
                DataGridCellInfo dci = SelectedCells.FirstOrDefault();
                // With only cells selected, the position comes from the cell's item in the grid's
                // Items.
                index = this.Items.IndexOf(dci.Item);
            }
            _dataTable.Rows.InsertAt(newRow, index);
        }

        /// <summary>
        /// Removes only the sort descriptions on this property and leaves other columns' sorts in
        /// place; ToList copies them first because the collection changes inside the loop.
        /// </summary>
        private void ClearSortingFromDataSourceProperty(string propertyName)
        {
            // Clear sorting for given property
            foreach (SortDescription sd in Items.SortDescriptions.Where(sd => sd.PropertyName == propertyName).ToList())
            {
                Items.SortDescriptions.Remove(sd);
            }
        }

        public void DeleteSelectedRows()
        {
            bool isDataRowDeleted = false;
            // Any read-only column in the table blocks deleting rows.
            if (!ContainsReadOnlyColumns())
            {
                List<DataRowView> rowsToDelete = new List<DataRowView>(_selectedRows.Where(a => a != null));
                isDataRowDeleted = DeleteRow(rowsToDelete);
            }
            else
            {
                MessageBox.Show("Few Columns in selected row are Read only.");
            }

            // When no row was deleted, because none was selected or a column is read-only, the
            // call falls back to clearing the selected cells.
            if (!isDataRowDeleted)
            {
                SetCells(string.Empty);
            }
        }

        /// <summary>
        /// Returns false for an empty list so the caller clears cells instead; otherwise it removes
        /// each row from the table's row collection, first to last.
        /// </summary>
        private bool DeleteRow(List<DataRowView> rowsToDelete)
        {
            if (!rowsToDelete.Any())
            {
                return false;
            }
            while (rowsToDelete.Any())
            {
                var current = rowsToDelete[0];
                _dataTable.Rows.Remove(current.Row);
                rowsToDelete.Remove(current);
            }
            return true;
        }

        public void Export(bool includeColumnHeader)
        {
            var dlg = new SaveFileDialog()
            {
                Title = "Export Data Grid With Header",
                Filter = "CSV (*.csv)|*.csv"
            };  
         
            // Nothing happens if the dialog is cancelled.
            if (dlg.ShowDialog() == true)
            {
                // The CSV comes from the grid's own copy: all cells are selected and copied, so
                // the clipboard's previous content is replaced.
                SelectAllCells();
                if (includeColumnHeader)
                    ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
                
                ApplicationCommands.Copy.Execute(null, this);
                UnselectAllCells();
                string text = "";
                try
                {
                    using (StreamWriter sw = new StreamWriter(dlg.FileName))
                    {
                        // Reads the CSV format that the grid's copy placed on the clipboard.
                        text = (string)Clipboard.GetData(DataFormats.CommaSeparatedValue);
                        sw.WriteLine(text);
                    }
                }
                catch (Exception ex)
                {
                    // Errors while writing the file are shown in a message box rather than thrown.
                    MessageBox.Show("Exception while exporting grid: " + ex.Message);
                }
                // The copy mode is set back to ExcludeHeader after every confirmed export,
                // whatever it was before.
                ClipboardCopyMode = DataGridClipboardCopyMode.ExcludeHeader;
            }
        }

        private void UpdateMenu()
        {
            // Insert and Delete need whole rows selected; the fields are null until the menu is
            // built on Loaded.
            bool anySelected = _selectedRows.Any();
            if (insertItem != null)
            {
                insertItem.IsEnabled = anySelected;                
            }
            if (deleteItem != null)
            {
                deleteItem.IsEnabled = anySelected;
            }
        }

        #endregion

        #region Events

        private void QDataGrid_AutoGeneratedColumns(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                Columns[i].Header = (Columns[i].Header as string).Replace("_", "__");
                if (this.Columns[i] is DataGridTextColumn)
                {
                    _dataTable.Columns[i].ColumnName = GetValidColumnName(_dataTable.Columns[i].ColumnName);
                    ((this.Columns[i] as DataGridTextColumn).Binding as Binding).Path = new PropertyPath(_dataTable.Columns[i].ColumnName);
                }
            }
        }

        private void QDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.Column is DataGridTextColumn)
            {
                e.Column.Header = (e.Column.Header as string).Replace("_", "__");
                foreach (DataColumn col in _dataTable.Columns)
                {
                    if (col.ColumnName == e.PropertyName)
                    {
                        col.ColumnName = GetValidColumnName(col.ColumnName);
                        e.Column = new DataGridTextColumn { Header = e.Column.Header, Binding = new Binding(col.ColumnName) };
                        return;
                    }
                }
            }
        }

        private void QDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (ItemsSource is DataView)
            {
                // The menu is built only for DataView sources, since its commands edit the
                // captured table.
                ContextMenu = BuildMenu();
            }
        }

        private void QDataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ItemsSource is DataView)
            {
                for (int i = 0; i < _dataTable.Columns.Count; i++)
                {
                    _dataTable.Columns[i].ColumnName = _columnNameList[i];
                }
            }
        }

        private void Cut_Click(object sender, RoutedEventArgs e)
        {
            CutCell();
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            // A COMException from the clipboard is swallowed, so a failed copy does nothing
            // visible.
            try
            {
                // With a null target, the routed copy command goes to the element with keyboard
                // focus.
                if (ApplicationCommands.Copy.CanExecute(null, null))
                {
                    ApplicationCommands.Copy.Execute(null, null);
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }

        }

        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            PasteCells();
        }

        private void ClearContents_Click(object sender, RoutedEventArgs e)
        {
            ClearCells();
        }        

        private void Insert_Click(object sender, RoutedEventArgs e)
        {
            // Needs a selected cell; the menu enables Insert only while rows are selected.
            DataGridCellInfo dci = SelectedCells[0];
            string clipboardValue = Clipboard.GetData("Text") as string;
            // Without text on the clipboard, it inserts one empty row and stops.
            if (clipboardValue == null)
            {
                InsertRow();
                return;
            }
            List<string> clipboardRows = new List<string>(clipboardValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // Text made only of newlines still inserts one row; the loop below then inserts none,
            // and the paste has nothing to write.
            if (!clipboardRows.Any())
            {
                InsertRow();
            }
            // One new row per clipboard line, each at the position InsertRow finds.
            for (int i = 0; i < clipboardRows.Count; i++)
            {
                InsertRow();
            }
            // The original cell is reselected so PasteCells takes the single-cell path and pastes
            // the whole block from that cell.
            SelectedCells.Clear();
            SelectedCells.Add(dci);
            PasteCells();
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedRows();
        }

        private void QDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Columns without a sort member path keep the default sorting.
            string sortPropertyName = e.Column.SortMemberPath;
            if (string.IsNullOrEmpty(sortPropertyName))
            {
                return;
            }
            // Turns the cycle into ascending, descending, unsorted: a click on a descending column
            // clears its direction instead of letting the grid sort ascending again.
            if (e.Column.SortDirection == ListSortDirection.Descending)
            {
                e.Column.SortDirection = null;

                // Without Shift only this column's sort is removed; with Shift every sort
                // description is cleared.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                {
                    ClearSortingFromDataSourceProperty(sortPropertyName);
                }
                else
                {
                    this.Items.SortDescriptions.Clear();
                }

                this.Items.Refresh();
                // Marks the event handled so the grid does not apply its own sort after this.
                e.Handled = true;
            }
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scv = sender as ScrollViewer;
            // Only a rotated grid remaps the wheel; otherwise the normal vertical scroll runs.
            if (scv != null && IsRotated)
            {
                // Wheel up scrolls one line left and wheel down one line right, per wheel event.
                if (e.Delta > 0)
                    scv.LineLeft();
                else
                    scv.LineRight();
                // Handling the event stops the ScrollViewer from also scrolling vertically.
                e.Handled = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps an execute delegate and an optional can-execute predicate as an ICommand; the grid
    /// uses it for its header click, export and delete commands.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        #endregion // Fields

        #region Constructors

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A command must have a delegate to run, so a null one is rejected at construction.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion // Constructors

        #region ICommand Members

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate, the command can always run.
            return _canExecute == null || _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so WPF re-queries
            // CanExecute whenever the command manager suggests a requery, for example after input
            // or focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #endregion // ICommand Members
    }
}
