using System.Collections.Generic;
using System.Runtime.Serialization;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// Holds the successive processing output associated 
    /// (one to one mapping) with a descriptor level. 
    /// </summary>
    [DataContract]
    public class DescriptorAppliedData
    {
        /// <summary>
        /// Initialized here, but DataContract deserialization skips field initializers, so a
        /// deserialized instance can hold null until the setter runs.
        /// </summary>
        private List<OutputGroupSet> outputGroupSetList = new List<OutputGroupSet>();

        /// <summary>
        /// List of output data.
        /// </summary>
        [DataMember]
        public List<OutputGroupSet> OutputGroupSetList
        {
            get { return outputGroupSetList; }
            // The setter replaces the list outright and accepts null.
            set { outputGroupSetList = value; }
        }
        
        /// <summary>
        /// Content of format descriptor applied.
        /// </summary>
        [DataMember]
        public string FormatDescriptorContent { get; set; }

        /// <summary>
        /// Version of the workflow orchestrator.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Report Environment of the workflow orchestrator.
        /// </summary>
        [DataMember]
        public string ReportEnviornment { get; set; }
        //IDAP Environment to be passed to QMF-WVS
        
        /// <summary>
        /// Holds the command for reprocessing
        /// done to restore one to one mapping
        /// between each Report and it's
        /// corresponding hidden report..
        /// </summary>
        public string HiddenReportCommandForReprocessing { get; set; }

        /// <summary>
        /// This structure keeps the unique unit find id (in this case 'ID')
        /// And it's unit fomratting information as value. 
        /// </summary>
        private Dictionary<int, UnitInformation> unitInfoDict = new Dictionary<int, UnitInformation>();
        /// <summary>
        /// Keyed by the unit id; a duplicate id added through the dictionary throws, while
        /// assigning through the indexer overwrites.
        /// </summary>
        [DataMember]
        public Dictionary<int, UnitInformation> UnitInfoDict
        {
            get { return unitInfoDict; }
            // The setter accepts null, replacing the default empty dictionary.
            set { unitInfoDict = value; }
        }

        #region Properties for Excel towards end of the workflow

        /// <summary>
        /// Global excel display property to be sent across. 
        /// These properties can be overridden by local excel properties.
        /// </summary>
        public ExcelProperties GlobalExcelDisplayProperties {get;set; }
        #endregion

        #region Serailized Data

        /// <summary>
        /// These three carry no [DataMember], so they are not written by the DataContract
        /// serializer and are lost across a serialized hand-off.
        /// </summary>
        public string[] SerializedDescriptorAppliedData { get; set; }
        public string SerializedUnitInformation { get; set; }
        public string SerializedReportSettings { get; set; }
        #endregion
    }
}
