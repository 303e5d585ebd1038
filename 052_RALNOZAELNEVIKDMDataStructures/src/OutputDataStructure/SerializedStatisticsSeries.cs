using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// ESSR requirement. We will be serializing each statistics series for Linear, Histogram and Scatterplot
    /// from CorrespondingOutStatsProcessors here.
    /// </summary>
    [DataContract]
    public class SerializedStatisticsSeries
    {
        [DataMember]
        public List<ChartSeries> StatsSeries { get; set; }

        [DataMember]
        public string NameOfSeriesGroup { get; set; }

        /// <summary>
        /// Carried as strings rather than doubles, so the sender and reader must agree on the
        /// number format.
        /// </summary>
        [DataMember]
        public string AutoStatsMinYAxis { get; set; }

        [DataMember]
        public string AutoStatsMaxYAxis { get; set; }
    }
}
