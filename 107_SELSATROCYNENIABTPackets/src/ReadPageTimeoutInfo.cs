namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for ReadPageTimeout
    /// </summary>
    public class ReadPageTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {   
        #region Constructors
        /// <summary>
        /// Constructor specifying ReadPageTimeout
        /// </summary>
        /// <param name="packet">The packet containing the ReadPageTimeout</param>
        public ReadPageTimeoutInfo(ReadPageTimeout packet)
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
            // The Read command has no fields, so this name alone tells it apart in the list.
            get { return "Read Page Timeout"; }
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
            // The cast only checks the packet type. The result is never read because no fields are
            // listed.
            ReadPageTimeout Command = (ReadPageTimeout)packet;
            // The list stays empty, and the write path below ignores every index to match.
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
