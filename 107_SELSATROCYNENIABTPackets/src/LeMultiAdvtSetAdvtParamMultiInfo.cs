/*
 * Shows the fields of an LE Multi Advt Set Advt Param Multi packet as an editable list and writes
 * edited values back into the packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the
 * packet's UserFields, and UpdatePacketFromFieldInfo takes a list index plus a hex string and sets
 * the matching field. The two methods share one rule: the order of the Add calls fixes each
 * field's index, and the if/else chain must follow that same order. Labels for enumerated fields
 * come from the lookup helpers of the Info classes.
 */
using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeMultiAdvtSetAdvtParamMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new LE Multi Advt Set Advt Param Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public LeMultiAdvtSetAdvtParamMultiInfo(LeMultiAdvtSetAdvtParamMulti packet)
            : base(packet)
        {
            // Fills the list at once, so the list is ready as soon as the object exists.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: LE Multi Advt Set Advt Param Multi .
        /// </summary>
        public override string Name
        {
            get { return "Le Multi Advt Set Advt Param Multi"; }
        }

        /// <summary>
        /// The groups that this profile applies to
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the field info list from the data in the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the packet given to the constructor being this type; any other
            // packet type raises InvalidCastException here.
            LeMultiAdvtSetAdvtParamMulti packetTyped = (LeMultiAdvtSetAdvtParamMulti)packet;

            // Clearing first makes each call rebuild the list instead of appending to it, so index
            // 0 is always the opcode and the indices stay in step with UpdatePacketFromFieldInfo.
            fieldInfoList.Clear();

            // Index 0. Its first flag is false, unlike the later fields, and
            // UpdatePacketFromFieldInfo refuses to set it.
            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Advt_Param_Multi_Sub_Cmd", 8,
                FormatValue(packetTyped.UserFields.MultiAdvtOpcode, 8), "",
                "", "", false, false, false, DataEntryMode.NormalTextBox));

            // Index 1. The bounds are four hex digits to match the 16-bit width; for example
            // 0x0020 is 32 units, and 32 × 0.625 ms gives 20 ms.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Interval_Min",
                "Minimum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16,
                FormatValue(packetTyped.UserFields.AdvertisingIntervalMin, 16), "",
                "0020", "4000", true, true, false, DataEntryMode.NormalTextBox));

            // Index 2, with the same bounds as the minimum. Nothing here checks that the maximum
            // is at least the minimum.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Interval_Max",
                "Maximum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16,
                FormatValue(packetTyped.UserFields.AdvertisingIntervalMax, 16), "",
                "0020", "4000", true, true, false, DataEntryMode.NormalTextBox));

            // Index 3. The type is fully qualified because its Info helper is nested in the
            // packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Type",
                SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.AdvertisingTypeInfo.AdvertisingTypeToDescription(), 8,
                FormatValue(packetTyped.UserFields.AdvertisingType, 8), SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.AdvertisingTypeInfo.AdvertisingTypeToString(SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.AdvertisingTypeInfo.ValueToAdvertisingType(packetTyped.UserFields.AdvertisingType)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 4, shown with its value and the text that OwnAddressTypeInfo maps it to.
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type",
                OwnAddressTypeInfo.OwnAddressTypeToDescription(), 8,
                FormatValue(packetTyped.UserFields.OwnAddressType, 8), OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(packetTyped.UserFields.OwnAddressType)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 5, a 48-bit field, which is why the write path parses it with ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Own_Address",
                "Host configured address at the time of setting up of this multi advertisement instance", 48,
                FormatValue(packetTyped.UserFields.OwnAddress, 48), "",
                "", "", true, true, false, DataEntryMode.NormalTextBox));

            // Index 6, built like the own address type but with the PeerAddressTypeInfo helpers.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address_Type",
                PeerAddressTypeInfo.PeerAddressTypeToDescription(), 8,
                FormatValue(packetTyped.UserFields.PeerAddressType, 8), PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(packetTyped.UserFields.PeerAddressType)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 7, another 48-bit address.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address",
                "Public Device Address or Random Device Address of the device to be connected", 48,
                FormatValue(packetTyped.UserFields.PeerAddress, 48), "",
                "", "", true, true, false, DataEntryMode.NormalTextBox));

            // Index 8. The bit text comes before the helper's own description; for example 0x07
            // sets the three low bits, which that text maps to channels 37, 38 and 39.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Channel_Map",
                "00000000b: Reserved for future use, xxxxxxx1b: Channel 37 shall be used, xxxxxx1xb: Channel 38 shall be used, xxxxx1xxb: Channel 39 shall be used, 00000111b: Default (all channels enabled)\r\n\r\n" + AdvertisingChannelMapInfo.AdvertisingChannelMapToDescription(), 8,
                FormatValue(packetTyped.UserFields.AdvertisingChannelMap, 8), AdvertisingChannelMapInfo.AdvertisingChannelMapToString(AdvertisingChannelMapInfo.ValueToAdvertisingChannelMap(packetTyped.UserFields.AdvertisingChannelMap)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 9, labelled through the AdvertisingFilterPolicyInfo helpers.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Filter_Policy",
                AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToDescription(), 8,
                FormatValue(packetTyped.UserFields.AdvertisingFilterPolicy, 8), AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToString(AdvertisingFilterPolicyInfo.ValueToAdvertisingFilterPolicy(packetTyped.UserFields.AdvertisingFilterPolicy)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 10. Only a lower bound of "01" is given, with no upper bound.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance",
                "Specifies the applicability of the above parameters to an instance.", 8,
                FormatValue(packetTyped.UserFields.AdvertisingInstance, 8), "",
                "01", "", true, false, false, DataEntryMode.NormalTextBox));

            // Index 11, the last field. It is shown as 8 bits, and the write path stores it as the
            // unsigned value of the hex text, so "BA" gives 186.
            fieldInfoList.Add(new PacketFieldInfo("Tx_power",
                "Transmit_Power, Unit - in dBm (signed integer), Range (-70 to +20)\r\n\r\n" + SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.TxPowerInfo.TxPowerToDescription(), 8,
                FormatValue(packetTyped.UserFields.TxPower, 8), SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.TxPowerInfo.TxPowerToString(SELSATRO.CYNENIA.BT.Packets.LeMultiAdvtSetAdvtParamMulti.UserFieldsWrapper.TxPowerInfo.ValueToTxPower(packetTyped.UserFields.TxPower)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));
        }

        /// <summary>
        /// Takes the data from this field info and send it back to the packet
        /// </summary>
        /// <param name="index">The field to update</param>
        /// <param name="value">The new value</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Uses the same cast as the read path.
            LeMultiAdvtSetAdvtParamMulti packetTyped = (LeMultiAdvtSetAdvtParamMulti)packet;

            // Starts at -1 so that the first ++indexOffset compares against 0. Each branch then
            // tests the next index, so adding or moving a field means changing both methods in the
            // same order.
            int indexOffset = -1;

            // Index 0 throws, because the sub-command opcode can't be changed. Every other value
            // is read as hex by Convert, which throws FormatException on text that isn't hex and
            // OverflowException when the value is too large for the target type. An index below 0
            // or above 11 matches no branch and changes nothing.
            if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingIntervalMin = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingIntervalMax = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingType = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.OwnAddress = Convert.ToUInt64(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingChannelMap = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingFilterPolicy = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                packetTyped.UserFields.TxPower = Convert.ToUInt32(value, 16);
        }

    }

}
