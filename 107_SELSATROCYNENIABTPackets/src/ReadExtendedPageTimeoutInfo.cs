/*
 * Describes the read extended page timeout request, which has no user fields. The list is always
 * emptied, and edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadExtendedPageTimeoutInfo : PacketInfoBase
    {
        public ReadExtendedPageTimeoutInfo(ReadExtendedPageTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Extended Page Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadExtendedPageTimeout packetInfoPacket = (ReadExtendedPageTimeout)packet;
            // Nothing is added after clearing, so the field list is empty.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no fields, there is no index to map, so every call leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
