/*
 * Presents a Set Soft Mute packet as six ordered rows: type, ramp rate, SINR and RMSSI thresholds,
 * highest index, and the soft mute table. It writes hex edits back into the packet. The
 * constructor fills the rows, and the setter turns a row index into a field by counting in the
 * same order. The table row is written back two hex characters per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetSoftMuteInfo : PacketInfoBase
    {
        public SetSoftMuteInfo(SetSoftMute packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Soft Mute";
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
        /// Clearing before rebuilding keeps exactly six rows, at indices 0 to 5, which the setter's
        /// branches are counted against.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SetSoftMute tmpPacket = (SetSoftMute)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Type", SetSoftMute.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, FormatValue(tmpPacket.UserFields.Type, 8, false), SetSoftMute.UserFieldsWrapper.TypeInfo.TypeToString(SetSoftMute.UserFieldsWrapper.TypeInfo.ValueToType(tmpPacket.UserFields.Type)), "", "1", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Ramp Rate", "Signed value.\r\n0 = disable ramp rate.\r\nNegative value = wait based on the RX channel condition tiemr X time(s) and limit 1 index change.\r\nPositive value = Limit X index change.", 8, FormatValue(tmpPacket.UserFields.RampRate, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("SINR High", "SINR corresponding to the last active index item of the soft mute table based on Mute Index High (signed, -128 [0x80] to 127 [0x7F])", 8, FormatValue(tmpPacket.UserFields.SinrHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RMSSI High", "RMSSI corresponding to the last active index item of the soft mute table based on Mute Index High (signed, -128 [0x80] to 127 [0x7F]); ignored if Mute Type is 0x00", 8, FormatValue(tmpPacket.UserFields.RmssiHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Index High", "Highest index being used in soft mute table", 8, FormatValue(tmpPacket.UserFields.IndexHigh, 8, false), "", "", "31", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Soft Mute Table", "Soft mute table", 8 * tmpPacket.UserFields.SoftMuteTableList.Count, FormatValue(tmpPacket.UserFields.SoftMuteTableList, 8 * tmpPacket.UserFields.SoftMuteTableList.Count, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Indices 0 to 4 parse a hex string into the matching UInt32 field, and index 5 refills
        /// the soft mute table. Any other index is ignored. Signed settings are entered as their
        /// byte pattern, so "80" stores 128, which the descriptions read as -128.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetSoftMute tmpPacket = (SetSoftMute)packet;
            int index2 = -1;

            // Incrementing index2 before comparing makes the first branch match index 0, the Type
            // row.
            if (index == ++index2)
                tmpPacket.UserFields.Type = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.RampRate = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.SinrHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.RmssiHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                tmpPacket.UserFields.IndexHigh = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
            {
                // The loop assigns entries starting from index 0 through the list indexer. It
                // needs two hex characters for each entry that already exists in
                // SoftMuteTableList.
                value = AddLeadingZerosAndCheckValueStringLength(value, tmpPacket.UserFields.SoftMuteTableList.Count);

                int i = 0;

                while (value.Length > 0)
                {
                    string field = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // For example, the pair "3C" stores 60 in the current entry, and i then moves
                    // to the next entry.
                    tmpPacket.UserFields.SoftMuteTableList[i] = Convert.ToUInt32(field, 16);
                    ++i;
                }
            }
        }
    }
}
