/*
 * Drives the toolbar above an EFS item tree with commands to expand or collapse the whole tree,
 * open or close a search bar, and pick hex or decimal display. Expansion isn't stored here:
 * IsExpanded and IsCollapsed both read and write the tree's IsExpanded, and IsCollapsed is its
 * inverse. The numeral choice starts from the item's ValuesInHex flag. Changing it writes the flag
 * back and refreshes the tree so every value is shown again in the new base. The secondary toolbar
 * slot holds either a search view model or nothing, and the search command toggles between the
 * two.
 */
using PlatformConfiguration.NVItemControls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl.Toolbar.SecondaryToolbars;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvITemControl.Toolbar
{
    public class EfsNvItemToolbarVM : ViewModelBase
    {

        private EFSNvItem _efsNvItem;
        private EfsNvItemTreeVM _tree;

        /// <summary>
        /// Each command is created on its first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        private RelayCommand expandAll;
        private RelayCommand collapseAll;

        private RelayCommand openSearchBar; 

        /// <summary>
        /// Typed as ViewModelBase so the slot can hold any secondary toolbar; here it is only set
        /// to a SearchVM or null.
        /// </summary>
        private ViewModelBase secondaryToolbar;

        private ObservableCollection<string> numeralSystems;
        private string selectedNumeralSystem;

        public EfsNvItemToolbarVM(EFSNvItem efsNvItem, EfsNvItemTreeVM tree)
        {
            _efsNvItem = efsNvItem;
            _tree = tree;
            numeralSystems = new ObservableCollection<string>();
            numeralSystems.Add(NumeralSystems.DECIMAL);
            numeralSystems.Add(NumeralSystems.HEX);

            // Sets the field directly, so no notification is raised and UpdateNumeralSystem does
            // not run during construction; the item's flag is taken as it stands.
            if (_efsNvItem.NvItem.ValuesInHex)
            {
                selectedNumeralSystem = NumeralSystems.HEX;
            }
            else
            {
                selectedNumeralSystem = NumeralSystems.DECIMAL;
            }
        }

        public ICommand ExpandAll
        {
            get
            {
                if (expandAll == null)
                {
                    expandAll = new RelayCommand(parameter => OnExpandAll());
                }
                return expandAll;
            }
        }

        public ICommand CollapseAll
        {
            get
            {
                if (collapseAll == null)
                {
                    collapseAll = new RelayCommand(parameter => OnCollapseAll());
                }
                return collapseAll;
            }
        }

        public ICommand OpenSearchBar
        {
            get
            {
                if (openSearchBar == null)
                {
                    openSearchBar = new RelayCommand(parameter => OnOpenSearchBar());
                }
                return openSearchBar;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _tree.IsExpanded;
            }
            // Forwards to the tree, which runs the whole-tree expand or collapse operation on
            // every set.
            set
            {
                _tree.IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsCollapsed
        {
            get
            {
                return !_tree.IsExpanded;
            }
            set
            {
                // Inverted: setting IsCollapsed to true sets the tree's IsExpanded to false.
                _tree.IsExpanded = !value;
                OnPropertyChanged("IsCollapsed");
            }
        }

        public ViewModelBase SecondaryToolbar
        {
            get
            {
                return secondaryToolbar;
            }
            set
            {
                secondaryToolbar = value;
                OnPropertyChanged("SecondaryToolbar");
            }
        }

        public ObservableCollection<string> NumeralSystemsList
        {
            get
            {
                return numeralSystems;
            }
            set
            {
                numeralSystems = value;
                OnPropertyChanged("NumeralSystemsList");
            }
        }

        public string SelectedNumeralSystem
        {
            get
            {
                return selectedNumeralSystem;
            }
            set
            {
                selectedNumeralSystem = value;
                OnPropertyChanged("SelectedNumeralSystem");
                // Runs after notifying, and only acts when the new choice differs from the item's
                // current flag.
                UpdateNumeralSystem();
            }
        }

        /// <summary>
        /// Both setters write the tree, so the expand operation is invoked by each; setting both
        /// raises a notification under each name, so controls bound to either property update.
        /// </summary>
        private void OnExpandAll()
        {
            IsExpanded = true;
            IsCollapsed = false;
        }

        /// <summary>
        /// Mirror of OnExpandAll: both setters leave the tree's IsExpanded false.
        /// </summary>
        private void OnCollapseAll()
        {
            IsExpanded = false;
            IsCollapsed = true;
        }

        private void OnOpenSearchBar()
        {
            // Acts as a toggle: pressing again while search is open closes it, and any other
            // content is replaced by a new search over this item and tree.
            if (secondaryToolbar is SearchVM)
            {
                SecondaryToolbar = null;
            }
            else
            {
                SecondaryToolbar = new SearchVM(_efsNvItem, _tree);
            }
        }

        private void UpdateNumeralSystem()
        {
            // Example: the item is in decimal and the user picks HEX, so the flag becomes true and
            // the tree is rebuilt; picking HEX again finds the flag already true and does nothing.
            // A value matching neither constant changes nothing.
            if(SelectedNumeralSystem == NumeralSystems.HEX)
            {
                if (!_efsNvItem.NvItem.ValuesInHex)
                {
                    _efsNvItem.NvItem.ValuesInHex = true;
                    _tree.Refresh();
                }
            }
            else if(SelectedNumeralSystem == NumeralSystems.DECIMAL)
            {
                if (_efsNvItem.NvItem.ValuesInHex)
                {
                    _efsNvItem.NvItem.ValuesInHex = false;
                    _tree.Refresh();
                }
            }
        }
    }


}
