using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    // Kept same as IDAP2.1 to support
    // Walled Garden view
    [DataContract]
    public class SeriesDataPoints
    {
        [DataMember]
        public string XValue { get; set; }
        [DataMember]
        public string YValue { get; set; }
        [DataMember]
        public string ZValue { get; set; }

        /// <summary>
        /// False unless set; TypeOfDataViolation is independent and not kept in step by this class.
        /// </summary>
        private bool isDataViolated = false;
        [DataMember]
        public bool IsDataViolated
        {
            get { return isDataViolated; }
            set { isDataViolated = value; }
        }

        private string typeOfDataViolation;
        [DataMember]
        public string TypeOfDataViolation
        {
            get { return typeOfDataViolation; }
            set { typeOfDataViolation = value; }
        }

        /// <summary>
        /// Metadata dictonary object. Holds the meta data for each point
        /// Example: Meta data here would be Id of the Histogram Bin
        /// </summary>
        [DataMember]
        public Dictionary<string,string> MetaData { get; set; }
    }
}
