/*
 * Shows a ResetFailedContactCounter packet's Handle as a single display entry and writes edited
 * hex text back to it. The entry list and the setter agree on one position, index 0, which the
 * constructor fills through UpdateFieldInfoFromPacket.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ResetFailedContactCounterInfo : PacketInfoBase
    {
        public ResetFailedContactCounterInfo(ResetFailedContactCounter packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Reset Failed Contact Counter";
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
            // The cast holds because the constructor takes only ResetFailedContactCounter and
            // passes it to the base.
            ResetFailedContactCounter p = (ResetFailedContactCounter)packet;

            fieldInfoList.Clear();
            // The entry is 16 bits wide and passes 0000 and 0EFF, the range its description
            // states.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the Connection for which the Failed Contact Counter should be reset. The Handle is a Connection_Handle for a BR/EDR Controller and a Logical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ResetFailedContactCounter p = (ResetFailedContactCounter)packet;

            int i = -1;

            // Values are read as hexadecimal, so "10" stores 16, not ten. An index other than 0
            // changes nothing.
            if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
        }
    }
}
