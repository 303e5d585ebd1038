/*
 * Presents a GenericEvent as an event code, a payload length and payload bytes. It writes edited
 * hex text back to the packet member at the same list position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class GenericEventInfo : SELSATRO.Framework.PacketInfoBase
    {
        public GenericEventInfo(GenericEvent packet) : base(packet)
        { 
            // The field list is built during construction so it is ready before any caller reads
            // it.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Generic Event"; } }

        public override string DisplayGroup { get { return "Generic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            GenericEvent pkt = (GenericEvent)this.packet;
            fieldInfoList.Clear();

               // The event code is an 8-bit field shown as plain hex, with no name lookup.
               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event Code", "", 8, FormatValue(pkt.UserFields.EventCode, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Payload Length is displayed and set on its own. Nothing here recomputes it from
 // PayloadList.Count.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(pkt.UserFields.PayloadLength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload", "Payload", pkt.UserFields.PayloadList.Count * 8, FormatValue(pkt.UserFields.PayloadList, pkt.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericEvent pkt = (GenericEvent)this.packet;                
            
            int fieldNumber = -1;
            // Positions 0, 1 and 2 match the Add order above. Values parse as hex, and higher
            // indexes change nothing.
            if (index == ++fieldNumber)
               pkt.UserFields.EventCode = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
{
 // Payload
               value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.PayloadList.Count);
               // Each pass turns two hex characters into one payload entry, so "0E04" sets entry 0
               // to 0x0E and entry 1 to 0x04.
               for (int i = 0; value.Length > 0; i++)
               {                   
                   string val = value.Substring(0, 2);
                   // Dropping the consumed pair is what advances the loop to its empty-text exit.
                   value = value.Remove(0, 2); 
                   pkt.UserFields.PayloadList[i] = Convert.ToUInt32(val, 16);
               }
}
        }
    }

}
