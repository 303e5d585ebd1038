/*
 * Holds the test name, parameter name and loop conditions that together identify a
 * parameter-attributes row in the ParamAttributesRID lookup. ParamAttributesInfoComparer compares
 * all three, ignoring case.
 */
namespace XmlForDB
{
    public class ParamAttributesInfo
    {
        private string paramName;

        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }
        private string loopConditions;

        public string LoopConditions
        {
            get { return loopConditions; }
            set { loopConditions = value; }
        }
        private string testName;

        public string TestName
        {
            get { return testName; }
            set { testName = value; }
        }
    }
}
