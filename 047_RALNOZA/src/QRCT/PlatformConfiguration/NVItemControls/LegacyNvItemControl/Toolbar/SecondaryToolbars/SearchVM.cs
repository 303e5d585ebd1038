/*
 * Backs a search bar over a legacy item's member tree. The user enters name text, value text or
 * both. Searching passes the root members and both texts to NvItemMemberSearchService and wraps
 * the hits in a SearchList. The list's cursor is stepped back and forth, and each step selects the
 * matching member in the tree through NvItemTreeUIOperations. The commands' availability follows
 * the shared state: Search needs some non-blank text, the previous and next steps need a non-empty
 * result, and clearing needs any result. The protected constructor and the virtual RootMembers let
 * a derived class run the same search over another kind of item.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl.Toolbar.SecondaryToolbars
{
    public class SearchVM : ViewModelBase
    {
        public LegacyNvItem _legacyNvItem;
        private INvItemTreeVM _legacyNvItemTree;
        /// <summary>
        /// Null until the first search and again after clearing; every CanExecute check below reads
        /// it.
        /// </summary>
        private SearchList<NVItemMember> _searchResult;

        private string nameSearchText;
        private string valueSearchText;

        private RelayCommand search;
        private RelayCommand searchTextModified;
        private RelayCommand selectPrevSearchResult;
        private RelayCommand selectNextSearchResult;
        private RelayCommand clearSearchResult;       

        public SearchVM(LegacyNvItem legacyNvItem, LegacyNvItemTreeVM legacyNvItemTree)
        {
            _legacyNvItem = legacyNvItem;
            _legacyNvItemTree = legacyNvItemTree;
        }

        /// <summary>The same search over another kind of item, whose members <see cref="RootMembers"/> gives.</summary>
        protected SearchVM(INvItemTreeVM tree)
        {
            // Leaves _legacyNvItem unset, so a derived class using this constructor must override
            // RootMembers, whose base getter reads that field.
            _legacyNvItemTree = tree;
        }

        protected virtual System.Collections.Generic.IEnumerable<NVItemMember> RootMembers
        {
            get { return _legacyNvItem.RootMembers; }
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
            get
            {
                return valueSearchText;
            }
            set
            {
                valueSearchText = value;
                OnPropertyChanged("ValueSearchText");
            }
        }

        public ICommand Search
        {
            get
            {
                if (search == null)
                {
                    // CanSearch is only re-queried when SearchTextModified raises it, so the view
                    // must invoke that command as the text changes.
                    search = new RelayCommand(parameter => OnSearch(), paramter => CanSearch());
                }
                return search;
            }
        }

        public ICommand SearchTextModified
        {
            get
            {
                if (searchTextModified == null)
                {
                    searchTextModified = new RelayCommand(parameter => OnSearchTextModified());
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
                    selectPrevSearchResult = new RelayCommand(parameter => OnSelectPrevSearchResult(), parameter => CanSelectPrevSearchResult());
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
                    selectNextSearchResult = new RelayCommand(parameter => OnSelectNextSearchResult(), parameter => CanSelectNextSearchResult());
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
                    clearSearchResult = new RelayCommand(parameter => OnClearSearchResults(), parameter => CanClearSearchResults());
                }
                return clearSearchResult;
            }
        }

        /// <summary>
        /// True even when the last search found nothing, so an empty result can still be cleared.
        /// </summary>
        private bool CanClearSearchResults()
        {
            if (_searchResult == null)
            {
                return false;
            }
            return true;
        }

        private void OnClearSearchResults()
        {
            _searchResult = null;
            // Goes through the property setters so the bound text boxes are emptied too.
            NameSearchText = string.Empty;
            ValueSearchText = string.Empty;
        }

        private bool CanSelectNextSearchResult()
        {
            // A search with no hits leaves a non-null result of Count 0, which disables both step
            // commands while Clear stays enabled.
            if (_searchResult == null || _searchResult.Count == 0)
            {
                return false;
            }
            return true;
        }

        private void OnSelectNextSearchResult()
        {
            // Moves the cursor first and then selects whatever member it now points to; how the
            // cursor behaves at either end is up to SearchList.
            _searchResult.MoveNext();
            NVItemMember member = _searchResult.GetCurrent();

            SelectNode(member);
        }

        private bool CanSelectPrevSearchResult()
        {
            if (_searchResult == null || _searchResult.Count == 0)
            {
                return false;
            }
            return true;
        }

        private void OnSelectPrevSearchResult()
        {
            _searchResult.MovePrevious();
            NVItemMember member = _searchResult.GetCurrent();

            SelectNode(member);
        }

        private bool CanSearch()
        {
            // Example: a name of "  " and a null value give false; a non-blank entry in either box
            // gives true.
            if (string.IsNullOrWhiteSpace(NameSearchText) && string.IsNullOrWhiteSpace(ValueSearchText))
            {
                return false;
            }
            return true;
        }

        private void OnSearch()
        {
            NvItemMemberSearchService searchService = new NvItemMemberSearchService();
            // Each search replaces the previous result, so the cursor starts over on the new hits.
            this._searchResult = new SearchList<NVItemMember>(searchService.Search(RootMembers, this.NameSearchText, this.ValueSearchText));
            // Selects a node only when the cursor yields a member, so a search with no hits leaves
            // the tree selection alone.
            if (this._searchResult.GetCurrent() != null)
            {
                this.SelectNode(this._searchResult.GetCurrent());
            }
        }

        private void OnSearchTextModified()
        {
            // Raises on the cached Search command so the view re-evaluates CanSearch; the text
            // setters themselves don't do this.
            search.RaiseCanExecuteChanged();
        }

        private void SelectNode(NVItemMember member)
        {
            // A new operations object is made per selection and given the member rather than a
            // node view model, leaving it to the operations to find the node in the tree.
            NvItemTreeUIOperations ui = new NvItemTreeUIOperations(_legacyNvItemTree);
            ui.SelectNode(member);
        }
    }
}
