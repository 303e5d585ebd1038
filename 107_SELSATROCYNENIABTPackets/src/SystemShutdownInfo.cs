using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a shutdown command that carries no parameters, so it shows no rows.
    /// </summary>
    public class SystemShutdownInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public SystemShutdownInfo(SystemShutdown packet)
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
            get { return "System Shutdown"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the SystemShutdown.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SystemShutdown packet = (SystemShutdown)this.packet;

            // The list is left empty on purpose, since the packet has no fields.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Updates the SystemShutdown based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }

    }
    
}
