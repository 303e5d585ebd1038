/*
 * Describes the command-complete event for the set-batch-scan-storage-parameters command as four
 * ordered fields, and writes edits made at those positions back into the packet.
 * UpdateFieldInfoFromPacket reads the packet's UserFields into fieldInfoList in a fixed order.
 * UpdatePacketFromFieldInfo walks the same order to find the field to change. The constructor runs
 * the first method, so the list is ready as soon as the object exists.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeBatchScanSetBatchScanStorageParamInfo : PacketInfoBase
    {
        public CommandCompleteForLeBatchScanSetBatchScanStorageParamInfo(CommandCompleteForLeBatchScanSetBatchScanStorageParam packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Batch Scan Set Batch Scan Storage Param"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Safe to call again after any edit: the list is cleared and rebuilt, so it always shows
        /// the packet's current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeBatchScanSetBatchScanStorageParam commandcompleteforlebatchscansetbatchscanstorageparam = (CommandCompleteForLeBatchScanSetBatchScanStorageParam)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            // Among these entries, the second flag after the empty strings is true only for the
            // 16-bit opcode. Across all of these types it is set on every field wider than 8 bits
            // and on none of the 8-bit fields.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.Status)), "", "", true, false, false, DataEntryMode.Invalid));
            // The description is fixed text naming the sub-command, and the decoded column stays
            // empty.
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Set Batch Scan Storage Parameters", 8, base.FormatValue(commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBatchScanSetBatchScanStorageParam commandcompleteforlebatchscansetbatchscanstorageparam = (CommandCompleteForLeBatchScanSetBatchScanStorageParam)packet;

            // Convert.ToUInt32 with base 16 throws FormatException on any non-hex character, and
            // the field keeps its old value.
            int i = -1;
            if (index == ++i) { commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { commandcompleteforlebatchscansetbatchscanstorageparam.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
        }
    }
}
