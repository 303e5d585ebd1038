/*
 * Pairs an ErrorCodeOptiosnRID with a SubErrorCodeOptionsRID, both strings, which
 * SubErrorCodeDetailsRIDInfoComparer matches together, ignoring case.
 */
namespace XmlForDB
{
    public class SubErrorCodeDetailsRIDInfo
    {

        private string errorCodeOptiosnRID;

        public string ErrorCodeOptiosnRID
        {
            get { return errorCodeOptiosnRID; }
            set { errorCodeOptiosnRID = value; }
        }
        private string subErrorCodeOptionsRID;

        public string SubErrorCodeOptionsRID
        {
            get { return subErrorCodeOptionsRID; }
            set { subErrorCodeOptionsRID = value; }
        }
    }
}
