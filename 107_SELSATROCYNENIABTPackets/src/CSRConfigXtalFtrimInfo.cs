/*
 * Presents a CSRConfigXtalFtrim packet as an ordered list of nine field entries and writes edits
 * back into the packet. The constructor fills the inherited fieldInfoList at once through
 * UpdateFieldInfoFromPacket, which rebuilds every entry from the packet's UserFields.
 * UpdatePacketFromFieldInfo finds a field by its position in that same list, so the two methods
 * must list fields in the same order. Only XTAL_FTRIM, at position 7, accepts a value; positions 0
 * to 6 and 8 throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CSRConfigXtalFtrimInfo : PacketInfoBase
    {
        public CSRConfigXtalFtrimInfo(CSRConfigXtalFtrim packet)
            :
            base(packet)
        {
            // Building the list here means the entries exist as soon as the object does, with no
            // separate refresh call needed first.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed label; it does not change with the packet's contents.
        /// </summary>
        public override string Name { get { return "C S R Config Xtal Ftrim"; } }
        public override string DisplayGroup { get { return "Vendor Specific CSR"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the packet given to the constructor; a packet of any other type
            // would raise InvalidCastException here.
            CSRConfigXtalFtrim thePacket = (CSRConfigXtalFtrim)packet;
            // Clearing first keeps the list at exactly nine entries on every refresh; without it
            // each call would append nine more and the list would no longer line up with the
            // positions used when editing.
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
			fieldInfoList.Add(new PacketFieldInfo("STATUS","", 16, FormatValue(thePacket.UserFields.Status,16,false),"","","",false, false, false, DataEntryMode.Hex));
			//	uint16 Testid;
			fieldInfoList.Add(new PacketFieldInfo("TESTID","", 16, FormatValue(thePacket.UserFields.Testid,16,false),"","","",false, true, false, DataEntryMode.Hex));
            //  uint16 XtalFtrim;
            fieldInfoList.Add(new PacketFieldInfo("XTAL_FTRIM", "", 16, FormatValue(thePacket.UserFields.XtalFtrim, 16, false), "", "", "", true, true, false, DataEntryMode.Hex));
			//	uint32 Rsvd[0];
			fieldInfoList.Add(new PacketFieldInfo("RSVD","", 32, FormatValue(thePacket.UserFields.Rsvd,32,false),"","","",false, false, false, DataEntryMode.Hex));
		}
        /// <summary>
        /// A position outside 0 to 8 matches no check, and the method returns with the packet
        /// unchanged. The one settable position parses value as hexadecimal, so "1A" stores 26,
        /// while text that is not valid hex makes Convert.ToUInt32 throw FormatException.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CSRConfigXtalFtrim thePacket = (CSRConfigXtalFtrim)packet;
            // Starting at -1 makes the first ++i equal 0, and every check increments i whether or
            // not it matches, so the k-th check handles list position k; index 7 passes seven
            // failed checks and reaches XtalFtrim.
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
			if (index == ++i) { throw new Exception("Tried to set non-settable field Status"); }
			//	uint16 Testid;
			if (index == ++i) { throw new Exception("Tried to set non-settable field Testid"); }
            //  uint16 XtalFtrim;
            if (index == ++i) { thePacket.UserFields.XtalFtrim = Convert.ToUInt32(value, 16); return; }
            //	uint32 Rsvd[0];
            if (index == ++i) { throw new Exception("Tried to set non-settable field Rsvd"); }
        }
    }
}
