/*
 * Describes one chart series as a data contract: its name and number format, its list of points,
 * and display settings such as colours, marker shape, line thickness and smoothing. Every property
 * is serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    // Kept same as IDAP2.1 to support
    // Walled Garden view
    [DataContract]
    public class ChartSeries
    {
        [DataMember]
        public string SeriesChartCategory { get; set; }
        [DataMember]
        public string SeriesName { get; set; }
        [DataMember]
        public string SeriesType { get; set; }
        [DataMember]
        public string SeriesCategory { get; set; }
        [DataMember]
        public string NumberFormat { get; set; }
        [DataMember]
        public string ParameterName { get; set; }
        /// <summary>
        /// DataPoints has no initializer, so it stays null until assigned and readers must check it
        /// before iterating.
        /// </summary>
        [DataMember]
        public List<SeriesDataPoints> DataPoints { get; set; }

        [DataMember]
        public string ChartSeriesType { get; set; }
        [DataMember]
        public bool IncludeInLegend { get; set; }
        [DataMember]
        public string SeriesColor { get; set; }
        [DataMember]
        public string MarkerColor { get; set; }
        [DataMember]
        public string MarkerShape { get; set; }
        [DataMember]
        public bool AreDataPointsConnected { get; set; }
        [DataMember]
        public bool IsMarkerOn { get; set; }
        /// <summary>
        /// Left unset, LineThickness is 0, the int default.
        /// </summary>
        [DataMember]
        public int LineThickness { get; set; }
        [DataMember]
        public bool IsSmoothLine { get; set; }
    }
}
