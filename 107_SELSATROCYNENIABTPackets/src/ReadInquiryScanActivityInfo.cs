namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for ReadInquiryScanActivity
    /// </summary>
    public class ReadInquiryScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {   
        #region Constructors
        /// <summary>
        /// Constructor specifying ReadInquiryScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the ReadInquiryScanActivity</param>
        public ReadInquiryScanActivityInfo(ReadInquiryScanActivity packet)
            : base(packet)
        {
            // Pull the information from the packet.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Gets the name of the packet
        /// </summary>
        public override string Name
        {
            // The Read command has no fields, so it is identified only by this name and its group.
            get { return "Read Inquiry Scan Activity"; }
        }

        /// <summary>
        /// Gets the display group of the packet
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        /// <summary>
        /// Updates the list of GUI data elements based on the current
        /// contents of the packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast fails with InvalidCastException on a packet of the wrong type.
            ReadInquiryScanActivity Command = (ReadInquiryScanActivity)packet;
            // No fields are added, and the empty write path matches the empty list.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion
    }
}
