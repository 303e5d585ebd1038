/*
 * Shows the batch-scan enable-customer-feature command as two fields, a fixed sub-opcode and a
 * feature-set byte, and writes edits to the feature-set byte back into the packet.
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo share one order: position 0 is the
 * opcode and position 1 is the feature set. The matching completion event is shown by
 * CommandCompleteForLeBatchScanEnableCustomerSpecificFeatureInfo.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeBatchScanEnableCustomerSpecificFeatureInfo : PacketInfoBase
    {
        public LeBatchScanEnableCustomerSpecificFeatureInfo(LeBatchScanEnableCustomerSpecificFeature packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Batch Scan Enable Customer Specific Feature"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeBatchScanEnableCustomerSpecificFeature lebatchscanenablecustomerspecificfeature = (LeBatchScanEnableCustomerSpecificFeature)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Enable customer specific feature", 8, base.FormatValue(lebatchscanenablecustomerspecificfeature.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            // The feature-set number is decoded by helpers nested in the packet's
            // UserFieldsWrapper. One turns the number into a value, another turns that value into
            // a name, and a third supplies the description.
            fieldInfoList.Add(new PacketFieldInfo("Enable_customer_specific_feature_set", LeBatchScanEnableCustomerSpecificFeature.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.EnableCustomerSpecificFeatureSetToDescription(), 8, base.FormatValue(lebatchscanenablecustomerspecificfeature.UserFields.EnableCustomerSpecificFeatureSet, 8, false), LeBatchScanEnableCustomerSpecificFeature.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.EnableCustomerSpecificFeatureSetToString(LeBatchScanEnableCustomerSpecificFeature.UserFieldsWrapper.EnableCustomerSpecificFeatureSetInfo.ValueToEnableCustomerSpecificFeatureSet(lebatchscanenablecustomerspecificfeature.UserFields.EnableCustomerSpecificFeatureSet)), "", "", true, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBatchScanEnableCustomerSpecificFeature lebatchscanenablecustomerspecificfeature = (LeBatchScanEnableCustomerSpecificFeature)packet;

            // Position 0 throws; position 1 parses hex. Any other index changes nothing.
            int i = -1;
            if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
            else if (index == ++i) { lebatchscanenablecustomerspecificfeature.UserFields.EnableCustomerSpecificFeatureSet = Convert.ToUInt32(value, 16); }
        }
    }
}
