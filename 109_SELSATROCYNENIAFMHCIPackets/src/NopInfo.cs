namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.NopInfo
    /// class definition
    /// </summary>
    public class NopInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.NopInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public NopInfo(Nop packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Nop"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Generic"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            Nop nop = (Nop)packet;

            // A Nop has no fields, so the list stays empty and nothing can be edited.
            fieldInfoList.Clear();
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
