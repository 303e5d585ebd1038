/*
 * Offers test steps that build strings: one wraps a formatted current timestamp in a prefix and a
 * postfix, and one joins two strings with a separator. Each reports success as a bool and returns
 * its text through an out parameter. The timestamp step logs failures through the debug log.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.QSPRWCNUtility
{
    class StringManipulation
    {

        [QTMTest()]
        [QTMParameter(ArgumentName = "prefix", Description = "Prefix string - before timestamp")]
        [QTMParameter(ArgumentName = "postfix", Description = "Postfix string - after timestamp")]
        [QTMParameter(ArgumentName = "output", Description = "Timestamped output string")]
        public bool AppendTimeStamp(
            string prefix, 
            string postfix, 
            out string output)
        {
            output = "";
            bool ret;
            try
            {
                // The timestamp is local time, zero-padded month-day-year, an underscore, then
                // 24-hour hour-minute-second; a null prefix or postfix counts as empty.
                output = prefix + DateTime.Now.ToString("MM-dd-yyyy_HH-mm-ss")+ postfix;
                ret = true;
            }
            catch (Exception e)
            {
                LogError(e.Message);
                ret = false;
            }
            return ret;
        }


        #region Private Methods

        /// <summary>
        /// Log errors
        /// </summary>
        /// <param name="msg">Error message</param>
        private void LogError(string msg)
        {
            // Writes the message under the "Error" category of the debug log.
            DebugMessage.Write("Error",msg);
        }
        #endregion Private Methods

        #region StringOperations

        [QTMTest(Description = "Combines two strings and returns the concatenation of string1, separator, and string2.")]
        [QTMParameter(ArgumentName = "String1", Description = "Enter first string value.", NumberOfElements = 1, DefaultValue = "string1")]
        [QTMParameter(ArgumentName = "String2", Description = "Enter second string value.", NumberOfElements = 1, DefaultValue = "string2")]
        [QTMParameter(ArgumentName = "StringSeparator", Description = "Enter a separator to separate two strings.", NumberOfElements = 1, DefaultValue = "_")]
        [QTMParameter(ArgumentName = "emptySpaceSeparator", Description = "Add 2 strings with empty single place", NumberOfElements = 1, DefaultValue = "False")]
        public bool CombineStrings(
            string String1,
            string String2,
            string StringSeparator,
            out string ResultString,
            bool emptySpaceSeparator)
        {
            ResultString = "";
            try
            {
                // When emptySpaceSeparator is true, a single space is used and StringSeparator is
                // ignored.
                if (emptySpaceSeparator)
                {
                    ResultString = String1 + " " + String2;
                }
                else
                {
                    // For "string1", "string2" and "_" this gives "string1_string2".
                    ResultString = String1 + StringSeparator + String2;
                }
                 
            }
            catch (Exception ex)
            {
                // On failure the output carries the exception message instead of a joined result.
                ResultString = ex.Message;
                return false;
            }
            return true;
        }
        #endregion StringOperations

    }
}
