/*
 * Presents the command-complete event for the set-batch-scan-parameters command as four named,
 * formatted fields, and applies hex edits from those fields back into the packet. The list is
 * built in the constructor and rebuilt by UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo
 * maps a list position back to a field, so both methods must keep the same order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeBatchScanSetBatchScanParamInfo : PacketInfoBase
    {
        public CommandCompleteForLeBatchScanSetBatchScanParamInfo(CommandCompleteForLeBatchScanSetBatchScanParam packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Batch Scan Set Batch Scan Param"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeBatchScanSetBatchScanParam commandcompleteforlebatchscansetbatchscanparam = (CommandCompleteForLeBatchScanSetBatchScanParam)packet;

            fieldInfoList.Clear();
            // In every entry shown here, the flag that follows the three empty strings is true
            // exactly for the fields that UpdatePacketFromFieldInfo accepts. Keep the two in step
            // when a field becomes settable or fixed.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanparam.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(commandcompleteforlebatchscansetbatchscanparam.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandcompleteforlebatchscansetbatchscanparam.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Invalid));
            // Status is shown as a hex byte. Beside it is the error-code name, found by turning
            // the number into an error-code value first.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanparam.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandcompleteforlebatchscansetbatchscanparam.UserFields.Status)), "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Set Batch Scan Parameters", 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanparam.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBatchScanSetBatchScanParam commandcompleteforlebatchscansetbatchscanparam = (CommandCompleteForLeBatchScanSetBatchScanParam)packet;

            // Positions 1 (command opcode) and 3 (batch-scan opcode) throw instead of storing.
            // Positions 0 and 2 parse hex, so "FF" stores 255.
            int i = -1;
            if (index == ++i) { commandcompleteforlebatchscansetbatchscanparam.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { commandcompleteforlebatchscansetbatchscanparam.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
        }
    }
}
