/*
 * Property-bag models for Bluetooth list mode: transmit settings, receive settings and receive
 * counters per packet type. BluetoothListMode fills Bluetooth_ListMode_TX from its form in the
 * same order as the Order numbers 1–7. It then hands the object to CommandObjectParser before
 * calling the API.
 */
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Property types follow the conversions in the Start handler: bytes from Convert.ToByte, the
    /// address as a raw string, and the packet count as a ushort.
    /// </summary>
    internal class Bluetooth_ListMode_TX
    {
        [Order(1)]
        public byte TxTestMode { get; set; }
        [Order(2)]
        public byte TxChannel { get; set; }
        [Order(3)]
        public string deviceAddressStr { get; set; }
        [Order(4)]
        public byte LTAddress { get; set; }
        [Order(5)]
        public byte transitOutputPower { get; set; }
        /// <summary>
        /// ushort limits the per-mode packet count to 0–65535.
        /// </summary>
        [Order(6)]
        public ushort NumberofPacketsForEachMode { get; set; }
        [Order(7)]
        public byte NullPacketsEnable { get; set; }
    }

    //ListMode_RX
    internal class Bluetooth_ListMode_RX
    {
        /// <summary>
        /// Shares TxChannel, deviceAddressStr and LTAddress with the TX model, now at Orders 1–3,
        /// and replaces the mode, power and packet settings with NumberofRotation.
        /// </summary>
        [Order(1)]
        public byte TxChannel { get; set; }
        [Order(2)]
        public string deviceAddressStr { get; set; }
        [Order(3)]
        public byte LTAddress { get; set; }
        [Order(4)]
        public ushort NumberofRotation { get; set; }
    }

    /// <summary>
    /// Thirty-four uint counters in five groups. The dh1, dh5, twodh5 and threedh5 groups each hold
    /// the seven BREDRStats counters, at Orders 1–7, 8–14, 15–21 and 22–28. The le group then holds
    /// the six LEStats counters at Orders 29–34.
    /// </summary>
    internal class Bluetooth_ListMode_RXStats
    {
        [Order(1)]
        public uint dh1totalReceivePackets { get; set; }
        [Order(2)]
        public uint dh1totalAccessOKPackets { get; set; }
        [Order(3)]
        public uint dh1totalHECOKPackets { get; set; }
        [Order(4)]
        public uint dh1totalTypeOKPackets { get; set; }
        [Order(5)]
        public uint dh1totalCrcOKPackets { get; set; }
        [Order(6)]
        public uint dh1totalPayloadOKPackets { get; set; }
        [Order(7)]
        public uint dh1totalBitError { get; set; }
        [Order(8)]
        public uint dh5totalReceivePackets { get; set; }
        [Order(9)]
        public uint dh5totalAccessOKPackets { get; set; }
        [Order(10)]
        public uint dh5totalHECOKPackets { get; set; }
        [Order(11)]
        public uint dh5totalTypeOKPackets { get; set; }
        [Order(12)]
        public uint dh5totalCrcOKPackets { get; set; }
        [Order(13)]
        public uint dh5totalPayloadOKPackets { get; set; }
        [Order(14)]
        public uint dh5totalBitError { get; set; }
        [Order(15)]
        public uint twodh5totalReceivePackets { get; set; }
        [Order(16)]
        public uint twodh5totalAccessOKPackets { get; set; }
        [Order(17)]
        public uint twodh5totalHECOKPackets { get; set; }
        [Order(18)]
        public uint twodh5totalTypeOKPackets { get; set; }
        [Order(19)]
        public uint twodh5totalCrcOKPackets { get; set; }
        [Order(20)]
        public uint twodh5totalPayloadOKPackets { get; set; }
        [Order(21)]
        public uint twodh5totalBitError { get; set; }
        [Order(22)]
        public uint threedh5totalReceivePackets { get; set; }
        [Order(23)]
        public uint threedh5totalAccessOKPackets { get; set; }
        [Order(24)]
        public uint threedh5totalHECOKPackets { get; set; }
        [Order(25)]
        public uint threedh5totalTypeOKPackets { get; set; }
        [Order(26)]
        public uint threedh5totalCrcOKPackets { get; set; }
        [Order(27)]
        public uint threedh5totalPayloadOKPackets { get; set; }
        [Order(28)]
        public uint threedh5totalBitError { get; set; }
        /// <summary>
        /// The le group ends at payload counts and has no bit-error counter, matching LEStats.
        /// </summary>
        [Order(29)]
        public uint letotalReceivePackets { get; set; }
        [Order(30)]
        public uint letotalAccessOKPackets { get; set; }
        [Order(31)]
        public uint letotalHECOKPackets { get; set; }
        [Order(32)]
        public uint letotalTypeOKPackets { get; set; }
        [Order(33)]
        public uint letotalCrcOKPackets { get; set; }
        [Order(34)]
        public uint letotalPayloadOKPackets { get; set; }
    }
}
