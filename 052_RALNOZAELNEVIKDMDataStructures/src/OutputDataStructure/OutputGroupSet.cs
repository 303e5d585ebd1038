using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class OutputGroupSet
    {
        /// <summary>
        /// Constructed instances start with an empty list; deserialized ones rely on the serialized
        /// value.
        /// </summary>
        private List<OutputGroup> outputGroupList = new List<OutputGroup>();

        //Note that this order of member list is strictly honored all through the workflow.
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public uint Width { get; set; }
        
        /// <summary>
        /// Not serialized; after a round trip both flags are false.
        /// </summary>
        public bool ApplyMinLimit { get; set; }
        public bool ApplyMaxLimit { get; set; }
        [DataMember]
        public List<OutputGroup> OutputGroupList
        {
            get { return outputGroupList; }
            set { outputGroupList = value; }
        }
        //Redundant but maintained for backward compatibility
        [DataMember]
        public uint ChartWidth { get; set; }
        [DataMember]
        public uint ChartHeight { get; set; }
        //Property to enable or disable legend shadow for Chart.This will be 
        //useful if we are using pdf charts and item flagged as warning or
        //Item flagged as Fail are diplayed in the legend as they are indicated
        //by the shadow
        [DataMember]
        public bool EnableLegendShadow { get; set; }
    }
}
