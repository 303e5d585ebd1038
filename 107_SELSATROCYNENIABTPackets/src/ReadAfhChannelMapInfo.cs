/*
 * Presents a ReadAfhChannelMap packet's single Connection_Handle as one display entry and writes
 * an edited hex value back to it. The constructor builds the entry, and UpdatePacketFromFieldInfo
 * accepts only index 0.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadAfhChannelMapInfo : PacketInfoBase
    {
        public ReadAfhChannelMapInfo(ReadAfhChannelMap packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Afh Channel Map";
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
            ReadAfhChannelMap p = (ReadAfhChannelMap)packet;

            fieldInfoList.Clear();
            // The 0000 and 0EFF strings are the ends of the range stated in the description.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "The Connection_Handle for the connection for which the Channel Map is to be read. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadAfhChannelMap p = (ReadAfhChannelMap)packet;

            int i = -1;

            // Only index 0 matches. Any other index leaves the handle untouched, and non-hex text
            // throws FormatException.
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
        }
    }
}
