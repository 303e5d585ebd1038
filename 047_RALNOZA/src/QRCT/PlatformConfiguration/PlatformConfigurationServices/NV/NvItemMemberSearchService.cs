/*
 * Searches NVItemMember trees breadth-first and collects every visited member, roots included,
 * whose name or value contains the given text, ignoring case. The two Search overloads differ only
 * in whether traversal starts from one root or from several. Both share a single matching rule,
 * which decides whether name, value or both must match by checking which criteria are blank.
 */
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV
{
    public class NvItemMemberSearchService
    {
        public IEnumerable<NVItemMember> Search(NVItemMember root, string name, string value)
        {
            // The list is used as a FIFO queue: the front is taken and children are appended,
            // which gives breadth-first order.
            List<NVItemMember> nodesToTraverse = new List<NVItemMember>();
            nodesToTraverse.Add(root);

            List<NVItemMember> searchResults = new List<NVItemMember>();

            while (nodesToTraverse.Count != 0)
            {
                NVItemMember member = nodesToTraverse[0];
                nodesToTraverse.RemoveAt(0);

                if (MatchCriteriaSuccessful(member, name, value))
                {
                    searchResults.Add(member);
                }

                // Children are queued after their parent is tested, so results come out level by
                // level, with a parent always before its descendants.
                foreach (NVItemMember childMember in member.Members)
                {
                    nodesToTraverse.Add(childMember);
                }
            }

            return searchResults;
        }

        public IEnumerable<NVItemMember> Search(IEnumerable<NVItemMember> roots, string name, string value)
        {
            List<NVItemMember> nodesToTraverse = new List<NVItemMember>();

            // Roots are queued in their given order, so every root is tested before any child of
            // any root.
            foreach(NVItemMember member in roots)
            {
                nodesToTraverse.Add(member);
            }

            List<NVItemMember> searchResults = new List<NVItemMember>();

            while (nodesToTraverse.Count != 0)
            {
                NVItemMember member = nodesToTraverse[0];
                nodesToTraverse.RemoveAt(0);

                if (MatchCriteriaSuccessful(member, name, value))
                {
                    searchResults.Add(member);
                }

                foreach (NVItemMember childMember in member.Members)
                {
                    nodesToTraverse.Add(childMember);
                }
            }

            return searchResults;
        }

        /// <summary>
        /// With only a name, a member matches on name alone; with only a value, on value alone;
        /// with both, name and value must each contain their text. For example, name "gain" with
        /// value "3" matches a member named "RxGain" whose value is "30".
        /// </summary>
        private bool MatchCriteriaSuccessful(NVItemMember member, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(name) &&
                string.IsNullOrWhiteSpace(value))
            {
                if (member.Name.ToLower().Contains(name.ToLower()))
                {
                    return true;
                }
            }
            else if (string.IsNullOrWhiteSpace(name) &&
                     !string.IsNullOrWhiteSpace(value))
            {
                if (member.ValueString.ToLower().Contains(value.ToLower()))
                {
                    return true;
                }
            }
            else if (member.Name.ToLower().Contains(name.ToLower()) &&
                     member.ValueString.ToLower().Contains(value.ToLower()))
            {
                return true;
            }

            return false;
        }
    }
}
