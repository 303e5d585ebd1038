/*
 * Input record holding four 32-bit header values and then a raw property byte array, with Order
 * attributes numbering the five fields 1 to 5.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure
{
    class RadioConfigIn
    {
        [Order(1)]
        public UInt32 Subscriber { get; set; }

        [Order(2)]
        public UInt32 Technology { get; set; }

        [Order(3)]
        public UInt32 Version { get; set; }

        [Order(4)]
        public UInt32 NumProps { get; set; }

        [Order(5)]
        public byte[] Properties { get; set; }

    }
}
