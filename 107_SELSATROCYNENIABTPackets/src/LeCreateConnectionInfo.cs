/*
 * Maps the twelve parameters of an LE Create Connection command to an ordered list of field
 * entries and back. UpdateFieldInfoFromPacket reads each UserFields member, formats it at 8, 16 or
 * 48 bits, and attaches a decoded form from a helper. Time-based fields use a multiplier helper,
 * and enumerated fields use a name lookup. UpdatePacketFromFieldInfo parses an edited hex string
 * into the member at the same position, so the order of the Add calls and of the index branches
 * must stay identical.
 */
using System;
using System.Linq;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeCreateConnectionInfo : PacketInfoBase
    {
        // Constructor
        public LeCreateConnectionInfo(LeCreateConnection packet)
            : base(packet)
        {
            // Populates the twelve entries immediately, so the list is complete once construction
            // returns.
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Le Create Connection";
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
            LeCreateConnection packet = (LeCreateConnection)this.packet;

            // Emptying the list first keeps exactly twelve entries per call; without it, indexes
            // past 11 would point at stale copies.
            fieldInfoList.Clear();

            // The raw value counts 0.625 ms units per the description. The lower bound "0004"
            // gives 4 × 0.625 = 2.5 ms, and 0x0010 gives 10 ms.
            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Interval",
                "This is defined as the time interval from when the Controller started its last LE scan until it begins the subsequent LE scan. Range: 0x0004 to 0x4000, Time = N * 0.625 msec, Time Range: 2.5 msec to 10240 msec",
                16,
                FormatValue(packet.UserFields.LeScanInterval, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.LeScanInterval),
                "0004",
                "4000",
                true,
                true,
                false,
                default(DataEntryMode)));

            // The window-not-above-interval rule appears in the description only. Neither method
            // compares the two fields.
            fieldInfoList.Add(new PacketFieldInfo(
                "LE_Scan_Window",
                "Amount of time for the duration of the LE scan. LE_Scan_Window shall be less than or equal to LE_Scan_Interval, Range: 0x0004 to 0x4000, Time = N * 0.625 msec, Time Range: 2.5 msec to 10.24 seconds",
                16,
                FormatValue(packet.UserFields.LeScanWindow, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.LeScanWindow),
                "0004",
                "4000",
                true,
                true,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Initiator_Filter_Policy",
                InitiatingFilterPolicyInfo.InitiatingFilterPolicyToDescription(),
                8,
                FormatValue(packet.UserFields.InitiatorFilterPolicy, 8, false),
                InitiatingFilterPolicyInfo.InitiatingFilterPolicyToString(InitiatingFilterPolicyInfo.ValueToInitiatingFilterPolicy(packet.UserFields.InitiatorFilterPolicy)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Peer_Address_Type",
                PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(),
                8,
                FormatValue(packet.UserFields.PeerAddressType, 8, false),
                PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(packet.UserFields.PeerAddressType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // The address is shown as one 48-bit value, and the setter parses it into a UInt64.
            fieldInfoList.Add(new PacketFieldInfo(
                "Peer_Address",
                "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the device to be connected",
                48,
                FormatValue(packet.UserFields.PeerAddress, 48, false),
                "",
                "",
                "",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Uses the OwnAddressTypeInfo nested in LeCreateConnection.UserFieldsWrapper, not the
            // namespace-level one used by LeSetScanParametersInfo.
            fieldInfoList.Add(new PacketFieldInfo(
                "Own_Address_Type",
                LeCreateConnection.UserFieldsWrapper.OwnAddressTypeInfo.OwnAddressTypeToDescription(),
                8,
                FormatValue(packet.UserFields.OwnAddressType, 8, false),
                LeCreateConnection.UserFieldsWrapper.OwnAddressTypeInfo.OwnAddressTypeToString(LeCreateConnection.UserFieldsWrapper.OwnAddressTypeInfo.ValueToOwnAddressType(packet.UserFields.OwnAddressType)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // Counts 1.25 ms units: the bound "0006" is 6 × 1.25 = 7.5 ms, and "0C80" is 3200 ×
            // 1.25 = 4000 ms.
            fieldInfoList.Add(new PacketFieldInfo(
                "Conn_Interval_Min",
                "Minimum value for the connection event interval. This shall be less than or equal to Conn_Interval_Max. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds. Reserved for future use (0x0000 - 0x0005 and 0x0C81 - 0xFFFF)",
                16,
                FormatValue(packet.UserFields.ConnIntervalMin, 16, false),
                ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(packet.UserFields.ConnIntervalMin),
                "0006",
                "0C80",
                true,
                true,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Conn_Interval_Max",
                "Maximum value for the connection event interval. This shall be greater than or equal to Conn_Interval_Min. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds. Reserved for future use (0x0000 - 0x0005 and 0x0C81 - 0xFFFF)",
                16,
                FormatValue(packet.UserFields.ConnIntervalMax, 16, false),
                ValueTimes1p25MsecExpression.ValueTimes1p25MsecToString(packet.UserFields.ConnIntervalMax),
                "0006",
                "0C80",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Has no decoded text. The bounds "0000" to "01F3" allow 0 to 499 connection events.
            fieldInfoList.Add(new PacketFieldInfo(
                "Conn_Latency",
                "Slave latency for the connection in number of connection events",
                16,
                FormatValue(packet.UserFields.ConnLatency, 16, false),
                "",
                "0000",
                "01F3",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Uses a 10 ms multiplier: "000A" is 10 × 10 = 100 ms, and "0C80" is 3200 × 10 = 32000
            // ms.
            fieldInfoList.Add(new PacketFieldInfo(
                "Supervision_Timeout",
                "Supervision timeout for the LE Link. (See [Vol 6] Part B, Section 4.5.2) Range: 0x000A to 0x0C80, Time = N * 10 msec, Time Range: 100 msec to 32 seconds. Reserved for future use (0x0000 - 0x0009 and 0x0C81 - 0xFFFF)",
                16,
                FormatValue(packet.UserFields.SupervisionTimeout, 16, false),
                ValueTimes10MsecExpression.ValueTimes10MsecToString(packet.UserFields.SupervisionTimeout),
                "000A",
                "0C80",
                true,
                true,
                false,
                default(DataEntryMode)));

            // Shares the 0.625 ms helper with the scan fields. The bounds cover the full 16-bit
            // range, 0x0000 to 0xFFFF.
            fieldInfoList.Add(new PacketFieldInfo(
                "Minimum_CE_Length",
                "Information parameter about the minimum length of connection event needed for this LE connection. Range: 0x0000 0xFFFF, Time = N * 0.625 msec",
                16,
                FormatValue(packet.UserFields.MinimumCeLength, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.MinimumCeLength),
                "0000",
                "FFFF",
                true,
                true,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Maximum_CE_Length",
                "Information parameter about the maximum length of connection event needed for this LE connection. Range: 0x0000 0xFFFF, Time = N * 0.625 msec",
                16,
                FormatValue(packet.UserFields.MaximumCeLength, 16, false),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(packet.UserFields.MaximumCeLength),
                "0000",
                "FFFF",
                true,
                true,
                false,
                default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCreateConnection packet = (LeCreateConnection)this.packet;

            // Get values to build packet.
            int i = -1;
            // i climbs from -1 one step per evaluated condition, giving positions 0 (scan
            // interval) through 11 (maximum CE length). An index above 11 leaves the packet
            // unchanged.
            if (index == ++i) // LE_Scan_Interval
            {
                // No bound is checked here. Any hex that fits UInt32, such as "5000", is stored
                // even though the entry lists "4000" as its maximum.
                packet.UserFields.LeScanInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // LE_Scan_Window
            {
                packet.UserFields.LeScanWindow = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Initiator_Filter_Policy
            {
                packet.UserFields.InitiatorFilterPolicy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Peer_Address_Type
            {
                packet.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Peer_Address
            {
                // A 48-bit address needs UInt64. For example, "A1B2C3D4E5F6" parses without
                // overflow.
                packet.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i) // Own_Address_Type
            {
                packet.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Conn_Interval_Min
            {
                packet.UserFields.ConnIntervalMin = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Conn_Interval_Max
            {
                // Min and max are set independently, so setting max below min is not prevented
                // here.
                packet.UserFields.ConnIntervalMax = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Conn_Latency
            {
                packet.UserFields.ConnLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Supervision_Timeout
            {
                packet.UserFields.SupervisionTimeout = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Minimum_CE_Length
            {
                packet.UserFields.MinimumCeLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Maximum_CE_Length
            {
                // Like every branch, this only updates the packet. The shown text changes after
                // UpdateFieldInfoFromPacket runs again.
                packet.UserFields.MaximumCeLength = Convert.ToUInt32(value, 16);
            }
        }
    }
}
