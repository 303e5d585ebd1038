/*
 * Describes the read local out-of-band extended data request, which has no user fields. The list
 * stays empty, and edits do nothing.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLocalOobExtendedDataInfo : PacketInfoBase
    {
        public ReadLocalOobExtendedDataInfo(ReadLocalOobExtendedData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Local Oob Extended Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLocalOobExtendedData packetInfoPacket = (ReadLocalOobExtendedData)packet;
            // The list ends up empty after every refresh.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// This has an empty body: any index and value are accepted and ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
