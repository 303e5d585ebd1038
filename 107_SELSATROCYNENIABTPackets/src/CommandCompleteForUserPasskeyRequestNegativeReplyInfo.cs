/*
 * Exposes a CommandCompleteForUserPasskeyRequestNegativeReply packet for viewing and editing under
 * Link Control. Its four user fields become PacketFieldInfo entries in a fixed order. An edit
 * arrives as a list position plus a hex string, which is parsed into the field at that position.
 * UpdatePacketFromFieldInfo does not touch the entries, so their text comes from the last
 * UpdateFieldInfoFromPacket call.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class CommandCompleteForUserPasskeyRequestNegativeReplyInfo: PacketInfoBase
    {
        public CommandCompleteForUserPasskeyRequestNegativeReplyInfo(CommandCompleteForUserPasskeyRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Command Complete For User Passkey Request Negative Reply";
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
            CommandCompleteForUserPasskeyRequestNegativeReply command_complete_for_user_passkey_request_negative_reply_packet = (CommandCompleteForUserPasskeyRequestNegativeReply)packet;

            // Without the Clear, each refresh would append another four entries after the old
            // ones.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
            // The address spans 48 bits; its readable-name slot is empty, since only the opcode
            // and status entries get names from a lookup.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(command_complete_for_user_passkey_request_negative_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForUserPasskeyRequestNegativeReply command_complete_for_user_passkey_request_negative_reply_packet = (CommandCompleteForUserPasskeyRequestNegativeReply)packet;
            // Starts at -1 so that the first ++currentIndex compares against 0.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                command_complete_for_user_passkey_request_negative_reply_packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // No write happens for position 1; the exception is the only result.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                // Status is parsed from hex like the count, so "0C" stores 12; the readable error
                // name is produced only on the next refresh.
                command_complete_for_user_passkey_request_negative_reply_packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_user_passkey_request_negative_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
