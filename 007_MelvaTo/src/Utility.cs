/*
 * Static helpers shared across the program. They convert between string lists and delimited text,
 * check whether the connected results database has the Lot column, check that a DataSet holds
 * rows, classify column types as numeric, unescape a few XML entities, and build a timestamp for
 * file names. Each method works only from its arguments, except IsQmtDatabase, which also uses the
 * shared DataAccessManager.DataAccessor. Several methods catch every exception and return a
 * default instead, so callers get an empty list, false or the input string rather than an error.
 */
namespace MelvaTo
{
    using System;
    using System.Data;
    using Excel = Microsoft.Office.Interop.Excel;
    using System.Collections.Generic;
    using System.Text;
    using System.Collections.Specialized;
    using RALNOZA.QDM.Libraries.DBAccessLibrary;


    public class Utility
    {

        public static string GetListAsDelimitedString(List<string> sourceList, string valueDelimiter)
        {
            StringBuilder delimitedList = new StringBuilder();

            // Each item is written followed by the delimiter, and the final delimiter is then
            // trimmed off: for ["a","b"] and "," the builder holds "a,b," and becomes "a,b". An
            // empty delimiter skips the loop and returns an empty string.
            if (valueDelimiter.Length > 0)
            {
                foreach (string str in sourceList)
                {
                    delimitedList.Append(str);
                    delimitedList.Append(valueDelimiter);
                }

                // The length check covers an empty list. A list holding only empty strings still
                // trims correctly: [""] gives "," and then "".
                if (delimitedList.Length > 0)
                {
                    delimitedList.Remove(delimitedList.Length - valueDelimiter.Length, valueDelimiter.Length);
                }
            }
            return delimitedList.ToString();
        }

        public static string GetArrayAsDelimitedString(string[] sourceList, string valueDelimiter)
        {
            StringBuilder delimitedList = new StringBuilder();

            // Same build-then-trim steps as GetListAsDelimitedString, applied to an array.
            if (valueDelimiter.Length > 0)
            {
                foreach (string str in sourceList)
                {
                    delimitedList.Append(str);
                    delimitedList.Append(valueDelimiter);
                }

                if (delimitedList.Length > 0)
                {
                    delimitedList.Remove(delimitedList.Length - valueDelimiter.Length, valueDelimiter.Length);
                }
            }
            return delimitedList.ToString();
        }

        public static List<string> GetListFromDelimitedText(string delimitedText, string valueDelimiter, out string errorMessage)
        {
            errorMessage = "";
            List<string> sourceList = new List<string>();

            try
            {
                // A null text or delimiter throws on .Length inside the try, which gives an empty
                // list plus an errorMessage. An empty text or delimiter simply returns the empty
                // list.
                if (valueDelimiter.Length > 0 && delimitedText.Length > 0)
                {
                    string[] stringSeparators = new string[] { valueDelimiter };

                    // RemoveEmptyEntries drops blanks from doubled or trailing delimiters, so
                    // "a||||b||" split on "||" gives ["a","b"]. Entries are not trimmed, so "a ||
                    // b" keeps its spaces.
                    string[] fieldList = delimitedText.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string str in fieldList)
                    {
                        sourceList.Add(str);
                    }
                }    
            }
            catch (Exception ex)
            {
                errorMessage = "Error creating the column list - " + ex.Message;
            }
     
            return sourceList;
        }

