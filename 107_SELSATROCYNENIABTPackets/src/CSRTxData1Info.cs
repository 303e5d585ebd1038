/*
 * Builds the displayed field list for a CSR Tx Data 1 packet and writes edited values back, where
 * only Freq and LVL accept edits. UpdateFieldInfoFromPacket rebuilds the list from the packet's
 * UserFields and runs once in the constructor. UpdatePacketFromFieldInfo picks its target by list
 * position, so the ten Add calls and the ten branches must stay in the same order.
 */
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CSRTxData1Info : PacketInfoBase
    {
        public CSRTxData1Info(CSRTxData1 packet) : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "C S R Tx Data 1";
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
            CSRTxData1 thePacket = (CSRTxData1)base.packet;
            // Clearing first keeps a second call from duplicating the ten entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(thePacket.UserFields.Reserved, 8, false), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(thePacket.UserFields.Type, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(thePacket.UserFields.Length, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(thePacket.UserFields.Seqno, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(thePacket.UserFields.Varid, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(thePacket.UserFields.Status, 16, false), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("TESTID", "The packets payload derives from a PRBS9 data sequence", 16, FormatValue(thePacket.UserFields.Testid, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Freq", "", 16, FormatValue(thePacket.UserFields.Freq, 16, false), "", "", "", true, true));
            // The LVL row turns the raw value into display text through LvlInfo.ValueToLvl and
            // then LvlToString. It shows that text alongside the formatted number and the
            // LvlToDescription text.
            fieldInfoList.Add(new PacketFieldInfo("LVL", CSRTxData1.UserFieldsWrapper.LvlInfo.LvlToDescription(), 16, FormatValue(thePacket.UserFields.Lvl, 16, false), CSRTxData1.UserFieldsWrapper.LvlInfo.LvlToString(CSRTxData1.UserFieldsWrapper.LvlInfo.ValueToLvl(thePacket.UserFields.Lvl)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 16, FormatValue(thePacket.UserFields.Rsvd, 16, false), "", "", "", false, false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CSRTxData1 thePacket = (CSRTxData1)base.packet;
            // Pre-incrementing from -1 makes branch n test index n, so 7 is Freq, 8 is LVL and 9
            // is RSVD. An index outside 0 to 9 matches nothing and leaves the packet unchanged.
            int i = -1;
            if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Reserved");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Type");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Length");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Seqno");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Varid");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Status");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Testid");
            }
            else if (++i == index)
            {
                // The text is read as hexadecimal, so "1A" stores 26. A non-hex character raises
                // FormatException, and anything above FFFFFFFF raises OverflowException, with Freq
                // left as it was. The list is not rebuilt here, so UpdateFieldInfoFromPacket must
                // run before the new value appears.
                thePacket.UserFields.Freq = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                // LVL is parsed the same way as Freq, and its looked-up display text changes only
                // when the list is rebuilt.
                thePacket.UserFields.Lvl = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Rsvd");
            }
        }
    }
}
