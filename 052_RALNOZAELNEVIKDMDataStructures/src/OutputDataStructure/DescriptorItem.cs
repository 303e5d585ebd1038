namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// Not a DataContract, so none of these members take part in DataContract serialization.
    /// </summary>
    public class DescriptorItem
    {
        private string name;
        private bool isFilter;
        /// <summary>
        /// Defaults to true, so a new item counts as visible until set otherwise.
        /// </summary>
        private bool isVisible = true;

        /// <summary>
        /// Represents the unique id corresponding to a descriptor item.
        /// Usually a concatenation of all the data for that descriptor
        /// comma seperated. Example : For descriptor set 'Bin' and 'XYZ'
        /// , concatenation might be hist_bin_90,45_HDR 
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Represents the value passed by Bin to HMB and HMB 
        /// passes in turn to IDAP. 
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Depth of the descriptor item. 
        /// </summary>
        public int Depth { get; set; }

        /// <summary>
        /// Data type of the descriptor item.  
        /// True if string
        /// False if double
        /// </summary>
        public bool IsString { get; set; }

        /// <summary>
        /// Toggle property used in Walled Garden to toggle the visiblity of this descriptor item 
        /// in WG UI.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        
        /// <summary>
        /// Name property of a descriptor item.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// IsFilter is here only as a legacy code. It has no significance now.
        /// All the descriptor items are equivallent to the old IDAP filters (from an output
        /// filter application stand point).
        /// </summary>
        public bool IsFilter
        {
            get { return isFilter; }
            set { isFilter = value; }
        }
    }
}
