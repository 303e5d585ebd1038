/*
 * Lists the read-batch-scan-results command as a fixed sub-opcode followed by a selector byte, and
 * lets only the selector be edited back into the packet. Positions 0 and 1 mean the same field in
 * both the list builder and the setter.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeBatchScanReadBatchScanResultsInfo : PacketInfoBase
    {
        public LeBatchScanReadBatchScanResultsInfo(LeBatchScanReadBatchScanResults packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Batch Scan Read Batch Scan Results"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeBatchScanReadBatchScanResults lebatchscanreadbatchscanresults = (LeBatchScanReadBatchScanResults)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Read Batch Scan Results", 8, base.FormatValue(lebatchscanreadbatchscanresults.UserFields.BatchScanOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            // The selector is decoded by helpers nested in this packet's UserFieldsWrapper: number
            // to value, then value to name.
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Data_read", LeBatchScanReadBatchScanResults.UserFieldsWrapper.BatchScanDataReadInfo.BatchScanDataReadToDescription(), 8, base.FormatValue(lebatchscanreadbatchscanresults.UserFields.BatchScanDataRead, 8, false), LeBatchScanReadBatchScanResults.UserFieldsWrapper.BatchScanDataReadInfo.BatchScanDataReadToString(LeBatchScanReadBatchScanResults.UserFieldsWrapper.BatchScanDataReadInfo.ValueToBatchScanDataRead(lebatchscanreadbatchscanresults.UserFields.BatchScanDataRead)), "", "", true, false, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBatchScanReadBatchScanResults lebatchscanreadbatchscanresults = (LeBatchScanReadBatchScanResults)packet;

            // Editing position 0 throws. Position 1 takes hex text, so "2" stores 2, and higher
            // indices are ignored.
            int i = -1;
            if (index == ++i) { throw new Exception("Tried to set non-settable field BatchScanOpcode"); }
            else if (index == ++i) { lebatchscanreadbatchscanresults.UserFields.BatchScanDataRead = Convert.ToUInt32(value, 16); }
        }
    }
}
