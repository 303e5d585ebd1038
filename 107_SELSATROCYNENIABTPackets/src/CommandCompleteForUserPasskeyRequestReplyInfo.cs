/*
 * Turns a CommandCompleteForUserPasskeyRequestReply packet into four PacketFieldInfo entries shown
 * under Link Control, and turns edited hex text back into packet values. Position links the two
 * directions: entry 0 is the command count, 1 the opcode, 2 the status and 3 the address.
 * UpdatePacketFromFieldInfo counts its branches in the same sequence.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class CommandCompleteForUserPasskeyRequestReplyInfo: PacketInfoBase
    {
        public CommandCompleteForUserPasskeyRequestReplyInfo(CommandCompleteForUserPasskeyRequestReply packet)
            : base(packet)
        {
            // Filled here so the list holds all four entries once construction returns.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Command Complete For User Passkey Request Reply";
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
            CommandCompleteForUserPasskeyRequestReply command_complete_for_user_passkey_request_reply_packet = (CommandCompleteForUserPasskeyRequestReply)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(command_complete_for_user_passkey_request_reply_packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
            // The opcode's name comes from two lookups, raw number to CommandOpcode and then
            // CommandOpcode to string; the description call takes no value, so it is the same for
            // every opcode.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(command_complete_for_user_passkey_request_reply_packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command_complete_for_user_passkey_request_reply_packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(command_complete_for_user_passkey_request_reply_packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command_complete_for_user_passkey_request_reply_packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(command_complete_for_user_passkey_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForUserPasskeyRequestReply command_complete_for_user_passkey_request_reply_packet = (CommandCompleteForUserPasskeyRequestReply)packet;
            // Pre-incrementing inside each condition numbers the branches 0 to 3; an index of 4,
            // say, falls through every test and is ignored.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // Convert.ToUInt32 with base 16 also accepts a leading 0x, so "0x05" and "05" both
                // store 5.
                command_complete_for_user_passkey_request_reply_packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_user_passkey_request_reply_packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // This is the same base-16 parse, but into a 64-bit unsigned field, so "0A0B"
                // stores 2571.
                command_complete_for_user_passkey_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
