/*
 * Presents the five LE Set Scan Parameters fields as an ordered list of entries and applies hex
 * edits back to the packet. UpdateFieldInfoFromPacket adds scan type, interval, window, own
 * address type and filter policy in that order. Enumerated fields get a decoded name from a lookup
 * helper, and the two timing fields get a 0.625 ms based reading. UpdatePacketFromFieldInfo uses
 * the same order to decide which UserFields member an index updates, so inserting an entry means
 * adding a branch at the same position.
 */
using System;
using System.Linq;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetScanParametersInfo : PacketInfoBase
    {
        // Constructor
        public LeSetScanParametersInfo(LeSetScanParameters packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Le Set Scan Parameters";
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
            LeSetScanParameters packet = (LeSetScanParameters)this.packet;

            // The full rebuild keeps exactly five entries, which the index branches in the setter
            // assume.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Type",
                LeSetScanParameters.UserFieldsWrapper.LeScanTypeInfo.LeScanTypeToDescription(),
                8,
                FormatValue(packet.UserFields.LeScanType, 8, false),
                LeSetScanParameters.UserFieldsWrapper.LeScanTypeInfo.LeScanTypeToString(LeSetScanParameters.UserFieldsWrapper.LeScanTypeInfo.ValueToLeScanType(packet.UserFields.LeScanType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // The listed default 0x0010 works out as 16 × 0.625 = 10 ms. The "0004" and "4000"
            // bounds are hex strings in the same form the setter parses.
            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Interval",
                "This is defined as the time interval from when the Controller started its last LE scan until it begins the subsequent LE scan, Range: 0x0004 to 0x4000, Default: 0x0010 (10 ms), Time = N * 0.625 ms, Time Range: 2.5 ms to 10.24 s",
                16,
                FormatValue(packet.UserFields.LeScanInterval, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.LeScanInterval),
                "0004",
                "4000",
                true,
                true,
                false,
                default(DataEntryMode)));

            // The window-not-above-interval rule is only stated in the text. Nothing here compares
            // LeScanWindow with LeScanInterval.
            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Window",
                "The duration of the LE scan. LE_Scan_Window shall be less than or equal to LE_Scan_Interval, Range: 0x0004 to 0x4000, Default: 0x0010 (10 ms), Time = N * 0.625 ms, Time Range: 2.5 ms to 10240 ms",
                16,
                FormatValue(packet.UserFields.LeScanWindow, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.LeScanWindow),
                "0004",
                "4000",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Uses the namespace-level OwnAddressTypeInfo, not a type nested in this packet's
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo(
                "Own_Address_Type",
                OwnAddressTypeInfo.OwnAddressTypeToDescription(),
                8,
                FormatValue(packet.UserFields.OwnAddressType, 8, false),
                OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(packet.UserFields.OwnAddressType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Scanning_Filter_Policy",
                ScanningFilterPolicyInfo.ScanningFilterPolicyToDescription(),
                8,
                FormatValue(packet.UserFields.ScanningFilterPolicy, 8, false),
                ScanningFilterPolicyInfo.ScanningFilterPolicyToString(ScanningFilterPolicyInfo.ValueToScanningFilterPolicy(packet.UserFields.ScanningFilterPolicy)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetScanParameters packet = (LeSetScanParameters)this.packet;

            // Get values to build packet.
            int i = -1;
            // Each evaluated ++i advances from -1, so positions 0 to 4 follow the Add order above.
            // Higher indexes fall through unchanged.
            if (index == ++i) // LE_Scan_Type
            {
                packet.UserFields.LeScanType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // LE_Scan_Interval
            {
                // Parsed as hex without a range check, so "0010" stores 16 and out-of-range values
                // are stored as given.
                packet.UserFields.LeScanInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // LE_Scan_Window
            {
                packet.UserFields.LeScanWindow = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Own_Address_Type
            {
                packet.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Scanning_Filter_Policy
            {
                // The policy value is stored as raw hex. Its decoded name appears only after
                // fieldInfoList is rebuilt.
                packet.UserFields.ScanningFilterPolicy = Convert.ToUInt32(value, 16);
            }
        }
    }
}
