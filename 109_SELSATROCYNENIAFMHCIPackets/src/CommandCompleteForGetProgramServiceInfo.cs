/*
 * Exposes a program-service command-complete packet as an ordered list of display rows, and writes
 * edited row values back into that packet. UpdateFieldInfoFromPacket rebuilds the rows from the
 * packet's UserFields. UpdatePacketFromFieldInfo maps a row index back to the field at the same
 * position. Both methods therefore share one order: ten fixed rows, then two rows for each entry
 * of ProgramServiceNameList. The constructor builds the rows at once, so a new instance already
 * reflects its packet, and edited values arrive as hexadecimal text.
 */
using System;
using System.Text;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetProgramServiceInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills fieldInfoList as soon as the instance is created, so callers can read rows without
        /// first calling a refresh method.
        /// </summary>
        public CommandCompleteForGetProgramServiceInfo(CommandCompleteForGetProgramService packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Program Service";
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
        /// Rebuilds the rows from the packet's current state. Call it again after the packet
        /// changes, because each row is built from values read at the time of the call.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetProgramService packetObj = (CommandCompleteForGetProgramService)packet;

            // Clearing first stops a repeated call from appending a second set of rows, which
            // would shift every index that UpdatePacketFromFieldInfo relies on.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // Row 1 turns the raw opcode into a name through ValueToCommandOpcode and
            // CommandOpcodeToString. It is also the row that the write-back method rejects with an
            // exception.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Program Identification", "The RDS/RBDS program identification", 16, FormatValue(packetObj.UserFields.ProgramIdentification, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, FormatValue(packetObj.UserFields.ProgramType, 8, false), "", "", ""));
            // Each of the four flag rows pairs its raw 8-bit value with a name decoded by the
            // matching Info helper nested in
            // CommandCompleteForGetProgramService.UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Traffic Program Code Flag", CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToDescription(), 8, FormatValue(packetObj.UserFields.TrafficProgramCodeFlag, 8, false), CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToString(CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.ValueToTrafficProgramCodeFlag(packetObj.UserFields.TrafficProgramCodeFlag)), "", "1"));
            fieldInfoList.Add(new PacketFieldInfo("Traffic Announcement Code Flag", CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.TrafficAnnouncementCodeFlagToDescription(), 8, FormatValue(packetObj.UserFields.TrafficAnnouncementCodeFlag, 8, false), CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.TrafficAnnouncementCodeFlagToString(CommandCompleteForGetProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.ValueToTrafficAnnouncementCodeFlag(packetObj.UserFields.TrafficAnnouncementCodeFlag)), "", "1"));
            fieldInfoList.Add(new PacketFieldInfo("Music Speech Switch Code Flag", CommandCompleteForGetProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.MusicSpeechSwitchCodeFlagToDescription(), 8, FormatValue(packetObj.UserFields.MusicSpeechSwitchCodeFlag, 8, false), CommandCompleteForGetProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.MusicSpeechSwitchCodeFlagToString(CommandCompleteForGetProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.ValueToMusicSpeechSwitchCodeFlag(packetObj.UserFields.MusicSpeechSwitchCodeFlag)), "", "1"));
            fieldInfoList.Add(new PacketFieldInfo("Decoder Identification Code Flag", CommandCompleteForGetProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.DecoderIdentificationCodeFlagToDescription(), 8, FormatValue(packetObj.UserFields.DecoderIdentificationCodeFlag, 8, false), CommandCompleteForGetProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.DecoderIdentificationCodeFlagToString(CommandCompleteForGetProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.ValueToDecoderIdentificationCodeFlag(packetObj.UserFields.DecoderIdentificationCodeFlag)), "", "1"));
            // Row 9 shows the stored count. The rows after it follow ProgramServiceNameList.Count
            // instead of this value, so changing the count alone adds or removes no rows.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Valid Program Service Strings", "", 8, FormatValue(packetObj.UserFields.NumberOfValidProgramServiceStrings, 8, false), "", "", "C", true));
            // Each list entry adds two rows, so entry i sits at indices 10 + 2i and 11 + 2i. For
            // example, entry 1 gives "Name String[1]" at 12 and "Null Terminator[1]" at 13, and an
            // empty list adds no rows here.
            for (int programServiceNameListIndex = 0; programServiceNameListIndex < packetObj.UserFields.ProgramServiceNameList.Count; ++programServiceNameListIndex)
            {
                // The name is shown as a single 64-bit value formatted by FormatValue, not as
                // characters.
                fieldInfoList.Add(new PacketFieldInfo("Name String[" + programServiceNameListIndex + "]", "", 64, FormatValue(packetObj.UserFields.ProgramServiceNameList[programServiceNameListIndex].NameString, 64, false), "", "", ""));
                fieldInfoList.Add(new PacketFieldInfo("Null Terminator[" + programServiceNameListIndex + "]", "", 8, FormatValue(packetObj.UserFields.ProgramServiceNameList[programServiceNameListIndex].NullTerminator, 8, false), "", "", ""));
            }
        }

        /// <summary>
        /// Writes one edited row back into the packet. The index must follow the row order built
        /// above, and the value is hexadecimal text, so "1F" sets 31. Convert throws
        /// FormatException for non-hex characters and OverflowException when the number is too wide
        /// for the target type. An index past the last row matches no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetProgramService packetObj = (CommandCompleteForGetProgramService)packet;
            // curIndex starts at -1 and is incremented before each comparison, so the first test
            // checks 0, the next checks 1, and so on. A new field needs its branch at the same
            // position as its row.
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.ProgramType = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.TrafficProgramCodeFlag = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.TrafficAnnouncementCodeFlag = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.MusicSpeechSwitchCodeFlag = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.DecoderIdentificationCodeFlag = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.NumberOfValidProgramServiceStrings = Convert.ToUInt32(value, 16);
            else
                for (int programServiceNameListIndex = 0; programServiceNameListIndex < packetObj.UserFields.ProgramServiceNameList.Count; ++programServiceNameListIndex)
                {
                    // Inside the loop curIndex keeps rising past 9, two steps per entry. For index
                    // 13 the loop tests 10 and 11 for entry 0, then 12 and 13 for entry 1, and
                    // sets that entry's NullTerminator. NameString is parsed with ToUInt64 to
                    // match its 64-bit row.
                    if (index == ++curIndex)
                        packetObj.UserFields.ProgramServiceNameList[programServiceNameListIndex].NameString = Convert.ToUInt64(value, 16);
                    else if (index == ++curIndex)
                        packetObj.UserFields.ProgramServiceNameList[programServiceNameListIndex].NullTerminator = Convert.ToUInt32(value, 16);
                }
        }
    }
}
