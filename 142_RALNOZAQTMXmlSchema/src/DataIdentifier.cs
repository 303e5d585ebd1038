/*
 * Pairs a test name with a loop condition string and supplies a comparer that treats two pairs as
 * equal when both strings match under the current culture, ignoring case. This lets the pair serve
 * as a key in hash-based collections.
 */
using System;
using System.Collections.Generic;

/// \package RALNOZA.QTMXmlSchema
/// 
/// \brief This class maintains the schema of the test inserted into database
/// 
namespace RALNOZA.QTMXmlSchema
{
    class DataIdentifier
    {
        private string testName;
        private string loopCondition;

        public string TestName
        {
            get { return testName; }
            set { testName = value; }
        }

        public string LoopCondition
        {
            get { return loopCondition; }
            set { loopCondition = value; }
        }

        public DataIdentifier(string testName, string loopCondition)
        {
            this.TestName = testName;
            this.LoopCondition = loopCondition;
        }

        /// <summary>
        /// Equals and GetHashCode follow the same current-culture, case-insensitive rule, so "Vdd"
        /// and "VDD" fall into one key. A null TestName or LoopCondition still passes through
        /// Equals, but it makes GetHashCode throw.
        /// </summary>
        public class DataIdentifierComparer : IEqualityComparer<DataIdentifier>
        {
            public bool Equals(DataIdentifier x, DataIdentifier y)
            {
                return String.Compare(x.TestName, y.TestName, true) == 0 && String.Compare(x.LoopCondition, y.LoopCondition, true) == 0;
            }

            public int GetHashCode(DataIdentifier obj)
            {
                return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.TestName) + StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.LoopCondition);
            }
        }
    }
}
