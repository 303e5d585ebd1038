/*
 * Filters the platform configuration tree by free text. The view binds its text box to FilterText
 * and invokes FilterTextChanged. For blank text, that command clears the tree's filter; otherwise
 * it runs a search from the tree's first root node and hands the matching nodes to the tree to
 * filter.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class FilterToolBarVM : SecondaryToolBarVM
    {
        PlatformConfigurationTreeVM _platformConfigurationTree;
        /// <summary>
        /// Holds the latest search results. It starts as an empty list and is replaced, not
        /// appended to, on each non-blank filter.
        /// </summary>
        List<Node> _filterList;

        /// <summary>
        /// Private, so instances are built only through the public constructor, which chains here
        /// to create the list first.
        /// </summary>
        FilterToolBarVM()
            : base()
        {
            _filterList = new List<Node>();
        }

        public FilterToolBarVM(PlatformConfigurationTreeVM platformConfigurationTree) : this()
        {
            _platformConfigurationTree = platformConfigurationTree;
        }

        string filterText;
        public string FilterText
        {
            get { return filterText; }
            set
            {
                filterText = value;
                OnPropertyChanged("FilterText");
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so the view always binds to the same
        /// command instance.
        /// </summary>
        RelayCommand filterTextChanged;
        public ICommand FilterTextChanged
        {
            get
            {
                if (filterTextChanged == null)
                {
                    filterTextChanged = new RelayCommand(parameter => OnFilterTextChanged());
                }
                return filterTextChanged;
            }
        }

        void OnFilterTextChanged()
        {
            // cancel filter
            if (string.IsNullOrWhiteSpace(FilterText))
            {
                // Null, empty or whitespace-only text, for example "  ", removes any filter
                // instead of searching.
                _platformConfigurationTree.ClearFilter();
                return;
            }

            // obtain filter list
            var searchService = new PlatformConfigurationSearchService(_platformConfigurationTree.Root.First().BoundedNode);
            // The search starts from the node bound to the first root entry and passes the text
            // with a space as the separator. First throws if Root is empty, so the tree must
            // already have a root. The results are copied into a new list before FilterNodes
            // receives them.
            _filterList = new List<Node>(searchService.Search_MatchAllTokens(FilterText, ' '));

            // filter-out nodes
            _platformConfigurationTree.FilterNodes(_filterList);
        }
    }
}
