/*
 * Holds an IQ capture input made of a property count and a raw property byte array, with Order
 * attributes numbering them 1 and 2.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture
{
    internal class IQCaptureIn
    {
        [Order( 1 )]
        public UInt32 NumProperties { get; set; }

        [Order( 2 )]
        public byte[] Properties    { get; set; }

    }
}
