/*
 * Exposes a CsrRxBerErr1StatsEvent packet as ten ordered display fields, and applies edited hex
 * text back to it. Its layout matches CSRRxBerErr1ResponseInfo except that STATUS can be edited
 * here. The constructor builds the list, and the two update methods share one field order, in
 * which a list position selects a UserFields member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrRxBerErr1StatsEventInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CsrRxBerErr1StatsEventInfo(CsrRxBerErr1StatsEvent packet) : base(packet)
        { 
            // Filling the list during construction lets callers read the fields without a separate
            // refresh.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Csr Rx Ber Err1 Stats Event"; } }

        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CsrRxBerErr1StatsEvent pkt = (CsrRxBerErr1StatsEvent)this.packet;
            // Without this clear, each refresh would append ten more entries after the old ones.
            fieldInfoList.Clear();

               // The eighth argument is false here only for RESERVED, TYPE, LENGTH and VARID, the
               // same four fields whose setter branches throw.
               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RESERVED", "", 8, FormatValue(pkt.UserFields.Reserved, 8), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TYPE", "", 16, FormatValue(pkt.UserFields.Type, 16), "", "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LENGTH", "", 16, FormatValue(pkt.UserFields.Length, 16), "", "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("SEQNO", "", 16, FormatValue(pkt.UserFields.Seqno, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("VARID", "", 16, FormatValue(pkt.UserFields.Varid, 16), "", "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Unlike in the response packet, STATUS has a true eighth argument here and a matching setter
 // branch that parses hex, so these two places change together.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("STATUS", "", 16, FormatValue(pkt.UserFields.Status, 16), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("INDEX", "", 32, FormatValue(pkt.UserFields.Index, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LAST_VALUE", "", 32, FormatValue(pkt.UserFields.LastValue, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TOTAL_VALUE", "", 32, FormatValue(pkt.UserFields.TotalValue, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Eight bits per list entry, so the width tracks however many entries RsvdList currently holds.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RSVD", "", pkt.UserFields.RsvdList.Count * 8, FormatValue(pkt.UserFields.RsvdList, pkt.UserFields.RsvdList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrRxBerErr1StatsEvent pkt = (CsrRxBerErr1StatsEvent)this.packet;                
            
            // Pre-incrementing from -1 gives positions 0 to 9 in Add order, so 5 is STATUS and 9
            // is RSVD. Indexes beyond 9 fall through with no effect.
            int fieldNumber = -1;
            // Scalar branches parse hex, so "00FF" sets 255. Convert.ToUInt32 throws on non-hex
            // text.
            if (index == ++fieldNumber)
               throw new System.Exception("Tried to set non-settable field Reserved");
else if (index == ++fieldNumber)
               throw new System.Exception("Tried to set non-settable field Type");
else if (index == ++fieldNumber)
               throw new System.Exception("Tried to set non-settable field Length");
else if (index == ++fieldNumber)
               pkt.UserFields.Seqno = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               throw new System.Exception("Tried to set non-settable field Varid");
else if (index == ++fieldNumber)
               pkt.UserFields.Status = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.Index = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.LastValue = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.TotalValue = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
{
 // RSVD
               value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.RsvdList.Count);
               // The loop consumes the text two characters at a time, one list entry per pass:
               // "1234" gives 0x12 at entry 0 and 0x34 at entry 1.
               for (int i = 0; value.Length > 0; i++)
               {                   
                   string val = value.Substring(0, 2);
                   // Removing the pair just read is the only thing that shortens the text and ends
                   // the loop.
                   value = value.Remove(0, 2); 
                   pkt.UserFields.RsvdList[i] = Convert.ToUInt32(val, 16);
               }
}
        }
    }

}
