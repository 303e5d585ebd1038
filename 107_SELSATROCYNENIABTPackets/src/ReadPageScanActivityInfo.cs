namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for ReadPageScanActivity
    /// </summary>
    public class ReadPageScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {   
        #region Constructors
        /// <summary>
        /// Constructor specifying ReadPageScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the ReadPageScanActivity</param>
        public ReadPageScanActivityInfo(ReadPageScanActivity packet)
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
            // The Read command has no parameters listed, so only its name and group show.
            get { return "Read Page Scan Activity"; }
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
            // The cast checks the packet type even though no fields are read from it.
            ReadPageScanActivity Command = (ReadPageScanActivity)packet;
            // The list is left empty, and the write path ignores every index.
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
