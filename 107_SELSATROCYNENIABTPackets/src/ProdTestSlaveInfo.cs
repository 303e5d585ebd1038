/*
 * Presents a ProdTestSlave packet's user fields as an ordered list of field entries for display,
 * and writes text typed into an entry back into the packet. UpdateFieldInfoFromPacket rebuilds the
 * inherited fieldInfoList from the packet's UserFields, one entry per field.
 * UpdatePacketFromFieldInfo maps a list position back to the same field and parses the text as
 * hexadecimal. Both methods depend on the same 15-entry order, from SubOpCode at position 0 to
 * Logical_Transport_Address at position 14. Adding, removing or moving an entry therefore means
 * changing both methods in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains information about a ProdTestSlave packet, used to display 
    /// packet in graphical interface.
    /// </summary>
    public class ProdTestSlaveInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for ProdTestSlaveInfo.
        /// </summary>
        public ProdTestSlaveInfo(ProdTestSlave packet) : base(packet)
        {
            // Filling the list here means the entries and their positions exist as soon as the
            // object is constructed, before any edit reaches UpdatePacketFromFieldInfo.
            UpdateFieldInfoFromPacket();
        }
        // ************************************************************
        #region PacketInfo Overrides

        /// <summary>
        /// Packet name to display in packet list.
        /// </summary>
        public override string Name { get { return "Prod Test Slave"; } }

        /// <summary>
        /// Protocol command group.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Updates UI field information from the Packet based on current
        /// values in Packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the packet held by the base being the ProdTestSlave given to the
            // constructor; any other packet type would throw InvalidCastException here.
            ProdTestSlave p = (ProdTestSlave)packet;
            // Clearing first keeps the list at exactly 15 entries; appending on every refresh
            // would duplicate entries and leave the positions used by UpdatePacketFromFieldInfo
            // pointing at stale copies.
            fieldInfoList.Clear();
            // Position 0, and the only entry in this list built with false as its eighth argument;
            // UpdatePacketFromFieldInfo throws instead of writing this index.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "PROD_TEST_SLAVE",
                8,
                FormatValue(p.UserFields.Subopcode,
                8),
                "", "", "", false));
            // Positions 1 to 5 are the five hop channels, built the same way apart from the
            // UserFields property each one reads; each passes "4E" as its seventh argument.
            fieldInfoList.Add(new PacketFieldInfo("Hop_Channel_1", "1 of 5 hopping channels used if " +
                "limited hopping enabled in offset 20. Channel Numer: (0x00 = low channel 0, " +
                "0x27 = mid channel 39, 0x4E = high channel 78)",
                8,
                FormatValue(p.UserFields.HopChannel1,
                8),
                "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop_Channel_2", "1 of 5 hopping channels used if " +
                "limited hopping enabled in offset 20. Channel Numer: (0x00 = low channel 0, " +
                "0x27 = mid channel 39, 0x4E = high channel 78)",
                8,
                FormatValue(p.UserFields.HopChannel2,
                8),
                "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop_Channel_3", "1 of 5 hopping channels used if " +
                "limited hopping enabled in offset 20. Channel Numer: (0x00 = low channel 0, " +
                "0x27 = mid channel 39, 0x4E = high channel 78)",
                8,
                FormatValue(p.UserFields.HopChannel3,
                8),
                "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop_Channel_4", "1 of 5 hopping channels used if " +
                "limited hopping enabled in offset 20. Channel Numer: (0x00 = low channel 0, " +
                "0x27 = mid channel 39, 0x4E = high channel 78)",
                8,
                FormatValue(p.UserFields.HopChannel4,
                8),
                "", "", "4E", true));
            // Position 5, the last hop channel; an edit of "27" here is parsed as hex and stored
            // as 39 in HopChannel5.
            fieldInfoList.Add(new PacketFieldInfo("Hop_Channel_5", "1 of 5 hopping channels used if " +
                "limited hopping enabled in offset 20. Channel Numer: (0x00 = low channel 0, " +
                "0x27 = mid channel 39, 0x4E = high channel 78)",
                8,
                FormatValue(p.UserFields.HopChannel5,
                8),
                "", "", "4E", true));
            // Position 6: unlike the plain numeric entries, its fifth argument is text derived
            // from the value, which ValueToTxPatternPayload converts and TxPatternPayloadToString
            // renders, while its description is the fixed prefix followed by
            // TxPatternPayloadToDescription's text.
            fieldInfoList.Add(new PacketFieldInfo("TX_Pattern_Payload", "Transmitted pattern payload, " +
                "independent of the master pattern.\r\n\r\n" +
                ProdTestSlave.UserFieldsWrapper.TxPatternPayloadInfo.
                TxPatternPayloadToDescription(),
                8,
                FormatValue(p.UserFields.TxPatternPayload,
                8),
                ProdTestSlave.UserFieldsWrapper.TxPatternPayloadInfo.
                TxPatternPayloadToString(ProdTestSlave.UserFieldsWrapper.TxPatternPayloadInfo.
                ValueToTxPatternPayload(p.UserFields.TxPatternPayload)),
                "", "04", true));
            // Position 7 follows the same value-to-text path as the pattern payload, through the
            // PacketTypeInfo helpers, and takes its whole description from
            // PacketTypeToDescription.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type",
                ProdTestSlave.UserFieldsWrapper.PacketTypeInfo.
                PacketTypeToDescription(),
                8,
                FormatValue(p.UserFields.PacketType,
                8),
                ProdTestSlave.UserFieldsWrapper.PacketTypeInfo.
                PacketTypeToString(ProdTestSlave.UserFieldsWrapper.PacketTypeInfo.
                ValueToPacketType(p.UserFields.PacketType)),
                "", "3D", true));
            // Positions 8 to 10 are plain 8-bit entries whose fifth argument is empty; only the
            // description and seventh argument differ between them.
            fieldInfoList.Add(new PacketFieldInfo("Data_Whitening", "0 = whitening off; 1 = whitening on",
                8,
                FormatValue(p.UserFields.DataWhitening,
                8),
                "", "", "01", true));
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Output_Power", "0x00 = lowest power; " +
                "0x07 = highest power for BTS4020/21/BD; 0x09 = highest power for BTS4025, " +
                "QSC/QTR, WCN2243, WCN3660 and QCA6174 (Rome)",
                8,
                FormatValue(p.UserFields.TransmitOutputPower,
                8),
                "", "", "09", true));
            fieldInfoList.Add(new PacketFieldInfo("Receiver_Gain", "00 = low; 01 = high",
                8,
                FormatValue(p.UserFields.ReceiverGain,
                8),
                "", "", "01", true));
            // Position 11 is the only 48-bit entry, so the update method parses it with
            // Convert.ToUInt64 rather than ToUInt32; it and Payload_Length are the only entries
            // here given a ninth argument.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth_Target_Device_Address", "Master_Bluetooth_device_address",
                48,
                FormatValue(p.UserFields.BluetoothTargetDeviceAddress,
                48),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Hopping_Functionality", "0 = device hops over all " +
                "five hop channels; 1 = device starts at specified hop channel (0), then hops over the " +
                "full range of channels",
                8,
                FormatValue(p.UserFields.HoppingFunctionality,
                8),
                "", "", "01", true));
            // Position 13, the only 16-bit entry; the width is passed both as the third argument
            // and to FormatValue, and the two must stay equal.
            fieldInfoList.Add(new PacketFieldInfo("Payload_Length", "",
                16,
                FormatValue(p.UserFields.PayloadLength,
                16),
                "", "", "", true, true));
            // Position 14 is the last entry and the highest index that UpdatePacketFromFieldInfo
            // handles.
            fieldInfoList.Add(new PacketFieldInfo("Logical_Transport_Address", "",
                8,
                FormatValue(p.UserFields.LogicalTransportAddress,
                8),
                "", "", "", true));
        }

        /// <summary>
        /// Updates specified UI field information in Packet based on a new value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Writes go straight into the packet's UserFields and fieldInfoList is not rebuilt
            // here, so the displayed values change only once UpdateFieldInfoFromPacket runs again.
            ProdTestSlave p = (ProdTestSlave)packet;
            // Each test compares index with this counter and then advances it, so the first test
            // checks 0, the second 1, and so on in list order.
            int fieldIndex = 0;
            // Index 0 is the subopcode, which cannot be written; it sits outside the chain below
            // so the counter already stands at 1 when the chain starts.
            if (index == fieldIndex++)
                throw new Exception("Tried to set non-settable field " +
                    "Subopcode");
            // Values are parsed as base-16 text, so "4E" becomes 78; text that is not valid hex
            // throws FormatException, and too large a value throws OverflowException, before
            // anything is assigned. For index 3 the tests compare 0, 1 and 2, then 3 selects
            // HopChannel3. An index above 14 matches no branch and the call returns without
            // changing the packet.
            if (index == fieldIndex++)
                p.UserFields.HopChannel1 = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.HopChannel2 = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.HopChannel3 = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.HopChannel4 = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.HopChannel5 = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.TxPatternPayload = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.PacketType = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.DataWhitening = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.ReceiverGain = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.HoppingFunctionality = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.LogicalTransportAddress = Convert.ToUInt32(value, 16);
        }
        // ************************************************************
        #endregion
    }
}
