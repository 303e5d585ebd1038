/*
 * View model for one NV item member tree; it holds a single root node for the root member and
 * tracks the selected node. Setting the selection raises PropertyChanged and then
 * OnTreeNvSelectedItemChanged. AddVM listens to that event to learn which of the index and data
 * trees was selected last.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree
{
    public class NvItemMemberTreeVM : ViewModelBase, INvItemTreeVM
    {
        public event EventHandler<NvItemMemberTreeSelectedItemChangedEventArgs> OnTreeNvSelectedItemChanged;

        private TreeNvItem _treeNVItem;
        private NVItemMember _rootNVItemMember;
        private TreeLayoutCommands _commands;

        public NvItemMemberTreeVM(TreeNvItem treeNVItem, NVItemMember rootNVItemMember, TreeLayoutCommands commands)
        {
            _treeNVItem = treeNVItem;
            _rootNVItemMember = rootNVItemMember;
            _commands = commands;

            root = new ObservableCollection<INvItemTreeNodeVM>();
            // The root node has a null parent and receives this tree, so its descendants pass the
            // same tree to their node operations.
            Root.Add(new NvItemMemberNodeVM(null, this, _treeNVItem, _rootNVItemMember, _commands));
        }

        private ObservableCollection<INvItemTreeNodeVM> root;
        public ObservableCollection<INvItemTreeNodeVM> Root
        {
            get { return root; }
            set
            {
                root = value;
                OnPropertyChanged("Root");
            }
        }

        private NvItemMemberNodeVM selectedTreeNvItemMemberVM;
        public NvItemMemberNodeVM SelectedTreeNvItemMemberVM
        {
            get
            {
                return selectedTreeNvItemMemberVM;
            }
            set
            {
                // The event fires on every set, even when the same node or null is assigned, and
                // its args carry the new value.
                selectedTreeNvItemMemberVM = value;
                OnPropertyChanged("SelectedTreeNvItemMemberVM");

                //Check if subscribers exist
                if (OnTreeNvSelectedItemChanged != null)
                {
                    //If so, invoke the event checking if the tree was the index or data tree.
                    OnTreeNvSelectedItemChanged.Invoke(this, new NvItemMemberTreeSelectedItemChangedEventArgs(selectedTreeNvItemMemberVM));
                }
            }
        }
    }
}
