/*
 * Backs a filter toolbar for an NV item tree. The user enters name and/or value text, and Filter
 * runs a member search over the item's member index and narrows the tree to the matches.
 * ClearFilter empties both texts, drops the last result set and removes the filter from the tree.
 * FilterTextModified is meant to run on each text edit: it clears the filter automatically once
 * both boxes are blank and re-evaluates whether Filter and ClearFilter are enabled. Each tree
 * change goes through a fresh NvItemTreeUIOperations wrapped around the same tree view model.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using System.Windows.Input;
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars
{
    public class FilterVM : ViewModelBase
    {
        /// <summary>
        /// Source of the searchable member index; the tree view model below is what the filter
        /// changes.
        /// </summary>
        TreeNvItem _treeNvItem;
        NvItemMemberTreeVM _tree;

        /// <summary>
        /// Last search result; set to null by OnClearFilter.
        /// </summary>
        List<NVItemMember> _filterResultSet;
        string nameFilterText;
        string valueFilterText;
        private RelayCommand filter;
        private RelayCommand clearFilter;
        private RelayCommand filterTextModified;

        public FilterVM(TreeNvItem treeNvItem, NvItemMemberTreeVM tree)
        {
            _treeNvItem = treeNvItem;
            _tree = tree;
        }

        public string NameFilterText
        {
            get 
            { 
                return nameFilterText; 
            }

            set 
            { 
                nameFilterText = value;
                OnPropertyChanged("NameFilterText");
            }
        }

        public string ValueFilterText
        {
            get 
            { 
                return valueFilterText; 
            }
            set 
            { 
                valueFilterText = value;
                OnPropertyChanged("ValueFilterText");
            }
        }

        public ICommand Filter
        {
            get
            {
                if (filter == null)
                {
                    filter = new RelayCommand(
                        parameter =>
                        {
                            OnFilter();
                        },
                        parameter =>
                        {
                            return CanFilter();
                        }
                    );
                }
                return filter;
            }
        }

        public ICommand ClearFilter
        {
            get
            {
                if (clearFilter == null)
                {
                    clearFilter = new RelayCommand(
                    parameter =>
                    {
                        OnClearFilter();
                    },
                    parameter =>
                    {
                        return CanClearFilter();
                    }
                );
                }
                return clearFilter;
            }
        }

        public ICommand FilterTextModified
        {
            get
            {
                if (filterTextModified == null)
                {
                    filterTextModified = new RelayCommand(
                    parameter =>
                    {
                        OnFilterTextModified();
                    }
                );
                }
                return filterTextModified;
            }
        }

        /// <summary>
        /// The search matches on name text, value text or both. A non-empty list is applied to the
        /// tree, while an empty one removes any filter instead of showing an empty tree.
        /// </summary>
        void OnFilter()
        {
            NvItemMemberSearchService searchService = new NvItemMemberSearchService();
            _filterResultSet = new List<NVItemMember>(searchService.Search(_treeNvItem.IndexNvMember, NameFilterText, ValueFilterText));

            NvItemTreeUIOperations _uiService = new NvItemTreeUIOperations(_tree);

            if (_filterResultSet != null && _filterResultSet.Count != 0)
            {
                _uiService.ApplyFilter(_filterResultSet);
            }

            else if (_filterResultSet != null && _filterResultSet.Count == 0)
            {
                _uiService.ClearFilter();
            }
        }

        /// <summary>
        /// Enabled when at least one of the two texts has a non-whitespace character; for example,
        /// name "rx" with an empty value is enough.
        /// </summary>
        bool CanFilter()
        {
            if (string.IsNullOrWhiteSpace(nameFilterText) && string.IsNullOrWhiteSpace(valueFilterText))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The texts are cleared through their properties so that bound text boxes update too.
        /// </summary>
        void OnClearFilter()
        {
            NameFilterText = string.Empty;
            ValueFilterText = string.Empty;
            _filterResultSet = null;

            NvItemTreeUIOperations _uiService = new NvItemTreeUIOperations(_tree);
            _uiService.ClearFilter();
        }

        /// <summary>
        /// Uses the same test as CanFilter, so once both texts are cleared the clear button
        /// disables itself.
        /// </summary>
        bool CanClearFilter()
        {
            if (string.IsNullOrWhiteSpace(NameFilterText) && string.IsNullOrWhiteSpace(ValueFilterText))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises CanExecuteChanged through the filter and clearFilter fields. The Filter and
        /// ClearFilter properties must therefore have been read first, as bindings do, for these
        /// fields to exist.
        /// </summary>
        void OnFilterTextModified()
        {
            if (string.IsNullOrWhiteSpace(NameFilterText) && string.IsNullOrWhiteSpace(ValueFilterText))
            {
                ClearFilter.Execute(null);
            }

            filter.RaiseCanExecuteChanged();
            clearFilter.RaiseCanExecuteChanged();
        }
    }
}
