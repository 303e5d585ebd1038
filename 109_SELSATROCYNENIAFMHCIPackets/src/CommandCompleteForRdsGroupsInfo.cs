/*
 * Shows the command complete reply for RDS groups as three rows and writes edited rows back into
 * the packet. UpdateFieldInfoFromPacket sets the order (count, opcode, status), and
 * UpdatePacketFromFieldInfo relies on that order to turn a row index into a field. The constructor
 * builds the rows first.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForRdsGroupsInfo : PacketInfoBase
    {
        public CommandCompleteForRdsGroupsInfo(CommandCompleteForRdsGroups packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Rds Groups"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForRdsGroups packetTyped = (CommandCompleteForRdsGroups)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // The opcode and status rows carry both the formatted number and a looked-up name,
            // while the count row has neither a name nor a description.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForRdsGroups packetTyped = (CommandCompleteForRdsGroups)packet;
            int itemIndex = -1;

            // Each row is parsed as hex, so a count of 16 is typed as 10.
            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Index 1 never reaches the packet, because the exception leaves it untouched.
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
