/*
 * Presents a CommandCompleteForIoCapabilityRequestReply packet as an ordered list of four editable
 * hex fields in the Link Control group, and writes edits back into it. UpdateFieldInfoFromPacket
 * fills the list from the packet. UpdatePacketFromFieldInfo takes a list position and a hex string
 * and sets the matching field. Both methods must therefore keep one order: command count, opcode,
 * status, address.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class CommandCompleteForIoCapabilityRequestReplyInfo: PacketInfoBase
    {
        public CommandCompleteForIoCapabilityRequestReplyInfo(CommandCompleteForIoCapabilityRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Command Complete For Io Capability Request Reply";
            }
        }

        public override String DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForIoCapabilityRequestReply command_complete_for_io_capability_request_reply_packet = (CommandCompleteForIoCapabilityRequestReply)packet;

            // Clearing first lets repeated refreshes replace the entries instead of appending
            // copies.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(command_complete_for_io_capability_request_reply_packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
            // Besides the raw value, the opcode entry gets a readable name by converting the
            // number to a CommandOpcode and then to a string.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(command_complete_for_io_capability_request_reply_packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command_complete_for_io_capability_request_reply_packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(command_complete_for_io_capability_request_reply_packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command_complete_for_io_capability_request_reply_packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(command_complete_for_io_capability_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForIoCapabilityRequestReply command_complete_for_io_capability_request_reply_packet = (CommandCompleteForIoCapabilityRequestReply)packet;
            // Each ++currentIndex raises the counter before the compare, so the branches test 0,
            // 1, 2 and 3 in turn; any other index matches none and the call changes nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // The text is parsed as base 16, so "1A" stores 26; a non-hex character makes
                // Convert throw FormatException.
                command_complete_for_io_capability_request_reply_packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Position 1 is the opcode, which cannot be edited; the throw leaves the packet
                // unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_io_capability_request_reply_packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_io_capability_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
