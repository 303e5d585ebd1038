/*
 * Describes a flush-occurred packet as one editable handle field and parses edited hex text back
 * into that handle. The constructor fills the list, and only index 0 is acted on when writing
 * back.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class FlushOccurredInfo : PacketInfoBase
    {
        public FlushOccurredInfo(FlushOccurred packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Flush Occurred"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            FlushOccurred packet = (FlushOccurred)this.packet;
            fieldInfoList.Clear();

            // Per the description, the same field holds either a connection handle or a logical
            // link handle. The "0000" and "0EFF" strings repeat its stated range.
            fieldInfoList.Add(new PacketFieldInfo("Handle",
                "Handle that was flushed. The Handle is a Connection_Handle for a Primary Controller or a Logical_Link_Handle for an AMP Controller.  Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)",
                16,
                FormatValue(packet.UserFields.Handle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            FlushOccurred packet = (FlushOccurred)base.packet;
            // The first ++inc makes 0 the only matching index. Other indexes leave the packet
            // unchanged.
            int inc = -1;

            if (index == ++inc)
            {
                // "0001" parses as hex to 1. Non-hex text throws FormatException.
                packet.UserFields.Handle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
