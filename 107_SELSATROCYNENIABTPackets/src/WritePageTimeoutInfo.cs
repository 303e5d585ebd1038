using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for WritePageTimeout
    /// </summary>
    public class WritePageTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying WritePageTimeout
        /// </summary>
        /// <param name="packet">The packet containing the WritePageTimeout</param>
        public WritePageTimeoutInfo(WritePageTimeout packet)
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
            get { return "Write Page Timeout"; }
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
            // The cast throws if the packet is not a WritePageTimeout.
            WritePageTimeout Command = (WritePageTimeout)packet;
            fieldInfoList.Clear();

            // This single parameter is index 0 on the write path.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Timeout", "Page Timeout measured in Number of BR/EDR Baseband slots.", 16, FormatValue(Command.UserFields.PageTimeout, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WritePageTimeout Command = (WritePageTimeout)packet;
            int curIndex = -1;
            // Only index 0 is handled. Every other index is ignored without an error.
            if (index == ++curIndex)
            {
                // The value is read as base 16, so "4000" stores 16384. Bad or too-long hex
                // throws, and the old value is kept.
                Command.UserFields.PageTimeout = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
