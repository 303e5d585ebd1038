#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Collections.ObjectModel;
using System.Collections;

#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Provides Extensions for use in DM
    /// </summary>
    public static class Extensions
    {
        #region List, SortedSet and Collection extensions

        /// <summary>
        /// Performs an action for each element of the enumerable
        /// </summary>
        /// <typeparam name="T">Type of the elements</typeparam>
        /// <param name="enumerable">elements to iterate</param>
        /// <param name="action">action to perform on each element</param>
        public static void ForEach<T> (this IEnumerable<T> enumerable, Action<T> action)
        {
            // A null enumerable is treated as empty, so nothing happens and no exception is
            // thrown.
            if (enumerable != null)
            {
                foreach (T item in enumerable)
                {
                    // A null action is checked per item, so the sequence is still enumerated even
                    // though nothing is done with it.
                    if (action != null)
                    {
                        action(item);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all elements in an observableCollection matching the given predicate
        /// can be done using for and remove but here we iterarte only once
        /// </summary>
        /// <typeparam name="T">Type of the ObservableCollection</typeparam>
        /// <param name="observableCollection">the ObservableCollection to remove items from</param>
        /// <param name="match">The predicate to match ex w=>w==a, elements for which it holds are removed</param>
        public static void RemoveAll<T>(this ObservableCollection<T> observableCollection, Predicate<T> match)
        {
            // Matches are collected from a snapshot list first, because removing from the
            // collection while enumerating it would throw.
            var toRemoveItems = observableCollection.ToList().FindAll(match);
            // Remove drops only the first equal item, so duplicates matched by the predicate are
            // each removed once per occurrence in the snapshot.
            toRemoveItems.ForEach(matchItem => observableCollection.Remove(matchItem));
        }

        /// <summary>
        /// Add a range collection to a sorted Set
        /// </summary>
        /// <typeparam name="T">Type of the elements</typeparam>
        /// <param name="sortedSet">set to add to</param>
        /// <param name="collection">elements to add</param>
        public static void AddRange<T> (this SortedSet<T> sortedSet, IEnumerable<T> collection)
        {
            // Duplicates are ignored by SortedSet.Add, and a null collection adds nothing because
            // of the null check in ForEach.
            collection.ForEach(col => sortedSet.Add(col));
        }

        /// <summary>
        /// Add items that are not already present in the list
        /// </summary>
        /// <typeparam name="T"> Generic type </typeparam>
        /// <param name="rangeSet"> Generic List </param>
        /// <param name="newItems"> Other Generic List </param>
        public static void AddRangeDistinct<T>(this IList<T> rangeSet, IList<T> newItems)
        {
            foreach (var newItem in newItems)
            {
                // Contains is a linear scan, so adding n items to a list of m costs about n times
                // m comparisons.
                if (!rangeSet.Contains(newItem))
                    rangeSet.Add(newItem);
            }
        }
        #endregion Collection extensions

        #region Number extensions

        /// <summary>
        /// Convert double to given base
        /// </summary>
        /// <param name="doubleVal">value in decimal</param>
        /// <param name="baseIndicator">Base to convert</param>
        /// <returns>the value in the given base, empty if the base is not a number</returns>
        public static string ToBaseX(this double doubleVal, string baseIndicator)
        {
            // Convert.ToInt32 rounds to the nearest even integer on ties, so 2.5 becomes 2 and 3.5
            // becomes 4; values outside the Int32 range throw OverflowException.
            var intVal = Convert.ToInt32(doubleVal);
            var strVal = string.Empty;
            int baseInt;
            // Convert.ToString only accepts bases 2, 8, 10 and 16; any other parsed number throws
            // ArgumentException rather than returning empty.
            if (int.TryParse(baseIndicator, out baseInt))
            {
                // Example: 255.0 with "16" gives "0xff", which the upper-casing below turns into
                // "0XFF".
                if (baseInt == 16)
                    strVal = "0x" + Convert.ToString(intVal, baseInt);
                else
                    strVal = Convert.ToString(intVal, baseInt);

                // Negative numbers in bases other than 10 come out in two's complement form, for
                // example -1 in base 16 is "0XFFFFFFFF".
                strVal = strVal.ToUpper();
            }

            return strVal;
        }

        #endregion Number extensions

        #region Dictionary Extensions

        /// <summary>
        /// Used to merge two dictionaries
        /// </summary>
        /// <typeparam name="TKey">Type of the keys</typeparam>
        /// <typeparam name="TValue">Type of the values</typeparam>
        /// <param name="parentDict">dictionary to merge into</param>
        /// <param name="toMergeDict">dictionary to merge from</param>
        public static void Merge<TKey, TValue>(this IDictionary<TKey, TValue> parentDict, IDictionary<TKey, TValue> toMergeDict)
        {
            if (toMergeDict != null)
            {
                // Assigning a new dictionary here only changes the local parameter, so the caller
                // never sees it and the merged values are lost when parentDict is null.
                if (parentDict == null)
                {
                    parentDict = new Dictionary<TKey, TValue>();
                }

                // iterate only over toMergeDict and add a copy if the key doesn't exist in parentDict
                foreach (var keyValue in toMergeDict)
                {
                    // Existing keys in parentDict win; values from toMergeDict never overwrite
                    // them.
                    if (!parentDict.ContainsKey(keyValue.Key))
                        parentDict.Add(keyValue.Key, keyValue.Value);
                }
            }
        }

        #endregion Dictionary Extensions

        #region DataTable Extensions

        /// <summary>
        /// Convert datatable to jagged array
        /// </summary>
        /// <param name="tbl">data table object</param>
        /// <returns>jagged array</returns>
        public static object[][] To2dArray(this DataTable tbl)
        {
            object[][] data = null;
            if (tbl != null)
            {
                var columns = tbl.Columns.Count;
                var rows = tbl.Rows.Count;
                // One extra row is allocated because row 0 holds the column names and data rows
                // start at index 1.
                data = new object[rows + 1][];

                //initialize header row in first dimension
                data[0] = new object[columns];
                for (int i = 0; i < columns; i++)
                    data[0][i] = tbl.Columns[i].ColumnName;

                for (int i = 0; i < rows; i++)
                {
                    // ItemArray returns a new array for each row, so edits to the result do not
                    // reach the DataTable.
                    data[i + 1] = tbl.Rows[i].ItemArray;
                }
            }
            return data;
        }

        /// <summary>
        /// Gets the standard deviation of a column in a datatable
        /// </summary>
        /// <param name="values">values of a column from a datatable</param>
        /// <returns>Standard Deviation for the given column</returns>
        public static double StandardDeviation(this IEnumerable<double> values)
        {
            double ret = 0;
            double difference;
            // Avg rounds the sum to 5 decimals, so the mean used here can differ slightly from the
            // exact mean.
            var average = Avg(values);

            foreach (var value in values)
            {
                var doubleVal = (double)value;
                difference = doubleVal - average;
                ret += difference * difference;
            }

            double stdDev;
            // Dividing by count minus one gives the sample standard deviation; a single value
            // would divide by zero, so it is set to 0 instead.
            if (values.Count() == 1)
                stdDev = 0;
            else
                stdDev = Math.Sqrt(ret / (values.Count() - 1));

            // An empty sequence gives 0 divided by -1 inside Sqrt, which is negative zero, while
            // NaN inputs give NaN; NaN is reported as 0.
            if (double.IsNaN(stdDev))
            {
                stdDev = 0;
            }
            return stdDev; ;
        }

        /// <summary>
        /// returns average of given double collection
        /// </summary>
        /// <param name="values">collection of double valuse</param>
        /// <returns>avearage</returns>
        public static double Avg(this IEnumerable<double> values)
        {
            if (values.Count() > 0)
            {
                double sum = 0;
                values.ForEach(val => sum = sum + val);
                // Only the sum is rounded before dividing, for example values 1, 2 and 2 give 5
                // divided by 3, which is 1.6667 to 4 places.
                return Math.Round(sum, 5) / values.Count();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the median of a sorted enumerable
        /// </summary>
        /// <param name="enumerable">values for which we need to get the median element</param>
        /// <returns>median of the set</returns>
        public static double Median(this IEnumerable<double> enumerable)
        {
            double median = 0;
            var count = enumerable.Count();
            // The input must already be sorted, because the middle element is taken by position
            // and nothing is sorted here.
            if (count > 2)
            {
                // For an even count the two middle positions are middle and middle plus 1; for 4
                // items middle is 1, so items 1 and 2 are averaged.
                var middle = (count - 1) / 2;
                if (count % 2 != 0)
                {
                    median = enumerable.ElementAt(middle);
                }
                else
                {
                    median = (enumerable.ElementAt(middle) + enumerable.ElementAt(middle + 1)) / 2;
                }
            }
            else if (count == 2)
            {
                median = (enumerable.ElementAt(0) + enumerable.ElementAt(1)) / 2;
            }
            else if (count == 1)
            {
                median = enumerable.ElementAt(0);
            }
            else
            {
                // An empty sequence has no median, so NaN is returned instead of 0.
                median = double.NaN;
            }
            return median;
        }


        public static void WriteToCSV(this DataTable tbl, string filePath, bool includeHeaders = true, string delimiter = ",")
        {
            if (tbl == null)
                throw new ArgumentException("Table is null");

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("filepath is null or empty");
            }
            // An empty table writes no file at all, not even the header, and any existing file at
            // the path is left as it was.
            if (tbl.Rows.Count > 0)
            {
                // Passing false for append overwrites any existing file.
                using (var writer = new StreamWriter(filePath, false))
                {
                    // The literal two-character text backslash-t from user input is turned into a
                    // real tab character.
                    delimiter = FormatDelimiter(delimiter);
                    var dw = new DelimiterWriter(writer, delimiter);
                    if (includeHeaders)
                    {
                        var hdr = new List<string>();
                        foreach (DataColumn col in tbl.Columns)
                        {
                            hdr.Add(col.ColumnName);
                        }
                        dw.WriteData<string>(hdr);
                    }
                    tbl.AsEnumerable().ForEach(dataRow => dw.WriteData<object>(dataRow.ItemArray));
                    writer.Close();
                }
            }
        }

        private static string FormatDelimiter(string delimiterStr)
        {
            string formattedDelimiter = delimiterStr;
            if (!string.IsNullOrEmpty(delimiterStr))
            {
                if (delimiterStr == "\\t")
                    formattedDelimiter = "\t";
                else if (delimiterStr == "\\r")
                    formattedDelimiter = "\r";
            }
            return formattedDelimiter;
        }

        /// <summary>
        /// Rows are read column by column through GetValue, so every row must have at least
        /// ColumnCount cells.
        /// </summary>
        public static void WriteToCSV<T>(this Table<T> tbl, string filePath, bool includeHeaders = true, string delimiter = ",")
        {
            if (tbl == null)
                throw new ArgumentException("Table is null");

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("filepath is null or empty");
            }
            if (tbl.RowCount > 0)
            {
                using (var writer = new StreamWriter(filePath, false))
                {
                    delimiter = FormatDelimiter(delimiter);
                    var dw = new DelimiterWriter(writer, delimiter);
                    if (includeHeaders)
                    {
                        var hdr = new List<string>();
                        for (int i = 0; i < tbl.ColumnCount; i++)
                        {
                            hdr.Add(tbl.GetColumnName(i));
                        }
                        dw.WriteData<string>(hdr);
                    }
                    for (int i = 0; i < tbl.RowCount; i++)
                    {
                        var lst = new List<T>();
                        for (int j = 0; j < tbl.ColumnCount; j++)
                        {
                            lst.Add(tbl.GetValue(i, j));
                        }
                        dw.WriteData<T>(lst);
                    }
                    writer.Close();
                }
            }
        }
        #endregion DataTable Extensions
    }
}
