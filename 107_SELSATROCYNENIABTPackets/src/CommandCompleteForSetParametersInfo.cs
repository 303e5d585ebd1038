/*
 * Presents a command-complete event for a set-parameters command as three displayed fields and
 * writes edits back. The constructor fills the list from UserFields, and UpdatePacketFromFieldInfo
 * finds fields by list position, so both methods must keep the same order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForSetParametersInfo : PacketInfoBase
    {
        public CommandCompleteForSetParametersInfo (CommandCompleteForSetParameters packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Parameters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific Legacy Pritebex";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetParameters thePacket = (CommandCompleteForSetParameters)base.packet;
            // Clearing first prevents duplicate entries when the list is refreshed.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thePacket.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thePacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thePacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thePacket.UserFields.Status)), "", ""));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetParameters thePacket = (CommandCompleteForSetParameters)base.packet;
            // With the pre-increment, index 0 is Num HCI Command Packets, 1 is Command OpCode and
            // 2 is Status. Any other index changes nothing.
            int i = -1;
            if (++i == index)
            {
                thePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (++i == index)
            {
                // Status accepts edits although the opcode does not. The hex text is stored as
                // parsed, and the error name shown for it changes only after
                // UpdateFieldInfoFromPacket runs again.
                thePacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
