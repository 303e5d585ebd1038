/*
 * Shows a full-mode batch-scan results event as rows and writes edited rows back into the packet.
 * The rows are six fixed header fields followed by nine per entry of FormatOfDataList. The length
 * of that list, not NumOfRecords, sets how many record rows appear and which indices exist.
 * UpdatePacketFromFieldInfo repeats the same layout by pre-incrementing a counter, so adding,
 * removing or reordering a row in one method without the same change in the other redirects every
 * edit after it.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeBatchScanReadBatchScanResultsFullInfo : PacketInfoBase  
    {
        public CommandCompleteForLeBatchScanReadBatchScanResultsFullInfo(CommandCompleteForLeBatchScanReadBatchScanResultsFull packet) 
            : base(packet)
        {
            // The rows are filled at once, so their indices are valid from construction onward.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Batch Scan Read Batch Scan Results Full";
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
            CommandCompleteForLeBatchScanReadBatchScanResultsFull pkt = (CommandCompleteForLeBatchScanReadBatchScanResultsFull)packet;

            // Rebuilding from empty keeps the indices in line with the current record list. If a
            // record is added to or removed from the packet, a new call moves every later row.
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
            fieldInfoList.Add(new PacketFieldInfo("Batch_Scan_Data_read", "Full mode data", 8, FormatValue(pkt.UserFields.BatchScanDataRead, 8),
                                      "", "", "", false, false, false, DataEntryMode.UINT));
            // Editing this count only stores a number. It does not resize FormatOfDataList, so the
            // record rows still follow the list's actual length.
            fieldInfoList.Add(new PacketFieldInfo("num_of_records", "number of records of Batch_Scan_data_read", 8, FormatValue(pkt.UserFields.NumOfRecords, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));

            // Record i takes indices 6 + 9*i through 14 + 9*i. With two records the list holds 6 +
            // 18 = 24 rows, and an empty list leaves only the six header rows.
            for (int i = 0; i < pkt.UserFields.FormatOfDataList.Count; i++)
            {
                // The address is 48 bits wide, so it is formatted with width 48 and later parsed
                // into a 64-bit integer.
                fieldInfoList.Add(new PacketFieldInfo("Address[" + i.ToString() + "]", "", 48, FormatValue(pkt.UserFields.FormatOfDataList[i].Address, 48),
                                      "", "", "", true, true, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Address_Type[" + i.ToString() + "]", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, FormatValue(pkt.UserFields.FormatOfDataList[i].AddressType, 8),
                                      DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(pkt.UserFields.FormatOfDataList[i].AddressType)), "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Tx_Pwr[" + i.ToString() + "]", "", 8, FormatValue(pkt.UserFields.FormatOfDataList[i].TxPwr, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("RSSI[" + i.ToString() + "]", "", 8, FormatValue(pkt.UserFields.FormatOfDataList[i].Rssi, 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Timestamp[" + i.ToString() + "]", "The unit of timestamp is 50ms. The value of timestamp is based off when the Read_Batch_Scan_Results_Sub_cmd is given by host.", 16, FormatValue(pkt.UserFields.FormatOfDataList[i].Timestamp, 16),
                                      "", "", "", true, true, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Adv_packet_len[" + i.ToString() + "]", CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.AdvPacketLenInfo.AdvPacketLenToDescription(), 8, FormatValue(pkt.UserFields.FormatOfDataList[i].AdvPacketLen, 8),
										CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.AdvPacketLenInfo.AdvPacketLenToString(CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.AdvPacketLenInfo.ValueToAdvPacketLen(pkt.UserFields.FormatOfDataList[i].AdvPacketLen)), "", "", 
										true, false, false, DataEntryMode.UINT));
                // The width depends on the data: a list of 31 entries gives 31 * 8 = 248 bits, and
                // an empty list gives a zero-width row. AdvPacketLen is a separate field and is
                // not used to size this row.
                fieldInfoList.Add(new PacketFieldInfo("Adv_packet[" + i.ToString() + "]", "Length_Data[i] octets of advertising or scan response data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section)", pkt.UserFields.FormatOfDataList[i].AdvPacketList.Count * 8, FormatValue(pkt.UserFields.FormatOfDataList[i].AdvPacketList, pkt.UserFields.FormatOfDataList[i].AdvPacketList.Count * 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
                fieldInfoList.Add(new PacketFieldInfo("Scan_data_resp_len[" + i.ToString() + "]", CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.ScanDataRespLenInfo.ScanDataRespLenToDescription(), 8, FormatValue(pkt.UserFields.FormatOfDataList[i].ScanDataRespLen, 8),
										CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.ScanDataRespLenInfo.ScanDataRespLenToString(CommandCompleteForLeBatchScanReadBatchScanResultsFull.FormatOfDataSubField.ScanDataRespLenInfo.ValueToScanDataRespLen(pkt.UserFields.FormatOfDataList[i].ScanDataRespLen)), "", "", 
										true, false, false, DataEntryMode.UINT));
                // As with the advertising data, the width comes from ScanDataRespList.Count and
                // not from ScanDataRespLen.
                fieldInfoList.Add(new PacketFieldInfo("Scan_data_resp[" + i.ToString() + "]", "Length_Data[i] octets of advertising or scan response data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section)", pkt.UserFields.FormatOfDataList[i].ScanDataRespList.Count * 8, FormatValue(pkt.UserFields.FormatOfDataList[i].ScanDataRespList, pkt.UserFields.FormatOfDataList[i].ScanDataRespList.Count * 8),
                                      "", "", "", true, false, false, DataEntryMode.UINT));
            }

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeBatchScanReadBatchScanResultsFull pkt = (CommandCompleteForLeBatchScanReadBatchScanResultsFull)packet;

            // The index walk mirrors the Add order above, so it matches indices 0 to 5 for the
            // header and then nine per record.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                // The opcode rows are display-only. Throwing leaves the packet untouched.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++baseIndex)
            {
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field BatchScanOpcode");
            }

            if (index == ++baseIndex)
            {
                throw new Exception("Tried to set non-settable field BatchScanDataRead");
            }

            if (index == ++baseIndex)
            {
                // A hex string is stored as is, for example "0A" gives 10 records. The record list
                // does not change size, so the row count stays the same.
                pkt.UserFields.NumOfRecords = Convert.ToUInt32(value, 16);
                return;
            }

            // Each pass moves baseIndex forward by nine, so the loop finds the record for a given
            // index. For example, index 17 skips record 0 (indices 6–14) and lands at position 2
            // of record 1, which is Tx_Pwr[1].
            for (int i = 0; i < pkt.UserFields.FormatOfDataList.Count; i++)
            {
                if (index == ++baseIndex)
                {
                    // Parsing with 64 bits is needed because a 48-bit address does not fit in a
                    // 32-bit value.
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
                    pkt.UserFields.FormatOfDataList[i].Timestamp = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    pkt.UserFields.FormatOfDataList[i].AdvPacketLen = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    // The helper gets the byte count of the list. The loop that follows then takes
                    // two hex characters per entry, so it relies on the returned string having an
                    // even length.
                    value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.FormatOfDataList[i].AdvPacketList.Count);
                    int j = 0;
                    // Entries are overwritten in place and the list is never resized. For example,
                    // "0A1B" on a two-entry list stores 0x0A at [0] and 0x1B at [1], and the loop
                    // stops once the string is used up.
                    while (value.Length > 0)
                    {
                        String x = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        pkt.UserFields.FormatOfDataList[i].AdvPacketList[j] = Convert.ToUInt32(x, 16);
                        j++;
                    }
                }

                if (index == ++baseIndex)
                {
                    pkt.UserFields.FormatOfDataList[i].ScanDataRespLen = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++baseIndex)
                {
                    // This is the same byte-by-byte overwrite as the advertising data, but bounded
                    // by ScanDataRespList.Count.
                    value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.FormatOfDataList[i].ScanDataRespList.Count);
                    int j = 0;
                    while (value.Length > 0)
                    {
                        String x = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        pkt.UserFields.FormatOfDataList[i].ScanDataRespList[j] = Convert.ToUInt32(x, 16);
                        j++;
                    }
                }

            }
        }

    }
}
