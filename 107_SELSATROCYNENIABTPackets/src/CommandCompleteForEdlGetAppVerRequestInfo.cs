using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows the command complete reply to an EDL get app version request, with the version string
    /// as a variable-length byte list.
    /// </summary>
    public class CommandCompleteForEdlGetAppVerRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlGetAppVerRequestInfo(CommandCompleteForEdlGetAppVerRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Get App Ver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlGetAppVerRequest acgavp005 = (CommandCompleteForEdlGetAppVerRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(acgavp005.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(acgavp005.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(acgavp005.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info" + "\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(acgavp005.UserFields.Status, 8), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(acgavp005.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlGetAppVerRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(acgavp005.UserFields.SubOpcode, 8), CommandCompleteForEdlGetAppVerRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlGetAppVerRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(acgavp005.UserFields.SubOpcode))));
            fieldInfoList.Add(new PacketFieldInfo("Parameter length", "", 8, FormatValue(acgavp005.UserFields.ParameterLength, 8), "", "", "", true));
            // The width is the list count times 8 bits, so a 5-byte string is 40 bits and shows as
            // ten hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Version string", "", (acgavp005.UserFields.VersionStringList.Count * 8), FormatValue(acgavp005.UserFields.VersionStringList, (acgavp005.UserFields.VersionStringList.Count * 8)), "", "", "", true));

        }

        /// <summary>
        /// Indices follow list order; 1 (opcode) and 3 (sub opcode) throw, and index 5 writes the
        /// version bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlGetAppVerRequest acgavp005 = (CommandCompleteForEdlGetAppVerRequest)packet;

            int idx = -1;
            if(index == ++idx) { acgavp005.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if(index == ++idx) { acgavp005.UserFields.Status = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            // Editing the parameter length does not resize the version string list; the two values
            // are kept separately.
            if(index == ++idx) { acgavp005.UserFields.ParameterLength = Convert.ToUInt32(value, 16); }
            // After padding, the text is consumed two hex digits per byte, so "0A0B" writes 0x0A
            // and 0x0B to entries 0 and 1. Entries are overwritten in place, so the list length
            // never changes.
            if(index == ++idx) { value = AddLeadingZerosAndCheckValueStringLength(value, acgavp005.UserFields.VersionStringList.Count); for(int i = 0; value.Length > 0; i++) { string hex = value.Substring(0, 2); value = value.Remove(0, 2); acgavp005.UserFields.VersionStringList[i] = Convert.ToUInt32(hex, 16); } }
        }
    }
}
