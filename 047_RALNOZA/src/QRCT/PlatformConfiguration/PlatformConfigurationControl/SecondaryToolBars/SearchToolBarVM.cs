/*
 * Searches the platform configuration tree and steps through the matches. SearchTextChanged runs a
 * search from the first root node, selects the first hit, and keeps the results in a SearchList
 * that acts as a cursor. The previous and next commands move that cursor and select the node it
 * lands on, and clearing drops the list. The can-execute predicates of the stepping commands check
 * the list and report false unless a non-empty result set exists.
 */
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using System.Linq;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class SearchToolBarVM : SecondaryToolBarVM
    {
        PlatformConfigurationTreeVM _platformConfigurationTree;
        /// <summary>
        /// Null when no search is active; replaced by a new list on each non-blank search.
        /// </summary>
        SearchList<Node> _searchList;

        SearchToolBarVM()
            : base()
        {
        }

        public SearchToolBarVM(PlatformConfigurationTreeVM platformConfigurationTreeVM) : this()
        {
            _platformConfigurationTree = platformConfigurationTreeVM;
        }

        string searchText;
        public string SearchText
        {
            get { return searchText; }
            set
            {
                searchText = value;
                OnPropertyChanged("SearchText");
            }
        }

        RelayCommand searchTextChanged;
        public ICommand SearchTextChanged
        {
            get
            {
                if (searchTextChanged == null)
                {
                    // Can execute only once a tree has been supplied, which the public constructor
                    // does.
                    searchTextChanged = new RelayCommand(parameter => OnSearchTextChanged(), parameter => CanSearch());
                }
                return searchTextChanged;
            }
        }

        RelayCommand selectPrevSearchResult;
        public ICommand SelectPrevSearchResult
        {
            get
            {
                if (selectPrevSearchResult == null)
                {
                    selectPrevSearchResult = new RelayCommand(parameter => OnSelectPrevSearchResult(),
                                                              parameter => CanSelectPrevSearchResult());
                }
                return selectPrevSearchResult;
            }
        }

        RelayCommand selectNextSearchResult;
        public ICommand SelectNextSearchResult
        {
            get
            {
                if (selectNextSearchResult == null)
                {
                    selectNextSearchResult = new RelayCommand(parameter => OnSelectNextSearchResult(),
                                                              parameter => CanSelectNextSearchResult());
                }
                return selectNextSearchResult;
            }
        }

        RelayCommand clearsearchResult;
        public ICommand ClearSearchResult
        {
            get
            {
                if (clearsearchResult == null)
                {
                    clearsearchResult = new RelayCommand(parameter => OnClearSearchResult());
                }
                return clearsearchResult;
            }
        }

        /// <summary>
        /// Shown next to the search box, and empty when there is no active search.
        /// </summary>
        string resultCountString;
        public string ResultCountString
        {
            get { return resultCountString; }
            set
            {
                resultCountString = value;
                OnPropertyChanged("ResultCountString");
            }
        }

        bool CanSearch()
        {
            if (_platformConfigurationTree != null)
                return true;

            return false;
        }

        void OnSearchTextChanged()
        {
            // cancel search
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                // Blank text ends the search. Dropping the list also makes the previous and next
                // predicates return false, and the count text is emptied.
                _searchList = null;
                ResultCountString = "";
                return;
            }

            // obtain search list
            var searchService = new PlatformConfigurationSearchService(_platformConfigurationTree.Root.First().BoundedNode);
            // Uses the same search as the filter toolbar: it starts at the node bound to the first
            // root entry and passes the text with a space as the separator. First throws if Root
            // is empty.
            _searchList = new SearchList<Node>(searchService.Search_MatchAllTokens(SearchText, ' '));

            // select first match if results exist
            if (_searchList.Count != 0)
            {
                // With no matches, the tree's current selection is left unchanged. The count text
                // is set afterwards; for example, 3 matches give "3 Results" and none give "0
                // Results".
                var node = _searchList.GetCurrent();
                _platformConfigurationTree.SelectNode(node);
            }

            // update results
            ResultCountString = string.Format("{0} Results", _searchList.Count);
        }

        bool CanSelectPrevSearchResult()
        {
            if (_searchList == null || _searchList.Count == 0)
            {
                return false;
            }

            return true;
        }

        void OnSelectPrevSearchResult()
        {
            // Moves the cursor back and selects the node it then points at. This relies on
            // CanSelectPrevSearchResult having excluded a null or empty list; SearchList decides
            // what happens before the first match.
            _searchList.MovePrevious();
            var node = _searchList.GetCurrent();
            _platformConfigurationTree.SelectNode(node);
        }

        bool CanSelectNextSearchResult()
        {
            if (_searchList == null || _searchList.Count == 0)
            {
                return false;
            }

            return true;
        }

        void OnSelectNextSearchResult()
        {
            // Moves the cursor forward and selects the node it then points at, under the same
            // non-null, non-empty condition checked by CanSelectNextSearchResult.
            _searchList.MoveNext();
            var node = _searchList.GetCurrent();
            _platformConfigurationTree.SelectNode(node);
        }

        void OnClearSearchResult()
        {
            // Drops the results first and then clears the text. Assigning SearchText only raises a
            // change notification and does not call OnSearchTextChanged, so this method leaves
            // ResultCountString at its last value.
            _searchList = null;
            SearchText = string.Empty;
        }
    }
}
