/*
 * Holds one unsigned 64-bit channel number tagged with order position one.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class ULChannelIn
    {

        [Order(1)]
        public ulong Channel { get; set; }
    }
}
