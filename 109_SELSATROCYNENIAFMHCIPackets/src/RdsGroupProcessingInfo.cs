/*
 * Shows the RDS group processing packet as one 32-bit bitmask row and writes the edited hex text
 * back into it. The constructor builds the row from the packet. UpdatePacketFromFieldInfo acts
 * only on index 0, the position of that row.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class RdsGroupProcessingInfo : PacketInfoBase
    {
        public RdsGroupProcessingInfo(RdsGroupProcessing packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Rds Group Processing";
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
            RdsGroupProcessing packetTyped = (RdsGroupProcessing)packet;

            fieldInfoList.Clear();
            // The bits combine: processing Radio Text and the Alternative Frequency List sets bits
            // 0 and 3, giving 9. Adding frequency jump (bit 4) gives 0x19.
            fieldInfoList.Add(new PacketFieldInfo("Groups To Process", "Bit 0: 1 = Process Radio Text\r\nBit 1: 1 = Process Program Service Name\r\nBit 2: 1 = Process RDS Simple Program Service Name\r\nBit 3: 1 = Process Alternative Frequency List\r\nBit 4: 1 = RDS Alternative Frequency Jump enabled", 32, FormatValue(packetTyped.UserFields.GroupsToProcess, 32), "", "", "", true, true));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsGroupProcessing packetTyped = (RdsGroupProcessing)packet;
            int itemIndex = -1;

            // Up to eight hex digits parse; more raise an OverflowException.
            if (index == ++itemIndex) { packetTyped.UserFields.GroupsToProcess = Convert.ToUInt32(value, 16); }
        }
    }
}
