using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a reset command that carries no parameters, so it shows no editable rows.
    /// </summary>
    public class SystemColdResetInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public SystemColdResetInfo(SystemColdReset packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "System Cold Reset"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the SystemColdReset.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SystemColdReset packet = (SystemColdReset)this.packet;

            // Clearing leaves an empty list, because this packet has no fields to show.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Updates the SystemColdReset based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }

    }
    
}
