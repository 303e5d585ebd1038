/*
 * Lays out a vendor-specific LE advertisement tracking event as display rows and writes edited
 * hexadecimal text back into it. UpdateFieldInfoFromPacket emits seven fixed rows and then seven
 * rows for each entry of AdvtInfoList, so the row count varies with the packet. Two of the
 * per-entry rows hold whole byte lists whose bit width is their length times eight.
 * UpdatePacketFromFieldInfo finds row positions by walking the same sequence with one counter,
 * including the same per-entry loop over the current list. Both methods must therefore agree on
 * the order and on the list contents at the time of the call.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the LeAdvtTracking event.
    /// </summary>
    public class LeAdvtTrackingInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LeAdvtTrackingInfo(LeAdvtTracking packet) : base(packet)
        {
            // Populates the rows during construction; the rows for list entries reflect
            // AdvtInfoList as it stands at this moment.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Le Advt Tracking"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast succeeds only when packet is the LeAdvtTracking this object was built
            // around.
            LeAdvtTracking pkt = (LeAdvtTracking)packet;
            // Clearing is needed because the number of rows depends on AdvtInfoList; without it, a
            // refresh would append a second set, possibly of a different size.
            fieldInfoList.Clear();


            // Row 0: the first flag is false, matching the setter, which throws for index 0.
            fieldInfoList.Add(new PacketFieldInfo("sub_event_code", "LE Advt tracking",
                                                   8,
                                                   FormatValue(pkt.UserFields.SubEventCode, 8, false),
                                                   "", "", "",
                                                   false, false, false, DataEntryMode.normal));


            // Row 1 is a plain 8-bit value with no decode table. The description bounds it by the
            // filter count, but no min or max strings are passed.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)",
                                                   8,
                                                   FormatValue(pkt.UserFields.ApcfFilterIndex, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 2: the value is decoded through a lookup nested in the packet's
            // UserFieldsWrapper to fill the decoded column.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_State", LeAdvtTracking.UserFieldsWrapper.AdvertiserStateInfo.AdvertiserStateToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.AdvertiserState, 8, false),
                                                   LeAdvtTracking.UserFieldsWrapper.AdvertiserStateInfo.AdvertiserStateToString(LeAdvtTracking.UserFieldsWrapper.AdvertiserStateInfo.ValueToAdvertiserState(pkt.UserFields.AdvertiserState)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 3 uses another nested lookup, converting the raw value to an enum and then to
            // text.
            fieldInfoList.Add(new PacketFieldInfo("Advt_Info_present", LeAdvtTracking.UserFieldsWrapper.AdvtInfoPresentInfo.AdvtInfoPresentToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.AdvtInfoPresent, 8, false),
                                                   LeAdvtTracking.UserFieldsWrapper.AdvtInfoPresentInfo.AdvtInfoPresentToString(LeAdvtTracking.UserFieldsWrapper.AdvtInfoPresentInfo.ValueToAdvtInfoPresent(pkt.UserFields.AdvtInfoPresent)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 4 is 48 bits wide, which is why its setter parses with ToUInt64 rather than
            // ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Address", "Public or Random address",
                                                   48,
                                                   FormatValue(pkt.UserFields.AdvertiserAddress, 48, false),
                                                   "", "", "",
                                                   true, true, false, DataEntryMode.normal));


            // Row 5 reuses the shared device address type tables.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.AdvertiserAddressType, 8, false),
                                                   DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(pkt.UserFields.AdvertiserAddressType)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 6 is the only row in this class with the third flag set. The per-entry rows
            // below are driven by AdvtInfoList.Count, not by this value, so the displayed count
            // and the number of entry groups can differ.
            fieldInfoList.Add(new PacketFieldInfo("Advt_Info_Count", "",
                                                   8,
                                                   FormatValue(pkt.UserFields.AdvtInfoCount, 8, false),
                                                   "", "", "",
                                                   true, false, true, DataEntryMode.normal));


            // Each entry adds exactly seven rows, so entry k starts at row 7 + 7k. With two
            // entries the list has 21 rows, and the last one, Scan_data_resp[1], is at index 20.
            for (int ii = 0; ii < pkt.UserFields.AdvtInfoList.Count; ii++)
            {


                // Row names carry the list position in brackets, as in Tx_Pwr[0], so rows of
                // different entries stay distinguishable.
                fieldInfoList.Add(new PacketFieldInfo("Tx_Pwr[" + ii.ToString() + "]", "",
                                                       8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].TxPwr, 8, false),
                                                       "", "", "",
                                                       true, false, false, DataEntryMode.normal));


                // RSSI takes the second slot of each group; this offset must match the second
                // check in the setter loop.
                fieldInfoList.Add(new PacketFieldInfo("RSSI[" + ii.ToString() + "]", "",
                                                       8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].Rssi, 8, false),
                                                       "", "", "",
                                                       true, false, false, DataEntryMode.normal));


                // A 16-bit timestamp. Per the description one unit is 50 ms, so 0x0014 (20) means
                // 1000 ms after the batch-scan read command.
                fieldInfoList.Add(new PacketFieldInfo("Timestamp[" + ii.ToString() + "]", "The unit of timestamp is 50ms. The value of timestamp is based off when the Read_Batch_Scan_Results_Sub_cmd is given by host.",
                                                       16,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].Timestamp, 16, false),
                                                       "", "", "",
                                                       true, true, false, DataEntryMode.normal));


                // The length row is decoded through a nested lookup on AdvtInfoSubField and is
                // separate from the byte list that follows it.
                fieldInfoList.Add(new PacketFieldInfo("Adv_packet_len[" + ii.ToString() + "]", LeAdvtTracking.AdvtInfoSubField.AdvPacketLenInfo.AdvPacketLenToDescription(),
                                                       8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].AdvPacketLen, 8, false),
                                                       LeAdvtTracking.AdvtInfoSubField.AdvPacketLenInfo.AdvPacketLenToString(LeAdvtTracking.AdvtInfoSubField.AdvPacketLenInfo.ValueToAdvPacketLen(pkt.UserFields.AdvtInfoList[ii].AdvPacketLen)),
                                                       "", "",
                                                       true, false, false, DataEntryMode.normal));


                // The width comes from the list length, not from Adv_packet_len. A 31-entry list
                // therefore shows as 248 bits, and an empty list gives a zero-width row.
                fieldInfoList.Add(new PacketFieldInfo("Adv_packet[" + ii.ToString() + "]", "Length_Data[i] octets of advertising or scan response data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section)",
                                                       pkt.UserFields.AdvtInfoList[ii].AdvPacketList.Count * 8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].AdvPacketList, pkt.UserFields.AdvtInfoList[ii].AdvPacketList.Count * 8, false),
                                                       "", "", "",
                                                       true, true, false, DataEntryMode.normal));


                // The scan response length row is decoded in the same way as Adv_packet_len,
                // through its own nested lookup.
                fieldInfoList.Add(new PacketFieldInfo("Scan_data_resp_len[" + ii.ToString() + "]", LeAdvtTracking.AdvtInfoSubField.ScanDataRespLenInfo.ScanDataRespLenToDescription(),
                                                       8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].ScanDataRespLen, 8, false),
                                                       LeAdvtTracking.AdvtInfoSubField.ScanDataRespLenInfo.ScanDataRespLenToString(LeAdvtTracking.AdvtInfoSubField.ScanDataRespLenInfo.ValueToScanDataRespLen(pkt.UserFields.AdvtInfoList[ii].ScanDataRespLen)),
                                                       "", "",
                                                       true, false, false, DataEntryMode.normal));


                // Same layout as Adv_packet: the width is ScanDataRespList.Count times eight,
                // independent of Scan_data_resp_len.
                fieldInfoList.Add(new PacketFieldInfo("Scan_data_resp[" + ii.ToString() + "]", "Length_Data[i] octets of advertising or scan response data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section)",
                                                       pkt.UserFields.AdvtInfoList[ii].ScanDataRespList.Count * 8,
                                                       FormatValue(pkt.UserFields.AdvtInfoList[ii].ScanDataRespList, pkt.UserFields.AdvtInfoList[ii].ScanDataRespList.Count * 8, false),
                                                       "", "", "",
                                                       true, true, false, DataEntryMode.normal));

            }
        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // index is a row position as laid out by UpdateFieldInfoFromPacket, but the list
            // entries it can reach are those present now. If AdvtInfoList changed after the rows
            // were built, the index is matched against the new layout.
            LeAdvtTracking pkt = (LeAdvtTracking)packet;
            // One counter is shared by the fixed checks and the loop below; each ++i names the
            // next row in order.
            int i = -1;

            if (index == ++i)
            {
                // Row 0 is display-only, and editing it throws.
                throw new Exception("Tried to set non-settable field SubEventCode");
            }

            if (index == ++i)
            {
                // Hex text such as "03" stores 3; no check against the filter count happens here.
                pkt.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.AdvertiserState = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.AdvtInfoPresent = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // The 48-bit address is parsed as a 64-bit value, so "112233445566" stores
                // 0x112233445566. This method does not cut the result to 48 bits.
                pkt.UserFields.AdvertiserAddress = Convert.ToUInt64(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.AdvertiserAddressType = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Only the stored count changes. AdvtInfoList keeps its length, so the number of
                // entry rows stays the same.
                pkt.UserFields.AdvtInfoCount = Convert.ToUInt32(value, 16);
                return;
            }

            // Counting continues from row 6. For example, index 16 skips entry 0 (rows 7 to 13),
            // then in entry 1 passes Tx_Pwr and RSSI at 14 and 15, and writes Timestamp at 16. An
            // index beyond the last entry fails every check, and nothing changes.
            for (int jj = 0; jj < pkt.UserFields.AdvtInfoList.Count; jj++)
            {
                if (index == ++i)
                {
                    // Each scalar per-entry field writes into the entry at position jj, which is
                    // found by the counting above.
                    pkt.UserFields.AdvtInfoList[jj].TxPwr = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    pkt.UserFields.AdvtInfoList[jj].Rssi = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    pkt.UserFields.AdvtInfoList[jj].Timestamp = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    pkt.UserFields.AdvtInfoList[jj].AdvPacketLen = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    // Before parsing, the value is passed through a helper along with the list's
                    // entry count. The loop below then reads the result two hex characters per
                    // list slot.
                    value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.AdvtInfoList[jj].AdvPacketList.Count);

                    int uIdx = 0;
                    // Each pass takes two hex characters and writes the byte into the next slot,
                    // so "0A1B" stores 0x0A at slot 0 and 0x1B at slot 1. If the string reaching
                    // this loop has odd length, the final Substring throws
                    // ArgumentOutOfRangeException.
                    while (value.Length > 0)
                    {
                        String substr = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        pkt.UserFields.AdvtInfoList[jj].AdvPacketList[uIdx] = Convert.ToUInt32(substr, 16);
                        uIdx++;
                    }
                }

                // The byte-list branch above does not return. The ++i here and in every later
                // check then exceeds index, so the method runs to its end without further writes.
                if (index == ++i)
                {
                    pkt.UserFields.AdvtInfoList[jj].ScanDataRespLen = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++i)
                {
                    // Uses the same two-characters-per-slot parsing as Adv_packet, with the list
                    // length taken from ScanDataRespList.Count.
                    value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.AdvtInfoList[jj].ScanDataRespList.Count);

                    int uIdx = 0;
                    while (value.Length > 0)
                    {
                        String substr = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        pkt.UserFields.AdvtInfoList[jj].ScanDataRespList[uIdx] = Convert.ToUInt32(substr, 16);
                        uIdx++;
                    }
                }
            }


        }

        #endregion
    }

}
