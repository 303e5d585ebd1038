/*
 * Pairs a node-details RID with a scenario split options RID; this pair is the key for both
 * dictionaries in ScenarioSplitConditionsRID.
 */
namespace XmlForDB
{
    public class ScenarioSplitConditionsInfo
    {
        private string nodeDetailsRID;

        public string NodeDetailsRID
        {
            get { return nodeDetailsRID; }
            set { nodeDetailsRID = value; }
        }
        private string scenarioSplitOptionsRID;

        public string ScenarioSplitOptionsRID
        {
            get { return scenarioSplitOptionsRID; }
            set { scenarioSplitOptionsRID = value; }
        }
    }
}
