/*
 * Presents an async event control packet as one editable bitmask row and writes edits back into
 * the packet. The constructor fills the row list from the packet. UpdatePacketFromFieldInfo turns
 * a row index and hex text back into a field, so its index order must match the list that
 * UpdateFieldInfoFromPacket builds.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class AsyncEventControlInfo : PacketInfoBase
    {
        public AsyncEventControlInfo(AsyncEventControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Async Event Control";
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
            AsyncEventControl packetTyped = (AsyncEventControl)packet;

            fieldInfoList.Clear();
            // Per the description, enabling all three events sets bits 0, 1 and 2, which is
            // entered as 7.
            fieldInfoList.Add(new PacketFieldInfo("Event Control Bitmask", "Bit 0: 1 = Enable signal level state change event\r\nBit 1: 1 = Enable RDS synchronization state change event\r\nBit 2: 1 = Enable audio control indicator event", 8, FormatValue(packetTyped.UserFields.EventControlBitmask, 8), "", "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            AsyncEventControl packetTyped = (AsyncEventControl)packet;
            int itemIndex = -1;

            // Only index 0 has an effect. The text is parsed as hexadecimal, so "10" stores 16.
            if (index == ++itemIndex) { packetTyped.UserFields.EventControlBitmask = Convert.ToUInt32(value, 16); }
        }
    }
}
