/*
 * Parameter and result shapes for Bluetooth Low Energy test commands. These are plain classes
 * whose properties carry Order numbers that count up from 1 without gaps, giving each field a
 * fixed position. Most fields are single bytes; the wider or non-numeric exceptions are noted
 * where they occur. The types hold values only and have no methods.
 */
using System;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    #region User defined Structures

    /// <summary>
    /// User defined structure for Bluetooth_LE_TX
    /// </summary>
    internal class Bluetooth_LE_TX
    {
        /// <summary>
        /// Three byte fields in this order: frequency, payload length and payload type.
        /// PayloadLength is therefore capped at 255.
        /// </summary>
        [Order(1)]
        public byte TxFreq { get; set; }
        [Order(2)]
        public byte PayloadLength { get; set; }
        [Order(3)]
        public byte PayloadType { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_TXC
    /// </summary>
    internal class Bluetooth_LE_TXC
    {
        /// <summary>
        /// Four byte fields are followed by an 8-byte BitPattern, so this field list mixes widths.
        /// PatternLength is a separate byte, and nothing here ties it to BitPattern's 64 bits.
        /// </summary>
        [Order(1)]
        public byte TxFreq { get; set; }
        [Order(2)]
        public byte PowerLevel { get; set; }
        [Order(3)]
        public byte TransmitType { get; set; }
        [Order(4)]
        public byte PatternLength { get; set; }
        [Order(5)]
        public UInt64 BitPattern { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_RX
    /// </summary>
    internal class Bluetooth_LE_RX
    {
        [Order(1)]
        public byte RxFreq { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_RX_OUT_PARAMS
    /// </summary>
    internal class Bluetooth_LE_RX_OUT_PARAMS
    {
        /// <summary>
        /// A result shape; its unsigned 16-bit NumberOfPackets can count up to 65535.
        /// </summary>
        [Order(1)]
        public UInt16 NumberOfPackets { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_RX_2M
    /// </summary>
    internal class Bluetooth_LE_RX_2M
    {
        /// <summary>
        /// Same as Bluetooth_LE_RX with a PhyType byte added as field 2, so RxFreq keeps position
        /// 1.
        /// </summary>
        [Order(1)]
        public byte RxFreq { get; set; }
        [Order(2)]
        public byte PhyType { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_RX_2M_StableModulation
    /// </summary>
    internal class Bluetooth_LE_RX_2M_StableModulation
    {
        /// <summary>
        /// Extends Bluetooth_LE_RX_2M with ModulationIndex as field 3; the first two positions
        /// match that class.
        /// </summary>
        [Order(1)]
        public byte RxFreq { get; set; }
        [Order(2)]
        public byte PhyType { get; set; }
        [Order(3)]
        public byte ModulationIndex { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_2M_TX
    /// </summary>
    internal class Bluetooth_LE_2M_TX
    {
        /// <summary>
        /// The first three fields match Bluetooth_LE_TX, with PhyType added at position 4.
        /// </summary>
        [Order(1)]
        public byte TxFreq { get; set; }
        [Order(2)]
        public byte PayloadLength { get; set; }
        [Order(3)]
        public byte PayloadType { get; set; }
        [Order(4)]
        public byte PhyType { get; set; }

    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_TX_V3
    /// </summary>
    internal class Bluetooth_LE_TX_V3
    {
        /// <summary>
        /// Seven byte fields, numbered 1 to 7, so each value ranges from 0 to 255.
        /// </summary>
        [Order(1)]
        public byte TxFreq { get; set; }
        [Order(2)]
        public byte LengthOfTestData { get; set; }
        [Order(3)]
        public byte PacketPayload { get; set; }
        [Order(4)]
        public byte PHY { get; set; }
        [Order(5)]
        public byte CTE_LENGTH { get; set; }
        [Order(6)]
        public byte SupplementalSlotType { get; set; }
        [Order(7)]
        public byte LengthOfSwitchingPattern { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_LE_RX_V3
    /// </summary>
    internal class Bluetooth_LE_RX_V3
    {
        [Order(1)]
        public byte TxFreq { get; set; }
        [Order(2)]
        public byte PHY { get; set; }
        [Order(3)]
        public byte ModulationIndex { get; set; }
        [Order(4)]
        public byte ExpectedCTELength { get; set; }
        [Order(5)]
        public byte ExpectedCTEType { get; set; }
        [Order(6)]
        public byte SlotDuration { get; set; }
        [Order(7)]
        public byte LengthOfSwitchingPattern { get; set; }
        /// <summary>
        /// AntennaIDs, at position 8 after seven byte fields, is a string and the only non-numeric
        /// field among these types.
        /// </summary>
        [Order(8)]
        public string AntennaIDs { get; set; }
    };

    /// <summary>
    /// User defined structure for Bluetooth_CapValue
    /// </summary>
    internal class Bluetooth_CapValue
    {
        /// <summary>
        /// A single byte, so CapValue ranges from 0 to 255.
        /// </summary>
        [Order(1)]
        public byte CapValue { get; set; }
    };

    /// <summary>
    /// User defined structure for ProdTestLETxBurst
    /// </summary>
    internal class ProdTestLETxBurst
    {
        [Order(1)]
        public byte Hop_Channels { get; set; }
        /// <summary>
        /// Payload_Length is an unsigned 16-bit value, unlike the byte-sized lengths in the other
        /// TX shapes, so lengths above 255 fit; the other four fields are bytes.
        /// </summary>
        [Order(2)]
        public UInt16 Payload_Length { get; set; }
        [Order(3)]
        public byte Payload_Type { get; set; }
        [Order(4)]
        public byte Packet_Type { get; set; }
        [Order(5)]
        public byte Transmit_Output_Powers { get; set; }
    };

    #endregion
}
