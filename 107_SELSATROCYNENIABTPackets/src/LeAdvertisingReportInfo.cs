/*
 * Lays out an LE advertising report packet as a flat list of field entries and writes hex edits
 * back into it, including into the nested per-report records. After two fixed entries,
 * UpdateFieldInfoFromPacket adds six entries for each element of ReportsList.
 * UpdatePacketFromFieldInfo walks the same layout with a running counter to find which report and
 * member an index refers to. The number of report blocks and the size of each data block come from
 * the current list sizes, not from the Num_Reports or Length_Data values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeAdvertisingReportInfo : PacketInfoBase
    {
        // Constructor
        public LeAdvertisingReportInfo(LeAdvertisingReport packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Le Advertising Report";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeAdvertisingReport packet = (LeAdvertisingReport)this.packet;

            // Clearing first keeps the entry count at exactly 2 + 6 × ReportsList.Count after
            // every rebuild.
            fieldInfoList.Clear();

            // The first flag is false here, and the setter throws for index 0, so the subevent
            // code cannot be edited.
            fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for LE Advertising Report event",
                8,
                FormatValue(packet.UserFields.SubeventCode, 8, false),
                "",
                "",
                "",
                false,
                false,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Num_Reports",
                NumberOfReportsInfo.NumberOfReportsToDescription(),
                8,
                FormatValue(packet.UserFields.NumReports, 8, false),
                NumberOfReportsInfo.NumberOfReportsToString(NumberOfReportsInfo.ValueToNumberOfReports(packet.UserFields.NumReports)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // Iterates over ReportsList.Count rather than NumReports. With two reports the list
            // has 2 + 12 = 14 entries, and the second report's Event_Type sits at index 8.
            for (int k = 0; k < packet.UserFields.ReportsList.Count; k++)
            {
            fieldInfoList.Add(new PacketFieldInfo(
                "Event_Type[" + k.ToString() + "]",
                LeAdvertisingReport.ReportsSubField.EventTypeInfo.EventTypeToDescription(),
                8,
                FormatValue(packet.UserFields.ReportsList[k].EventType, 8, false),
                LeAdvertisingReport.ReportsSubField.EventTypeInfo.EventTypeToString(LeAdvertisingReport.ReportsSubField.EventTypeInfo.ValueToEventType(packet.UserFields.ReportsList[k].EventType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Address_Type[" + k.ToString() + "]",
                PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(),
                8,
                FormatValue(packet.UserFields.ReportsList[k].AddressType, 8, false),
                PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(packet.UserFields.ReportsList[k].AddressType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Address[" + k.ToString() + "]",
                "Public Device Address, Random Device Address, Public Identity Address or Random (static) Identity Address of the advertising device",
                48,
                FormatValue(packet.UserFields.ReportsList[k].Address, 48, false),
                "",
                "",
                "",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Bounds are given as hex text, so "00" to "1F" means 0 to 31 bytes.
            fieldInfoList.Add(new PacketFieldInfo(
                "Length_Data[" + k.ToString() + "]",
                "Length of the Data[i] field for each device which responded.",
                8,
                FormatValue(packet.UserFields.ReportsList[k].LengthData, 8, false),
                "",
                "00",
                "1F",
                true,
                false,
                false,
                default(DataEntryMode)));

            // The width follows the actual DataList size, so five bytes give a 40-bit entry. It
            // can differ from the Length_Data value shown above.
            fieldInfoList.Add(new PacketFieldInfo(
                "Data[" + k.ToString() + "]",
                "Length_Data[i] octets of advertising or scan response data formatted as defined in [Vol 3] Part C, Section 11. Note: Each element of this array has a variable length.",
                packet.UserFields.ReportsList[k].DataList.Count * 8,
                FormatValue(packet.UserFields.ReportsList[k].DataList, packet.UserFields.ReportsList[k].DataList.Count * 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // Concatenates the fixed range text with the helper's description, separated by a
            // blank line.
            fieldInfoList.Add(new PacketFieldInfo(
                "RSSI[" + k.ToString() + "]",
                "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (21 to 126)" + "\r\n" + "\r\n" + AdvertisingRssiInfo.AdvertisingRssiToDescription(),
                8,
                FormatValue(packet.UserFields.ReportsList[k].Rssi, 8, false),
                AdvertisingRssiInfo.AdvertisingRssiToString(AdvertisingRssiInfo.ValueToAdvertisingRssi(packet.UserFields.ReportsList[k].Rssi)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAdvertisingReport packet = (LeAdvertisingReport)this.packet;

            // Get values to build packet.
            int i = -1;
            // Counts positions in the same order as UpdateFieldInfoFromPacket: 0 is the subevent
            // code, 1 is Num_Reports, and report k starts at 2 + 6k.
            if (index == ++i) // Subevent_Code
            {
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i) // Num_Reports
            {
                // Changing Num_Reports only stores the number. ReportsList keeps its current size,
                // so no report blocks are added or removed.
                packet.UserFields.NumReports = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Every report's six conditions advance i until one matches. For index 9, report 0
                // uses 2–7 and report 1 uses 8 (Event_Type) then 9 (Address_Type).
                for (int k = 0; k < packet.UserFields.ReportsList.Count; k++)
                {
                    if (index == ++i) // Event_Type
                    {
                        packet.UserFields.ReportsList[k].EventType = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i) // Address_Type
                    {
                        packet.UserFields.ReportsList[k].AddressType = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i) // Address
                    {
                        // The 48-bit address needs UInt64, since a 12-digit hex value exceeds
                        // UInt32.
                        packet.UserFields.ReportsList[k].Address = Convert.ToUInt64(value, 16);
                    }
                    else if (index == ++i) // Length_Data
                    {
                        // Storing a new length does not resize DataList. The Data entry keeps its
                        // old byte count.
                        packet.UserFields.ReportsList[k].LengthData = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i) // Data
                    {
                        // The helper is given the element count of DataList, so the accepted text
                        // is sized to the existing list.
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ReportsList[k].DataList.Count);

                        int valueByteIndex = 0;
                        // Peels off two hex digits (8 bits / 4 bits per digit) per pass, writing
                        // from element 0. For example, "0A1B" sets DataList[0] to 0x0A and
                        // DataList[1] to 0x1B.
                        while (value.Length > 0)
                        {
                            string s = value.Substring(0, 8 / 4);
                            value = value.Remove(0, 8 / 4);
                            packet.UserFields.ReportsList[k].DataList[valueByteIndex] = Convert.ToUInt32(s, 16);
                            valueByteIndex++;
                        }
                    }
                    else if (index == ++i) // RSSI
                    {
                        // Read as unsigned hex, so an 8-bit signed reading such as −40 dBm is
                        // entered as "D8" and stored as 216.
                        packet.UserFields.ReportsList[k].Rssi = Convert.ToUInt32(value, 16);
                    }
                }
            }
        }
    }
}
