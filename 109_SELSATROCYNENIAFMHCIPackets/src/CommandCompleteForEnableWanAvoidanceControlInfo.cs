/*
 * Lists the command complete reply to enable WAN avoidance control as three rows (HCI command
 * packet count, command opcode, status) and applies edits back to the packet.
 * UpdatePacketFromFieldInfo relies on the row order of UpdateFieldInfoFromPacket. The constructor
 * runs UpdateFieldInfoFromPacket so the rows exist before any edit.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForEnableWanAvoidanceControlInfo : PacketInfoBase
    {
        public CommandCompleteForEnableWanAvoidanceControlInfo(CommandCompleteForEnableWanAvoidanceControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Enable Wan Avoidance Control"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEnableWanAvoidanceControl packetTyped = (CommandCompleteForEnableWanAvoidanceControl)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            // The status byte is decoded to a name through ValueToErrorCode and ErrorCodeToString,
            // and shown next to its 8-bit formatted value.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEnableWanAvoidanceControl packetTyped = (CommandCompleteForEnableWanAvoidanceControl)packet;
            int itemIndex = -1;

            // Row values are hex text: "1F" or "0x1F" gives 31. Text longer than eight hex digits
            // throws an OverflowException.
            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Editing the opcode row always throws, so a caller must treat index 1 as read only.
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
