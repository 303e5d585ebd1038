/*
 * Describes a get-station-parameters command packet that carries no user fields. Once the
 * constructor has run, the row list is empty, and any edit passed to UpdatePacketFromFieldInfo is
 * ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetStationParametersInfo : PacketInfoBase
    {
        public GetStationParametersInfo(GetStationParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Station Parameters";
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
            GetStationParameters packetObj = (GetStationParameters)packet;

            // Clearing is the whole refresh here, because no rows follow it.
            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
