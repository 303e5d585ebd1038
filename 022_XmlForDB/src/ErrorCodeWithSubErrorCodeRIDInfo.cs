/*
 * Holds a main error code paired with a sub-error-code combined-options RID, both as plain
 * strings. ErrorCodeInfoComparer matches two instances on both values, ignoring case.
 */
namespace XmlForDB
{
    public class ErrorCodeWithSubErrorCodeRIDInfo
    {

        private string mainErrorCode;

        public string MainErrorCode
        {
            get { return mainErrorCode; }
            set { mainErrorCode = value; }
        }
        private string subErrorCodeCombinedOptionsRID;

        public string SubErrorCodeCombinedOptionsRID
        {
            get { return subErrorCodeCombinedOptionsRID; }
            set { subErrorCodeCombinedOptionsRID = value; }
        }
    }
}
