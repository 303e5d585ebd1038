using System;
using System.Collections.ObjectModel;
using System.Data;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter
{
    public class ColumnFilterChangedEventArgs : EventArgs
    {
        public ColumnFilterChangedEventArgs(string columnName, bool isVisible)
        {
            ColumnName = columnName;
            IsVisible = isVisible;
        }

        public string ColumnName { get; private set; }

        public bool IsVisible { get; private set; }
    }

    /// <summary>
    /// A grid column and whether it shows.
    /// </summary>
    public class ColumnFilterItemVM : ViewModelBase
    {
        private readonly ColumnFilterVM _owner;
        private bool isVisible = true;

        public ColumnFilterItemVM(ColumnFilterVM owner, string columnName)
        {
            _owner = owner;
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
                _owner.RaiseColumnFilterChanged(ColumnName, value);
            }
        }
    }

    /// <summary>
    /// Column filter of the NV grid: one check box a column; the view hides the unchecked columns.
    /// </summary>
    public class ColumnFilterVM : ViewModelBase
    {
        public event EventHandler<ColumnFilterChangedEventArgs> ColumnFilterChanged;

        public ColumnFilterVM(DataTable gridData)
        {
            Columns = new ObservableCollection<ColumnFilterItemVM>();
            Load(gridData);
        }

        public ObservableCollection<ColumnFilterItemVM> Columns { get; private set; }

        public void Load(DataTable gridData)
        {
            Columns.Clear();
            foreach (DataColumn column in gridData.Columns)
                Columns.Add(new ColumnFilterItemVM(this, column.ColumnName));
        }

        internal void RaiseColumnFilterChanged(string columnName, bool isVisible)
        {
            ColumnFilterChanged?.Invoke(this, new ColumnFilterChangedEventArgs(columnName, isVisible));
        }
    }
}
