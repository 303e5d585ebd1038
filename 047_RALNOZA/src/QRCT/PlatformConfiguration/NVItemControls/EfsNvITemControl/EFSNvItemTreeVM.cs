/*
 * Builds and holds the top level of an EFS item's member tree: one node per root member, each with
 * no parent and this tree as owner. Deeper levels are left to each node's lazy loading. Setting
 * IsExpanded hands the whole tree to NvItemTreeUIOperations to expand or collapse every node.
 * Refresh rebuilds the top level from the item, which the toolbar calls after switching between
 * hex and decimal so that values are read again.
 */
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl
{
    public class EfsNvItemTreeVM : ViewModelBase, INvItemTreeVM
    {

        private EFSNvItem _efsNvItem;
        private ObservableCollection<INvItemTreeNodeVM> root;
        private EfsNvItemTreeNodeVM selectedEfsNvItemMemberVM;
        /// <summary>
        /// Whole-tree flag only; nodes keep their own expansion state and don't read this.
        /// </summary>
        private bool isExpanded;

        public EfsNvItemTreeVM(EFSNvItem efsNvItem)
        {
            _efsNvItem = efsNvItem;

            root = new ObservableCollection<INvItemTreeNodeVM>();
            foreach (var member in _efsNvItem.RootMembers)
            {
                Root.Add(new EfsNvItemTreeNodeVM(_efsNvItem, member, null, this));
            }
        }

        public ObservableCollection<INvItemTreeNodeVM> Root
        {
            get
            {
                return root;
            }
            set
            {
                root = value;
                OnPropertyChanged("Root");
            }
        }

        public EfsNvItemTreeNodeVM SelectedEfsNvItemMemberVM
        {
            get
            {
                return selectedEfsNvItemMemberVM;
            }
            set
            {
                selectedEfsNvItemMemberVM = value;
                OnPropertyChanged("SelectedEfsNvItemMemberVM");
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;

                // A fresh operations object is made on each set and given this tree, so it works
                // on the current Root.
                NvItemTreeUIOperations operations = new NvItemTreeUIOperations(this);
                if (value)
                {
                    operations.ExpandTree();
                }
                else
                {
                    operations.CollapseTree();
                }

                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Clears Root in place instead of replacing the collection, so views bound to the same
        /// collection see the change; the new nodes start collapsed and load children again on
        /// demand, so earlier expansion state is dropped.
        /// </summary>
        public void Refresh() {

            Root.Clear();
            foreach (var member in _efsNvItem.RootMembers)
            {
                Root.Add(new EfsNvItemTreeNodeVM(_efsNvItem, member, null, this));
            }
                
        }

    }
}
