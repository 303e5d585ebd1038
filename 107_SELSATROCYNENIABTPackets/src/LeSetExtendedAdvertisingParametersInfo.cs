/*
 * Shows an LE set extended advertising parameters command as fifteen editable entries, and writes
 * edited hex text back into the packet's user fields. UpdateFieldInfoFromPacket clears the
 * inherited list and appends the entries in a fixed sequence from Advertising_Handle to
 * Scan_Request_Notification_Enable. Each entry takes its description and display text from a
 * matching lookup class where one is used. UpdatePacketFromFieldInfo receives a list position and
 * text and walks the same sequence with a counter. Adding, removing or reordering an entry in one
 * method without the other sends the text to the wrong field. Every position in this command is
 * writable; none of the branches throws.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields; it relies on the packet and fieldInfoList held by PacketInfoBase. Entry
    /// widths differ: 8 bits for most, 16 for Advertising_Event_Properties, 24 for both interval
    /// entries and 48 for Peer_Address. The address is therefore parsed as 64 bits, while every
    /// other field is assigned from a 32-bit parse. Advertising_Tx_Power is built with
    /// DataEntryMode.Signed_Integer, and Secondary_Advertising_Max_Skip and Advertising_SID with
    /// DataEntryMode.Size_weighted. The interval and Tx power descriptions join fixed text and the
    /// lookup description with a blank line between them.
    /// </summary>
    public class LeSetExtendedAdvertisingParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Requiring the concrete LeSetExtendedAdvertisingParameters type here makes the casts
        /// inside both update methods match the packet given at construction.
        /// </summary>
        public LeSetExtendedAdvertisingParametersInfo(LeSetExtendedAdvertisingParameters packet) : base(packet)
        {
            // Fills all fifteen entries before the constructor returns. The entries are built from
            // the values read at that moment, so call it again after the packet changes. That
            // includes changes made by UpdatePacketFromFieldInfo, which does not rebuild the list.
            // The order of the entries is the contract that UpdatePacketFromFieldInfo relies on
            // when it maps an index back to a field.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Constant display name; it never reads the packet.
            get { return "Le Set Extended Advertising Parameters"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Constant group label, the same "LE Controller" value the related advertising classes
            // return.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            LeSetExtendedAdvertisingParameters packet = (LeSetExtendedAdvertisingParameters)this.packet;

            // Recreate the field info list each time this is called by clearing the list
            fieldInfoList.Clear();

            //
            // All packet control fields must be added to the list
            //

            // *************************** UserFields **************************

            // Advertising Handle
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",
                                                  "Used to identify an advertising set.",
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingHandle, 8),
                                                  "",
                                                  "00",
                                                  "EF",
                                                  true,
                                                  false,
                                                  false));


            // Advertising_Event_Properties
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Event_Properties",
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.AdvertisingEventPropertiesInfo.AdvertisingEventPropertiesToDescription(),
                                                  16,
                                                  FormatValue(packet.UserFields.AdvertisingEventProperties, 16),
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.AdvertisingEventPropertiesInfo.AdvertisingEventPropertiesToString(LeSetExtendedAdvertisingParameters.UserFieldsWrapper.AdvertisingEventPropertiesInfo.ValueToAdvertisingEventProperties(packet.UserFields.AdvertisingEventProperties)),
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));

            // Primary_Advertising_Interval_Min
            fieldInfoList.Add(new PacketFieldInfo("Primary_Advertising_Interval_Min",
                                                  "Minimum advertising interval for undirected and low duty cycle directed advertising. Range: 0x000020 to 0xFFFFFF. Time = N * 0.625 ms, Time Range: 20 ms to 10,486759 s" + "\r\n\r\n" + ExtAdvIntervalInfo.ExtAdvIntervalToDescription(),
                                                  24,
                                                  FormatValue(packet.UserFields.PrimaryAdvertisingIntervalMin, 24),
                                                  ExtAdvIntervalInfo.ExtAdvIntervalToString(ExtAdvIntervalInfo.ValueToExtAdvInterval(packet.UserFields.PrimaryAdvertisingIntervalMin)),
                                                  "000020",
                                                  "FFFFFF",
                                                  true,
                                                  true,
                                                  false));

            // Primary_Advertising_Interval_Max
            fieldInfoList.Add(new PacketFieldInfo("Primary_Advertising_Interval_Max",
                                                  "Maximum advertising interval for undirected and low duty cycle directed advertising. Range: 0x000020 to 0xFFFFFF. Time = N * 0.625 ms, Time Range: 20 ms to 10,486759 s" + "\r\n\r\n" + ExtAdvIntervalInfo.ExtAdvIntervalToDescription(),
                                                  24,
                                                  FormatValue(packet.UserFields.PrimaryAdvertisingIntervalMax, 24),
                                                  ExtAdvIntervalInfo.ExtAdvIntervalToString(ExtAdvIntervalInfo.ValueToExtAdvInterval(packet.UserFields.PrimaryAdvertisingIntervalMax)),
                                                  "000020",
                                                  "FFFFFF",
                                                  true,
                                                  true,
                                                  false));

            // Primary_Advertising_Channel_Map
            fieldInfoList.Add(new PacketFieldInfo("Primary_Advertising_Channel_Map",
                                                  AdvertisingChannelMapInfo.AdvertisingChannelMapToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.PrimaryAdvertisingChannelMap, 8),
                                                  AdvertisingChannelMapInfo.AdvertisingChannelMapToString(AdvertisingChannelMapInfo.ValueToAdvertisingChannelMap(packet.UserFields.PrimaryAdvertisingChannelMap)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Own_Address_Type
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type",
                                                  ExtendedAdvertisingOwnAddressTypeInfo.ExtendedAdvertisingOwnAddressTypeToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.OwnAddressType, 8),
                                                  ExtendedAdvertisingOwnAddressTypeInfo.ExtendedAdvertisingOwnAddressTypeToString(ExtendedAdvertisingOwnAddressTypeInfo.ValueToExtendedAdvertisingOwnAddressType(packet.UserFields.OwnAddressType)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Peer_Address_Type
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address_Type",
                                                  PeerAddressTypeInfo.PeerAddressTypeToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.PeerAddressType, 8),
                                                  PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(packet.UserFields.PeerAddressType)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Peer_Address
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address",
                                                  "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the device to be connected.",
                                                  48,
                                                  FormatValue(packet.UserFields.PeerAddress, 48),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));


            // Advertising_Filter_Policy
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Filter_Policy",
                                                  AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingFilterPolicy, 8),
                                                  AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToString(AdvertisingFilterPolicyInfo.ValueToAdvertisingFilterPolicy(packet.UserFields.AdvertisingFilterPolicy)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));


            // Advertising_Tx_Power
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Tx_Power",
                                                  "Size: 1 Octet (signed integer), Range: -127 ≤ N ≤ +126, Units: dBm" + "\r\n\r\n" +  ExtendedAdvertisingTxPowerInfo.ExtendedAdvertisingTxPowerToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingTxPower, 8),
                                                  ExtendedAdvertisingTxPowerInfo.ExtendedAdvertisingTxPowerToString(ExtendedAdvertisingTxPowerInfo.ValueToExtendedAdvertisingTxPower(packet.UserFields.AdvertisingTxPower)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false,
                                                  DataEntryMode.Signed_Integer));

            // Primary_Advertising_PHY
            fieldInfoList.Add(new PacketFieldInfo("Primary_Advertising_PHY",
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.PrimaryAdvertisingPhyInfo.PrimaryAdvertisingPhyToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.PrimaryAdvertisingPhy, 8),
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.PrimaryAdvertisingPhyInfo.PrimaryAdvertisingPhyToString(LeSetExtendedAdvertisingParameters.UserFieldsWrapper.PrimaryAdvertisingPhyInfo.ValueToPrimaryAdvertisingPhy(packet.UserFields.PrimaryAdvertisingPhy)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Secondary_Advertising_Max_Skip
            fieldInfoList.Add(new PacketFieldInfo("Secondary_Advertising_Max_Skip",
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingMaxSkipInfo.SecondaryAdvertisingMaxSkipToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.SecondaryAdvertisingMaxSkip, 8),
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingMaxSkipInfo.SecondaryAdvertisingMaxSkipToString(LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingMaxSkipInfo.ValueToSecondaryAdvertisingMaxSkip(packet.UserFields.SecondaryAdvertisingMaxSkip)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false,
                                                  DataEntryMode.Size_weighted));

            // Secondary_Advertising_PHY
            fieldInfoList.Add(new PacketFieldInfo("Secondary_Advertising_PHY",
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingPhyInfo.SecondaryAdvertisingPhyToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.SecondaryAdvertisingPhy, 8),
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingPhyInfo.SecondaryAdvertisingPhyToString(LeSetExtendedAdvertisingParameters.UserFieldsWrapper.SecondaryAdvertisingPhyInfo.ValueToSecondaryAdvertisingPhy(packet.UserFields.SecondaryAdvertisingPhy)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // Advertising_SID
            fieldInfoList.Add(new PacketFieldInfo("Advertising_SID",
                                                  AdvertisingSidInfo.AdvertisingSidToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.AdvertisingSid, 8),
                                                  AdvertisingSidInfo.AdvertisingSidToString(AdvertisingSidInfo.ValueToAdvertisingSid(packet.UserFields.AdvertisingSid)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false,
                                                  DataEntryMode.Size_weighted));

            // Scan_Request_Notification_Enable
            fieldInfoList.Add(new PacketFieldInfo("Scan_Request_Notification_Enable",
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.ScanRequestNotificationEnableInfo.ScanRequestNotificationEnableToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.ScanRequestNotificationEnable, 8),
                                                  LeSetExtendedAdvertisingParameters.UserFieldsWrapper.ScanRequestNotificationEnableInfo.ScanRequestNotificationEnableToString(LeSetExtendedAdvertisingParameters.UserFieldsWrapper.ScanRequestNotificationEnableInfo.ValueToScanRequestNotificationEnable(packet.UserFields.ScanRequestNotificationEnable)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

        }

        /// <summary>
        /// Update the packet from the Packet Field list
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create a typed packet
            LeSetExtendedAdvertisingParameters packet = (LeSetExtendedAdvertisingParameters)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // The counter is pre-incremented before each test, so the branches match indices 0 to
            // 14 in the order the entries are appended; index 7 skips seven tests and lands on
            // PeerAddress. All text is hex. Interval "000020" stores 32, which at 0.625 ms per
            // step is 20 ms, and Tx power "FF" stores 255, which read as a signed octet is -1 dBm.
            // The bounds on the interval and handle entries are not checked here. Convert.ToUInt32
            // accepts anything up to FFFFFFFF and throws FormatException on non-hex text. An index
            // above 14 leaves the packet untouched.
            if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingEventProperties = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PrimaryAdvertisingIntervalMin = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PrimaryAdvertisingIntervalMax = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PrimaryAdvertisingChannelMap = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingFilterPolicy = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingTxPower = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.PrimaryAdvertisingPhy = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.SecondaryAdvertisingMaxSkip = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.SecondaryAdvertisingPhy = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.ScanRequestNotificationEnable = Convert.ToUInt32(value, 16);
        }
    }
}
