/*
 * Presents a CSR Tx Data 1 event packet as an ordered list of PacketFieldInfo entries and writes
 * edited values back into the packet. The constructor builds the list. UpdateFieldInfoFromPacket
 * reads UserFields, and for LVL it also adds text produced by the packet's LvlInfo helpers.
 * UpdatePacketFromFieldInfo maps list positions to the same fields, so both methods must keep one
 * order. STATUS, Freq and LVL accept edits; every other position throws.
 */
using SELSATRO.Framework;
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrTxData1EventInfo : PacketInfoBase
    {
        public CsrTxData1EventInfo(CsrTxData1Event packet) : base(packet)
        {
            // Runs the refresh at once so the field list is filled before first use.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase methods
        public override string Name
        {
            get
            {
                return "Csr Tx Data 1 Event";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific CSR";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CsrTxData1Event csr = (CsrTxData1Event)packet;

            // Clearing first means each refresh rebuilds the list rather than appending to it.
            fieldInfoList.Clear();                 

            // List position is the edit index: RESERVED is 0, STATUS is 5, Freq is 7, LVL is 8 and
            // RSVD is 9.
            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(csr.UserFields.Reserved, 8), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(csr.UserFields.Type, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(csr.UserFields.Length, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(csr.UserFields.Seqno, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(csr.UserFields.Varid, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(csr.UserFields.Status, 16), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(csr.UserFields.Testid, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Freq", "", 16, FormatValue(csr.UserFields.Freq, 16), "", "", "", true, true));
            // The LVL entry takes a description from LvlInfo, plus a text form obtained by
            // converting the current Lvl value with ValueToLvl and then LvlToString.
            fieldInfoList.Add(new PacketFieldInfo("LVL", CsrTxData1Event.UserFieldsWrapper.LvlInfo.LvlToDescription(), 16, FormatValue(csr.UserFields.Lvl, 16), CsrTxData1Event.UserFieldsWrapper.LvlInfo.LvlToString(CsrTxData1Event.UserFieldsWrapper.LvlInfo.ValueToLvl(csr.UserFields.Lvl)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 16, FormatValue(csr.UserFields.Rsvd, 16), "", "", ""));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrTxData1Event csr = (CsrTxData1Event)packet;

            // The first ++i raises i to 0, so each branch tests the next position. Index 8 passes
            // eight failed tests and writes Lvl. Indexes above 9 do nothing.
            int i = -1;

            // Writable values are parsed as hex text, so "3C" stores 60. A non-hex string throws
            // from Convert.ToUInt32.
            if (index == ++i) { throw new Exception("Tried to set non-settable field Reserved"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Type"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Length"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Seqno"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Varid"); }
            else if (index == ++i) { csr.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Testid"); }
            else if (index == ++i) { csr.UserFields.Freq = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.Lvl = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Rsvd"); }
        }
        #endregion
    }
}
