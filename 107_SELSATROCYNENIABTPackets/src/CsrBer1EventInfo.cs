/*
 * Presents a CSR Ber 1 event packet as an ordered list of PacketFieldInfo entries for display and
 * editing, and writes edited text back into the packet. The constructor fills the list at once,
 * and UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields.
 * UpdatePacketFromFieldInfo maps a list position back to the matching field. Both methods rely on
 * the same field order, so a field added or moved in one must be matched in the other. STATUS,
 * LOFreq, Highside and RX_Attenuation can be written; the other fields throw when an edit targets
 * them.
 */
using SELSATRO.Framework;
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrBer1EventInfo : PacketInfoBase
    {
        public CsrBer1EventInfo(CsrBer1Event packet) : base(packet)
        {
            // Populates fieldInfoList straight away so the object can be shown as soon as it is
            // constructed.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase methods
        public override string Name
        {
            get
            {
                return "Csr Ber 1 Event";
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
            CsrBer1Event csr = (CsrBer1Event)packet;

            // Clearing first lets this method run again after an edit without appending a second
            // copy of every field.
            fieldInfoList.Clear();                 

            // The order of these Add calls defines the index that UpdatePacketFromFieldInfo
            // receives: RESERVED is 0, STATUS is 5 and RX_Attenuation is 9.
            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(csr.UserFields.Reserved, 8), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(csr.UserFields.Type, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(csr.UserFields.Length, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(csr.UserFields.Seqno, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(csr.UserFields.Varid, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(csr.UserFields.Status, 16), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(csr.UserFields.Testid, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LOFreq", "LO Frequency", 16, FormatValue(csr.UserFields.Lofreq, 16), "", "", "", true, true, false, DataEntryMode.Decimal));
            fieldInfoList.Add(new PacketFieldInfo("Highside", "", 16, FormatValue(csr.UserFields.Highside, 16), "", "", "", true, true, false, DataEntryMode.Decimal));
            fieldInfoList.Add(new PacketFieldInfo("RX_Attenuation", "", 16, FormatValue(csr.UserFields.RxAttenuation, 16), "", "", "", true, true, false, DataEntryMode.Decimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrBer1Event csr = (CsrBer1Event)packet;

            // i starts at -1 and each ++i compares index with the next position. Index 7 fails
            // seven tests and reaches Lofreq. An index above 9 matches no branch, so the call
            // returns without changing the packet.
            int i = -1;

            // Writable values are read as base-16 text, so "1A" stores 26. Text that is not valid
            // hex makes Convert.ToUInt32 throw, and the packet is left unchanged.
            if (index == ++i) { throw new Exception("Tried to set non-settable field Reserved"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Type"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Length"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Seqno"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Varid"); }
            else if (index == ++i) { csr.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Testid"); }
            else if (index == ++i) { csr.UserFields.Lofreq = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.Highside = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.RxAttenuation = Convert.ToUInt32(value, 16); }
        }
        #endregion
    }
}
