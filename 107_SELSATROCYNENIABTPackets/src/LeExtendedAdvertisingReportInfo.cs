/*
 * Turns an LE extended advertising report event into display rows and applies edits back to it.
 * UpdateFieldInfoFromPacket emits two header rows, Subevent_Code and Num_Reports, and then
 * thirteen rows for each ReportsList entry; for several fields it chooses the decoding table by
 * value range. UpdatePacketFromFieldInfo walks the same layout with a running counter, so a flat
 * row index maps to one report and one member. The two methods must keep the same order and the
 * same count of rows per report. The constructor builds the rows once, and they can be rebuilt
 * from the packet later.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeExtendedAdvertisingReportInfo : PacketInfoBase
    {
        public LeExtendedAdvertisingReportInfo(LeExtendedAdvertisingReport packet) : base(packet)
        {
            // Update the fieldInfoList with initial values from the packet
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Extended Advertising Report"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeExtendedAdvertisingReport leExtendedAdvertisingReport = (LeExtendedAdvertisingReport)packet;

            // Clearing first lets the rows be rebuilt on every call without duplicates. The order
            // of the rows added below defines the indexes the setter decodes.
            fieldInfoList.Clear();
            // Subevent_Code gets the false flag, which matches the setter throwing for row 0.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Extended Advertising Report event", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.SubeventCode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("Num_Reports", LeExtendedAdvertisingReport.UserFieldsWrapper.NumReportsInfo.NumReportsToDescription(), 8, FormatValue(leExtendedAdvertisingReport.UserFields.NumReports, 8), LeExtendedAdvertisingReport.UserFieldsWrapper.NumReportsInfo.NumReportsToString(LeExtendedAdvertisingReport.UserFieldsWrapper.NumReportsInfo.ValueToNumReports(leExtendedAdvertisingReport.UserFields.NumReports)), "", "", true));
            // Each ReportsList entry adds a block of thirteen rows with names indexed by report:
            // Event_Type[0] through Data[0], then Event_Type[1] and so on. The loop runs on the
            // list's Count, so an empty list leaves only the two header rows.
            for (int i = 0; i < leExtendedAdvertisingReport.UserFields.ReportsList.Count; ++i)
            {
                // Event_Type is formatted 16 bits wide, while the other type fields in the report
                // are 8.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Event_Type[{0}]", i), LeExtendedAdvertisingReport.ReportsSubField.EventTypeInfo.EventTypeToDescription(), 16, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].EventType, 16), LeExtendedAdvertisingReport.ReportsSubField.EventTypeInfo.EventTypeToString(LeExtendedAdvertisingReport.ReportsSubField.EventTypeInfo.ValueToEventType(leExtendedAdvertisingReport.UserFields.ReportsList[i].EventType)), "", "", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Address_Type[{0}]", i), AdvertisingReportAddressTypeInfo.AdvertisingReportAddressTypeToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].AddressType, 8), AdvertisingReportAddressTypeInfo.AdvertisingReportAddressTypeToString(AdvertisingReportAddressTypeInfo.ValueToAdvertisingReportAddressType(leExtendedAdvertisingReport.UserFields.ReportsList[i].AddressType)), "", "", true));
                // The address is formatted as 48 bits, which is why the setter parses it with
                // Convert.ToUInt64 rather than ToUInt32.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Address[{0}]", i), "Public Device Address, Random Device Address, Public Identity Address or Random (static) Identity Address of the advertising device.", 48, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].Address, 48), "", "", "", true, true, false));
                // Primary_PHY uses the shared advertising-PHY table for 0x00 and 0x01 and the
                // report's own PrimaryPhyInfo table for 0x02. It returns to the shared table for
                // 0x03 to 0xFF and shows anything above 0xFF raw, with no description or decoded
                // text. For example, 0x02 is decoded by PrimaryPhyInfo, while 0x03 goes back to
                // AdvertisingPhyInfo.
                if (leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy >= 0x00 &&
                    leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy <= 0x01)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Primary_PHY[{0}]", i), AdvertisingPhyInfo.AdvertisingPhyToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy, 8), AdvertisingPhyInfo.AdvertisingPhyToString(AdvertisingPhyInfo.ValueToAdvertisingPhy(leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy)), "", "", true));
                }
                else if (leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy ==
                         0x02)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Primary_PHY[{0}]", i), LeExtendedAdvertisingReport.ReportsSubField.PrimaryPhyInfo.PrimaryPhyToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy, 8), LeExtendedAdvertisingReport.ReportsSubField.PrimaryPhyInfo.PrimaryPhyToString(LeExtendedAdvertisingReport.ReportsSubField.PrimaryPhyInfo.ValueToPrimaryPhy(leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy)), "", "", true));
                }
                else if (leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy >=
                         0x03 &&
                         leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy <= 0xFF)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Primary_PHY[{0}]", i), AdvertisingPhyInfo.AdvertisingPhyToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy, 8), AdvertisingPhyInfo.AdvertisingPhyToString(AdvertisingPhyInfo.ValueToAdvertisingPhy(leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy)), "", "", true));
                }
                else
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Primary_PHY[{0}]", i), "", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy, 8), "", "", "", true));
                }

                // For Secondary_PHY, 0x00 is decoded by the report-specific SecondaryPhyInfo and
                // 0x01 to 0xFF by the shared advertising-PHY table. Larger values are shown raw.
                if (leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy ==
                    0x00)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Secondary_PHY[{0}]", i), LeExtendedAdvertisingReport.ReportsSubField.SecondaryPhyInfo.SecondaryPhyToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy, 8), LeExtendedAdvertisingReport.ReportsSubField.SecondaryPhyInfo.SecondaryPhyToString(LeExtendedAdvertisingReport.ReportsSubField.SecondaryPhyInfo.ValueToSecondaryPhy(leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy)), "", "", true));
                }
                else if (leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy >=
                         0x01 &&
                         leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy <= 0xFF)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Secondary_PHY[{0}]", i), AdvertisingPhyInfo.AdvertisingPhyToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy, 8), AdvertisingPhyInfo.AdvertisingPhyToString(AdvertisingPhyInfo.ValueToAdvertisingPhy(leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy)), "", "", true));
                }
                else
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Secondary_PHY[{0}]", i), "", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy, 8), "", "", "", true));
                }

                fieldInfoList.Add(new PacketFieldInfo(String.Format("Advertising_SID[{0}]", i), "", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].AdvertisingSid, 8), "", "", "", true));
                // Tx_Power and RSSI put fixed text in front of the description from their shared
                // table, separated by a blank line. The value is formatted as 8 bits and decoded
                // by that same table.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Tx_Power[{0}]", i), "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +126, Units: dBm. Tx Power information not available (127).\r\n\r\n" + AdvertisingReportTxPowerInfo.AdvertisingReportTxPowerToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].TxPower, 8), AdvertisingReportTxPowerInfo.AdvertisingReportTxPowerToString(AdvertisingReportTxPowerInfo.ValueToAdvertisingReportTxPower(leExtendedAdvertisingReport.UserFields.ReportsList[i].TxPower)), "", "", true));
                fieldInfoList.Add(new PacketFieldInfo(String.Format("RSSI[{0}]", i), "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (All other values)\r\n\r\n" + AdvertisingRssiInfo.AdvertisingRssiToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].Rssi, 8), AdvertisingRssiInfo.AdvertisingRssiToString(AdvertisingRssiInfo.ValueToAdvertisingRssi(leExtendedAdvertisingReport.UserFields.ReportsList[i].Rssi)), "", "", true));
                // The decoded text comes from ValueTimes1p25MsecExpression applied to the raw
                // value rather than from a per-field enum table.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Periodic_Advertising_Interval[{0}]", i), LeExtendedAdvertisingReport.ReportsSubField.PeriodicAdvertisingIntervalInfo.PeriodicAdvertisingIntervalToDescription(), 16, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].PeriodicAdvertisingInterval, 16), ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(leExtendedAdvertisingReport.UserFields.ReportsList[i].PeriodicAdvertisingInterval), "", "", true, true, false));
                // Direct_Address_Type uses the peer-resolvable address-type table for 0x00 to 0xFE
                // and the report's DirectAddressTypeInfo only for 0xFF. Anything above 0xFF is
                // shown raw.
                if (leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType >=
                    0x00 &&
                    leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType <= 0xFE)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Direct_Address_Type[{0}]", i), PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType, 8), PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType)), "", "", true));
                }
                else if (leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType ==
                         0xFF)
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Direct_Address_Type[{0}]", i), LeExtendedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo.DirectAddressTypeToDescription(), 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType, 8), LeExtendedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo.DirectAddressTypeToString(LeExtendedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo.ValueToDirectAddressType(leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType)), "", "", true));
                }
                else
                {
                    fieldInfoList.Add(new PacketFieldInfo(String.Format("Direct_Address_Type[{0}]", i), "", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType, 8), "", "", "", true));
                }

                fieldInfoList.Add(new PacketFieldInfo(String.Format("Direct_Address[{0}]", i), "Public Device Address, Random Device Address, Public Identity Address or Random (static) Identity Address of the target device", 48, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddress, 48), "", "", "", true, true, false));
                // The sixth and seventh arguments, "00" and "E5", sit where other rows pass the
                // bounds of their documented range. The create-connection rows do the same,
                // passing "0004" and "FFFF" for Scan_Interval.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Data_Length[{0}]", i), "Length of the Data[i] field for each device which responded", 8, FormatValue((ulong)leExtendedAdvertisingReport.UserFields.ReportsList[i].DataLength, 8), "", "00", "E5", true));
                // The width of Data comes from DataList.Count at eight bits per element, not from
                // DataLength. With three elements the row is 24 bits, and FormatValue receives the
                // whole list.
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Data[{0}]", i), "Data_Length[i] octets of advertising or scan response data formatted as defined in [Vol 3] Part C, Section 11. Note: Each element of this array has a variable length.", leExtendedAdvertisingReport.UserFields.ReportsList[i].DataList.Count * 8, FormatValue(leExtendedAdvertisingReport.UserFields.ReportsList[i].DataList, leExtendedAdvertisingReport.UserFields.ReportsList[i].DataList.Count * 8), "", "", "", true));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeExtendedAdvertisingReport leExtendedAdvertisingReport = (LeExtendedAdvertisingReport)packet;

            // The running counter reproduces the row layout. Index 0 is Subevent_Code, 1 is
            // Num_Reports, and report i covers indexes 2 + 13*i through 14 + 13*i. Index 15, for
            // example, fails all thirteen tests for report 0 (2 to 14) and then matches Event_Type
            // of report 1.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                // Subevent_Code cannot be set, which matches its false flag in the rows.
                throw (new Exception(String.Format("Tried to set non-settable field {0}", "SubeventCode")));
            }
            else if (index == ++baseIndex)
            {
                // Only NumReports is assigned here. The report rows and the loop below are sized
                // by ReportsList.Count, not by this value.
                leExtendedAdvertisingReport.UserFields.NumReports = Convert.ToUInt32(value, 16);
                return;
            }
            else
            {
                // Each report uses up thirteen increments of baseIndex whether or not it matches.
                // The tests below must therefore stay in the same order as the rows added for each
                // report. An index past the last row matches nothing, and the method returns with
                // the packet unchanged.
                for (int i = 0; i < leExtendedAdvertisingReport.UserFields.ReportsList.Count; ++i)
                {
                    if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].EventType = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].AddressType = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        // The 48-bit address needs the 64-bit parse. A hex string wider than
                        // sixteen digits overflows, and Convert throws.
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].Address = Convert.ToUInt64(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].PrimaryPhy = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        // As with every member here, the new value is parsed as hexadecimal, and a
                        // non-hex string throws before any assignment.
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].SecondaryPhy = Convert.ToUInt32(value,
                                                                                                              16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].AdvertisingSid = Convert.ToUInt32(value,
                                                                                                                16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        // The hex text is stored as an unsigned number. Entering FF stores 0xFF,
                        // the octet that the row description reads as a signed integer.
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].TxPower = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].Rssi = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        // The raw count is stored as parsed. The row text is recomputed from it
                        // only when the rows are rebuilt.
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].PeriodicAdvertisingInterval =
                            Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddressType = Convert.ToUInt32(
                            value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].DirectAddress = Convert.ToUInt64(value,
                                                                                                               16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        leExtendedAdvertisingReport.UserFields.ReportsList[i].DataLength = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++baseIndex)
                    {
                        // The helper receives the element count of DataList. The loop below
                        // consumes the string it returns two hex characters at a time.
                        value = AddLeadingZerosAndCheckValueStringLength(value,
                                                                         leExtendedAdvertisingReport.UserFields.
                                                                                                     ReportsList[i].
                                                                                                     DataList.Count);

                        int j = 0;
                        // Each pass strips off one byte's worth of text and writes it to the next
                        // existing element. For example, "0A1B" sets DataList[0] to 0x0A and
                        // DataList[1] to 0x1B.
                        while (value.Length > 0)
                        {
                            string chars = value.Substring(0, 2);
                            value = value.Remove(0, 2);
                            // Elements are assigned through the indexer rather than added, so
                            // DataList keeps its size.
                            leExtendedAdvertisingReport.UserFields.ReportsList[i].DataList[j] = Convert.ToUInt32(chars,
                                                                                                                 16);
                            j++;
                        }

                        return;
                    }
                }
            }
        }
    }
}
