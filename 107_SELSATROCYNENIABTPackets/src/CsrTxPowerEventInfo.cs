/*
 * Shows a CsrTxPowerEvent packet as nine ordered field entries and applies edits to the writable
 * ones. The constructor builds the list through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo turns a list position back into a field by stepping through the same
 * order. STATUS, LVL and the 32-bit RSVD accept hexadecimal text; the other positions throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrTxPowerEventInfo : PacketInfoBase
    {
        public CsrTxPowerEventInfo(CsrTxPowerEvent packet)
            :
            base(packet)
        {
            // Populates the entries immediately so the object is ready to display or edit.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A constant label, not derived from field values.
        /// </summary>
        public override string Name { get { return "Csr Tx Power Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // Relies on the stored packet being a CsrTxPowerEvent; any other type throws
            // InvalidCastException.
            CsrTxPowerEvent thePacket = (CsrTxPowerEvent)packet;
            // Clearing keeps the list at nine entries across refreshes. In the entries below, the
            // first flag is true for exactly positions 5, 7 and 8, the ones
            // UpdatePacketFromFieldInfo writes.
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
			//	uint16 Lvl;
			fieldInfoList.Add(new PacketFieldInfo("LVL","", 16, FormatValue(thePacket.UserFields.Lvl,16,false), "", "", "",true, true, false, DataEntryMode.Hex));
			//	uint32 Rsvd[0];
			fieldInfoList.Add(new PacketFieldInfo("RSVD","", 32, FormatValue(thePacket.UserFields.Rsvd,32,false), "", "", "",true, false, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// Positions 5, 7 and 8 store value parsed as hexadecimal; for example, "A" given at
        /// position 7 stores 10 in Lvl. Positions 0 to 4 and 6 throw, and any index outside 0 to 8
        /// leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrTxPowerEvent thePacket = (CsrTxPowerEvent)packet;
            // Starting at -1, every check advances i once, so the last check tests position 8,
            // Rsvd; the checks must stay in the same order as the entries.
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
			//	uint16 Lvl;
			if (index == ++i) { thePacket.UserFields.Lvl = Convert.ToUInt32(value,16); return;}
			//	uint32 Rsvd[0];
			if (index == ++i) { thePacket.UserFields.Rsvd = Convert.ToUInt32(value,16); }
        }
    }
}
