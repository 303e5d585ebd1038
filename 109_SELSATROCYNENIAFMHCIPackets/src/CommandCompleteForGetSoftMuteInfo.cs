/*
 * Presents a Command Complete for Get Soft Mute packet as ordered rows and applies hex edits back
 * to it. The rows are three header fields (command-packet count, opcode and status) followed by
 * the soft mute settings and a byte table. The settings and table follow the same order as
 * SetSoftMuteInfo's rows, shifted up by three positions. UpdatePacketFromFieldInfo decodes a row
 * index by counting the rows in the order UpdateFieldInfoFromPacket adds them, so the two methods
 * must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetSoftMuteInfo : PacketInfoBase
    {
        public CommandCompleteForGetSoftMuteInfo(CommandCompleteForGetSoftMute packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Soft Mute";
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
        /// Clears the list and rebuilds all nine rows from UserFields. The list position of each
        /// row is the index the setter uses to write it back.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetSoftMute tmpPacket = (CommandCompleteForGetSoftMute)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The Type row shows both the raw byte and a name, which TypeInfo derives from that
            // byte through ValueToType and then TypeToString.
            fieldInfoList.Add(new PacketFieldInfo("Type", CommandCompleteForGetSoftMute.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, FormatValue(tmpPacket.UserFields.Type, 8, false), CommandCompleteForGetSoftMute.UserFieldsWrapper.TypeInfo.TypeToString(CommandCompleteForGetSoftMute.UserFieldsWrapper.TypeInfo.ValueToType(tmpPacket.UserFields.Type)), "", "1", true, false, false, DataEntryMode.Default));
            // RampRate is signed but stored unsigned. For example, "FE" stores 254, and the
            // description treats this as -2, the negative case.
            fieldInfoList.Add(new PacketFieldInfo("Ramp Rate", "Signed value.\r\n0 = disable ramp rate.\r\nNegative value = wait based on the RX channel condition tiemr X time(s) and limit 1 index change.\r\nPositive value = Limit X index change.", 8, FormatValue(tmpPacket.UserFields.RampRate, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("SINR High", "SINR corresponding to the last active index item of the soft mute table based on Mute Index High (signed, -128 [0x80] to 127 [0x7F])", 8, FormatValue(tmpPacket.UserFields.SinrHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("RMSSI High", "RMSSI corresponding to the last active index item of the soft mute table based on Mute Index High (signed, -128 [0x80] to 127 [0x7F]); ignored if Mute Type is 0x00", 8, FormatValue(tmpPacket.UserFields.RmssiHigh, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Index High", "Highest index being used in soft mute table", 8, FormatValue(tmpPacket.UserFields.IndexHigh, 8, false), "", "", "31", true, false, false, DataEntryMode.Default));
            // The table is a single row whose width scales with the list length. A 32-entry list,
            // for instance, gives a row 256 bits wide.
            fieldInfoList.Add(new PacketFieldInfo("Soft Mute Table", "Soft mute table", 8 * tmpPacket.UserFields.SoftMuteTableList.Count, FormatValue(tmpPacket.UserFields.SoftMuteTableList, 8 * tmpPacket.UserFields.SoftMuteTableList.Count, false), "", "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Writes the row at index back into the packet. Scalar rows are parsed as hex into UInt32,
        /// and the Command OpCode row (index 1) throws instead of being set.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetSoftMute tmpPacket = (CommandCompleteForGetSoftMute)packet;
            int index2 = -1;

            if (index == ++index2)
                tmpPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                tmpPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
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
                // The loop below writes to entries 0 to Count-1 through the list indexer. It
                // therefore depends on the string returned here holding two hex characters per
                // table entry.
                value = AddLeadingZerosAndCheckValueStringLength(value, tmpPacket.UserFields.SoftMuteTableList.Count);

                int i = 0;

                // Each pass consumes the first two characters as one entry's byte. This continues
                // until the string is empty, filling the table from index 0 upward.
                while (value.Length > 0)
                {
                    string field = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // For example, "0A1F" stores 0x0A (10) in entry 0 and 0x1F (31) in entry 1.
                    tmpPacket.UserFields.SoftMuteTableList[i] = Convert.ToUInt32(field, 16);
                    ++i;
                }
            }
        }
    }
}
