using System;
using System.Linq;
using System.Data.OleDb;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;

namespace RALNOZA.QTMToolKit
{
    /// <summary>
    /// Tool containing test to manipulate string.
    /// </summary>
    [QTMTestClass]
    class StringManipulation
    {
        /// <summary>
        /// Compares two strings and returns 0 if it's the same, -1 if less than and 1 if it's greater than.
        /// </summary>
        /// <param name="String1"></param>
        /// <param name="String2"></param>
        /// <param name="IgnoreCase">Yes to indicate a case-insenstive comparision.</param>
        /// <param name="ErrorMessage"></param>
        /// <param name="intResult">returns 0 if it's the same, -1 if less than and 1 if it's greater than.</param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter first string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "IgnoreCase", DefaultValue = "Yes", Description = "Yes to indicate a case-insenstive comparision.", NumberOfElements = 1, DisplayHint=DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "String2", DefaultValue = "string2", Description = "Enter second string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "intResult", DefaultValue = "0", Description = "returns 0 if it's the same, -1 if less than and 1 if it's greater than.", NumberOfElements = 1)]
        [QTMTest(Description = "Compares two strings and returns 0 if it's the same, -1 if less than and 1 if it's greater than.", CanAddToTestPlan = true)]
        public bool CompareStrings( string String1, string String2, bool IgnoreCase, out string ErrorMessage, out int intResult)
        {
            // Every step reports failure through the bool result and ErrorMessage rather than by
            // throwing.
            ErrorMessage = "";
            try
            {
                // Both strings are trimmed, so surrounding spaces never affect the result.
                // string.Compare may return any negative or positive value, so only the sign is
                // meaningful. A null argument throws, which is reported as false with intResult
                // -1.
                intResult = string.Compare(String1.Trim(), String2.Trim(), IgnoreCase);                
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                intResult = -1;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Combines two strings and returns the concatenation of string1, separator, and string2.
        /// </summary>
        /// <param name="String1"></param>
        /// <param name="String2"></param>
        /// <param name="StringSeparator"></param>
        /// <param name="ResultString">the concatenation of string1, separator, and string2.</param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter first string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "String2", DefaultValue = "string2", Description = "Enter second string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "StringSeparator", DefaultValue = "_", Description = "Enter a separator to separate two strings.", NumberOfElements = 1)]      
        [QTMTest(Description = "Combines two strings and returns the concatenation of string1, separator, and string2.", CanAddToTestPlan = true)]
        public bool CombineStrings(string String1, string String2, string StringSeparator, out string ResultString)
        {
            ResultString = "";
            try
            {
                // C# concatenation treats null as empty, so for example a null separator gives
                // "string1string2".
                ResultString = String1+StringSeparator+String2;
            }
            catch (Exception ex)
            {
                ResultString = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 if string1 ends with string2, returns -1 otherwise.
        /// </summary>
        /// <param name="String1"></param>
        /// <param name="String2"></param>
        /// <param name="IgnoreCase">Yes to indicate a case-insenstive comparision.</param>
        /// <param name="ErrorMessage"></param>
        /// <param name="intResult">returns 0 if string1 ends with string2, returns -1 otherwise.</param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter first string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "String2", DefaultValue = "string2", Description = "Enter second string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "IgnoreCase", DefaultValue = "Yes", Description = "Yes to indicate a case-insenstive comparision.", NumberOfElements = 1, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "intResult", DefaultValue = "0", Description = "returns 0 if string1 ends with string2, returns -1 otherwise.", NumberOfElements = 1)]
        [QTMTest(Description = "Returns 0 if string1 ends with string2, returns -1 otherwise.", CanAddToTestPlan = true)]
        public bool EndWithString(string String1, string String2, bool IgnoreCase, string StringSeparator, out string ErrorMessage, out int intResult)
        {
            ErrorMessage = "";
            try
            {
                // Uses the current culture and does not trim, unlike CompareStrings and
                // ContainString. An empty String2 always matches.
                if (String1.EndsWith(String2, IgnoreCase, null))
                    intResult = 0;
                else
                    intResult = -1;                
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                intResult = -1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 if string1 starts with string2, returns -1 otherwise.
        /// </summary>
        /// <param name="String1"></param>
        /// <param name="String2"></param>
        /// <param name="IgnoreCase">Yes to indicate a case-insenstive comparision.</param>
        /// <param name="ErrorMessage"></param>
        /// <param name="intResult">0 if string1 starts with string2, returns -1 otherwise.</param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter first string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "String2", DefaultValue = "string2", Description = "Enter second string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "IgnoreCase", DefaultValue = "Yes", Description = "Yes to indicate a case-insenstive comparision.", NumberOfElements = 1, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "intResult", DefaultValue = "0", Description = "0 if string1 starts with string2, returns -1 otherwise.", NumberOfElements = 1)]
        [QTMTest(Description = "Returns 0 if string1 starts with string2, returns -1 otherwise.", CanAddToTestPlan = true)]
        public bool StartWithString(string String1, string String2, bool IgnoreCase, out string ErrorMessage, out int intResult)
        {
            ErrorMessage = "";
            try
            {
                // Same rules as EndWithString: the current culture is used and nothing is trimmed.
                if (String1.StartsWith(String2, IgnoreCase, null))
                    intResult = 0;
                else
                    intResult = -1;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                intResult = -1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 if string1 contains string2, returns -1 otherwise.
        /// </summary>
        /// <param name="String1"></param>
        /// <param name="String2"></param>
        /// <param name="IgnoreCase">Yes to indicate a case-insenstive comparision.</param>
        /// <param name="ErrorMessage"></param>
        /// <param name="intResult">returns 0 if string1 contains string2, returns -1 otherwise.</param>
        /// <returns></returns>
        [QTMTest(Description = "Returns 0 if string1 contains string2, returns -1 otherwise.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "intResult", DefaultValue = "0", Description = "returns 0 if string1 contains string2, returns -1 otherwise.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "IgnoreCase", DefaultValue = "Yes", Description = "Yes to indicate a case-insenstive comparision.", NumberOfElements = 1, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter first string value.", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "String2", DefaultValue = "string2", Description = "Enter second string value.", NumberOfElements = 1)]
        public bool ContainString(string String1, string String2, bool IgnoreCase, out string ErrorMessage, out int intResult)
        {
            ErrorMessage = "";
            try
            {
                // Both strings are trimmed and upper-cased with the current culture before an
                // ordinal search. An empty or all-space String2 always matches.
                if (IgnoreCase && (String1.ToUpper().Trim().Contains(String2.ToUpper().Trim())))
                {
                    intResult = 0;
                }
                else
                {
                    if ((!IgnoreCase) && (String1.Trim().Contains(String2.Trim())))
                        intResult = 0;
                    else
                        intResult = -1;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                intResult = -1;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Add Date to string.
        /// </summary>
        /// <param name="String1"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "String1", DefaultValue = "string1", Description = "Enter string value.", NumberOfElements = 1)]
        [QTMTest(Description = "Add Date to string.", CanAddToTestPlan = true)]
        public string AddDateToString(string String1)
        {
            // Month, day and year are not zero-padded, so month 3 and day 7 give "_3_7_" followed
            // by the year. DateTime.Now is read three times, so a call made across midnight can
            // mix two days.
            return String1 + '_' + DateTime.Now.Month + '_' + DateTime.Now.Day + '_' + DateTime.Now.Year;
        }



    }
}
