/*
 * Holds the view-model state for a variant NV item tree: the root nodes, the selected nodes and a
 * tree-wide expand flag. Refresh rebuilds the root collection from the item's root members, and
 * each node then loads its own children lazily. Selection is kept in
 * MultiSelectedVariantNvItemMemberVM, and the single selection is read from its first entry.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl
{
    public class VariantNvItemTreeVM : ViewModelBase, INvItemTreeVM
    {
        private readonly VariantNvItem _variantNvItem;
        private ObservableCollection<INvItemTreeNodeVM> root = new ObservableCollection<INvItemTreeNodeVM>();

        private VariantNvItemTreeNodeVM selectedVariantNvItemMemberVM;
        private ObservableCollection<VariantNvItemTreeNodeVM> multiSelectedVariantNvItemMemberVM;

        private bool isExpanded;


        public VariantNvItemTreeVM(VariantNvItem variantNvItem)
        {
            _variantNvItem = variantNvItem;

            MultiSelectedVariantNvItemMemberVM = new ObservableCollection<VariantNvItemTreeNodeVM>();
        }

        public ObservableCollection<INvItemTreeNodeVM> Root
        {
            get { return root; }
            set
            {
                root = value;
                OnPropertyChanged("Root");
            }
        }
         public VariantNvItemTreeNodeVM SelectedVariantNvItemMemberVM
        {
            // Returns the first node of MultiSelectedVariantNvItemMemberVM, or null when that
            // collection is empty.
            get { return MultiSelectedVariantNvItemMemberVM.FirstOrDefault(); }
            set
            {
                selectedVariantNvItemMemberVM = value;
                OnPropertyChanged("SelectedVariantNvItemMemberVM");
            }
        }
        public ObservableCollection<VariantNvItemTreeNodeVM> MultiSelectedVariantNvItemMemberVM
        {
            get { return multiSelectedVariantNvItemMemberVM; }
            set
            {
                multiSelectedVariantNvItemMemberVM = value;
                OnPropertyChanged("MultiSelectedVariantNvItemMemberVM");
            }
        }


        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                // A new NvItemTreeUIOperations is made on each set and given this tree. True calls
                // ExpandTree and false calls CollapseTree, even when the value has not changed.
                var nvItemTreeUIOperations = new NvItemTreeUIOperations(this);
                if (value)
                {
                    nvItemTreeUIOperations.ExpandTree();
                }
                else
                {
                    nvItemTreeUIOperations.CollapseTree();
                }
                OnPropertyChanged("IsExpanded");
            }
        }

        #region Methods

        public void Refresh()
        {
            // Clears and rebuilds all root nodes, so expansion state held on the old nodes is
            // lost. New nodes start collapsed, with a placeholder child where the member has
            // sub-members.
            Root.Clear();
            foreach (var member in _variantNvItem.RootMembers)
            {
                Root.Add(new VariantNvItemTreeNodeVM(_variantNvItem, member, null, this));
            }
        }

        #endregion

    }
}
