/*
 * Base data contract for chart output, carrying a name and a type. Its KnownType list lets the
 * serializer read back the listed subclasses.
 */
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    [KnownType(typeof(SummaryData))]
    [KnownType(typeof(LinearData))]
    [KnownType(typeof(HistogramData))]
    [KnownType(typeof(WideSummaryData))]
    [KnownType(typeof(ScatteredData))]
    public class OutputData
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }
    }
}
