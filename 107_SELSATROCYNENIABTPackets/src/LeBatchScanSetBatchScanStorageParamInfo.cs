/*
 * Shows the set-batch-scan-storage-parameters command as a fixed sub-opcode and three one-byte
 * percentage settings, and writes edits to those settings back into the packet. The constructor
 * fills fieldInfoList from UserFields. UpdatePacketFromFieldInfo then changes the field at a given
 * position, using the same order. Its completion event is shown by
 * CommandCompleteForLeBatchScanSetBatchScanStorageParamInfo.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeBatchScanSetBatchScanStorageParamInfo : PacketInfoBase
    {
        public LeBatchScanSetBatchScanStorageParamInfo(LeBatchScanSetBatchScanStorageParam packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Batch Scan Set Batch Scan Storage Param"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeBatchScanSetBatchScanStorageParam lebatchscansetbatchscanstorageparam = (LeBatchScanSetBatchScanStorageParam)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Set Batch Scan Storage Parameters", 8, base.FormatValue(lebatchscansetbatchscanstorageparam.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            // These percentages are entered in hex like every other field, so 100 percent is typed
            // as "64" and 50 percent as "32".
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Full_Max", "Max storage space (in %) allocated to full style [Range : 0-100]", 8, base.FormatValue(lebatchscansetbatchscanstorageparam.UserFields.BatchScanFullMax, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Truncated_Max", "Max storage space (in %) allocated to truncated style [Range : 0-100]", 8, base.FormatValue(lebatchscansetbatchscanstorageparam.UserFields.BatchScanTruncatedMax, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            // Writing "0" here gives the zero value that the description names as turning
            // notification off.
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Notify_Threshold", "Setup notification level(in %) for individual storage pool [Range: 0-100], Setting it 0 will disable notification. Vendor specific HCI event is generated(Storage threshold breach sub event)", 8, base.FormatValue(lebatchscansetbatchscanstorageparam.UserFields.BatchScanNotifyThreshold, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBatchScanSetBatchScanStorageParam lebatchscansetbatchscanstorageparam = (LeBatchScanSetBatchScanStorageParam)packet;

            // Position 0 throws. Positions 1 to 3 set the full, truncated and notify values in
            // that order, and any other index does nothing.
            int i = -1;
            if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
            else if (index == ++i) { lebatchscansetbatchscanstorageparam.UserFields.BatchScanFullMax = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanstorageparam.UserFields.BatchScanTruncatedMax = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { lebatchscansetbatchscanstorageparam.UserFields.BatchScanNotifyThreshold = Convert.ToUInt32(value, 16); }
        }
    }
}
