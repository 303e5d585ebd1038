/*
 * Lists the columns of a DataTable that can be edited as comma-separated lists, and records which
 * of them the user has checked. Only the first row is examined: each column whose value there
 * contains a comma becomes a ColumnsVM, and a table with no rows gives an empty list. Setting
 * IsSelectAllColumnsChecked copies its value into every entry's IsChecked. Each entry raises its
 * own change notices, which listeners use to rebuild their views.
 */
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor
{
    public class ColumnSelectorVM : ViewModelBase
    {
        private readonly DataTable _dataTable;
        private ObservableCollection<ColumnsVM> editableColumns;
        private bool isSelectAllColumnsChecked;

        /// <summary>
        /// Creates only the empty collection; the public constructor chains to it so that
        /// EditableColumns exists before InitializeView fills it.
        /// </summary>
        private ColumnSelectorVM()
        {
            editableColumns = new ObservableCollection<ColumnsVM>();
        }

        public ColumnSelectorVM(DataTable dataTable): this()
        {
            _dataTable = dataTable;
            InitializeView();
        }

        public ObservableCollection<ColumnsVM> EditableColumns
        {
            get { return editableColumns; }
            set { editableColumns = value; OnPropertyChanged("EditableColumns"); }
        }

        public bool IsSelectAllColumnsChecked
        {
            get { return isSelectAllColumnsChecked; }
            set
            {
                isSelectAllColumnsChecked = value;
                if (value)
                    foreach (var item in EditableColumns)
                        item.IsChecked = true;
                else
                    foreach (var item in EditableColumns)
                        item.IsChecked = false;

                OnPropertyChanged("IsSelectAllColumnsChanged");
            }
        }

        private void InitializeView()
        {
            if (_dataTable.Rows.Count > 0)
            {
                var row = _dataTable.Rows[0];
                var colCount = _dataTable.Columns.Count;

                for (var i = 0; i < colCount; i++)
                {
                    // Example: a first-row value of "1,2,3" makes the column editable, while "7"
                    // does not. Later rows are not consulted.
                    if (_dataTable.Rows[0][i].ToString().Contains(","))
                    {
                        var colvm = new ColumnsVM();
                        colvm.ColumnName = _dataTable.Columns[i].ColumnName;
                        EditableColumns.Add(colvm);
                    }
                }
            }
        }
    }

    public class ColumnsVM : ViewModelBase
    {
        private string columnName;
        private bool isChecked;
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged("ColumnName"); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// Number of comma-separated parts in the column's value. The editor sets it for checked
        /// columns only, so it stays 0 until then.
        /// </summary>
        public int Size { get; set; }
    }
}
