/*
 * Shows a Command Complete event for the LE long-term-key negative reply as an editable list of
 * four fields, and writes edited hex text back into the packet. The constructor builds the list at
 * once. UpdateFieldInfoFromPacket rebuilds the list from packet.UserFields.
 * UpdatePacketFromFieldInfo takes an index into that same list, so the order of the Add calls and
 * the order of the index branches must stay in step.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeLongTermKeyRequestNegativeReplyInfo : PacketInfoBase
    {
        /// <summary>
        /// The typed parameter is the packet type that both update methods cast base.packet to.
        /// Building the list here means it is filled as soon as the object exists.
        /// </summary>
        public CommandCompleteForLeLongTermKeyRequestNegativeReplyInfo(CommandCompleteForLeLongTermKeyRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Command Complete For Le Long Term Key Request Negative Reply";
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
            CommandCompleteForLeLongTermKeyRequestNegativeReply packet = (CommandCompleteForLeLongTermKeyRequestNegativeReply)base.packet;

            // Clearing first makes each call a full rebuild, so calling it again after an edit
            // replaces the four entries instead of adding duplicates.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            // The opcode is shown as raw hex and also decoded to a name. Its first flag is false,
            // which matches the branch below that refuses edits at index 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // 0EFF (3839) is the top of the allowed handle range. 0F00 to 0FFF are reserved.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeLongTermKeyRequestNegativeReply packet = (CommandCompleteForLeLongTermKeyRequestNegativeReply)base.packet;

            // i starts at -1, so each ++i test checks index against the next position (0, 1, 2, 3)
            // in the order the fields were added. An index outside 0 to 3 matches no branch and
            // changes nothing.
            int i = -1; ;

            if (index == ++i)
            {
                // Convert.ToUInt32 with base 16 accepts only hex digits. Text such as "1G" throws
                // FormatException before any assignment, so the packet is left as it was.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
