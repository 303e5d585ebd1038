using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows the command complete reply to an EDL getdlver request, with the DL version string as a
    /// variable-length byte list.
    /// </summary>
    public class CommandCompleteForEdlGetdlverRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlGetdlverRequestInfo(CommandCompleteForEdlGetdlverRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Getdlver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlGetdlverRequest acgp005 = (CommandCompleteForEdlGetdlverRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(acgp005.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(acgp005.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(acgp005.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info" + "\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(acgp005.UserFields.Status, 8), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(acgp005.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlGetdlverRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(acgp005.UserFields.SubOpcode, 8), CommandCompleteForEdlGetdlverRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlGetdlverRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(acgp005.UserFields.SubOpcode))));
            fieldInfoList.Add(new PacketFieldInfo("Data length", "", 8, FormatValue(acgp005.UserFields.DataLength, 8), "", "", "", true));
            // The field width follows the current list length; a 3-byte list gives 24 bits, shown
            // as six hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Version string", "DL version info string", (acgp005.UserFields.VersionStringList.Count * 8), FormatValue(acgp005.UserFields.VersionStringList, (acgp005.UserFields.VersionStringList.Count * 8)), "", "", "", true));

        }

        /// <summary>
        /// Indices follow list order; 1 (opcode) and 3 (sub opcode) throw, and index 5 writes the
        /// version bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlGetdlverRequest acgp005 = (CommandCompleteForEdlGetdlverRequest)packet;

            int idx = -1;
            if(index == ++idx) { acgp005.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if(index == ++idx) { acgp005.UserFields.Status = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            // Setting the data length leaves the version list size unchanged; keeping them
            // consistent is up to the user.
            if(index == ++idx) { acgp005.UserFields.DataLength = Convert.ToUInt32(value, 16); }
            // Bytes are taken two hex digits at a time from the padded text and stored at
            // positions 0, 1, 2 and so on, overwriting entries in place.
            if(index == ++idx) { value = AddLeadingZerosAndCheckValueStringLength(value, acgp005.UserFields.VersionStringList.Count); for(int i = 0; value.Length > 0; i++) { string hex = value.Substring(0, 2); value = value.Remove(0, 2); acgp005.UserFields.VersionStringList[i] = Convert.ToUInt32(hex, 16); } }
        }
    }
}
