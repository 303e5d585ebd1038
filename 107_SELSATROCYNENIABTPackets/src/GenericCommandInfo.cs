/*
 * Presents a GenericCommand as opcode, payload length and payload bytes. It writes edited hex text
 * back into the matching UserFields member, chosen by field position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class GenericCommandInfo : SELSATRO.Framework.PacketInfoBase
    {
        public GenericCommandInfo(GenericCommand packet) : base(packet)
        { 
            // Populating the fields here makes them readable immediately after construction.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Generic Command"; } }

        public override string DisplayGroup { get { return "Generic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            GenericCommand pkt = (GenericCommand)this.packet;
            fieldInfoList.Clear();

               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("OpCode", "", 16, FormatValue(pkt.UserFields.Opcode, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Neither method here derives PayloadLength from PayloadList.Count or checks one against the
 // other.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(pkt.UserFields.PayloadLength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // The width is eight bits per payload entry, so a three-entry list becomes a 24-bit field.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload", "Payload", pkt.UserFields.PayloadList.Count * 8, FormatValue(pkt.UserFields.PayloadList, pkt.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommand pkt = (GenericCommand)this.packet;                
            
            int fieldNumber = -1;
            // Indexes 0, 1 and 2 follow the Add order above. Scalars parse as hex, and other
            // indexes change nothing.
            if (index == ++fieldNumber)
               pkt.UserFields.Opcode = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
{
 // Payload
               value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.PayloadList.Count);
               // Each pass stores the next two hex characters as one payload byte at the next
               // position, so "FF00" writes 0xFF and then 0x00.
               for (int i = 0; value.Length > 0; i++)
               {                   
                   string val = value.Substring(0, 2);
                   // Removing the consumed pair shrinks the text, which ends the loop once the
                   // text is empty.
                   value = value.Remove(0, 2); 
                   pkt.UserFields.PayloadList[i] = Convert.ToUInt32(val, 16);
               }
}
        }
    }

}
