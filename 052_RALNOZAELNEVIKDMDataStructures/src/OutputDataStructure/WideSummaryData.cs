/*
 * Holds a wide summary table with its number format, violation texts, header row bounds,
 * statistics column start and merge markers, for data contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using System.Data;
using System.Runtime.CompilerServices;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class WideSummaryData : OutputData
    {
        private string numberFormat = String.Empty;
        [DataMember]
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        /// <summary>
        /// The ordinal comparer matches keys case-sensitively and without culture rules, so "A" and
        /// "a" are separate entries.
        /// </summary>
        private Dictionary<string, string> dataViolationsDict = new Dictionary<string, string>(StringComparer.Ordinal);
        [DataMember]
        public Dictionary<string, string> DataViolationsDict
        {
            get { return dataViolationsDict; }
            set { dataViolationsDict = value; }
        }

        /// <summary>
        /// DataTbl has no DataMember attribute, so data contract serialization skips the table;
        /// SerializedDataTable below is serialized instead.
        /// </summary>
        private DataTable dataTable = new DataTable();
        public DataTable DataTbl
        {
            get { return dataTable; }
            set { dataTable = value; }
        }

        [DataMember]
        public int HeaderRowStartIndex { get; set; }

        [DataMember]
        public int HeaderRowStopIndex { get; set; }

        [DataMember]
        public List<MergeDataIndicator> MergeColumnList { get; set; }

        /// <summary>
        /// Unlike MergeColumnList, this list has no DataMember attribute, so it is not serialized.
        /// </summary>
        public List<MergeDataIndicator> MergeRowList { get; set; }

        [DataMember]
        public int StatColStartIndex { get; set; }

        [DataMember]
        public Dictionary<string, string[]> SerializedDataTable { get; set; }
    }
}
