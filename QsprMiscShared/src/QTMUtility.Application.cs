// Written for the build: the QTMUtility members the QTM application calls (its thread-issue log,
// its event log lines, enumerated-constraint and loop-name checks); no part holds them.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace QsprMiscShared.Utilities
{
    public static partial class QTMUtility
    {
        /// <summary>The kind of issue a line of the application's issue log is about.</summary>
        public enum IssueType
        {
            ThreadIssue,
        }

        /// <summary>The application's log folder, under the user's temporary folder.</summary>
        public static string LogFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "QSPR"); }
        }

        /// <summary>Appends a time-stamped line to the log of the given kind of issue.</summary>
        public static void WriteLogMsg(string message, IssueType issueType)
        {
            AppendLine(issueType + ".log", message);
        }

        /// <summary>Appends a time-stamped line, with the event it belongs to, to the event log.</summary>
        public static void WriteToEventLog(string eventName, string message)
        {
            AppendLine("EventLog.log", eventName + ": " + message);
        }

        private static void AppendLine(string fileName, string message)
        {
            lock (typeof(QTMUtility))
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, fileName),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }

        /// <summary>
        /// True when every entry of an enumerated parameter's constraints ("Off=0;On=1" or
        /// "0 Off;1 On") holds both a name and its number, so that a list can show both.
        /// </summary>
        public static bool IsAllConstraintsHaveTwoParts(string constraints)
        {
            string[] entries = constraints.Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (entries.Length == 0) return false;
            foreach (string text in entries)
            {
                string entry = text.Trim();
                int number;
                int equals = entry.IndexOf('=');
                int delimiter = entry.IndexOfAny(new[] { ' ', ',', '.', ':' });
                bool twoParts = equals >= 0
                    ? int.TryParse(entry.Substring(equals + 1).Trim(), out number) && equals > 0
                    : delimiter > 0 && int.TryParse(entry.Substring(0, delimiter), out number)
                        && entry.Substring(delimiter + 1).Trim().Length > 0;
                if (!twoParts) return false;
            }
            return true;
        }

        /// <summary>
        /// Removes what is neither a letter, a digit, a blank nor '_' from value; true when
        /// something was removed.
        /// </summary>
        public static bool RemoveSpecialCharacter(string value, out string cleanString)
        {
            cleanString = Regex.Replace(value, @"[^\w\s]", string.Empty);
            return cleanString.Length != value.Length;
        }
    }
}
