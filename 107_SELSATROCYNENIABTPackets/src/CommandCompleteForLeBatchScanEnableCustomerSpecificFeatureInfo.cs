/*
 * Builds an ordered list of display fields for the command-complete event of the batch-scan
 * enable-feature command, and writes edits from that list back into the wrapped packet's
 * UserFields. The constructor fills the list at once, and UpdateFieldInfoFromPacket rebuilds it.
 * UpdatePacketFromFieldInfo takes a list position and a hex string and stores the parsed number in
 * the field at that position. Both methods rely on the same field order, so a field moved in one
 * must be moved in the other.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeBatchScanEnableCustomerSpecificFeatureInfo : PacketInfoBase
    {
        /// <summary>
        /// The list is built right after the base constructor stores the packet, so the fields can
        /// be shown as soon as the object exists.
        /// </summary>
        public CommandCompleteForLeBatchScanEnableCustomerSpecificFeatureInfo(CommandCompleteForLeBatchScanEnableCustomerSpecificFeature packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Batch Scan Enable Customer Specific Feature"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeBatchScanEnableCustomerSpecificFeature commandcompleteforlebatchscanenablecustomerspecificfeature = (CommandCompleteForLeBatchScanEnableCustomerSpecificFeature)packet;

            // Clearing first lets the method run again after an edit without doubling entries.
            // Positions 0 to 3 then line up with the index values UpdatePacketFromFieldInfo tests.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            // The raw 16-bit opcode is shown in hex. For the decoded text it is first turned into
            // an opcode value and then into that value's name.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.Status)), "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Enable customer specific feature", 8, base.FormatValue(commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBatchScanEnableCustomerSpecificFeature commandcompleteforlebatchscanenablecustomerspecificfeature = (CommandCompleteForLeBatchScanEnableCustomerSpecificFeature)packet;

            // Starting at -1 and pre-incrementing makes the first test compare with 0, the next
            // with 1, and so on. An index of 4 or more matches no branch and changes nothing.
            int i = -1;
            // Input is read as hex, so "0A" stores 10.
            if (index == ++i) { commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { commandcompleteforlebatchscanenablecustomerspecificfeature.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
        }
    }
}
