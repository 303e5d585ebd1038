/*
 * Holds a parameter's node RID, name and upper and lower limits as strings. ParamInfoComparer
 * treats all four together as a case-insensitive composite key.
 */
namespace XmlForDB
{
    public class ParamInfo
    {
        private string nodeRID;

        public string NodeRID
        {
            get { return nodeRID; }
            set { nodeRID = value; }
        }
        private string paramName;

        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }
        private string ul;

        public string UL
        {
            get { return ul; }
            set { ul = value; }
        }
        private string ll;

        public string LL
        {
            get { return ll; }
            set { ll = value; }
        }
    }
}
