using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for WriteConnectionAcceptTimeout
    /// </summary>
    public class WriteConnectionAcceptTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying WriteConnectionAcceptTimeout
        /// </summary>
        /// <param name="packet">The packet containing the WriteConnectionAcceptTimeout</param>
        public WriteConnectionAcceptTimeoutInfo(WriteConnectionAcceptTimeout packet)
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
            get { return "Write Connection Accept Timeout"; }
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
            // The cast fails if the base holds a packet that is not a
            // WriteConnectionAcceptTimeout.
            WriteConnectionAcceptTimeout Command = (WriteConnectionAcceptTimeout)packet;
            fieldInfoList.Clear();

            // This is the only parameter of the command, so it becomes index 0 in
            // UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection Accept Timeout", "Connection Accept Timeout measured in Number of BR/EDR Baseband slots.", 16, FormatValue(Command.UserFields.ConnectionAcceptTimeout, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteConnectionAcceptTimeout Command = (WriteConnectionAcceptTimeout)packet;
            int curIndex = -1;
            // Only index 0 exists here. Any other index is ignored without an error.
            if (index == ++curIndex)
            {
                // The text is parsed as base 16, so "2000" stores 8192. Text that is not hex
                // throws, and the packet keeps its old value.
                Command.UserFields.ConnectionAcceptTimeout = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
