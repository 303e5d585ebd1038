/*
 * Exposes the single BD_ADDR field of a RemoteOobDataRequest packet under Link Control as one
 * editable 48-bit hex entry, which the constructor builds.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class RemoteOobDataRequestInfo: PacketInfoBase
    {
        public RemoteOobDataRequestInfo(RemoteOobDataRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Remote Oob Data Request";
            }
        }

        public override String DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RemoteOobDataRequest remote_oob_data_request_packet = (RemoteOobDataRequest)packet;

            // With one field, the list holds exactly one entry after a refresh, at position 0.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the device from which the C and R values were received.", 48, FormatValue(remote_oob_data_request_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            RemoteOobDataRequest remote_oob_data_request_packet = (RemoteOobDataRequest)packet;
            // Only index 0 is handled; any other index leaves the packet as it was.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // The text is parsed as base 16 into a 64-bit unsigned value, so "0A" stores 10;
                // non-hex input throws FormatException.
                remote_oob_data_request_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
