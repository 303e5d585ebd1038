/*
 * Command and result objects for the Bluetooth test API calls. Each class holds one call's
 * parameters as properties whose [Order] numbers, counting from 1 without gaps, give their
 * position. A caller either fills an instance and passes it as the input object, or passes an
 * empty instance as the output object and reads its properties afterwards. In both cases the list
 * from CommandObjectParser.GetSortedListFromCommandObject goes with it to CallAPI. Property types
 * fix the accepted ranges, so the text conversions in the page code must match them.
 */
using System;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Packet type and payload length for the set-packet-type call; both are unsigned 16-bit.
    /// </summary>
    internal class Bluetooth_CSR_PacketType
    {
        [Order(1)]
        public ushort PacketType { get; set; }
        [Order(2)]
        public ushort PayloadLength { get; set; }

    }
    /// <summary>
    /// Device-address parts: UAP is a single byte the caller parses from hex, while LAP stays a
    /// string.
    /// </summary>
    internal class Bluetooth_CSR_BDAddr
    {
        [Order(1)]
        public byte UAP { get; set; }
        [Order(2)]
        public string LAP { get; set; }       

    }
    internal class Bluetooth_CSR_SetTXPwr
    {
        [Order(1)]
        public byte TXPwr { get; set; }       

    }
    /// <summary>
    /// Signed, so BLE TX power can be negative, unlike the byte in Bluetooth_CSR_SetTXPwr.
    /// </summary>
    internal class Bluetooth_CSR_SetBLETXPwr
    {
        [Order(1)]
        public short BLETXPwr { get; set; }       

    }
    internal class Bluetooth_CSR_XtalTrim
    {
        [Order(1)]
        public ushort XTALTrim { get; set; }

    }

    /// <summary>
    /// The [Order] numbers, not the order of assignment in the click handler, set the sequence:
    /// TXFreq, then PayloadType, then PacketType.
    /// </summary>
    internal class Bluetooth_CSR_TXDataOn
    {
        [Order(1)]
        public ushort TXFreq { get; set; }
        [Order(2)]
        public byte PayloadType { get; set; }
        [Order(3)]
        public byte PacketType { get; set; }

    }

    /// <summary>
    /// Receive frequency and expected packet count for the BER test; the PER calculation later
    /// reads the same packet count back from its text box.
    /// </summary>
    internal class Bluetooth_CSR_BEROn
    {
        [Order(1)]
        public ushort RXFreq { get; set; }
        [Order(2)]
        public ushort RXPackets { get; set; }

    }

    /// <summary>
    /// Output only: the statistics handler passes a zeroed instance and reads both 64-bit counts
    /// after the call, so if the call leaves them unset they stay 0.
    /// </summary>
    internal class Bluetooth_CSROut_RxStats
    {
        [Order(1)]
        public ulong bitsInError { get; set; }
        [Order(2)]
        public ulong totalBitsReceived { get; set; }

    }
    /// <summary>
    /// Burst settings for the transmit-only case; HopChannel and BDAddress are strings, the rest
    /// numeric. The receive-only class below has the same ten properties with the same types and
    /// Order numbers, so the two layouts stay alike only if both are edited together.
    /// </summary>
    internal class Bluetooth_EPTMTXOnlyBurst
    {
        [Order(1)]
        public string HopChannel { get; set; }
        [Order(2)]
        public byte TransmitPattern { get; set; }
        [Order(3)]
        public byte PacketType { get; set; }
        [Order(4)]
        public byte WhiteningEnabled { get; set; }
        [Order(5)]
        public byte Power { get; set; }
        [Order(6)]
        public byte ReceiverHighGain { get; set; }
        [Order(7)]
        public string BDAddress { get; set; }
        [Order(8)]
        public byte EnableHopping { get; set; }
        [Order(9)]
        public ushort PayloadLength { get; set; }
        [Order(10)]
        public byte LTAddress { get; set; }
    }

    internal class Bluetooth_EPTMRXOnlyBurst
    {
        [Order(1)]
        public string HopChannel { get; set; }
        [Order(2)]
        public byte TransmitPattern { get; set; }
        [Order(3)]
        public byte PacketType { get; set; }
        [Order(4)]
        public byte WhiteningEnabled { get; set; }
        [Order(5)]
        public byte Power { get; set; }
        [Order(6)]
        public byte ReceiverHighGain { get; set; }
        [Order(7)]
        public string BDAddress { get; set; }
        [Order(8)]
        public byte EnableHopping { get; set; }
        [Order(9)]
        public ushort PayloadLength { get; set; }
        [Order(10)]
        public byte LTAddress { get; set; }

    }
    /// <summary>
    /// One input field holding the packet count as an unsigned 16-bit value.
    /// </summary>
    internal class Bluetooth_EPTMConfigRX
    {
        [Order(1)]
        public ushort NumPackets { get; set; }
    }
    /// <summary>
    /// Receive statistics for five channels. After Concstring at Order 1, each channel has eight
    /// fields in the same sequence, so channel k takes Orders 8k−6 to 8k+1 (channel 1: 2–9, channel
    /// 5: 34–41).
    /// </summary>
    internal class Bluetooth_EPTM_RXStats
    {
        /// <summary>
        /// Concstring starts as an empty string rather than null; every numeric field starts at 0.
        /// </summary>
        public Bluetooth_EPTM_RXStats()
        {
            Concstring = "";
        }

        [Order(1)]
        public string Concstring { get; set; }
        /// <summary>
        /// Only the RSSI readings are signed 32-bit; the seven counters after each one are
        /// unsigned.
        /// </summary>
        [Order(2)]
        public Int32 ch1rssiReading { get; set; }
        [Order(3)]
        public UInt32 ch1lastHalfBitErrors { get; set; }
        [Order(4)]
        public UInt32 ch1firstHalfBitErrors { get; set; }
        [Order(5)]
        public UInt32 ch1totalPacketBitErrors { get; set; }
        [Order(6)]
        public UInt32 ch1crcError { get; set; }
        [Order(7)]
        public UInt32 ch1hecError { get; set; }
        [Order(8)]
        public UInt32 ch1packetAccessError { get; set; }
        [Order(9)]
        public UInt32 ch1packetReceived { get; set; }
        [Order(10)]
        public Int32 ch2rssiReading { get; set; }
        [Order(11)]
        public UInt32 ch2lastHalfBitErrors { get; set; }
        [Order(12)]
        public UInt32 ch2firstHalfBitErrors { get; set; }
        [Order(13)]
        public UInt32 ch2totalPacketBitErrors { get; set; }
        [Order(14)]
        public UInt32 ch2crcError { get; set; }
        [Order(15)]
        public UInt32 ch2hecError { get; set; }
        [Order(16)]
        public UInt32 ch2packetAccessError { get; set; }
        [Order(17)]
        public UInt32 ch2packetReceived { get; set; }
        [Order(18)]
        public Int32 ch3rssiReading { get; set; }
        [Order(19)]
        public UInt32 ch3lastHalfBitErrors { get; set; }
        [Order(20)]
        public UInt32 ch3firstHalfBitErrors { get; set; }
        [Order(21)]
        public UInt32 ch3totalPacketBitErrors { get; set; }
        [Order(22)]
        public UInt32 ch3crcError { get; set; }
        [Order(23)]
        public UInt32 ch3hecError { get; set; }
        [Order(24)]
        public UInt32 ch3packetAccessError { get; set; }
        [Order(25)]
        public UInt32 ch3packetReceived { get; set; }
        [Order(26)]
        public Int32 ch4rssiReading { get; set; }
        [Order(27)]
        public UInt32 ch4lastHalfBitErrors { get; set; }
        [Order(28)]
        public UInt32 ch4firstHalfBitErrors { get; set; }
        [Order(29)]
        public UInt32 ch4totalPacketBitErrors { get; set; }
        [Order(30)]
        public UInt32 ch4crcError { get; set; }
        [Order(31)]
        public UInt32 ch4hecError { get; set; }
        [Order(32)]
        public UInt32 ch4packetAccessError { get; set; }
        [Order(33)]
        public UInt32 ch4packetReceived { get; set; }
        [Order(34)]
        public Int32 ch5rssiReading { get; set; }
        [Order(35)]
        public UInt32 ch5lastHalfBitErrors { get; set; }
        [Order(36)]
        public UInt32 ch5firstHalfBitErrors { get; set; }
        [Order(37)]
        public UInt32 ch5totalPacketBitErrors { get; set; }
        [Order(38)]
        public UInt32 ch5crcError { get; set; }
        [Order(39)]
        public UInt32 ch5hecError { get; set; }
        [Order(40)]
        public UInt32 ch5packetAccessError { get; set; }
        [Order(41)]
        public UInt32 ch5packetReceived { get; set; }

    }
}
