using System;
using System.Data;
using System.Linq;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars
{
    /// <summary>
    /// Search bar of the NV grid: finds the next row, after the last one found, that has a cell
    /// containing the search text (case ignored), wrapping round at the end of the table.
    /// </summary>
    public class SearchVM : ViewModelBase
    {
        private readonly TreeNvItem _treeNvItem;
        private readonly DataTable _gridData;
        private string searchText;
        private RelayCommand search;

        public event EventHandler OnSearchComplete;

        public SearchVM(TreeNvItem treeNvItem, DataTable gridData)
        {
            _treeNvItem = treeNvItem;
            _gridData = gridData;
        }

        public string SearchText
        {
            get { return searchText; }
            set
            {
                searchText = value;
                OnPropertyChanged("SearchText");
            }
        }

        public DataRow SelectedRow { get; private set; }

        public ICommand Search
        {
            get
            {
                if (search == null)
                    search = new RelayCommand(parameter => OnSearch(), parameter => !string.IsNullOrWhiteSpace(SearchText));
                return search;
            }
        }

        public void OnSearch()
        {
            int rowCount = _gridData.Rows.Count;
            int start = SelectedRow == null ? 0 : _gridData.Rows.IndexOf(SelectedRow) + 1;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow row = _gridData.Rows[(start + i) % rowCount];
                if (row.ItemArray.Any(_cell => _cell != null && _cell.ToString().IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    SelectedRow = row;
                    OnSearchComplete?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }
        }
    }
}
