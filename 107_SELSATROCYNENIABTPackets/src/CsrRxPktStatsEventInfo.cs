/*
 * Presents a CSR Rx packet-statistics event as an ordered list of PacketFieldInfo entries and
 * writes edits back into its UserFields. The constructor fills the list, and
 * UpdateFieldInfoFromPacket rebuilds it. UpdatePacketFromFieldInfo selects a field by its list
 * index, so both methods must keep the same order. Unlike the fixed-width fields, RSVD is backed
 * by RsvdList and sized from its entry count. On edit, RSVD is split into two-character hex pairs,
 * one pair per list entry.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CsrRxPktStatsEventInfo : PacketInfoBase
    {
        public CsrRxPktStatsEventInfo(CsrRxPktStatsEvent packet) : base(packet)
        {
            // Fills fieldInfoList at construction so it reflects the packet from the start.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase methods
        public override string Name
        {
            get
            {
                return "Csr Rx Pkt Stats Event";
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
            CsrRxPktStatsEvent csr = (CsrRxPktStatsEvent)packet;

            // Cleared first so a refresh replaces the entries instead of adding duplicates.
            fieldInfoList.Clear();                 

            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(csr.UserFields.Reserved, 8), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(csr.UserFields.Type, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(csr.UserFields.Length, 16), "", "", "", false, true));
            // SEQNO sits at index 3 and accepts edits in this packet.
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(csr.UserFields.Seqno, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(csr.UserFields.Varid, 16), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(csr.UserFields.Status, 16), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("PKTS_RECEIVED", "", 16, FormatValue(csr.UserFields.PktsReceived, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("GOOD_PKTS_RECEIVED", "", 16, FormatValue(csr.UserFields.GoodPktsReceived, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("CORRECTED_PKTS", "", 16, FormatValue(csr.UserFields.CorrectedPkts, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("RSSI_VALID", "", 16, FormatValue(csr.UserFields.RssiValid, 16), "", "", "", true, true));
            // The width is eight bits per RsvdList entry, so a list of 4 entries gives a 32-bit
            // field. An empty list gives a width of 0.
            fieldInfoList.Add(new PacketFieldInfo("RSVD", "", csr.UserFields.RsvdList.Count * 8, FormatValue(csr.UserFields.RsvdList, csr.UserFields.RsvdList.Count * 8), "", "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CsrRxPktStatsEvent csr = (CsrRxPktStatsEvent)packet;

            // i starts at -1 so that each ++i tests the next index in list order. An index above
            // 10 matches no branch and leaves the packet unchanged.
            int i = -1;

            // The numeric fields are parsed as hexadecimal, so "FF" stores 255. Invalid hex text
            // throws from Convert.ToUInt32.
            if (index == ++i) { throw new Exception("Tried to set non-settable field Reserved"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Type"); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Length"); }
            else if (index == ++i) { csr.UserFields.Seqno = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field Varid"); }
            else if (index == ++i) { csr.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.PktsReceived = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.GoodPktsReceived = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.CorrectedPkts = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { csr.UserFields.RssiValid = Convert.ToUInt32(value, 16); }
            else if (index == ++i) 
            { 
                // The returned string replaces value and is then consumed two characters at a
                // time.
                value = AddLeadingZerosAndCheckValueStringLength(value, csr.UserFields.RsvdList.Count);
                int j = 0;
                // Each pass takes two hex characters, so the loop expects the prepared string to
                // have even length and no more pairs than RsvdList has entries. For example,
                // "0A0B" writes 10 to entry 0 and 11 to entry 1.
                while(value.Length > 0)
                {
                    string str = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Entries are filled from index 0 upward, and j tracks which entry receives
                    // the current pair.
                    csr.UserFields.RsvdList[j] = Convert.ToUInt32(str, 16);
                    j++;
                }
            }
        }
        #endregion
    }
}
