using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using CSTCore.Utils;

namespace CSTCore.Logging
{
    /// <summary>
    /// Holds a log message being sent to the user interface
    /// </summary>
    public class LogMessage : IDeepCopyable<LogMessage>
    {
        public LogMessageType Type;
        public DateTime Timestamp;
        public List<string> Lines = new List<string>();
        public string SpecialLogName;
        public bool DisplayOnly;
        public bool ExcludeFromOtherLogs;
        public string TestCaseLogFilePath = "";
        public bool ExcludeFromSendingUsingRemoteCallback;

        /// <summary>
        /// A custom header which is prepended to the log message
        /// </summary>
        public string Header = "";

        /// <summary>
        /// Leaves Timestamp at its default value and Type at the enum default.
        /// </summary>
        public LogMessage()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The type of log message</param>
        public LogMessage(LogMessageType type)
        {
            Type = type;
            Timestamp = DateTime.Now;
            Lines.Clear();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The type of log message</param>
        /// <param name="text">The text to be logged</param>
        /// <param name="specialLogName">The name of the special log if the type is a special type,
        /// otherwise the parameter is ignored.</param>
        public LogMessage(LogMessageType type, string text, string specialLogName = "")
        {
            Type = type;
            SpecialLogName = specialLogName;
            Timestamp = DateTime.Now;
            Lines.Clear();
            // Blank lines are removed, so a text that is empty or only line breaks gives a message
            // with no lines.
            Lines.AddRange(TextParsing.SplitStringIntoLines(text, StringSplitOptions.RemoveEmptyEntries));
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The type of log message</param>
        /// <param name="ex">The exception to be logged</param>
        /// <param name="specialLogName">The name of the special log if the type is a special type,
        /// otherwise the parameter is ignored.</param>
        public LogMessage(LogMessageType type, Exception ex, string specialLogName = "")
        {
            Type = type;
            SpecialLogName = specialLogName;
            Timestamp = DateTime.Now;
            string methodName;
            string[] stackTraceLines = new string[0];
            // StackTrace is null for an exception that was never thrown. The method is then
            // reported as unknown and no trace is added.
            if (ex.StackTrace == null)
            {
                methodName = "an unknown method.";
            }
            else
            {
                stackTraceLines = TextParsing.SplitStringIntoLines(ex.StackTrace, StringSplitOptions.RemoveEmptyEntries);
                // Strips " at " and takes the first non-empty trace line. Example: "   at A.B()"
                // gives "A.B()".
                methodName = TextParsing.SplitStringIntoLines(ex.StackTrace.Replace(" at ", "  "), StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            }
            // A null ex throws on the first access to ex.StackTrace above.
            string exMessage = ex.Message.Trim();

            Lines.Clear();
            Lines.Add("Caught exception in " + methodName);
            Lines.AddRange(TextParsing.SplitStringIntoLines(exMessage, StringSplitOptions.RemoveEmptyEntries));
            if (stackTraceLines.Length > 0)
            {
                Lines.Add("Stack trace follows");
                Lines.AddRange(stackTraceLines);
            }
            Lines.Add ("Exception type is " + ex.GetType().ToString());            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The type of log message</param>
        /// <param name="stringList">The lines to be logged</param>
        /// <param name="specialLogName">The name of the special log if the type is a special type,
        /// otherwise the parameter is ignored.</param>
        public LogMessage (LogMessageType type, List<string> stringList, string specialLogName = "")
        {
            Type = type;
            SpecialLogName = specialLogName;
            Timestamp = DateTime.Now;
            Lines.Clear();
            foreach (string s in stringList)
            {
                Lines.Add (s);
            }
        }

        public LogMessage(LogMessageType type, string[] stringArray, string specialLogName = "")
        {
            Type = type;
            SpecialLogName = specialLogName;
            Timestamp = DateTime.Now;
            Lines.Clear();
            foreach (string s in stringArray)
            {
                Lines.Add(s);
            }
        }

        public void AppendLine(string text)
        {
            Lines.Add(text);
        }

        public void AppendLines(List<string> lines)
        {
            Lines.AddRange (lines);
        }

        public void AppendLines(string[] lines)
        {
            Lines.AddRange(lines);
        }

        #region IDeepCopyable<LogMessage> Members

        /// <summary>
        /// Returns a deep copy of a LogMessage object
        /// </summary>
        /// <returns>LogMessage</returns>
        public virtual LogMessage DeepCopy()
        {
            // All fields are copied. Strings are immutable, so copying the Lines entries one by
            // one is enough for a deep copy.
            LogMessage logMessage = new LogMessage(this.Type);
            logMessage.Timestamp = Timestamp;
            logMessage.SpecialLogName = SpecialLogName;
            logMessage.DisplayOnly = DisplayOnly;
            logMessage.ExcludeFromOtherLogs = ExcludeFromOtherLogs;
            logMessage.TestCaseLogFilePath = TestCaseLogFilePath;
            logMessage.ExcludeFromSendingUsingRemoteCallback = ExcludeFromSendingUsingRemoteCallback;
            logMessage.Header = Header;

            foreach (string s in Lines)
            {
                logMessage.Lines.Add(s);
            }
            return logMessage;
        }

        #endregion

        /// <summary>
        /// Returns the multi-line string representation of this log message
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each line ends with a line break, including the last one. An empty Lines list gives
            // "".
            StringBuilder sb = new StringBuilder();
            foreach (string s in Lines)
            {
                sb.AppendLine(s);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the timestamp of this log message as a string
        /// </summary>
        /// <returns></returns>
        public string GetTimestampString()
        {
            // Example: "03/07/24 14:05:09.042". Uses the current culture's date separator.
            return string.Format("{0}.{1}", Timestamp.ToString("MM/dd/yy HH:mm:ss"), Timestamp.Millisecond.ToString("000"));
        }
    }
}
