/*
 * Searches a Node tree breadth-first, starting at the node given to the constructor, for nodes
 * whose text contains search tokens, ignoring case. The search text is split into tokens on a
 * single separator character. One public method requires every token to match and the other
 * requires at least one. NV file items are matched on their ID or Name, variant type items on
 * TypeID or Name, and all other nodes on Name only.
 */
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search
{
    public class PlatformConfigurationSearchService
    {
        /// <summary>
        /// The root of every search; it is tested itself, not just its descendants.
        /// </summary>
        private Node _node;

        public PlatformConfigurationSearchService(Node node)
        {
            this._node = node;
        }

        /// <summary>
        /// Returns nodes whose text contains every token, in breadth-first order. For example, "gsm
        /// band" with separator ' ' matches a node named "GSM Band 5".
        /// </summary>
        public IEnumerable<Node> Search_MatchAllTokens(string searchText, char separator)
        {
            string[] searchStrings = GetSearchStrings(searchText, separator);

            List<Node> searchResults = new List<Node>();

            List<Node> nodesToTraverse = new List<Node>();
            nodesToTraverse.Add(this._node);

            while (nodesToTraverse.Count != 0)
            {
                // Takes the front of the list and queues the children at the back, so the walk is
                // breadth-first.
                Node parentNode = nodesToTraverse.ElementAt(0);
                nodesToTraverse.RemoveAt(0);

                if (MatchCriteriaSuccessful_ForAllTokens(parentNode, searchStrings))
                {
                    searchResults.Add(parentNode);
                }

                foreach (Node node in parentNode.Children)
                {
                    nodesToTraverse.Add(node);
                }
            }

            return searchResults;
        }

        /// <summary>
        /// Returns nodes whose text contains at least one token, in breadth-first order.
        /// </summary>
        public IEnumerable<Node> Search_MatchOneToken(string searchText, char separator)
        {
            string[] searchStrings = GetSearchStrings(searchText, separator);

            List<Node> searchResults = new List<Node>();

            List<Node> nodesToTraverse = new List<Node>();
            nodesToTraverse.Add(this._node);

            while (nodesToTraverse.Count != 0)
            {
                Node parentNode = nodesToTraverse.ElementAt(0);
                nodesToTraverse.RemoveAt(0);

                if (MatchCriteriaSuccessful_ForOneToken(parentNode, searchStrings))
                {
                    searchResults.Add(parentNode);
                }

                foreach (Node node in parentNode.Children)
                {
                    nodesToTraverse.Add(node);
                }
            }

            return searchResults;
        }

        private string[] GetSearchStrings(string searchText, char separator)
        {
            char[] separatorCharArray = { separator };
            // Empty entries are dropped, so doubled or trailing separators add no empty tokens;
            // "a,,b" split on ',' gives "a" and "b".
            return searchText.Split(separatorCharArray, System.StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// All tokens must occur in the same field. With ID "1033" and Name "GSM band", the search
        /// "1033 gsm" fails, because neither field holds both tokens.
        /// </summary>
        private bool MatchCriteriaSuccessful_ForAllTokens(Node node, string[] searchStrings)
        {
            if (node is NVFileItem)
            {
                // Tested first inside the NVFileItem branch, so variant type items are matched on
                // TypeID instead of ID.
                if (node is VariantTypeNvItem)
                {
                    VariantTypeNvItem temp = node as VariantTypeNvItem;
                    if (compareAll(temp.TypeID, searchStrings) ||
                        compareAll(temp.Name, searchStrings))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Cast it as NVFileItem.
                NVFileItem item = node as NVFileItem;

                if (compareAll(item.ID, searchStrings) ||
                    compareAll(item.Name, searchStrings))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return compareAll(node.Name, searchStrings);
            }
        }

        /// <summary>
        /// Mirrors the all-tokens rule, except that one token occurring in either field is enough.
        /// </summary>
        private bool MatchCriteriaSuccessful_ForOneToken(Node node, string[] searchStrings)
        {
            if (node is NVFileItem)
            {
                if (node is VariantTypeNvItem)
                {
                    VariantTypeNvItem temp = node as VariantTypeNvItem;
                    if (compareAny(temp.TypeID, searchStrings) ||
                        compareAny(temp.Name, searchStrings))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Cast it as NVFileItem.
                NVFileItem item = node as NVFileItem;

                if (compareAny(item.ID, searchStrings) ||
                    compareAny(item.Name, searchStrings))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return compareAny(node.Name, searchStrings);
            }
        }

        /// <summary>
        /// With no tokens, for example when the search text holds only separators, the loop never
        /// runs and every node matches.
        /// </summary>
        private bool compareAll(string text, string[] searchStrings)
        {
            foreach (string searchString in searchStrings)
            {
                if (!text.ToLower().Contains(searchString.ToLower()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With no tokens the loop never runs, so no node matches, the opposite of compareAll.
        /// </summary>
        private bool compareAny(string text, string[] searchStrings)
        {
            foreach (string searchString in searchStrings)
            {
                if (text.ToLower().Contains(searchString.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
