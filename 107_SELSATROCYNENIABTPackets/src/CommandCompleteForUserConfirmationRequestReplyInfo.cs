/*
 * Keeps a CommandCompleteForUserConfirmationRequestReply packet and a matching list of
 * PacketFieldInfo entries in step for the Link Control group. Reading runs from packet to list
 * through UpdateFieldInfoFromPacket, which the constructor calls first. Editing runs from list to
 * packet through UpdatePacketFromFieldInfo, which identifies the field only by its list position.
 * The positions are 0 for the command count, 1 for the opcode, 2 for status and 3 for the address.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class CommandCompleteForUserConfirmationRequestReplyInfo: PacketInfoBase
    {
        public CommandCompleteForUserConfirmationRequestReplyInfo(CommandCompleteForUserConfirmationRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Command Complete For User Confirmation Request Reply";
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
            // The packet is held as the base type and cast back here; any other packet type makes
            // the cast throw InvalidCastException.
            CommandCompleteForUserConfirmationRequestReply command_complete_for_user_confirmation_request_reply_packet = (CommandCompleteForUserConfirmationRequestReply)packet;

            fieldInfoList.Clear();
            // The count has no lookup type, so the slot that the opcode and status entries fill
            // with a readable name is left empty here.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(command_complete_for_user_confirmation_request_reply_packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(command_complete_for_user_confirmation_request_reply_packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command_complete_for_user_confirmation_request_reply_packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(command_complete_for_user_confirmation_request_reply_packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command_complete_for_user_confirmation_request_reply_packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(command_complete_for_user_confirmation_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForUserConfirmationRequestReply command_complete_for_user_confirmation_request_reply_packet = (CommandCompleteForUserConfirmationRequestReply)packet;
            // The counter is pre-incremented in every tested condition, so a branch's number is
            // fixed by how many branches precede it, not by a literal.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                command_complete_for_user_confirmation_request_reply_packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Edits to the opcode are refused with an exception rather than ignored, so
                // callers see that position 1 is read-only.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_user_confirmation_request_reply_packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                command_complete_for_user_confirmation_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
