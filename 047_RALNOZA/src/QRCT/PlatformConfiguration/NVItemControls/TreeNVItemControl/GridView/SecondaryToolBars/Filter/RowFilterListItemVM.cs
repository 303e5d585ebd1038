using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter
{
    /// <summary>
    /// A column of the grid a row filter can test, with the text typed for it.
    /// </summary>
    public class RowFilterColumnVM : ViewModelBase
    {
        private string columnValue = string.Empty;

        public RowFilterColumnVM(DataColumn column)
        {
            ColumnName = column.ColumnName;
            ColumnType = column.DataType;
        }

        public string ColumnName { get; private set; }

        public Type ColumnType { get; private set; }

        public string ColumnValue
        {
            get { return columnValue; }
            set
            {
                columnValue = value;
                OnPropertyChanged("ColumnValue");
            }
        }
    }

    /// <summary>
    /// One line of the row filter: the column chosen and the text to match in it.
    /// </summary>
    public class RowFilterListItemVM : ViewModelBase
    {
        private RowFilterColumnVM selectedColumn;

        public RowFilterListItemVM(List<DataColumn> columns)
        {
            AvailableColumns = new ObservableCollection<RowFilterColumnVM>(columns.Select(_column => new RowFilterColumnVM(_column)));
        }

        public ObservableCollection<RowFilterColumnVM> AvailableColumns { get; private set; }

        public RowFilterColumnVM SelectedColumn
        {
            get { return selectedColumn; }
            set
            {
                selectedColumn = value;
                OnPropertyChanged("SelectedColumn");
            }
        }
    }
}
