/*
 * Wraps one member of an EFS item as a node in a tree view, and loads its child nodes lazily. The
 * constructor gives a member that has sub-members a single placeholder child, so the view shows an
 * expand arrow without building the subtree. The first time the node is expanded, the placeholder
 * is replaced by one real node per sub-member. Each real node shares the same item and tree and
 * points back to this node as its parent. Name, Value and TypeName read and write straight through
 * to the wrapped member and raise change notifications, so edits land in the member itself.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl
{
    public class EfsNvItemTreeNodeVM : ViewModelBase, INvItemTreeNodeVM
    {
        private EFSNvItem _efsNvItem;
        private NVItemMember _nvItemMember;
        private EfsNvItemTreeNodeVM _parent;
        private EfsNvItemTreeVM _tree;

        private ObservableCollection<INvItemTreeNodeVM> children;

        private bool isExpanded;
        private bool isSelected;

        private bool isVisible = true;
        /// <summary>
        /// Becomes true after the first expansion and is never reset, so later expand or collapse
        /// toggles reuse the nodes already built.
        /// </summary>
        private bool childrenLoaded;

        /// <summary>
        /// Builds the placeholder child; it wraps no member and exists only to be cleared on first
        /// expansion.
        /// </summary>
        public EfsNvItemTreeNodeVM() { children = new ObservableCollection<INvItemTreeNodeVM>(); }

        public EfsNvItemTreeNodeVM(EFSNvItem efsNvItem, NVItemMember nvItemMember, EfsNvItemTreeNodeVM parent, EfsNvItemTreeVM tree)
        {
            _efsNvItem = efsNvItem;
            _nvItemMember = nvItemMember;
            _parent = parent;
            _tree = tree;

            children = new ObservableCollection<INvItemTreeNodeVM>();
            // Only members with sub-members get the placeholder; a leaf keeps an empty Children
            // and shows no arrow. For example, a member with 3 sub-members has 1 child until
            // expanded, then 3.
            if (_nvItemMember.Members.Count != 0)
            {
                this.Children.Add(new EfsNvItemTreeNodeVM());
            }
        }

        public string Name
        {
            get
            {
                return _nvItemMember.Name;
            }
            set
            {
                _nvItemMember.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Value
        {
            get
            {
                return _nvItemMember.ValueString;
            }
            set
            {
                _nvItemMember.ValueString = value;
                OnPropertyChanged("Value");
            }
        }

        public string TypeName
        {
            get
            {
                return _nvItemMember.TypeName;
            }
            set
            {
                _nvItemMember.TypeName = value;
                OnPropertyChanged("TypeName");
            }
        }

        public INvItemTreeNodeVM Parent
        {
            get
            {
                return _parent;
            }
        }

        public NVItemMember Member
        {
            get
            {
                return _nvItemMember;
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
                // Collapsing, or expanding again after loading, skips the rebuild, so the first
                // expansion is the only one that touches Children here.
                if (value && !childrenLoaded)
                {
                    // Remove the phantom child when the 'Expand' arrow is clicked for the first time.
                    Children.Clear();
                    LoadChildren();
                    childrenLoaded = true;
                }
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public ObservableCollection<INvItemTreeNodeVM> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
                OnPropertyChanged("Children");
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Appends one node per sub-member in the member's own order; it relies on the caller
        /// clearing Children first, otherwise the placeholder would remain among the real nodes.
        /// </summary>
        private void LoadChildren()
        {
            foreach (NVItemMember child in _nvItemMember.Members)
            {
                Children.Add(new EfsNvItemTreeNodeVM(_efsNvItem, child, this, _tree));
            }
        }

    }
}
