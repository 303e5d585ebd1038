/*
 * Keeps process-wide static text records of a test run's comments, warnings, last error and crash
 * status, plus two crash counters. Each text record is written to two buffers at once: a main one
 * and a parallel one for an API or nested test case. ClearAllForAPIOrNestedTestCase can empty the
 * parallel buffers alone while the main buffers keep their text. Appends trim input, separate
 * entries with line breaks and, except for crash status, echo non-empty text to Logger as info
 * lines. GetAll and SetAll snapshot and restore the whole state, and TestCommentsWithId adds an id
 * prefix before delegating here.
 */
using System;
using System.Text;

namespace CSTCore.Logging
{
    public static class TestComments
    {
        /// <summary>
        /// Snapshot of every buffer and both counters. GetAll fills it and SetAll writes it back,
        /// so its fields must stay matched with both methods.
        /// </summary>
        public struct AllTestComments
        {
            public string comments;
            public string warnings;
            public string lastError;
            public string crashStatus;
            public int crashCount;
            public int subsystemCrashCount;

            public string commentsForAPIOrNestedTestCase;
            public string warningsForAPIOrNestedTestCase;
            public string lastErrorForAPIOrNestedTestCase;
            public string crashStatusForAPIOrNestedTestCase;
        }

        static StringBuilder sbComments = new StringBuilder(); 
        static StringBuilder sbWarnings = new StringBuilder(); 
        static StringBuilder sbLastError = new StringBuilder(); 
        static StringBuilder sbCrashStatus = new StringBuilder(); 
        static int crashCount = 0;
        static int subsystemCrashCount = 0;

        static StringBuilder sbCommentsForAPIOrNestedTestCase = new StringBuilder(); 
        static StringBuilder sbWarningsForAPIOrNestedTestCase = new StringBuilder(); 
        static StringBuilder sbLastErrorForAPIOrNestedTestCase = new StringBuilder(); 
        static StringBuilder sbCrashStatusForAPIOrNestedTestCase = new StringBuilder(); 

        /// <summary>
        /// Cap used by every getter when trim is true. A 600-character buffer then yields its first
        /// 512 characters, while a buffer of 512 or fewer is returned whole.
        /// </summary>
        const int MAX_LENGTH = 512;



        /// <summary>
        /// Empties the main buffers and zeroes both counters, then empties the parallel buffers.
        /// The counters have no parallel copy, so ClearAllForAPIOrNestedTestCase alone leaves them
        /// and the main text untouched.
        /// </summary>
        public static void ClearAll()
        {
            sbComments.Clear();
            sbWarnings.Clear();
            sbLastError.Clear();
            sbCrashStatus.Clear();
            crashCount = 0;
            subsystemCrashCount = 0;

            ClearAllForAPIOrNestedTestCase();
        }

        public static void ClearAllForAPIOrNestedTestCase()
        {
            sbCommentsForAPIOrNestedTestCase.Clear();
            sbWarningsForAPIOrNestedTestCase.Clear();
            sbLastErrorForAPIOrNestedTestCase.Clear();
            sbCrashStatusForAPIOrNestedTestCase.Clear();
        }

        /// <summary>
        /// The trim flag is passed to each getter, so a snapshot taken with the default may be cut
        /// at MAX_LENGTH. Pass false to keep the full text before restoring it through SetAll.
        /// </summary>
        public static AllTestComments GetAll(bool trim = true)
        {
            return new AllTestComments()
            {
                comments = GetComments(trim),
                warnings = GetWarnings(trim),
                lastError = GetLastError(trim),
                crashStatus = GetCrashStatus(trim),
                crashCount = crashCount,
                subsystemCrashCount = subsystemCrashCount,
                commentsForAPIOrNestedTestCase = GetCommentsForAPIOrNestedTestCase(trim),
                warningsForAPIOrNestedTestCase = GetWarningsForAPIOrNestedTestCase(trim),
                lastErrorForAPIOrNestedTestCase = GetLastErrorForAPIOrNestedTestCase(trim),
                crashStatusForAPIOrNestedTestCase = GetCrashStatusForAPIOrNestedTestCase(trim)
            };
        }

