/*
 * Declares input fields for two loopback-related messages, where each property's Order attribute
 * fixes its position from 1 to 3.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{    
    class AssignTchIn
    {
        [Order(1)]
        public UInt16 LoopbackType { get; set; }

        [Order(2)]
        public byte TchSlot { get; set; }

        [Order(3)]
        public byte TchMode { get; set; }
    }

    class ConfigureLoopbackIn
    {
        [Order(1)]
        public UInt16 LoopbackType { get; set; }
    }
}
