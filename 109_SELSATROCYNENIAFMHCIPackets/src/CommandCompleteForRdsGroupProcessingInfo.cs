/*
 * Shows the command complete reply for RDS group processing as count, opcode and status rows, and
 * copies edited values back. The rows are built in the constructor. UpdatePacketFromFieldInfo
 * counts up an index from -1 through the same order, so each row index lands on its field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForRdsGroupProcessingInfo : PacketInfoBase
    {
        public CommandCompleteForRdsGroupProcessingInfo(CommandCompleteForRdsGroupProcessing packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Rds Group Processing"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForRdsGroupProcessing packetTyped = (CommandCompleteForRdsGroupProcessing)packet;

            // Rebuilding from scratch keeps the list a fresh copy of the packet's current values,
            // so the method can be called again after a change.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForRdsGroupProcessing packetTyped = (CommandCompleteForRdsGroupProcessing)packet;
            // For index 0 the first test matches and sets the count. Index 1 throws, index 2
            // reaches Status, and larger indices leave the packet as it was.
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            // Text that is not hexadecimal makes Convert throw a FormatException.
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
