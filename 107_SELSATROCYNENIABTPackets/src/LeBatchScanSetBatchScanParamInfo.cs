/*
 * Displays the set-batch-scan-parameters command as six ordered fields: a fixed sub-opcode, a
 * mode, two 32-bit slot counts, an address type and a discard rule. UpdateFieldInfoFromPacket
 * formats each field from UserFields, adding decoded names where a lookup helper exists.
 * UpdatePacketFromFieldInfo writes an edit back by list position. Both methods must keep the same
 * order. Its completion event is shown by CommandCompleteForLeBatchScanSetBatchScanParamInfo.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeBatchScanSetBatchScanParamInfo : PacketInfoBase
    {
        public LeBatchScanSetBatchScanParamInfo(LeBatchScanSetBatchScanParam packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Batch Scan Set Batch Scan Param"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeBatchScanSetBatchScanParam lebatchscansetbatchscanparam = (LeBatchScanSetBatchScanParam)packet;

            // Rebuilt from scratch on each call, so the list always has six entries whose
            // positions match the setter's branches.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Set Batch Scan Parameters", 8, base.FormatValue(lebatchscansetbatchscanparam.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            // Mode and discard rule use lookup helpers nested in this packet's UserFieldsWrapper.
            // The address type uses the shared DeviceAddressTypeInfo helpers.
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Mode", LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanModeInfo.BatchScanModeToDescription(), 8, base.FormatValue(lebatchscansetbatchscanparam.UserFields.BatchScanMode, 8, false), LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanModeInfo.BatchScanModeToString(LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanModeInfo.ValueToBatchScanMode(lebatchscansetbatchscanparam.UserFields.BatchScanMode)), "", "", true, false, false, DataEntryMode.Invalid));
            // Window and interval are 32-bit slot counts, so both the shown text and the edited
            // text cover up to 8 hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Duty_cycle_scan_window", "Batch Scan scan time (# of slot)", 32, base.FormatValue(lebatchscansetbatchscanparam.UserFields.DutyCycleScanWindow, 32, false), "", "", "", true, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Duty_cyle_scan_interval", "Batch Scan interval period (# of slot)", 32, base.FormatValue(lebatchscansetbatchscanparam.UserFields.DutyCyleScanInterval, 32, false), "", "", "", true, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("own_address_type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, base.FormatValue(lebatchscansetbatchscanparam.UserFields.OwnAddressType, 8, false), DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(lebatchscansetbatchscanparam.UserFields.OwnAddressType)), "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Batch_scan_Discard_Rule", LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanDiscardRuleInfo.BatchScanDiscardRuleToDescription(), 8, base.FormatValue(lebatchscansetbatchscanparam.UserFields.BatchScanDiscardRule, 8, false), LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanDiscardRuleInfo.BatchScanDiscardRuleToString(LeBatchScanSetBatchScanParam.UserFieldsWrapper.BatchScanDiscardRuleInfo.ValueToBatchScanDiscardRule(lebatchscansetbatchscanparam.UserFields.BatchScanDiscardRule)), "", "", true, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBatchScanSetBatchScanParam lebatchscansetbatchscanparam = (LeBatchScanSetBatchScanParam)packet;

            // Position 0 throws; positions 1 to 5 store parsed hex. For example, "A0" at position
            // 2 sets the window to 160 slots. An index of 6 or more is ignored.
            int i = -1;
            if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
            else if (index == ++i) { lebatchscansetbatchscanparam.UserFields.BatchScanMode = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanparam.UserFields.DutyCycleScanWindow = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanparam.UserFields.DutyCyleScanInterval = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanparam.UserFields.OwnAddressType = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanparam.UserFields.BatchScanDiscardRule = Convert.ToUInt32(value, 16); }
        }
    }
}
