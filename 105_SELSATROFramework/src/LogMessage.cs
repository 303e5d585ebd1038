using System;
using System.Collections.Generic;
using System.Text;

namespace SELSATRO.Framework {
    /// <summary>
    /// A log message event
    /// </summary>
    public class LogMessage : IDeepCopyable<LogMessage> {
        public LogMessageType Type;
        public DateTime Timestamp;
        public List<string> Lines = new List<string>();
        public List<string> ConciseLines;

        /// <summary>
        /// IDeepCopyable implementation!
        /// Return a copy of this object.
        /// </summary>
        virtual public LogMessage DeepCopy() {
            // This constructor sets Timestamp to the current time, so it is overwritten with the
            // source's time on the next line.
            LogMessage logMessageCopy = new LogMessage(Type);
            logMessageCopy.Timestamp = Timestamp;
            // Copies the strings into a new list, so appending to the copy does not change the
            // source. The strings themselves are immutable and can be shared.
            foreach (string s in Lines) {
                logMessageCopy.Lines.Add(s);
            }
            logMessageCopy.TechnologyName = TechnologyName;
            logMessageCopy.DutName = DutName;
            logMessageCopy.ConciseLines = ReferenceEquals(ConciseLines, Lines) ? logMessageCopy.Lines
                    : (ConciseLines == null ? null : new List<string>(ConciseLines));
            return logMessageCopy;
        }
        
        // The technology name of the technology object the query is made on
        public string TechnologyName;

        // The DUT name of the technology object the query is made on
        public string DutName;

        /// <summary>
        /// Empty LogMessage constructor
        /// </summary>
        /// <param name="type">The type of LogMessage</param>
        public LogMessage(LogMessageType type) {
            Type = type;
            Timestamp = DateTime.Now;
            Lines.Clear();
            // ConciseLines is the same list as Lines, so lines appended later also appear in
            // ConciseLines until ConciseLines is reassigned.
            ConciseLines = Lines;
        }

        /// <summary>
        /// LogMessage constructor with specified message contents
        /// </summary>
        /// <param name="type">The type of LogMessage</param>
        /// <param name="text">The message text of the LogMessage</param>
        public LogMessage(LogMessageType type, string text) {
            Type = type;
            Timestamp = DateTime.Now;
            Lines.Clear();
            Lines.Add(text);
            ConciseLines = Lines;
        }

        /// <summary>
        /// LogMessage constructor with specified exception contents
        /// </summary>
        /// <param name="type">The type of LogMessage</param>
        /// <param name="ex">The Exception object on which the LogMessage text
        ///     will be based</param>
        public LogMessage(LogMessageType type, Exception ex) {
            Type = type;
            Timestamp = DateTime.Now;
            string stackLine;
            // StackTrace is null for an exception that was created but never thrown.
            if (ex.StackTrace == null)
                stackLine = "an unknown method.";
            else {
                string[] stackTrace = ex.StackTrace.Replace(" at ",
                        "  ").Split(new Char[] {'\r', '\n'}, 
                StringSplitOptions.RemoveEmptyEntries);
                
                stackLine = stackTrace[0].Trim();
            }
            string message = ex.Message.Trim();
            
            Lines.Clear();
            Lines.Add(string.Format("Caught exception in {0}", stackLine));
            // Empty entries are kept, so the message "a\r\nb" adds the three lines "a", "" and
            // "b".
            Lines.AddRange(message.Split(new Char[] {'\r', '\n'}));
            if (ex.StackTrace != null)
                Lines.Add(string.Format("Full stack trace: {0}", ex));
            ConciseLines = Lines;
        }

        /// <summary>
        /// LogMessage constructor with specified message contents
        /// </summary>
        /// <param name="type">The type of LogMessage</param>
        /// <param name="stringList">The message text of the LogMessage</param>
        public LogMessage(LogMessageType type, List<string> stringList) {
            Type = type;
            Timestamp = DateTime.Now;
            Lines.Clear();
            // Copies the items; the caller's list is not kept and may be changed afterwards.
            foreach (string s in stringList) {
                Lines.Add(s);
            }
            ConciseLines = Lines;
        }

        /// <summary>
        /// LogMessage constructor with specified message contents
        /// </summary>
        /// <param name="type">The type of LogMessage</param>
        /// <param name="stringArray">The message text of the LogMessage</param>
        public LogMessage(LogMessageType type, string[] stringArray) {
            Type = type;
            Timestamp = DateTime.Now;
            Lines.Clear();
            foreach (string s in stringArray) {
                Lines.Add(s);
            }
            ConciseLines = Lines;
        }
        
        /// <summary>
        /// Appends a line of text to the LogMessage's message text.
        /// </summary>
        /// <param name="text">The line to append</param>
        public void AppendLine(string text) {
            Lines.Add(text);
        }

        /// <summary>
        /// Appends lines of text to the LogMessage's message text
        /// </summary>
        /// <param name="lines">The lines to append</param>
        public void AppendLines(List<string> lines) {
            Lines.AddRange(lines);
        }

        /// <summary>
        /// Appends lines of text to the LogMessage's message text.
        /// </summary>
        /// <param name="lines">The lines to append</param>
        public void AppendLines(string[] lines) {
            Lines.AddRange(lines);
        }

        /// <summary>
        /// Every line, the last one included, ends with a newline. A message with no lines gives an
        /// empty string.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            
            foreach (string line in Lines)
                stringBuilder.AppendLine(line);
            
            return stringBuilder.ToString();
        }
    }
}