        /// <summary>
        /// ClearAll runs first, so the snapshot replaces the current state rather than adding to
        /// it. A null string field appends nothing and leaves that buffer empty.
        /// </summary>
        public static void SetAll(AllTestComments allTestComments)
        {            
            ClearAll();        
            sbComments.Append(allTestComments.comments);
            sbWarnings.Append(allTestComments.warnings);
            sbLastError.Append(allTestComments.lastError);
            sbCrashStatus.Append(allTestComments.crashStatus);
            crashCount = allTestComments.crashCount;
            subsystemCrashCount = allTestComments.subsystemCrashCount;

            sbCommentsForAPIOrNestedTestCase.Append(allTestComments.commentsForAPIOrNestedTestCase);
            sbWarningsForAPIOrNestedTestCase.Append(allTestComments.warningsForAPIOrNestedTestCase);
            sbLastErrorForAPIOrNestedTestCase.Append(allTestComments.lastErrorForAPIOrNestedTestCase);
            sbCrashStatusForAPIOrNestedTestCase.Append(allTestComments.crashStatusForAPIOrNestedTestCase);
        }

        /// <summary>
        /// The comment must not be null, because Trim is called on it. An empty comment is still
        /// stored, adding only a separator, but it is not logged.
        /// </summary>
        public static void AppendComment(string comment)
        {
            comment = comment.Trim();

            // Each buffer checks its own length, so a buffer emptied by
            // ClearAllForAPIOrNestedTestCase gets no leading line break. Example: main holds "a"
            // and the parallel buffer was cleared; AppendComment("b") leaves main as "a", newline,
            // "b" and the parallel buffer as "b".
            if (sbComments.Length > 0)
            {
                sbComments.AppendLine();
            }
            if (sbCommentsForAPIOrNestedTestCase.Length > 0)
            {
                sbCommentsForAPIOrNestedTestCase.AppendLine();
            }
            sbComments.Append(comment);
            sbCommentsForAPIOrNestedTestCase.Append(comment);

            if (comment.Trim() != "")
            {
                Logger.EnqueueInfoText("COMMENT: " + comment);
            }
        }

