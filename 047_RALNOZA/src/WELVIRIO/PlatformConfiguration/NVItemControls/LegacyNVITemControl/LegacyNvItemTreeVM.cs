using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl
{
    /// <summary>
    /// ViewModel layer of legacy NV Item tree.
    /// </summary>
    public class LegacyNvItemTreeVM : ViewModelBase, INvItemTreeVM
    {
        #region private field
        private LegacyNvItem _legacyNvItem;               // Node itself
        private ObservableCollection<INvItemTreeNodeVM> root;

        private LegacyNvItemTreeNodeVM selectedLegacyNvItemMemberVM;
        private bool isExpanded;
        #endregion

        /// <summary>
        /// Gets or sets the collection of root nodes.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the VM of selected NV Item member.
        /// </summary>
        public LegacyNvItemTreeNodeVM SelectedLegacyNvItemMemberVM
        {
            get
            {
                return selectedLegacyNvItemMemberVM;
            }

            set
            {
                selectedLegacyNvItemMemberVM = value;
                OnPropertyChanged("SelectedLegacyNvItemMemberVM");
            }
        }

        /// <summary>
        /// Gets or sets the flag indicating whether the tree nodes are expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }

            set
            {
                isExpanded = value;

                // Expand and collapse of the whole tree are delegated; the flag is set before that
                // runs.
                NvItemTreeUIOperations operations = new NvItemTreeUIOperations(this);

                if (value == true)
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
        /// Constructor.
        /// </summary>
        /// <param name="legacyNvItem">Legacy nv item.</param>
        public LegacyNvItemTreeVM(LegacyNvItem legacyNvItem)
        {
            _legacyNvItem = legacyNvItem;
            root = new ObservableCollection<INvItemTreeNodeVM>();

            foreach (ModuleLib.Interfaces.NVItemMember member in _legacyNvItem.RootMembers)
            {
                // Root nodes have a null parent; children load lazily on expand.
                Root.Add(new LegacyNvItemTreeNodeVM(_legacyNvItem, member, null, this));
            }
        }

        /// <summary>
        /// Refreshes the tree.
        /// </summary>
        public void Refresh()
        {
            // Every root node is built again, so expand, selection and loaded children are lost on
            // refresh.
            this.Root.Clear();

            foreach (ModuleLib.Interfaces.NVItemMember member in _legacyNvItem.RootMembers)
            {
                Root.Add(new LegacyNvItemTreeNodeVM(_legacyNvItem, member, null, this));
            }
        }
    }
}
