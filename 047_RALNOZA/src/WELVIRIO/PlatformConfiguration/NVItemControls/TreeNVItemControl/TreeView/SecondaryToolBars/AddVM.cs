/*
 * Backs the add toolbar for a tree NV item: it lists the members that can be added and adds the
 * chosen one under the selected node of whichever member tree was last selected. The constructor
 * stores an initial target tree. Initialize then subscribes to selection changes on the index and
 * data trees, so _selectedTree follows the user's latest selection, and fills NvItemMembers from
 * NVFileItemService. The AddNvItemMember command passes the selected node, that tree, the item,
 * the chosen member and the layout commands to NvItemMemberNodeOperations.Add.
 */
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars
{
    public class AddVM : ViewModelBase
    {
        private TreeNvItem _treeNVItem;

        private NvItemMemberTreeVM _indexTree;
        private NvItemMemberTreeVM _dataTree;
        /// <summary>
        /// This is the tree the add command targets. It starts as the constructor argument and is
        /// then replaced by the index or data tree in their selection-changed handlers.
        /// </summary>
        private NvItemMemberTreeVM _selectedTree;

        private TreeLayoutCommands _treeLayoutCommands;

        public AddVM(TreeNvItem treeNVItem, NvItemMemberTreeVM selectedTree, NvItemMemberTreeVM indexTree, NvItemMemberTreeVM dataTree, TreeLayoutCommands treeLayoutCommands)
        {
            _treeNVItem = treeNVItem;
            _indexTree = indexTree;
            _dataTree = dataTree;
            _selectedTree = selectedTree;
            _treeLayoutCommands = treeLayoutCommands;

            // The collection is created before Initialize runs, because Initialize adds the
            // service's members to it.
            nvItemMembers = new ObservableCollection<object>();
            Initialize();
        }

        private ObservableCollection<object> nvItemMembers;
        public ObservableCollection<object> NvItemMembers
        {
            get { return nvItemMembers; }
            set
            {
                nvItemMembers = value;
                OnPropertyChanged("NvItemMembers");
            }
        }

        private object selectedNvItemMemberToAdd;
        public object SelectedNvItemMemberToAdd
        {
            get { return selectedNvItemMemberToAdd; }
            set
            {
                selectedNvItemMemberToAdd = value;
                OnPropertyChanged("SelectedNvItemMemberToAdd");
            }
        }

        private RelayCommand addNvItemMember;
        public ICommand AddNvItemMember
        {
            get
            {
                if (addNvItemMember == null)
                {
                    // The command is built once, on first access. WPF asks CanAddNvItemMember
                    // whether to enable the bound control.
                    addNvItemMember = new RelayCommand(
                        parameter => this.OnAddNvItemMember(),
                        parameter => this.CanAddNvItemMember());
                }

                return addNvItemMember;
            }
        }

        private void OnAddNvItemMember()
        {
            NvItemMemberNodeOperations op = new NvItemMemberNodeOperations();

            op.Add(_selectedTree.SelectedTreeNvItemMemberVM, _selectedTree, _treeNVItem, selectedNvItemMemberToAdd, _treeLayoutCommands);
        }

        private bool CanAddNvItemMember()
        {
            // Adding needs all three: a member picked from the list, a target tree, and a selected
            // node in that tree. Any null disables the command.
            if (selectedNvItemMemberToAdd == null)
            {
                return false;
            }

            if(_selectedTree == null)
            {
                return false;
            }

            if(_selectedTree.SelectedTreeNvItemMemberVM == null)
            {
                return false;
            }

            return true;
        }

        private void IndexTree_OnTreeNvSelectedItemChanged(object sender, NvItemMemberTreeSelectedItemChangedEventArgs e)
        {
            // The event args are ignored, because only the tree that raised the change matters.
            // Selecting in the index tree and then in the data tree makes the data tree the
            // target.
            _selectedTree = _indexTree;
        }

        private void DataTree_OnTreeNvSelectedItemChanged(object sender, NvItemMemberTreeSelectedItemChangedEventArgs e)
        {
            _selectedTree = _dataTree;
        }

        private void Initialize()
        {
            _indexTree.OnTreeNvSelectedItemChanged += IndexTree_OnTreeNvSelectedItemChanged;
            _dataTree.OnTreeNvSelectedItemChanged += DataTree_OnTreeNvSelectedItemChanged;

            NVFileItemService nvService = new NVFileItemService();

            // The members are cast to object so the bound list can hold whatever type the service
            // returns.
            List<object> items = nvService.GetNVItemMembersToAdd(_treeNVItem).Cast<object>().ToList();

            foreach (object item in items)
            {
                NvItemMembers.Add(item);
            }
        }
    }

}
