/*
 * Parses one comma-separated QMSL text line into a log code and a message and stamps it with the
 * local receive time. The first field is discarded. A line with fewer than three fields leaves all
 * values empty, which IsValidQMSLMessage reports as invalid.
 */
using System;

namespace RALNOZA.QRCT.UI
{
    public class QMSLMessage
    {
        private string m_timeStamp = string.Empty;
        private string m_logCode = string.Empty;
        private string m_message = string.Empty;

        public string TimeStamp
        {
            get { return m_timeStamp; }
        }

        public string LogCode
        {
            get { return m_logCode; }
        }

        public string Message
        {
            get { return m_message; }
        }

        public QMSLMessage(string qmslMessage)
        {
            // For example, "x,AB,hi, there" gives code "AB" and message "hi, there", because the
            // limit of 3 keeps later commas.
            string[] messageTokens = qmslMessage.Split(new char[] { ',' }, 3);

            if (messageTokens.Length == 3)
            {
                // Minutes, seconds and milliseconds of the current time, such as "07:42:015"; the
                // hour is not included.
                m_timeStamp = DateTime.Now.ToString("mm:ss:fff");
                m_logCode = messageTokens[1];
                m_message = messageTokens[2];
            }
        }

        public override string ToString()
        {
            return m_timeStamp + ", " + m_logCode + ", " + m_message;
        }

        public bool IsValidQMSLMessage()
        {
            bool isValidMessage = false;

            // False when any field is empty, including a line with an empty code or text such as
            // "x,,text".
            if (!string.IsNullOrEmpty(m_timeStamp) && !string.IsNullOrEmpty(m_logCode) && !string.IsNullOrEmpty(m_message))
            {
                isValidMessage = true;
            }

            return isValidMessage;
        }
    }
}
