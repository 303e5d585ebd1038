/*
 * Holds five settable values for a Bluetooth transmit request with no logic of its own;
 * Common.Order ranks each from 1 to 5.
 */
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    class Bluetooth_EPTMTXCont
    {
        [Common.Order(1)]
        public byte Channel { get; set; }

        [Common.Order(2)]
        public byte TransmitOutputPower { get; set; }

        [Common.Order(3)]
        public byte TransmitType { get; set; }

        [Common.Order(4)]
        public byte PatternLength { get; set; }

        [Common.Order(5)]
        public ulong BitPattern { get; set; }
    }
}
