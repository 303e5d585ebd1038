/*
 * Shows a truncated-mode batch-scan results event as rows and writes edited rows back into the
 * packet. The layout is six fixed header fields followed by five rows per entry of
 * FormatOfDataList: address, address type, transmit power, RSSI and timestamp. The two update
 * methods must list the fields in the same order, because UpdatePacketFromFieldInfo finds a field
 * only by counting rows in the order UpdateFieldInfoFromPacket added them.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeBatchScanReadBatchScanResultsTruncatedInfo : PacketInfoBase  
    {
        public CommandCompleteForLeBatchScanReadBatchScanResultsTruncatedInfo(CommandCompleteForLeBatchScanReadBatchScanResultsTruncated packet) 
            : base(packet)
        {
            // The rows are built as soon as the packet is wrapped.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Batch Scan Read Batch Scan Results Truncated";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
  
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeBatchScanReadBatchScanResultsTruncated pkt = (CommandCompleteForLeBatchScanReadBatchScanResultsTruncated)packet;

            // Clearing before adding keeps indices stable across repeated calls. Without the
            // clear, each call would append a second copy of every row.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), 
										CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", 
										false, true, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), 
										ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", 
										true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_opcode", "Read Batch Scan Results", 8, FormatValue(pkt.UserFields.BatchScanOpcode, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Data_read", "Truncated mode data", 8, FormatValue(pkt.UserFields.BatchScanDataRead, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));
            // This count is shown and can be edited, but the number of record rows comes from
            // FormatOfDataList.Count.
            fieldInfoList.Add(new PacketFieldInfo("num_of_records", "number of records of Batch_Scan_data_read", 8, FormatValue(pkt.UserFields.NumOfRecords, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));

            // Record i takes indices 6 + 5*i through 10 + 5*i. Three records give 6 + 15 = 21
            // rows.
            for (int i = 0; i < pkt.UserFields.FormatOfDataList.Count; i++)
            {
                // A 48-bit width is used for the device address. The matching setter parses it
                // into a 64-bit integer.
                fieldInfoList.Add(new PacketFieldInfo("Address[" + i.ToString() + "]", "", 48, FormatValue(pkt.UserFields.FormatOfDataList[i].Address, 48),
                                      "", "", "", true, true, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Address_Type[" + i.ToString() + "]", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, FormatValue(pkt.UserFields.FormatOfDataList[i].AddressType, 8),
                                      DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(pkt.UserFields.FormatOfDataList[i].AddressType)), "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Tx_Pwr[" + i.ToString() + "]", "", 8, FormatValue(pkt.UserFields.FormatOfDataList[i].TxPwr, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("RSSI[" + i.ToString() + "]", "", 8, FormatValue(pkt.UserFields.FormatOfDataList[i].Rssi, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
                // The timestamp is 16 bits wide here and is parsed back into a 32-bit field
                // without any width check.
                fieldInfoList.Add(new PacketFieldInfo("Timestamp[" + i.ToString() + "]", "The unit of timestamp is 50ms. The value of timestamp is based off when the Read_Batch_Scan_Results_Sub_cmd is given by host.", 16, FormatValue(pkt.UserFields.FormatOfDataList[i].Timestamp, 16),
                                      "", "", "", true, true, false, DataEntryMode.UINT));
            }

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBatchScanReadBatchScanResultsTruncated pkt = (CommandCompleteForLeBatchScanReadBatchScanResultsTruncated)packet;

            // The counter starts at -1 so that the first pre-increment matches index 0. Each
            // following test moves it forward by one, in the same order as the rows.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++baseIndex)
            {
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                // The sub-opcode and data-mode rows cannot be edited. These branches throw without
                // touching the packet.
                throw new Exception("Tried to set non-settable field BatchScanOpcode");
            }

            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field BatchScanDataRead");
            }

            if (index == ++baseIndex)
            {
                // The edit changes only the stored count. FormatOfDataList keeps its length, so
                // the row layout stays the same.
                pkt.UserFields.NumOfRecords = Convert.ToUInt32(value, 16);
                return;
            }

            // Each record uses up five indices. For example, index 13 passes record 0 (indices
            // 6–10) and matches the third test of record 1, which sets Tx_Pwr[1].
            for (int i = 0; i < pkt.UserFields.FormatOfDataList.Count; i++)
            {
                if (index == ++baseIndex)
                {
                    // A 64-bit parse is needed for the 48-bit address. The other record fields fit
                    // in 32 bits.
                    pkt.UserFields.FormatOfDataList[i].Address = Convert.ToUInt64(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    pkt.UserFields.FormatOfDataList[i].AddressType = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    pkt.UserFields.FormatOfDataList[i].TxPwr = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    pkt.UserFields.FormatOfDataList[i].Rssi = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    // An index past the last record's timestamp matches no branch, so the method
                    // returns without changing the packet.
                    pkt.UserFields.FormatOfDataList[i].Timestamp = Convert.ToUInt32(value, 16);
                    return;
                }

            }
        }

    }
}
