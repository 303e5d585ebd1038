/*
 * Describes the read secure connections host support request, which carries no user fields. Its
 * list is always empty, and the setter ignores every call.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadSecureConnectionsHostSupportInfo : PacketInfoBase
    {
        public ReadSecureConnectionsHostSupportInfo(ReadSecureConnectionsHostSupport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Secure Connections Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadSecureConnectionsHostSupport packetInfoPacket = (ReadSecureConnectionsHostSupport)packet;
            // Nothing follows the Clear, so the list has no entries.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Every call is a no-op, since there is no field to update.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
