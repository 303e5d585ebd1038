/*
 * Maps a Command Complete event for the LE supported-states read onto four editable fields and
 * back. It follows the other Command Complete layouts, except that the last field is a 64-bit
 * states value and needs a 64-bit parse. The index order in UpdatePacketFromFieldInfo mirrors the
 * Add order in UpdateFieldInfoFromPacket.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadSupportedStatesInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadSupportedStatesInfo(CommandCompleteForLeReadSupportedStates packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Command Complete For Le Read Supported States";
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
            CommandCompleteForLeReadSupportedStates packet = (CommandCompleteForLeReadSupportedStates)base.packet;

            // The list is rebuilt from scratch on each call, so the packet stays the only source
            // of the values shown.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // The width is 64 bits, so FormatValue is given 64 and the setter at index 3 uses a
            // 64-bit conversion.
            fieldInfoList.Add(new PacketFieldInfo("LE_States", "", 64, FormatValue(packet.UserFields.LeStates, 64), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadSupportedStates packet = (CommandCompleteForLeReadSupportedStates)base.packet;

            // Positions are 0 = count, 1 = opcode, 2 = status, 3 = LE states. Any other index is
            // ignored.
            int i = -1; ;

            if (index == ++i)
            {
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
                // ToUInt64 is needed because a full 16-digit value overflows ToUInt32. For
                // example, "1FFFFFFFFF" (nine digits) fits in 64 bits but not in 32.
                packet.UserFields.LeStates = Convert.ToUInt64(value, 16);
            }
        }
    }
}
