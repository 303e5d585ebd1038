/*
 * Ties a sub-error-code details RID to a session data RID and a start time, all strings.
 * SessionSubErrorCodeComparer treats the three as a case-insensitive key and compares StartTime as
 * plain text.
 */
namespace XmlForDB
{
    public class SessionSubErrorCodeRIDInfo
    {
        private string subErrorCodeDetailsRID;

        public string SubErrorCodeDetailsRID
        {
            get { return subErrorCodeDetailsRID; }
            set { subErrorCodeDetailsRID = value; }
        }
        private string sessionDataRID;

        public string SessionDataRID
        {
            get { return sessionDataRID; }
            set { sessionDataRID = value; }
        }

        private string startTime;

        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
    }
}
