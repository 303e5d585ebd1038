/*
 * Links a node-details RID, a parameter RID and a parameter-attributes RID in one record.
 * ParamDetailsInfoComparer treats all three as a case-insensitive composite key.
 */
namespace XmlForDB
{
    public class ParamDetailsInfo
    {
        private string nodeDetailsRID;

        public string NodeDetailsRID
        {
            get { return nodeDetailsRID; }
            set { nodeDetailsRID = value; }
        }
        private string paramRID;

        public string ParamRID
        {
            get { return paramRID; }
            set { paramRID = value; }
        }
        private string paramAttributesRID;

        public string ParamAttributesRID
        {
            get { return paramAttributesRID; }
            set { paramAttributesRID = value; }
        }
    }
}
