namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// The query carries no user fields, so its field list is always empty.
    /// </summary>
    public class GetHiLoInjectionInfo : SELSATRO.Framework.PacketInfoBase
    {
        public GetHiLoInjectionInfo(GetHiLoInjection packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Short name for packet type
        /// </summary>
        public override string Name
        {
            get
            {
                return "Get Hi Lo Injection";
            }
        }

        /// <summary>
        /// Name used to sort packets in list by type
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Receiver Control"; }
        }

        /// <summary>
        /// Exchange the field information between the packet and internal fieldInfoList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            GetHiLoInjection p = (GetHiLoInjection)packet;
            // Cleared so the field list stays empty even if it was filled before.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Exchange the field information between internal fieldInfoList and the packet.
        /// </summary>
        /// <param name="index">the index of packetInfoField</param>
        /// <param name="value">the text</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
