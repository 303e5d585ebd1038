/*
 * Holds a list of FormatDescriptor objects and merges the test and parameter names that each one
 * reports into two lists with duplicates removed. Clear empties the current list in place and then
 * swaps in a fresh one, so a caller still holding the old list sees it emptied.
 */
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    public class FormatDescriptorCollection
    {
        private List<FormatDescriptor> formatDescriptors = new List<FormatDescriptor>();

        public List<FormatDescriptor> FormatDescriptors
        {
            get { return formatDescriptors; }
            set { formatDescriptors = value; }
        }

        /// <summary>
        /// Names from every descriptor are appended in list order before Distinct runs, and
        /// Distinct keeps the first occurrence of each name in that order. For example, descriptors
        /// giving tests [A, B] and [B, C] yield [A, B, C]. An empty collection yields two empty
        /// lists, never null.
        /// </summary>
        public void GetTestNamesAndParamNames(out List<string> testNames, out List<string> paramNames)
        {
            testNames = new List<string>();
            paramNames = new List<string>();
            List<string> fdTestNames, fdParamNames;
            foreach (FormatDescriptor fd in this.FormatDescriptors)
            {
                fdTestNames = new List<string>();
                fdParamNames = new List<string>();
                fd.GetTestAndParamNames(out fdTestNames, out fdParamNames, true);
                testNames.AddRange(fdTestNames);
                paramNames.AddRange(fdParamNames);
            }
            testNames = testNames.Distinct().ToList();
            paramNames = paramNames.Distinct().ToList();
        }

        public void Clear()
        {
            this.formatDescriptors.Clear();
            // After Clear the list is empty, so FormatDescriptors returns an empty list and a later
            // Clear succeeds.
            this.formatDescriptors = new List<FormatDescriptor>();
        }
    }
}