        /// <summary>
        /// Over MAX_LENGTH with trim true, this returns the first 512 characters as stored;
        /// otherwise it returns the whole text with outer whitespace removed. Only the two comment
        /// getters strip whitespace; the other getters return the buffer as it is.
        /// </summary>
        public static string GetComments(bool trim = true)
        {
            if (sbComments.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbComments.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbComments.ToString().Trim();
        }

        public static string GetCommentsForAPIOrNestedTestCase(bool trim = true)
        {
            if (sbCommentsForAPIOrNestedTestCase.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbCommentsForAPIOrNestedTestCase.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbCommentsForAPIOrNestedTestCase.ToString().Trim();
        }

        public static void AppendWarning(string warning)
        {
            warning = warning.Trim();

            // Unlike AppendComment, the main buffer's length alone decides the separator for both
            // buffers, so after ClearAllForAPIOrNestedTestCase the parallel warnings start with a
            // line break. AppendLastError and AppendCrashStatus follow this same pattern.
            if (sbWarnings.Length > 0)
            {
                sbWarnings.AppendLine();
                sbWarningsForAPIOrNestedTestCase.AppendLine();
            }
            sbWarnings.Append(warning);
            sbWarningsForAPIOrNestedTestCase.Append(warning);

            if (warning.Trim() != "")
            {
                Logger.EnqueueInfoText("WARNING: " + warning);
            }

        }

        public static string GetWarnings(bool trim = true)
        {
            if (sbWarnings.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbWarnings.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbWarnings.ToString();
        }

        public static string GetWarningsForAPIOrNestedTestCase(bool trim = true)
        {
            if (sbWarningsForAPIOrNestedTestCase.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbWarningsForAPIOrNestedTestCase.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbWarningsForAPIOrNestedTestCase.ToString();
        }

        /// <summary>
        /// Clears both error buffers before appending, so the result replaces any earlier error,
        /// and an empty string leaves both empty. AppendLastError already logs non-empty text with
        /// the same prefix, so a non-empty error reaches the log twice.
        /// </summary>
        public static void SetLastError(string error)
        {
            error = error.Trim();

            sbLastError.Clear();
            sbLastErrorForAPIOrNestedTestCase.Clear();
            AppendLastError(error.Trim());
            
            if (error.Trim() != "")
            {
                Logger.EnqueueInfoText("ERROR: " + error);
            }
        }

        public static void AppendLastError(string error)
        {
            error = error.Trim();
            
            if (sbLastError.Length > 0)
            {
                sbLastError.AppendLine();
                sbLastErrorForAPIOrNestedTestCase.AppendLine();
            }
            sbLastError.Append(error);
            sbLastErrorForAPIOrNestedTestCase.Append(error);

            if (error.Trim() != "")
            {
                Logger.EnqueueInfoText("ERROR: " + error);
            }
        }

        public static string GetLastError(bool trim = true)
        {
            if (sbLastError.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbLastError.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbLastError.ToString();
        }

        public static string GetLastErrorForAPIOrNestedTestCase(bool trim = true)
        {
            if (sbLastErrorForAPIOrNestedTestCase.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbLastErrorForAPIOrNestedTestCase.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbLastErrorForAPIOrNestedTestCase.ToString();
        }


        /// <summary>
        /// Crash status is not logged. Each status is written with AppendLine, so every entry ends
        /// in a line break and each later entry adds a blank line. Example: "x" then "y" gives x,
        /// newline, newline, y, newline. A null status throws at Trim.
        /// </summary>
        public static void AppendCrashStatus(string status)
        {
            if (sbCrashStatus.Length > 0)
            {
                sbCrashStatus.AppendLine();
                sbCrashStatusForAPIOrNestedTestCase.AppendLine();
            }
            sbCrashStatus.AppendLine(status.Trim());
            sbCrashStatusForAPIOrNestedTestCase.AppendLine(status.Trim());
        }

        public static string GetCrashStatus(bool trim = true)
        {
            if (sbCrashStatus.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbCrashStatus.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbCrashStatus.ToString();
        }

        public static string GetCrashStatusForAPIOrNestedTestCase(bool trim = true)
        {
            if (sbCrashStatusForAPIOrNestedTestCase.Length > MAX_LENGTH)
            {
                if (trim == true)
                {
                    return sbCrashStatusForAPIOrNestedTestCase.ToString().Substring(0, MAX_LENGTH);
                }
            }
            return sbCrashStatusForAPIOrNestedTestCase.ToString();
        }

        /// <summary>
        /// Only ClearAll resets these counters, and only SetAll and SetCrashCount replace them;
        /// nothing else here changes them.
        /// </summary>
        public static void IncrementCrashCount()
        {
            ++crashCount;
        }

        public static void SetCrashCount(int crashCount)
        {
            TestComments.crashCount = crashCount;
        }

        public static int GetCrashCount()
        {
            return crashCount;
        }

        public static void IncrementSubsystemCrashCount()
        {
            ++subsystemCrashCount;
        }

        public static int GetSubystemCrashCount()
        {
            return subsystemCrashCount;
        }
    }

    /// <summary>
    /// TestCommentsWithId provides the same interface as TestComments, except each
    /// message is prefixed with the id given to the instance.
    /// </summary>
    public class TestCommentsWithId
    {
        /// <summary>
        /// Prepended to each message
        /// </summary>
        private string header = "";

        /// <summary>
        /// Stores the prefix as the id plus a colon and a space; id "D1" gives "D1: ".
        /// </summary>
        public TestCommentsWithId(string id)
        {
            header = id + ": ";
        }

        /// <summary>
        /// Clears the shared static state of TestComments, which affects every instance and every
        /// direct caller, not just text carrying this header.
        /// </summary>
        public void ClearAll()
        {
            TestComments.ClearAll();
        }

        /// <summary>
        /// Null or blank input returns early, so unlike a direct TestComments call, no empty entry
        /// or separator is stored and no null reaches Trim. Example: id "D1" with "done" stores
        /// "D1: done" and logs "COMMENT: D1: done".
        /// </summary>
        public void AppendComment(string comment)
        {
            if (comment == null || comment.Trim() == "")
            {
                return;
            }
            TestComments.AppendComment(header + comment);
        }

        public void AppendWarning(string warning)
        {
            if (warning == null || warning.Trim() == "")
            {
                return;
            }
            TestComments.AppendWarning(header + warning);
        }

        /// <summary>
        /// Because blank input is skipped, this cannot clear the last error;
        /// TestComments.SetLastError with an empty string does that.
        /// </summary>
        public void SetLastError(string error)
        {
            if (error == null || error.Trim() == "")
            {
                return;
            }
            TestComments.SetLastError(header + error);
        }

        public void AppendLastError(string error)
        {
            if (error == null || error.Trim() == "")
            {
                return;
            }
            TestComments.AppendLastError(header + error);
        }

        public void AppendCrashStatus(string status)
        {
            if (status == null || status.Trim() == "")
            {
                return;
            }
            TestComments.AppendCrashStatus(header + status);
        }
    }
}
