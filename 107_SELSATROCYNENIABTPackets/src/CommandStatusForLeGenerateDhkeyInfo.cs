/*
 * Exposes a Command Status packet for LE Generate DHKey as three fields, with Status first, unlike
 * the Command Complete wrappers where the packet count leads. UpdateFieldInfoFromPacket chooses
 * how Status is labelled from its value. UpdatePacketFromFieldInfo decodes the same order: Status
 * at 0, count at 1, opcode at 2.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForLeGenerateDhkeyInfo : PacketInfoBase
    {
        /// <summary>
        /// The constructor fills the field list at once from the given packet.
        /// </summary>
        public CommandStatusForLeGenerateDhkeyInfo(CommandStatusForLeGenerateDhkey packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Status For Le Generate Dhkey";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeGenerateDhkey myPacket = (CommandStatusForLeGenerateDhkey)packet;

            fieldInfoList.Clear();

            // The status value picks its label source. Zero is named through CommandStatusInfo,
            // and 0x01 to 0xFF through ErrorCodeInfo. For example, 0x0C goes to ErrorCodeInfo.
            if (myPacket.UserFields.Status == 0x00)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(myPacket.UserFields.Status)), "", "", true));
            }
            else if (myPacket.UserFields.Status >= 0x01 && myPacket.UserFields.Status <= 0xFF)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true));
            }
            else
            {
                // Values above 0xFF, such as 0x100, reach this branch and are shown without a name
                // or description.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(myPacket.UserFields.Status, 8), "", "", "", true));
            }
            // The packet count and opcode follow Status, which puts them at indexes 1 and 2.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(myPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), "", "", false, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeGenerateDhkey myPacket = (CommandStatusForLeGenerateDhkey)packet;
            // The counter numbers the branches 0, 1 and 2 in the same order the fields were added.
            int index_now = 0 - 1;

            // This method does not touch fieldInfoList, so the label branch chosen above only
            // changes once UpdateFieldInfoFromPacket runs again.
            if (index == ++index_now)
            {
                // Status
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // NumHciCommandPackets
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // CommandOpcode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }
}
