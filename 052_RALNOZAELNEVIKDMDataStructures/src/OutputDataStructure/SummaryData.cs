using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class SummaryData : OutputData
    {
        /// <summary>
        /// Ordinal keys, so number format lookups are case-sensitive.
        /// </summary>
        private Dictionary<string, string> numberFormatsDict = new Dictionary<string, string>(System.StringComparer.Ordinal);
        [DataMember]
        public Dictionary<string, string> NumberFormatsDict
        {
            get { return numberFormatsDict; }
            set { numberFormatsDict = value; }
        }

        /// <summary>
        /// Stores the Dictionary of row index and the data point violation
        /// for effecient processing in the OutputHandlerBase
        /// </summary>
        private Dictionary<string, string> dataViolationsDict = new Dictionary<string, string>(System.StringComparer.Ordinal);
        [DataMember]
        public Dictionary<string, string> DataViolationsDict
        {
            get { return dataViolationsDict; }
            set { dataViolationsDict = value; }
        }
        /// <summary>
        /// A DataTable is not a DataMember here; the table crosses boundaries only through
        /// SerializedDataTable.
        /// </summary>
        private DataTable summaryTbl;
        public DataTable SummaryTbl
        {
            get { return summaryTbl; }
            set { summaryTbl = value; }
        }

        [DataMember]
        public int IndexedColumnsStartIndex { get; set;}

        [DataMember]
        public int IndexedColumnsStopIndex { get; set; }

        [DataMember]
        public int StatsColumnsStartIndex { get; set; }

        [DataMember]
        public int StatsColumnsStopIndex { get; set; }

        /// <summary>
        /// Required to convert Data Table to a serialized data table which 
        /// can be transferred across appdomains
        /// </summary>
        [DataMember]
        public Dictionary<string, string[]> SerializedDataTable { get; set; }
    }
}
