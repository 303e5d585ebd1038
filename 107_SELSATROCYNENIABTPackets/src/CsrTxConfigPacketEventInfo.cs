/*
 * Presents a CsrTxConfigPacketEvent packet as ten ordered field entries and writes edits back into
 * it. The constructor populates the list through UpdateFieldInfoFromPacket. The PacketType entry
 * also carries a description and a readable name produced by CsrPacketTypeInfo.
 * UpdatePacketFromFieldInfo picks a field by its position in the list, using the same order.
 * STATUS, PacketType, PacketSize and RSVD accept hexadecimal input; the header-like fields throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrTxConfigPacketEventInfo : PacketInfoBase
    {
        public CsrTxConfigPacketEventInfo(CsrTxConfigPacketEvent packet)
            :
            base(packet)
        {
            // Fills fieldInfoList during construction so the entries exist before any edit.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed label, independent of the packet.
        /// </summary>
        public override string Name { get { return "Csr Tx Config Packet Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // A packet of any other type would throw InvalidCastException at this cast.
            CsrTxConfigPacketEvent thePacket = (CsrTxConfigPacketEvent)packet;
            // Rebuilding from empty keeps ten entries. The PacketType name is recomputed on each
            // rebuild by converting the raw value through ValueToCsrPacketType and then
            // CsrPacketTypeToString, so it reflects the packet only as of this call.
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
			//	uint16 Packettype;
			fieldInfoList.Add(new PacketFieldInfo("PacketType",CsrPacketTypeInfo.CsrPacketTypeToDescription(), 16, FormatValue(thePacket.UserFields.Packettype,16,false), CsrPacketTypeInfo.CsrPacketTypeToString(CsrPacketTypeInfo.ValueToCsrPacketType(thePacket.UserFields.Packettype)), "", "",true, true, false, DataEntryMode.Hex));
			//	uint16 Packetsize;
			fieldInfoList.Add(new PacketFieldInfo("PacketSize","", 16, FormatValue(thePacket.UserFields.Packetsize,16,false), "", "", "",true, true, false, DataEntryMode.Hex));
			//	uint16 Rsvd[0];
			fieldInfoList.Add(new PacketFieldInfo("RSVD","", 16, FormatValue(thePacket.UserFields.Rsvd,16,false), "", "", "",true, false, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// Positions 5, 7, 8 and 9 store a parsed hexadecimal value, so "1B" stores 27. Positions 0
        /// to 4 and 6 throw. Because this method does not rebuild the list, the PacketType name
        /// shown stays the same until UpdateFieldInfoFromPacket is called again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrTxConfigPacketEvent thePacket = (CsrTxConfigPacketEvent)packet;
            // Each check advances i exactly once, so index 9 passes nine failed checks and lands
            // on Rsvd, the last entry added above.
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
			//	uint16 Packettype;
			if (index == ++i) { thePacket.UserFields.Packettype = Convert.ToUInt32(value,16); return;}
			//	uint16 Packetsize;
			if (index == ++i) { thePacket.UserFields.Packetsize = Convert.ToUInt32(value,16); return;}
			//	uint16 Rsvd[0];
			if (index == ++i) { thePacket.UserFields.Rsvd = Convert.ToUInt32(value,16); }
        }
    }
}
