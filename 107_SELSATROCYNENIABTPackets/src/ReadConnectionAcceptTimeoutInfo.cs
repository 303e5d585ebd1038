namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for ReadConnectionAcceptTimeout
    /// </summary>
    public class ReadConnectionAcceptTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {   
        #region Constructors
        /// <summary>
        /// Constructor specifying ReadConnectionAcceptTimeout
        /// </summary>
        /// <param name="packet">The packet containing the ReadConnectionAcceptTimeout</param>
        public ReadConnectionAcceptTimeoutInfo(ReadConnectionAcceptTimeout packet)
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
            // The Read command is listed with no fields, so only this name and the group identify
            // it in the display.
            get { return "Read Connection Accept Timeout"; }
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
            // The cast throws InvalidCastException if the base class was given a packet of another
            // type. The constructor only accepts this type, so the cast holds as long as the
            // packet reference is not replaced.
            ReadConnectionAcceptTimeout Command = (ReadConnectionAcceptTimeout)packet;
            // Nothing is added after clearing, so the display shows this command with no editable
            // fields.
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
