/*
 * Describes a CsrConfigBitErrEvent packet as nine ordered field entries and writes edited text
 * back into it. The constructor builds the entries once through UpdateFieldInfoFromPacket, which
 * can be called again to reflect later packet changes. UpdatePacketFromFieldInfo maps each list
 * position to one field by walking the same sequence. STATUS, the 32-bit BitCount and Reset can be
 * edited; the remaining fields raise an exception.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrConfigBitErrEventInfo : PacketInfoBase
    {
        public CsrConfigBitErrEventInfo(CsrConfigBitErrEvent packet)
            :
            base(packet)
        {
            // Populates the field list immediately so the object is usable right after
            // construction.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Constant text, not computed from the packet.
        /// </summary>
        public override string Name { get { return "Csr Config Bit Err Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // A packet of a different type would fail this cast with InvalidCastException.
            CsrConfigBitErrEvent thePacket = (CsrConfigBitErrEvent)packet;
            // Rebuilding from empty keeps exactly nine entries, so position 7 is always BitCount
            // and position 8 is always Reset. BitCount is the only entry here declared 32 bits
            // wide.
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
			//	uint32 Bitcount;
			fieldInfoList.Add(new PacketFieldInfo("BitCount","Total number of bits to receive before the counter is reset to zero", 32, FormatValue(thePacket.UserFields.Bitcount,32,false), "", "", "",true, true, false, DataEntryMode.Dec));
			//	uint16 Reset;
			fieldInfoList.Add(new PacketFieldInfo("Reset","", 16, FormatValue(thePacket.UserFields.Reset,16,false), "", "", "",true, true, false, DataEntryMode.Dec));
		}
        /// <summary>
        /// Only positions 5, 7 and 8 change the packet. Each value is parsed as base 16 into a
        /// 32-bit unsigned number, so "FFFFFFFF" gives 4294967295, while "100000000" is too large
        /// and makes Convert.ToUInt32 throw OverflowException.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrConfigBitErrEvent thePacket = (CsrConfigBitErrEvent)packet;
            // i begins at -1 so the first check tests position 0. Because every check advances i,
            // inserting or removing a check shifts every later position.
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
			//	uint32 Bitcount;
			if (index == ++i) { thePacket.UserFields.Bitcount = Convert.ToUInt32(value,16); return;}
			//	uint16 Reset;
			if (index == ++i) { thePacket.UserFields.Reset = Convert.ToUInt32(value,16); }
        }
    }
}
