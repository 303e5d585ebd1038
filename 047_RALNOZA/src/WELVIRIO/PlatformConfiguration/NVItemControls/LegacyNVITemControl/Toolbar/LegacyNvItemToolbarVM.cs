/*
 * Provides the toolbar state for a legacy NV item tree view: expand/collapse, a search panel
 * toggle, and a choice between decimal and hex display. Expansion state lives on the shared tree
 * view model, and the two boolean properties are opposite views of it. The numeral-system
 * selection is written back to the NV item's ValuesInHex flag, and the tree is refreshed only when
 * that flag actually changes. The search command switches SecondaryToolbar between a SearchVM
 * built on the same item and tree and null.
 */
using PlatformConfiguration.NVItemControls;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl.Toolbar.SecondaryToolbars;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNVITemControl.Toolbar
{
    public class LegacyNvItemToolbarVM : ViewModelBase
    {
        /// <summary>
        /// The item and tree are shared with the search panel this toolbar creates, so both see the
        /// same ValuesInHex flag and expansion state.
        /// </summary>
        private LegacyNvItem _legacyNvItem;
        private LegacyNvItemTreeVM _tree;

        #region CTOR
        public LegacyNvItemToolbarVM(LegacyNvItem legacyNvItem, LegacyNvItemTreeVM tree)
        {
            _legacyNvItem = legacyNvItem;
            _tree = tree;

            // The list always holds exactly two entries, decimal first and hex second, and nothing
            // else in this class changes it.
            numeralSystems = new ObservableCollection<string>();
            numeralSystems.Add(NumeralSystems.DECIMAL);
            numeralSystems.Add(NumeralSystems.HEX);
            // The backing field is set directly rather than through SelectedNumeralSystem, so
            // building the toolbar reads the item's current mode without calling
            // UpdateNumeralSystem or refreshing the tree; any ValuesInHex value other than true
            // shows as decimal.
            if (_legacyNvItem.NvItem.ValuesInHex == true)
            {
                selectedNumeralSystem = NumeralSystems.HEX;
            }
            else
            {
                selectedNumeralSystem = NumeralSystems.DECIMAL;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each command is created on first read and the same instance is returned afterwards.
        /// </summary>
        RelayCommand expandAll;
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

        RelayCommand collapseAll;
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

        RelayCommand openSearchBar;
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
        #endregion

        #region UI Properties
        /// <summary>
        /// No state of its own: it reads and writes the tree's IsExpanded, and only this property's
        /// change is announced.
        /// </summary>
        public bool IsExpanded
        {
            get 
            {
                return _tree.IsExpanded;
            }
            set
            {
                _tree.IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Inverse of IsExpanded over the same tree flag, so setting IsCollapsed true collapses the
        /// tree.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return !_tree.IsExpanded;
            }
            set
            {
                _tree.IsExpanded = !value;
                OnPropertyChanged("IsCollapsed");
            }
        }

        ViewModelBase secondaryToolbar;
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

        ObservableCollection<string> numeralSystems;
        public ObservableCollection<string> NumeralSystemsList
        {
            get
            {
                return this.numeralSystems;
            }
            set
            {
                this.numeralSystems = value;
                OnPropertyChanged("NumeralSystemsList");
            }
        }

        string selectedNumeralSystem;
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
                // Runs after the change notice; a value other than the two listed strings leaves
                // ValuesInHex untouched.
                UpdateNumeralSystem();
            }
        }
        #endregion

        #region Private Methods
        private void OnExpandAll()
        {
            // Both setters write the same tree flag, but each raises only its own property name,
            // so both are set to notify bindings on both properties.
            IsExpanded = true;
            IsCollapsed = false;
        }

        private void OnCollapseAll()
        {
            IsExpanded = false;
            IsCollapsed = true;
        }

        private void OnOpenSearchBar()
        {
            // Acts as a toggle: a second press removes the search panel, and any other secondary
            // toolbar is replaced by a fresh SearchVM.
            if (SecondaryToolbar is SearchVM)
            {
                SecondaryToolbar = null;
            }
            else
            {
                SecondaryToolbar = new SearchVM(_legacyNvItem, _tree);
            }
        }

        private void UpdateNumeralSystem()
        {
            // Compares against the item's current flag so that reselecting the mode already in use
            // does not trigger a tree refresh.
            if (SelectedNumeralSystem == NumeralSystems.HEX && _legacyNvItem.NvItem.ValuesInHex != true)
            {
                _legacyNvItem.NvItem.ValuesInHex = true;
                _tree.Refresh();
            }
            else if (SelectedNumeralSystem == NumeralSystems.DECIMAL && _legacyNvItem.NvItem.ValuesInHex == true)
            {
                _legacyNvItem.NvItem.ValuesInHex = false;
                _tree.Refresh();
            }
        }
        #endregion
    }
}
