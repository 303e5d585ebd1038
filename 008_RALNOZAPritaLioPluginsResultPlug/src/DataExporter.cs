/*  DataExporter
 *  core responsibility: exports the data to csv or excel
 */

using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
     /// <summary>
     /// Exports the result to CSV File.
     /// </summary>
    public class DataExporter
    {
        public void ExportToCsv(string csvFilePath, DataTable dt, bool writeHeaders = true)
        {
            if (!Directory.Exists(Path.GetDirectoryName(csvFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(csvFilePath));
            }

            using (StreamWriter sw = new StreamWriter(csvFilePath, false))
            {
                // AutoFlush pushes every line to disk as soon as it is written, so rows written
                // before a failure stay in the file.
                sw.AutoFlush = true;
                ExportToCsv(sw, dt, writeHeaders);
                sw.Close();
            }
        }


        public void ExportToCsv(StreamWriter csvFileWriter, DataTable dt, bool writeHeaders = true)
        {
            try
            {
                // A null or row-less table writes nothing, not even headers, so the target file is
                // left empty.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (writeHeaders)
                    {
                        WriteCsvHeaders(csvFileWriter, dt);
                    }
                    WriteCsvData(csvFileWriter, dt);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error writing to csv file ", ex);
            }
        }

        private void WriteCsvHeaders(StreamWriter sw, DataTable dt)
        {
            string[] formattedColumnNames = new string[dt.Columns.Count];

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                formattedColumnNames[i] = GetCsvFormattedString(dt.Columns[i].ColumnName.ToString(CultureInfo.InvariantCulture));
            }

            sw.WriteLine(string.Join(",", formattedColumnNames));
        }

        private string GetCsvFormattedString(string inputString)
        {
            // Quotes are doubled first, and the check below still sees them, so a value like a"b
            // becomes "a""b".
            if (inputString.Contains("\""))
            {
                // change all " (double quotes) to "" (two sets of double quotes) - CSV defination
                inputString = inputString.Replace("\"", "\"\""); //expensive operation
            }

            // Any "\n" or "\r" inside a value, alone or as a pair, causes it to be
            // written with quoting.
            if (inputString.Contains(",") || inputString.Contains("\n") || inputString.Contains("\r") || inputString.Contains("\""))
            {
                // if string contains comma or new line or double quote then format the string with double quotes - CSV defination
                inputString = "\"" + inputString + "\"";
            }

            return inputString;
        }

        private void WriteCsvData(StreamWriter sw, DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sw.WriteLine(JoinDataWithDelimiter(dt.Rows[i].ItemArray, ","));
            }
        }

        private string JoinDataWithDelimiter(object[] objectValues, string delimiter)
        {
            string[] formattedValues = new string[objectValues.Length];

            for (int i = 0; i < objectValues.Length; i++)
            {
                // ToString on DBNull gives an empty string, so nulls export as empty fields.
                formattedValues[i] = GetCsvFormattedString(objectValues[i].ToString());
            }

            return string.Join(delimiter, formattedValues);
        }


        /// <summary>
        /// The file is CSV whatever extension the path has; Excel opens it by importing it.
        /// </summary>
        public void ExportToExcel(string excelFilePath, DataTable dt)
        {
            // Until microsoft provides an API to save localy without installing office or interop assemblies
            // provide CSV which can be easily imported into excel
            ExportToCsv(excelFilePath, dt);
        }
    }
}
