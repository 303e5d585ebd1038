/*
 * Shows the command complete reply for async event control as three rows and writes edited rows
 * back into the packet. UpdateFieldInfoFromPacket orders the rows as command packet count, opcode
 * and status. UpdatePacketFromFieldInfo must use that same order, because it maps a bare row index
 * onto a field. The constructor builds the rows straight away.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForAsyncEventControlInfo : PacketInfoBase
    {
        public CommandCompleteForAsyncEventControlInfo(CommandCompleteForAsyncEventControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Async Event Control"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForAsyncEventControl packetTyped = (CommandCompleteForAsyncEventControl)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // The opcode row shows the raw 16-bit value, plus a name looked up through
            // ValueToCommandOpcode and CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForAsyncEventControl packetTyped = (CommandCompleteForAsyncEventControl)packet;
            // Starting at -1 and pre-incrementing makes the first test hit index 0. Index 2 passes
            // 0 and 1 and sets Status, and any index above 2 changes nothing.
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
