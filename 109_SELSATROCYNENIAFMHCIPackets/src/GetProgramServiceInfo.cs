/*
 * Describes a get-program-service command packet that carries no user fields. The row list is
 * empty once construction finishes, and the write-back method ignores every index and value.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetProgramServiceInfo : PacketInfoBase
    {
        public GetProgramServiceInfo(GetProgramService packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Program Service";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GetProgramService packetObj = (GetProgramService)packet;

            // Clearing leaves the list empty even if rows were present before the call.
            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
