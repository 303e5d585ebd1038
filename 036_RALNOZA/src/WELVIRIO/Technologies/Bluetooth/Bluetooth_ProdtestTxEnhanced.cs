/*
 * Holds twelve settable values for an enhanced Bluetooth transmit test with no logic of its own;
 * each property carries a distinct Common.Order rank from 1 to 12, matching its declaration order.
 */
using System;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    class Bluetooth_ProdtestTxEnhanced
    {
        [Common.Order(1)]
        public byte Channel { get; set; }

        [Common.Order(2)]
        public byte PacketType { get; set; }

        [Common.Order(3)]
        public Int16 PayloadLength { get; set; }

        [Common.Order(4)]
        public byte PayloadType { get; set; }

        [Common.Order(5)]
        public ulong BitPattern { get; set; }

        [Common.Order(6)]
        public byte TransmitType { get; set; }

        [Common.Order(7)]
        public byte LTAddress { get; set; }

        [Common.Order(8)]
        public byte Hopping { get; set; }

        /// <summary>
        /// BDAddress is the only string here; every other value is a fixed-width number, and
        /// nothing in this class checks its text format.
        /// </summary>
        [Common.Order(9)]
        public string BDAddress { get; set; }

        [Common.Order(10)]
        public ulong MaxPackets { get; set; }

        [Common.Order(11)]
        public byte OffSlots { get; set; }

        [Common.Order(12)]
        public byte PowerLevel { get; set; }
    }
}
