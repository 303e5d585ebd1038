/*
 * Holds start and end indexes, start and end column names, and a column pointer for a merged range
 * of data, with no behavior of its own.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// This class provides an indicator to the applicaton what start, stop
    /// merge indexes are for any data set.
    /// </summary>
    public class MergeDataIndicator
    {
        private int startIndex;
        private int endIndex;
        /// <summary>
        /// The column names default to an empty string rather than null, while the integer fields
        /// default to 0.
        /// </summary>
        private string startColName = string.Empty;
        private string endColName = string.Empty;
        private int colForMergedRow;

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }
        public int EndIndex
        {
            get { return endIndex; }
            set { endIndex = value; }
        }
        public string StartColName
        {
            get { return startColName; }
            set { startColName = value; }
        }
        public string EndColName
        {
            get { return endColName; }
            set { endColName = value; }
        }
        public int ColumnPointerForMergedRow
        {
            get { return colForMergedRow; }
            set { colForMergedRow = value; }
        }
    }
}
