/*
 * Presents a Set Blend packet as nine ordered rows and writes edited hex text back into it. The
 * rows are eight single-byte settings followed by one variable-length blend table row.
 * UpdateFieldInfoFromPacket fixes the row order, and UpdatePacketFromFieldInfo walks the same
 * order with a counter to turn a row index into a field. The table row is split into byte-sized
 * hex pairs and stored entry by entry in BlendTableList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetBlendInfo : PacketInfoBase
    {
        public SetBlendInfo(SetBlend packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Blend";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        /// <summary>
        /// Rebuilds the rows from scratch so their positions run from 0 to 8. The setter depends on
        /// this order, with Type at 0 through Blend Table at 8.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SetBlend tmpPacket = (SetBlend)packet;

            fieldInfoList.Clear();
            // The raw Type byte is converted to a named value by ValueToType, then shown as text
            // by TypeToString, alongside the hex value.
            fieldInfoList.Add(new PacketFieldInfo("Type", SetBlend.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, FormatValue(tmpPacket.UserFields.Type, 8, false), SetBlend.UserFieldsWrapper.TypeInfo.TypeToString(SetBlend.UserFieldsWrapper.TypeInfo.ValueToType(tmpPacket.UserFields.Type)), "", "2", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Ramp Rate Up", "The ramp rate which will limit the change within index to higher index direction.\r\n0 = disable ramp rate.\r\nPositive value = Limit X index change to higher index direction.", 8, FormatValue(tmpPacket.UserFields.RampRateUp, 8, false), "", "", "31", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Debounce Number Of Samples Up", "Need to see higher or equal to the value in the index Debounce Index Up this number of times in a row before applying higher index blend value.  0 disables this feature.", 8, FormatValue(tmpPacket.UserFields.DebounceNumberOfSamplesUp, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Debounce Index Up", "The new blend value which shall be higher or equal to the value in the index Debounce Index Up will be updated if the previously applied blend value is lower than the value in this index.  0 disables this feature.", 8, FormatValue(tmpPacket.UserFields.DebounceIndexUp, 8, false), "", "", "31", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("SINR Index Skip Step", "The index step which will spread out SINR change slowly throughout blend table from the index Index High to the index 0 in table.  0 disables this feature.", 8, FormatValue(tmpPacket.UserFields.SinrIndexSkipStep, 8, false), "", "", "30", true, false, false, DataEntryMode.Default));
            // SINR High is signed but stored as UInt32, so -10 is entered as "F6", which stores
            // 246. According to the descriptions, the Type value decides which of the SINR and
            // RMSSI thresholds is used.
            fieldInfoList.Add(new PacketFieldInfo("SINR High", "SINR corresponding to the last active index item of the blend table based on Index High (signed, -128 [0x80] to 127 [0x7F]).  This parameter is ignored if Type is 0x02, CONSIDER_RMSSI_ONLY.", 8, FormatValue(tmpPacket.UserFields.SinrHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RMSSI High", "RMSSI corresponding to the last active index item of the blend table based on Index High (signed, -128 [0x80] to 127 [0x7F]).  This parameter is ignored if Type is 0x01, CONSIDER_SINR_ONLY.", 8, FormatValue(tmpPacket.UserFields.RmssiHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Index High", "Highest index being used in the blend table.", 8, FormatValue(tmpPacket.UserFields.IndexHigh, 8, false), "", "", "31", true, false, false, DataEntryMode.Default));
            // The table's bit width follows the list's length, which is 8 bits per entry. A
            // 32-entry table therefore gives 256 bits.
            fieldInfoList.Add(new PacketFieldInfo("Blend Table", "Blend table", 8 * tmpPacket.UserFields.BlendTableList.Count, FormatValue(tmpPacket.UserFields.BlendTableList, 8 * tmpPacket.UserFields.BlendTableList.Count, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Scalar rows (indices 0 to 7) are parsed as hex into their UInt32 fields. A parse failure
        /// raises FormatException or OverflowException, and the field is left unchanged. Index 8
        /// replaces the whole blend table, and any higher index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetBlend tmpPacket = (SetBlend)packet;
            int index2 = -1;

            // The counter starts at -1 and is incremented before each comparison, so the branches
            // test indices 0, 1, 2 and so on, in row order.
            if (index == ++index2)
                tmpPacket.UserFields.Type = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.RampRateUp = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.DebounceNumberOfSamplesUp = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.DebounceIndexUp = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.SinrIndexSkipStep = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.SinrHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.RmssiHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.IndexHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
            {
                // The loop writes BlendTableList[0] onward through the indexer. It assumes this
                // returns two hex characters for each existing table entry.
                value = AddLeadingZerosAndCheckValueStringLength(value, tmpPacket.UserFields.BlendTableList.Count);

                int i = 0;

                // Each pass removes the first two characters and stores them as the next entry.
                while (value.Length > 0)
                {
                    string field = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // For example, "1040" stores 0x10 (16) in entry 0 and 0x40 (64) in entry 1.
                    tmpPacket.UserFields.BlendTableList[i] = Convert.ToUInt32(field, 16);
                    ++i;
                }
            }
        }
    }
}
