/*
 * Flattens a directed advertising report event, which holds a variable list of reports, into one
 * display list and routes edits back by position. UpdateFieldInfoFromPacket writes two header
 * entries and then six entries per report, with the report number in each field name.
 * UpdatePacketFromFieldInfo replays the same walk with a running counter, so the two loops must
 * stay in step. The number of per-report entries follows ReportsList.Count, not the Num_Reports
 * value.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeDirectedAdvertisingReportInfo: PacketInfoBase
    {
        public LeDirectedAdvertisingReportInfo(LeDirectedAdvertisingReport packet)
            : base(packet)
        {
            // Builds the full list, including one block per report currently in ReportsList, as
            // part of construction.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Directed Advertising Report"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeDirectedAdvertisingReport p = (LeDirectedAdvertisingReport) packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // Subevent_Code is display only, and the setter throws for index 0 to match
            // isSettable: false.
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Subevent_Code",
                    description: "Subevent code for LE Directed Advertising Report Event",
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.SubeventCode, 8),
                    isSettable: false)
            );
            fieldInfoList.Add(new
                PacketFieldInfo(
                    fieldName: "Num_Reports",
                    description: NumberOfReportsInfo.NumberOfReportsToDescription(),
                    valueBitLength: 8,
                    value: base.FormatValue(p.UserFields.NumReports, 8),
                    valueName: NumberOfReportsInfo.NumberOfReportsToString(
                        NumberOfReportsInfo.ValueToNumberOfReports(p.UserFields.NumReports)))
            );
            // Each report adds Event_Type, Address_Type, Address, Direct_Address_Type,
            // Direct_Address and RSSI in that order. With two reports, the list has 2 + 6 * 2 = 14
            // entries, indexes 0 to 13.
            for (int i = 0; i < p.UserFields.ReportsList.Count; ++i)
            {
                fieldInfoList.Add(new
                    PacketFieldInfo(
                        fieldName: "Event_Type[" + i + "]",
                        description: LeDirectedAdvertisingReport.ReportsSubField.EventTypeInfo
                            .EventTypeToDescription(),
                        valueBitLength: 8,
                        value: base.FormatValue(p.UserFields.ReportsList[i].EventType, 8),
                        valueName: LeDirectedAdvertisingReport.ReportsSubField.EventTypeInfo.EventTypeToString(
                            LeDirectedAdvertisingReport.ReportsSubField.EventTypeInfo.ValueToEventType(
                                p.UserFields.ReportsList[i].EventType)))
                );
                fieldInfoList.Add(new
                    PacketFieldInfo(
                        fieldName: "Address_Type[" + i + "]",
                        description: AdvertisingReportAddressTypeInfo.AdvertisingReportAddressTypeToDescription(),
                        valueBitLength: 8,
                        value: base.FormatValue(p.UserFields.ReportsList[i].AddressType, 8),
                        valueName: AdvertisingReportAddressTypeInfo.AdvertisingReportAddressTypeToString(
                            AdvertisingReportAddressTypeInfo.ValueToAdvertisingReportAddressType(
                                p.UserFields.ReportsList[i].AddressType)))
                );
                // Addresses are 48-bit values, and the setter parses them with ToUInt64 because
                // they do not fit in 32 bits.
                fieldInfoList.Add(new
                    PacketFieldInfo(
                        fieldName: "Address[" + i + "]",
                        description: "Public Device Address, Random Device Address, Public Identity Address or Random (static) Identity Address of the advertising device",
                        valueBitLength: 48,
                        value: base.FormatValue(p.UserFields.ReportsList[i].Address, 48),
                        isDataField: true)
                );
                fieldInfoList.Add(new
                    PacketFieldInfo(
                        fieldName: "Direct_Address_Type[" + i + "]",
                        description: LeDirectedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo
                            .DirectAddressTypeToDescription(),
                        valueBitLength: 8,
                        value: base.FormatValue(p.UserFields.ReportsList[i].DirectAddressType, 8),
                        valueName: LeDirectedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo
                            .DirectAddressTypeToString(
                                LeDirectedAdvertisingReport.ReportsSubField.DirectAddressTypeInfo
                                    .ValueToDirectAddressType(p.UserFields.ReportsList[i].DirectAddressType)))
                );
                fieldInfoList.Add(new
                    PacketFieldInfo(
                        fieldName: "Direct_Address[" + i + "]",
                        description: "Random Device Address",
                        valueBitLength: 48,
                        value: base.FormatValue(p.UserFields.ReportsList[i].DirectAddress, 48),
                        isDataField: true)
                );
                // The RSSI description joins a fixed range note with the text from
                // AdvertisingRssiInfo, separated by a blank line.
                fieldInfoList.Add(new
                    PacketFieldInfo(fieldName: "RSSI[" + i + "]",
                        description:
                        "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (21 to 126)\r\n\r\n" +
                        AdvertisingRssiInfo.AdvertisingRssiToDescription(),
                        valueBitLength: 8,
                        value: base.FormatValue(p.UserFields.ReportsList[i].Rssi, 8),
                        valueName: AdvertisingRssiInfo.AdvertisingRssiToString(
                            AdvertisingRssiInfo.ValueToAdvertisingRssi(p.UserFields.ReportsList[i].Rssi)))
                );
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeDirectedAdvertisingReport p = (LeDirectedAdvertisingReport) packet;
            // The running index i is shared by the header tests and the loop, so a report's fields
            // begin at 2 + 6 * r. For example, index 9 is 2 + 6 * 1 + 1, the Address_Type of
            // report 1.
            int i = -1;

            if (index == ++i) { throw new Exception("Tried to set non-settable field SubeventCode"); }
            // This stores the count field only; the loop below still walks ReportsList.Count
            // reports.
            if (index == ++i) { p.UserFields.NumReports = Convert.ToUInt32(value, 16); return; }
            // The loop advances the counter through every report until it reaches index. An index
            // past the last report's RSSI ends the loop with no match and changes nothing.
            for (var arrayIndex7fc2 = 0; arrayIndex7fc2 < p.UserFields.ReportsList.Count; ++arrayIndex7fc2)
            {
                if (index == ++i)
                { p.UserFields.ReportsList[arrayIndex7fc2].EventType = Convert.ToUInt32(value, 16); return; }
                if (index == ++i)
                { p.UserFields.ReportsList[arrayIndex7fc2].AddressType = Convert.ToUInt32(value, 16); return; }
                if (index == ++i)
                { p.UserFields.ReportsList[arrayIndex7fc2].Address = Convert.ToUInt64(value, 16); return; }
                if (index == ++i)
                { p.UserFields.ReportsList[arrayIndex7fc2].DirectAddressType = Convert.ToUInt32(value, 16); return; }
                if (index == ++i)
                { p.UserFields.ReportsList[arrayIndex7fc2].DirectAddress = Convert.ToUInt64(value, 16); return; }
                // The base-16 parse rejects a minus sign, so a negative RSSI must be entered as
                // its octet. For example, -60 dBm is C4, since 0xC4 = 196 = 256 - 60.
                if (index == ++i) { p.UserFields.ReportsList[arrayIndex7fc2].Rssi = Convert.ToUInt32(value, 16); return; }
            }
        }
    }
}
