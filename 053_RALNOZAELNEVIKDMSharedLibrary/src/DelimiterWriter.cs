#region Using Directives

using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Writes rows of values to a text writer, one line a row, the values joined by the delimiter
    /// </summary>
    public class DelimiterWriter
    {
        private readonly TextWriter writer;
        private readonly string delimiter;

        public DelimiterWriter(TextWriter writer, string delimiter)
        {
            this.writer = writer;
            this.delimiter = delimiter;
        }

        /// <summary>
        /// Writes one row; a value holding the delimiter, a quote or a line break is quoted
        /// </summary>
        public void WriteData<T>(IEnumerable<T> values)
        {
            writer.WriteLine(string.Join(delimiter, values.Select(val => Escape(val == null ? string.Empty : val.ToString()))));
        }

        private string Escape(string text)
        {
            if (text.Contains(delimiter) || text.Contains("\"") || text.Contains("\n") || text.Contains("\r"))
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }
    }
}
