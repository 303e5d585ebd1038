/*
 * Lists the fields of the command-complete reply for LE Set AoD Tx Enable and copies edits back
 * into the packet. Construction calls UpdateFieldInfoFromPacket, which empties fieldInfoList and
 * adds one entry per field, decoding the opcode and status into readable text through their lookup
 * helpers. UpdatePacketFromFieldInfo maps a list position to the same field, so the order of the
 * Add calls and the order of the index tests have to stay in step.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Command Complete For Le Set Aod Tx Enable Information
    public class CommandCompleteForLeSetAodTxEnableInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetAodTxEnableInfo(CommandCompleteForLeSetAodTxEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Set Aod Tx Enable"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAodTxEnable packet = (CommandCompleteForLeSetAodTxEnable)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Text));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAodTxEnable packet = (CommandCompleteForLeSetAodTxEnable)this.packet;

            // Each ++fieldIndex claims the next list position, so index 0 is the packet count, 1
            // the opcode and 2 the status; any other index falls through without effect.
            int fieldIndex = -1;
            /*Num_HCI_Command_Packets*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            /*Command_Opcode*/
            if (index == ++fieldIndex)
            {
                // The opcode cannot be edited through this method, so selecting it raises an
                // exception rather than changing the packet.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            /*Status*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
