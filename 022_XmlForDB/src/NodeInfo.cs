/*
 * Holds a tree ID and a node name, which NodeInfoComparer compares together, ignoring case, as a
 * composite key.
 */
namespace XmlForDB
{
    public class NodeInfo
    {
        private string treeID;

        public string TreeID
        {
            get { return treeID; }
            set { treeID = value; }
        }

        private string nodeName;

        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }
        
    }
}
