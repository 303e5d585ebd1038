/*
 * Presents a ReadRssi packet's one Handle field for display and editing. UpdateFieldInfoFromPacket
 * builds the entry, and UpdatePacketFromFieldInfo parses edited hex text into the handle when the
 * index is 0.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadRssiInfo : PacketInfoBase
    {
        public ReadRssiInfo(ReadRssi packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Rssi";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadRssi p = (ReadRssi)packet;

            fieldInfoList.Clear();
            // The 0000 and 0EFF strings match the handle range quoted in the description.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the connection for which the RSSI is to be read. The Handle is a Connection_Handle for a BR/EDR Controller and a Physical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRssi p = (ReadRssi)packet;

            int i = -1;

            // Any index other than 0 is ignored silently. Malformed hex throws before the handle
            // is assigned.
            if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
        }
    }
}
