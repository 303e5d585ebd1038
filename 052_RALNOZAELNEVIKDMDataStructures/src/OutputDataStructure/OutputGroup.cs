using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    [DataContract]
    public class OutputGroup
    {
        /// <summary>
        /// Initialized only on construction; deserialization leaves it to the serialized value.
        /// </summary>
        private List<OutputData> outputDataList = new List<OutputData>();

        //Note that this order of member list is strictly honored all through the workflow.
        [DataMember]
        public string Name { get; set; }
        
        /// <summary>
        /// No DataMember on these two flags, so they reset to false after serialization.
        /// </summary>
        public bool ApplyMinLimit { get; set; }
        public bool ApplyMaxLimit { get; set; }


        [DataMember]
        public List<OutputData> OutputDataList
        {
            get { return outputDataList; }
            set { outputDataList = value; }
        }

        private FormatDescriptorStructure.OuputGraphDisplayProperties displayProp;
        [DataMember]
        public FormatDescriptorStructure.OuputGraphDisplayProperties DisplayProp
        {
            get { return displayProp; }
            set { displayProp = value; }
        }

        /// <summary>
        /// Not a DataMember, so these discriminator values are lost across serialization.
        /// </summary>
        private Dictionary<string, List<string>> chartLevelDiscriminatorValues = new Dictionary<string,List<string>>();

        /// <summary>
        /// This property will hold values of all the discriminators at the Chart Level for ESS-R
        /// </summary>
        public Dictionary<string, List<string>> ChartLevelDiscriminatorValues
        {
            get { return chartLevelDiscriminatorValues; }
            set { chartLevelDiscriminatorValues = value; }
        }
    }
}
