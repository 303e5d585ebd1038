/*
 * Backs a search toolbar for an NV item tree; unlike a filter, it leaves the tree intact and moves
 * the selection between matching members. Search runs the member search over the item's member
 * index with the name and value texts, wraps the results in a SearchList cursor and selects the
 * current hit. The previous and next commands step that cursor and select the member it lands on.
 * ClearSearchResults drops the results and empties both texts. Every selection goes through a
 * fresh NvItemTreeUIOperations built around the shared tree view model.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.Tree;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView.SecondaryToolBars
{
    public class SearchVM : ViewModelBase
    {
        /// <summary>
        /// Holds the member index that OnSearch searches.
        /// </summary>
        public TreeNvItem _treeNVItem;
        NvItemMemberTreeVM _tree;

        /// <summary>
        /// Cursor over the latest hits. It is null before the first search and after clearing,
        /// which disables the previous, next and clear commands.
        /// </summary>
        SearchList<NVItemMember> _searchResult;
        string nameSearchText;
        string valueSearchText;
        private RelayCommand search;
        private RelayCommand searchTextModified;
        private RelayCommand selectPrevSearchResult;
        private RelayCommand selectNextSearchResult;
        private RelayCommand clearSearchResult;

        public SearchVM(TreeNvItem treeNVItem, NvItemMemberTreeVM tree)
        {
            _treeNVItem = treeNVItem;
            _tree = tree;
        }

        public string NameSearchText
        {
            get 
            { 
                return nameSearchText; 
            }

            set
            {
                nameSearchText = value;
                OnPropertyChanged("NameSearchText");    
            }
        }

        public string ValueSearchText
        {
            get { return valueSearchText; }

            set
            {
                valueSearchText = value;
                OnPropertyChanged("ValueSearchText");    
            }
        }

        /// <summary>
        /// Enabled only while at least one of the texts has non-whitespace content; see CanSearch.
        /// </summary>
        public ICommand Search
        {
            get
            {
                if (search == null)
                {
                    search = new RelayCommand(parameter =>
                                                        {
                                                            OnSearch();
                                                        }, paramter =>
                                                        {
                                                            return CanSearch();
                                                        });
                }

                return search;
            }
        }

        /// <summary>
        /// Meant to be bound to text edits. It only refreshes Search's enabled state through the
        /// search field, so the Search property must have been read beforehand.
        /// </summary>
        public ICommand SearchTextModified
        {
            get
            {
                if (searchTextModified == null)
                {
                    searchTextModified = new RelayCommand(
                        parameter =>
                        {
                            OnSearchTextModified();
                        });
                }
                return searchTextModified;
            }
        }

        public ICommand SelectPrevSearchResult
        {
            get
            {
                if (selectPrevSearchResult == null)
                {
                    selectPrevSearchResult = new RelayCommand(
                        parameter =>
                        {
                            OnSelectPrevSearchResult();
                        },
                        parameter =>
                        {
                            return CanSelectPrevSearchResult();
                        }
                    );
                }
                return selectPrevSearchResult;
            }
        }

        public ICommand SelectNextSearchResult
        {
            get
            {
                if (selectNextSearchResult == null)
                {
                    selectNextSearchResult = new RelayCommand(
                        parameter =>
                        {
                            OnSelectNextSearchResult();
                        },
                        parameter =>
                        {
                            return CanSelectNextSearchResult();
                        }
                    );
                }
                return selectNextSearchResult;
            }
        }

        public ICommand ClearSearchResults
        {
            get
            {
                if (clearSearchResult == null)
                {
                    clearSearchResult = new RelayCommand(
                        parameter =>
                        {
                            OnClearSearchResults();
                        },
                        parameter =>
                        {
                            return CanClearSearchResults();
                        }
                    );
                }
                return clearSearchResult;
            }
        }

        /// <summary>
        /// A search that found nothing still counts, so clearing stays available after an empty
        /// result.
        /// </summary>
        bool CanClearSearchResults()
        {
            if (_searchResult == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the stored results and texts are reset. No tree operation runs, so the node
        /// selected by the last search stays selected.
        /// </summary>
        void OnClearSearchResults()
        {
            _searchResult = null;
            NameSearchText = string.Empty;
            ValueSearchText = string.Empty;
        }

        /// <summary>
        /// Requires a non-empty result list; an empty list from a search with no matches keeps both
        /// stepping buttons disabled.
        /// </summary>
        bool CanSelectNextSearchResult()
        {
            if (_searchResult == null || _searchResult.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves the cursor before reading it, so the member selected is the one after the current
        /// hit, as SearchList defines that.
        /// </summary>
        void OnSelectNextSearchResult()
        {
            _searchResult.MoveNext();
            NVItemMember member = _searchResult.GetCurrent();
            SelectNode(member);
        }

        bool CanSelectPrevSearchResult()
        {
            if (_searchResult == null || _searchResult.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of OnSelectNextSearchResult that steps the cursor backwards before selecting.
        /// </summary>
        void OnSelectPrevSearchResult()
        {
            _searchResult.MovePrevious();
            NVItemMember member = _searchResult.GetCurrent();
            SelectNode(member);
        }

        bool CanSearch()
        {
            if (string.IsNullOrWhiteSpace(NameSearchText) && string.IsNullOrWhiteSpace(ValueSearchText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each search replaces the earlier cursor, so stepping starts again from whatever
        /// GetCurrent returns for the new list. The cast to object makes the null test a plain
        /// reference check that ignores any == operator NVItemMember might define. With no current
        /// member, nothing is selected and the tree is left as it was.
        /// </summary>
        void OnSearch()
        {
            NvItemMemberSearchService SearchService = new NvItemMemberSearchService();
            _searchResult = new SearchList<NVItemMember>(SearchService.Search(_treeNVItem.IndexNvMember, NameSearchText, ValueSearchText));

            NVItemMember member = _searchResult.GetCurrent();
            if ((object)member != null)
            {
                SelectNode(member);
            }
        }

        void OnSearchTextModified()
        {
            search.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Builds a new UI helper on each call around the same tree view model and asks it to
        /// select the member's node.
        /// </summary>
        void SelectNode(NVItemMember member)
        {
            NvItemTreeUIOperations _uiService = new NvItemTreeUIOperations(_tree);
            _uiService.SelectNode(member);
        }
    }
}
