/*
 * Shows a ReadFailedContactCounter packet's one Handle field as a display entry and writes edited
 * hex text back to it. Because there is one entry, only index 0 has any effect on the packet.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadFailedContactCounterInfo : PacketInfoBase
    {
        public ReadFailedContactCounterInfo(ReadFailedContactCounter packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Failed Contact Counter";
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
            ReadFailedContactCounter p = (ReadFailedContactCounter)packet;

            // Clearing means a later refresh replaces the single entry instead of adding another.
            fieldInfoList.Clear();
            // The entry passes 0000 and 0EFF as the two strings after the decoded text, matching
            // the range in its description.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the Connection for which the Failed Contact Counter should be read. The Handle is a Connection_Handle for a BR/EDR Controller and a Logical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadFailedContactCounter p = (ReadFailedContactCounter)packet;

            int i = -1;

            // "0EFF" parses to 3839. Text that is not hex throws from Convert.ToUInt32, and other
            // indexes are ignored.
            if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
        }
    }
}
