namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for ReadScanEnable
    /// </summary>
    public class ReadScanEnableInfo : SELSATRO.Framework.PacketInfoBase
    {   
        #region Constructors
        /// <summary>
        /// Constructor specifying ReadScanEnable
        /// </summary>
        /// <param name="packet">The packet containing the ReadScanEnable</param>
        public ReadScanEnableInfo(ReadScanEnable packet)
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
            // The Read command has no fields, so it is recognised only by this name and its group.
            get { return "Read Scan Enable"; }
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
            // The cast fails with InvalidCastException if the packet is of another type.
            ReadScanEnable Command = (ReadScanEnable)packet;
            // No fields are added, and the empty write path below matches this.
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
