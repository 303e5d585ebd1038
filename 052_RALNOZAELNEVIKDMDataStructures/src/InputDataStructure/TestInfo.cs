using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    /// <summary>
    /// Holds one measurement with all its runs and its aggregate results.
    /// </summary>
    public class TestInfo
    {
        private List<TestRunInfo> testRunsList = new List<TestRunInfo>();
        /// <summary>
        /// This field starts as null, unlike the run list, so callers must check it or set it
        /// before use.
        /// </summary>
        private Dictionary<string, string> testInfoItems;

        /// <summary>
        /// Gets or sets the name of the test/measurement
        /// </summary>
        public string TestName { get; set; }

        /// <summary>
        /// Gets or sets the list of test runs belonging to this measurement
        /// </summary>
        public List<TestRunInfo> TestRunsList
        {
            get
            { return testRunsList; }
            set
            { testRunsList = value; }
        }

        /// <summary>
        /// Gets or sets the dictionary of aggregate test results belonging to this measurement
        /// </summary>
        public Dictionary<string, string> TestInfoItems
        {
            get
            { return testInfoItems; }
            set
            { testInfoItems = value; }
        }
    }
}