        public static bool IsQmtDatabase(string storedProcedureName)
        {
            bool isQmtDatabase = false;
            try
            {
                // The stored procedure runs only when a server name and a database name are set;
                // otherwise the result stays false.
                if (DataAccessManager.DataAccessor.ServerName != null && DataAccessManager.DataAccessor.ServerName.Length > 0 && DataAccessManager.DataAccessor.DatabaseName.Length > 0)
                {
                    DataSet dataSet = DataAccessManager.DataAccessor.RunStoredProcedure(storedProcedureName);
                    isQmtDatabase = false;
                    // The database counts as this kind only when the first returned table has a
                    // Lot column. Any exception from the connection or the procedure is swallowed
                    // and reported as false.
                    if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Columns.Contains(DataBaseSchema.LOT))
                    {
                        isQmtDatabase = true;
                    }
                }
            }
            catch { }
            return isQmtDatabase;
        }

        /// <summary>
        /// Checks if the passed in data set is valid by checking if it has any columns and atleast one row of data
        /// </summary>
        /// <param name="dataSetResult"></param>
        /// <returns></returns>
        public static bool IsDataSetValid(ref DataSet dataSetResult)
        {
            // check if the data set is valid
            if (dataSetResult != null)
            {
                // A set with tables passes when its first table has at least one row; only table 0
                // is examined. On failure the caller's variable is set to null through the ref, so
                // after a false return it can no longer be used.
                if (dataSetResult.Tables.Count > 0)
                {
                    if (dataSetResult.Tables[0].Rows.Count == 0)
                    {
                        dataSetResult = null;
                        return false;
                    }
                }
                else
                {
                    dataSetResult = null;
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check if the type is a numeric type base on system.*
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsTypeNumeric(Type type)
        {
            bool isTypeNumeric = false;

            if (type != null)
            {
                // Exact type match against the eleven built-in numeric types. Char, Boolean and
                // nullable wrappers such as int? do not count.
                if (type == Type.GetType("System.Byte") || type == Type.GetType("System.SByte")
                    || type == Type.GetType("System.Int16") || type == Type.GetType("System.Int32")
                    || type == Type.GetType("System.Int64") || type == Type.GetType("System.UInt16")
                    || type == Type.GetType("System.UInt32") || type == Type.GetType("System.UInt64")
                    || type == Type.GetType("System.Single") || type == Type.GetType("System.Double")
                    || type == Type.GetType("System.Decimal"))
                {
                    isTypeNumeric = true;
                }
            }
            return isTypeNumeric;
        }

        /// <summary>
        /// return true if the passed in column is of numeric type 
        /// Asssumes that the test result and the limits are stored as VarChar in the database
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static bool IsNumericColumn(DataColumn col)
        {
            bool isNumeric = true;

            // A null column is reported as numeric, because the flag starts true and is replaced
            // only when a column is given.
            if (col != null)
            {
                isNumeric = IsTypeNumeric(col.DataType);
            }
            return isNumeric;
        }

        public static string GetProperXML(string xmlString)
        {
            try
            {
                // Null, empty or whitespace-only input is returned unchanged.
                if (xmlString != null && xmlString.Trim() != "")
                {
                    // Replacing &amp; first means "&amp;lt;" turns into "<", so text that was
                    // escaped twice gets unescaped twice. Other entities such as &quot; are left
                    // as they are.
                    xmlString = xmlString.Replace("&amp;", "&");
                    xmlString = xmlString.Replace("&lt;", "<");
                    xmlString = xmlString.Replace("&gt;", ">");
                }
            }
            catch
            {

            }
            return xmlString;
        }
        /// <summary>
        /// List the values in the collection separated by commas
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static string GetCommaDelimitedValues(StringCollection collection)
        {
            StringBuilder sb = new StringBuilder();
            // isFirst puts ", " between values but not before the first, so ["a","b"] gives "a,
            // b". A null or empty collection gives "".
            bool isFirst    = true;

            if (collection != null)
            {
                foreach (string str in collection)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        sb.Append(", ");
                    }
                    sb.Append(str);
                }
            }
            return sb.ToString();
        }

        public static string AppendDateTimeToFileName()
        {
            // Returns only the stamp, not a file name: day, month, four-digit year, an underscore,
            // then 24-hour hour, minute and second, each zero-padded. So 9:05:03 in the morning
            // ends in "_090503".
            StringBuilder timeStamp = new StringBuilder();

            try
            {
                // append the current date time to the name of the file to avoid overwriting.

                timeStamp.Append(System.DateTime.Now.Day.ToString("00"));
                timeStamp.Append(System.DateTime.Now.Month.ToString("00"));
                timeStamp.Append(System.DateTime.Now.Year.ToString("0000"));

                timeStamp.Append("_");
                timeStamp.Append(System.DateTime.Now.Hour.ToString("00"));
                timeStamp.Append(System.DateTime.Now.Minute.ToString("00"));
                timeStamp.Append(System.DateTime.Now.Second.ToString("00"));
            }
            catch { }

            return timeStamp.ToString();
        }
    }
}
