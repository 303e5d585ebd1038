/*
 * Maps the four user fields of a CommandCompleteForUserConfirmationRequestNegativeReply packet to
 * a list of PacketFieldInfo entries under Link Control, and parses edited hex text back into them.
 * The constructor builds the list at once, and each later refresh rebuilds it from the packet. A
 * field's position in that list is the index UpdatePacketFromFieldInfo expects. Reordering the Add
 * calls without reordering the branches would write edits into the wrong field.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class CommandCompleteForUserConfirmationRequestNegativeReplyInfo: PacketInfoBase
    {
        public CommandCompleteForUserConfirmationRequestNegativeReplyInfo(CommandCompleteForUserConfirmationRequestNegativeReply packet)
            : base(packet)
        {
            // Runs the refresh here so a new instance already lists the packet's current values.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Command Complete For User Confirmation Request Negative Reply";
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
            CommandCompleteForUserConfirmationRequestNegativeReply command_complete_for_user_confirmation_request_negative_reply_packet = (CommandCompleteForUserConfirmationRequestNegativeReply)packet;

            // Emptying the list before adding keeps it at exactly four entries after every call.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
            // Status is shown both as its raw 8-bit value and as an error-code name, got by
            // turning the number into an ErrorCode value and that into a string.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForUserConfirmationRequestNegativeReply command_complete_for_user_confirmation_request_negative_reply_packet = (CommandCompleteForUserConfirmationRequestNegativeReply)packet;
            // Starting at -1 makes the first pre-increment yield 0, so the branches stand for
            // positions 0 to 3 in list order.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // ToUInt64 parses the hex string into a 64-bit unsigned value; a string too long
                // for 64 bits throws OverflowException.
                command_complete_for_user_confirmation_request_negative_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
