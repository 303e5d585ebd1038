/*
 * Pairs a node RID with a scenario combined-options RID as plain strings, which
 * NodeDetailsInfoComparer treats as one case-insensitive composite key.
 */
namespace XmlForDB
{
    public class NodeDetailsInfo
    {
        private string nodeRID;

        public string NodeRID
        {
            get { return nodeRID; }
            set { nodeRID = value; }
        }
        private string scenarioCombinedOptionsRID;

        public string ScenarioCombinedOptionsRID
        {
            get { return scenarioCombinedOptionsRID; }
            set { scenarioCombinedOptionsRID = value; }
        }
    }
}
