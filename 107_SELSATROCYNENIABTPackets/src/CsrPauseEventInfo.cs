/*
 * Lists the fields of a CsrPauseEvent packet as eight ordered entries and accepts an edit to only
 * one of them. The constructor builds the entries through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo selects a field by counting positions in the same order. STATUS, at
 * position 5, is the one writable field; every other position in range throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrPauseEventInfo : PacketInfoBase
    {
        public CsrPauseEventInfo(CsrPauseEvent packet)
            :
            base(packet)
        {
            // Builds the entries once here so the object can be shown or edited immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Constant text, unaffected by the packet's values.
        /// </summary>
        public override string Name { get { return "Csr Pause Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast fails with InvalidCastException if the stored packet is not a
            // CsrPauseEvent.
            CsrPauseEvent thePacket = (CsrPauseEvent)packet;
            // Starting from an empty list keeps exactly eight entries, so positions stay fixed at
            // 0 through 7 across refreshes.
            fieldInfoList.Clear();
            //	uint8 Reserved;
			fieldInfoList.Add(new PacketFieldInfo("RESERVED","", 8, FormatValue(thePacket.UserFields.Reserved,8,false), "", "", "",false, false, false, DataEntryMode.Hex));
			//	uint16 Type;
			fieldInfoList.Add(new PacketFieldInfo("TYPE","", 16, FormatValue(thePacket.UserFields.Type,16,false), "", "", "",false, true, false, DataEntryMode.Hex));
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
			//	uint32 Rsvd[1];
			fieldInfoList.Add(new PacketFieldInfo("RSVD","", 48, FormatValue(thePacket.UserFields.Rsvd,48,false), "", "", "",false, false, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// Only position 5 modifies the packet, storing value parsed as hexadecimal, so "2" stores
        /// 2. Positions 0 to 4, 6 and 7 throw, and any other index returns without effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrPauseEvent thePacket = (CsrPauseEvent)packet;
            // With i starting at -1 and advanced once per check, the eighth check tests position
            // 7, the trailing RSVD entry.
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
			//	uint32 Rsvd[1];
            if (index == ++i) { throw new Exception("Tried to set non-settable field Rsvd"); }
        }
    }
}
