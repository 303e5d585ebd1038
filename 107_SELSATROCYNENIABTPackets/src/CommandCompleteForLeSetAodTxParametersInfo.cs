/*
 * Turns the reply to the LE Set AoD Tx Parameters command into display entries and accepts edits
 * to them. UpdateFieldInfoFromPacket runs once from the constructor and again whenever it is
 * called, and each time it rebuilds fieldInfoList in a fixed order: packet count, opcode, status.
 * UpdatePacketFromFieldInfo walks the same order with a counter, parses the hex text and writes it
 * into the one field whose position equals index.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Command Complete For Le Set Aod Tx Parameters Information
    public class CommandCompleteForLeSetAodTxParametersInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetAodTxParametersInfo(CommandCompleteForLeSetAodTxParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Set Aod Tx Parameters"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAodTxParameters packet = (CommandCompleteForLeSetAodTxParameters)this.packet;

            // Clearing first keeps repeated calls from piling up duplicate entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Text));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAodTxParameters packet = (CommandCompleteForLeSetAodTxParameters)this.packet;

            int fieldIndex = -1;
            /*Num_HCI_Command_Packets*/
            if (index == ++fieldIndex)
            {
                // Non-hex input makes Convert throw before the assignment, so a failed edit leaves
                // the packet as it was.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            /*Command_Opcode*/
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            /*Status*/
            if (index == ++fieldIndex)
            {
                // Convert.ToUInt32 with base 16 turns "0C" into 12 before it is stored in Status.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
