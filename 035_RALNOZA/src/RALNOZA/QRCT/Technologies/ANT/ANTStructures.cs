/*
 * Plain data classes hold the option sets and result fields for ANT receiver and transmitter
 * tests, with no logic or shared state beyond their auto-properties. Every property except the one
 * in TransmitPowerOptions carries an Order attribute, numbered consecutively from 1 in declaration
 * order within its class.
 */
using RALNOZA.QRCT.Technologies.ANT.Common;

namespace RALNOZA.QRCT.Technologies.ANT
{ 
    /// <summary>
    /// Fourteen ordered fields: six int settings, then eight short payload values (Playload0 to
    /// Playload7) at Order 7 to 14.
    /// </summary>
    class ANTReceiverTestOptions
    {
        [Order(1)]
        public int FrequencyOffset{ get; set; }

        [Order(2)]
        public int PacketRate { get; set; }

        [Order(3)]
        public int NoofPackets { get; set; }

        [Order(4)]
        public int DeviceNumber { get; set; }

        [Order(5)]
        public int DeviceType { get; set; }

        [Order(6)]
        public int TransmissionType { get; set; }

        [Order(7)]
        public short Playload0 { get; set; }

        [Order(8)]
        public short Playload1 { get; set; }

        [Order(9)]
        public short Playload2 { get; set; }

        [Order(10)]
        public short Playload3 { get; set; }

        [Order(11)]
        public short Playload4 { get; set; }

        [Order(12)]
        public short Playload5 { get; set; }

        [Order(13)]
        public short Playload6 { get; set; }

        [Order(14)]
        public short Playload7 { get; set; }
    }

    /// <summary>
    /// Same layout as the receiver options except that PowerLevel is inserted at Order 2, which
    /// shifts every later field up by one, so Playload7 ends at Order 15.
    /// </summary>
    class ANTTransmitTestOptions
    {
        [Order(1)]
        public int FrequencyOffset { get; set; }

        [Order(2)]
        public int PowerLevel{ get; set; }

        /// <summary>
        /// Unlike PacketRate in the receiver options, this rate is a double, not an int.
        /// </summary>
        [Order(3)]
        public double PktRate { get; set; }

        [Order(4)]
        public int NoOfPacket { get; set; }

        [Order(5)]
        public int DeviceNumber { get; set; }

        [Order(6)]
        public int DeviceType { get; set; }

        [Order(7)]
        public int TransmissionType { get; set; }

        [Order(8)]
        public short Playload0 { get; set; }

        [Order(9)]
        public short Playload1 { get; set; }

        [Order(10)]
        public short Playload2 { get; set; }

        [Order(11)]
        public short Playload3 { get; set; }

        [Order(12)]
        public short Playload4 { get; set; }

        [Order(13)]
        public short Playload5 { get; set; }

        [Order(14)]
        public short Playload6 { get; set; }

        [Order(15)]
        public short Playload7 { get; set; }
    }

    class ANTTransmitterTestResultStatus        // Return s structure for ANT_TransmitterTestStart API
    {
        [Order(1)]
        public short PktsTransmitted { get; set; }

        [Order(2)]
        public short TestStatus { get; set; }
    }

  
    /// <summary>
    /// All six result fields are short and ordered 1 to 6, with TestStatus last.
    /// </summary>
    class ANTReceiveResultStatus        // Return s structure for ANT_ReceiverTestGetResult API
    {
        [Order(1)]
        public short PktsReceived { get; set; }

        [Order(2)]
        public short LostPacket { get; set; }

        [Order(3)]
        public short CrcError { get; set; }

        [Order(4)]
        public short BitError { get; set; }

        [Order(5)]
        public short NoSyncLosses { get; set; }

        [Order(6)]
        public short TestStatus { get; set; }
    }

    /// <summary>
    /// The only class here whose property has no Order attribute.
    /// </summary>
    class TransmitPowerOptions
    {
        public int transmitPowerOptionId { get; set; }

    }
}
