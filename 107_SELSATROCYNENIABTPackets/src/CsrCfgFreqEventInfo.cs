/*
 * Shows a CsrCfgFreqEvent packet as ten ordered field entries and applies edits made to them back
 * to the packet. The constructor builds the list through UpdateFieldInfoFromPacket, and
 * UpdatePacketFromFieldInfo resolves a list position to a field by counting through the same
 * order. STATUS and the last three entries, whose descriptions cover the transmit/receive
 * interval, the loopback offset and the report interval, accept hexadecimal input. Edits to the
 * other fields throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrCfgFreqEventInfo : PacketInfoBase
    {
        public CsrCfgFreqEventInfo(CsrCfgFreqEvent packet)
            :
            base(packet)
        {
            // Fills fieldInfoList during construction, so a caller can read or edit entries at
            // once.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A constant label shared by every instance, independent of field values.
        /// </summary>
        public override string Name { get { return "Csr Cfg Freq Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // Works only when the stored packet is a CsrCfgFreqEvent, which the constructor's
            // parameter type ensures for the packet passed in.
            CsrCfgFreqEvent thePacket = (CsrCfgFreqEvent)packet;
            // Clearing prevents duplicates when the list is refreshed. In the entries that follow,
            // the first flag is true for exactly the positions that UpdatePacketFromFieldInfo
            // writes, namely 5, 7, 8 and 9.
            fieldInfoList.Clear(); 
            //	uint8 Reserved;
			fieldInfoList.Add(new PacketFieldInfo("RESERVED","", 8, FormatValue(thePacket.UserFields.Reserved,8,false), "", "", "",false, false, false, DataEntryMode.Hex));
			//	uint16 Type;
			fieldInfoList.Add(new PacketFieldInfo("TYPE","", 16, FormatValue(thePacket.UserFields.Type,16,false), "", "", "",false, true, false,DataEntryMode.Hex));
			//	uint16 Length;
			fieldInfoList.Add(new PacketFieldInfo("LENGTH","", 16, FormatValue(thePacket.UserFields.Length,16,false), "", "", "",false, true, false, DataEntryMode.Hex));
			//	uint16 Seqno;
			fieldInfoList.Add(new PacketFieldInfo("SEQNO","", 16, FormatValue(thePacket.UserFields.Seqno,16,false), "", "", "",false, true, false, DataEntryMode.Hex));
			//	uint16 Varid;
			fieldInfoList.Add(new PacketFieldInfo("VARID","", 16, FormatValue(thePacket.UserFields.Varid,16,false), "", "", "",false, true, false, DataEntryMode.Hex));
			//	uint16 Status;
			fieldInfoList.Add(new PacketFieldInfo("STATUS","", 16, FormatValue(thePacket.UserFields.Status,16,false), "", "", "",true, false, false, DataEntryMode.Hex));
			//	uint16 Testid;
			fieldInfoList.Add(new PacketFieldInfo("TESTID","", 16, FormatValue(thePacket.UserFields.Testid,16,false), "", "", "",false, true, false, DataEntryMode.Hex));
			//	uint16 Txrxfreq;
			fieldInfoList.Add(new PacketFieldInfo("TxRxFREQ","Interval in microseconds between transmissions and expected receptions", 16, FormatValue(thePacket.UserFields.Txrxfreq,16,false), "", "", "",true, true, false, DataEntryMode.Hex));
			//	uint16 Loopback;
			fieldInfoList.Add(new PacketFieldInfo("Loopback","Offset in microseconds between a reception event and retransmission of the data in loopback", 16, FormatValue(thePacket.UserFields.Loopback,16,false), "", "", "",true, true, false, DataEntryMode.Hex));
			//	uint16 Reportinterval;
			fieldInfoList.Add(new PacketFieldInfo("ReportInterval","Interval in seconds between reports sent to the host for the sets of RXData and BER tests", 16, FormatValue(thePacket.UserFields.Reportinterval,16,false), "", "", "",true, true, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// Positions 5, 7, 8 and 9 store a parsed value, positions 0 to 4 and 6 throw, and any
        /// other position leaves the packet as it was. Storing a value does not rebuild
        /// fieldInfoList, so the displayed text stays as it was until UpdateFieldInfoFromPacket
        /// runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrCfgFreqEvent thePacket = (CsrCfgFreqEvent)packet;
            // The counter is incremented once per check, so the order of the checks below must
            // match the order of the entries added above. For example, index 8 reaches Loopback,
            // and value "3E8" stores 1000.
            int i = -1;
            //	uint8 Reserved;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Reserved"); }
			//	uint16 Type;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Type"); }
			//	uint16 Length;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Length"); }
			//	uint16 Seqno;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Seqno"); }
			//	uint16 Varid;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Varid"); }
			//	uint16 Status;
			if (index == ++i) { thePacket.UserFields.Status = Convert.ToUInt32(value,16); return;}
			//	uint16 Testid;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Testid"); }
			//	uint16 Txrxfreq;
			if (index == ++i) { thePacket.UserFields.Txrxfreq = Convert.ToUInt32(value,16); return;}
			//	uint16 Loopback;
			if (index == ++i) { thePacket.UserFields.Loopback = Convert.ToUInt32(value,16); return;}
			//	uint16 Reportinterval;
			if (index == ++i) { thePacket.UserFields.Reportinterval = Convert.ToUInt32(value,16); }
        }
    }
}
