using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars
{
    /// <summary>
    /// Add bar of the NV grid: adds a variant type, chosen from those the NV item takes, as a new
    /// row of the grid's table.
    /// </summary>
    public class AddVM : ViewModelBase
    {
        private readonly NVFileItemService _nvFileItemService;
        private readonly TreeNvItem _treeNvItem;
        private readonly DataTable _gridData;
        private readonly GridLayoutVM _gridLayoutVM;
        private object selectedNvItemMemberToAdd;
        private RelayCommand addNvItemMember;

        public AddVM(NVFileItemService nvFileItemService, TreeNvItem treeNvItem, DataTable gridData, GridLayoutVM gridLayoutVM)
        {
            _nvFileItemService = nvFileItemService;
            _treeNvItem = treeNvItem;
            _gridData = gridData;
            _gridLayoutVM = gridLayoutVM;
            NvItemMembers = new ObservableCollection<object>(_nvFileItemService.GetNVItemMembersToAdd(treeNvItem).Cast<object>());
        }

        public ObservableCollection<object> NvItemMembers { get; private set; }

        public object SelectedNvItemMemberToAdd
        {
            get { return selectedNvItemMemberToAdd; }
            set
            {
                selectedNvItemMemberToAdd = value;
                OnPropertyChanged("SelectedNvItemMemberToAdd");
            }
        }

        public ICommand AddNvItemMember
        {
            get
            {
                if (addNvItemMember == null)
                    addNvItemMember = new RelayCommand(parameter => OnAddNvItemMember(), parameter => SelectedNvItemMemberToAdd != null);
                return addNvItemMember;
            }
        }

        public void OnAddNvItemMember()
        {
            string added = _nvFileItemService.AddNewVariantToTreeNvInDataGridView(SelectedNvItemMemberToAdd, _treeNvItem, _gridData);
            if (!string.IsNullOrEmpty(added))
            {
                _treeNvItem.NVFile.MarkFileModified();
                _gridLayoutVM.SelectedRowIndex = _gridData.Rows.Count - 1;
            }
        }
    }
}
