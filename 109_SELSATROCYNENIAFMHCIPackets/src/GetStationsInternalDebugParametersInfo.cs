/*
 * Wraps the get-stations debug-parameters command, which exposes no rows: refreshing only empties
 * fieldInfoList, and UpdatePacketFromFieldInfo ignores every index and value, leaving Name and
 * DisplayGroup as its content.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetStationsInternalDebugParametersInfo : PacketInfoBase
    {
        public GetStationsInternalDebugParametersInfo(GetStationsInternalDebugParameters packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Stations Internal Debug Parameters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        GetStationsInternalDebugParameters packet = (GetStationsInternalDebugParameters)base.packet;

            // Clearing still matters, because a list filled earlier would otherwise keep stale
            // rows.
            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
