/*
 * Exposes a CsrConfigXtalFtrimEvent packet as nine ordered field entries and copies edits back
 * into its UserFields. The constructor fills the list through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo identifies fields by their position in that list, so both methods
 * depend on one shared ordering. STATUS at position 5 and XTAL_FTRIM at position 7 take
 * hexadecimal input; the other positions, including the trailing RSVD, throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrConfigXtalFtrimEventInfo : PacketInfoBase
    {
        public CsrConfigXtalFtrimEventInfo(CsrConfigXtalFtrimEvent packet)
            :
            base(packet)
        {
            // The list is ready as soon as the constructor returns.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed label; field values do not affect it.
        /// </summary>
        public override string Name { get { return "Csr Config Xtal Ftrim Event"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // Depends on the stored packet being a CsrConfigXtalFtrimEvent; any other type throws
            // InvalidCastException.
            CsrConfigXtalFtrimEvent thePacket = (CsrConfigXtalFtrimEvent)packet;
            // Without this clear, each refresh would append nine more entries after the old ones.
            fieldInfoList.Clear();
            //	uint8 Reserved;
			fieldInfoList.Add(new PacketFieldInfo("RESERVED","", 8, FormatValue(thePacket.UserFields.Reserved,8,false),"","","",false, false, false, DataEntryMode.Hex));
			//	uint16 Type;
			fieldInfoList.Add(new PacketFieldInfo("TYPE","", 16, FormatValue(thePacket.UserFields.Type,16,false),"","","",false, true, false, DataEntryMode.Hex));
			//	uint16 Length;
			fieldInfoList.Add(new PacketFieldInfo("LENGTH","", 16, FormatValue(thePacket.UserFields.Length,16,false),"","","",false, true, false, DataEntryMode.Hex));
			//	uint16 Seqno;
			fieldInfoList.Add(new PacketFieldInfo("SEQNO","", 16, FormatValue(thePacket.UserFields.Seqno,16,false),"","","",false, true, false, DataEntryMode.Hex));
			//	uint16 Varid;
			fieldInfoList.Add(new PacketFieldInfo("VARID","", 16, FormatValue(thePacket.UserFields.Varid,16,false),"","","",false, true, false, DataEntryMode.Hex));
			//	uint16 Status;
			fieldInfoList.Add(new PacketFieldInfo("STATUS","", 16, FormatValue(thePacket.UserFields.Status,16,false),"","","",true, false, false, DataEntryMode.Hex));
			//	uint16 Testid;
			fieldInfoList.Add(new PacketFieldInfo("TESTID","", 16, FormatValue(thePacket.UserFields.Testid,16,false),"","","",false, true, false, DataEntryMode.Hex));
            //  uint16 XtalFtrim;
            fieldInfoList.Add(new PacketFieldInfo("XTAL_FTRIM", "", 16, FormatValue(thePacket.UserFields.XtalFtrim, 16, false), "", "", "", true, true, false, DataEntryMode.Hex));
			//	uint32 Rsvd[0];
			fieldInfoList.Add(new PacketFieldInfo("RSVD","", 32, FormatValue(thePacket.UserFields.Rsvd,32,false),"","","",false, false, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// Position 5 writes Status and position 7 writes XtalFtrim, each parsed from hexadecimal,
        /// so "7F" stores 127. Any other position up to 8 throws. A negative position or one above
        /// 8 matches nothing and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrConfigXtalFtrimEvent thePacket = (CsrConfigXtalFtrimEvent)packet;
            // Each check pre-increments i, so the checks' order must follow the entries' order;
            // index 5 passes five failed checks and reaches Status.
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
            //  uint16 XtalFtrim;
            if (index == ++i) { thePacket.UserFields.XtalFtrim = Convert.ToUInt32(value, 16); return; }
			//	uint32 Rsvd[0];
			if (index == ++i) { throw new Exception("Tried to set non-settable field Rsvd"); }
        }
    }
}
