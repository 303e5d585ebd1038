/*
 * Builds a "file:method:line:" tag for the code that calls GetCurrentMethodDetails, for use in log
 * text.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    public class DebugUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethodDetails()
        {
            string details = "";

            try
            {
                StackTrace st = new StackTrace(true);
                StackFrame sf = st.GetFrame(1);
                string method = sf.GetMethod().Name;
                int line = sf.GetFileLineNumber();
                string file = sf.GetFileName();
                if (file != null)
                {
                    string[] fields = TextParsing.SplitStringIntoFields(file, '\\', StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length >= 1)
                    {
                        details = fields[fields.Length - 1] + ":" + method + ":" + line + ":";
                    }
                }
                if (details.Equals(""))
                {
                    details = method + ":" + line + ":";
                }
            }
            catch (Exception ex)
            {
                Logger.EnqueueBannerMsg(LogMessageType.Verbose, "Exception in GetCurrentMethodDetails():" + ex.StackTrace);
            }

            return details;
        }
    }
}
