/*
 * Holds a single byte calibration state, tagged with order position one.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class CalibrationStateIn
    {
        [Order(1)]
        public byte State { get; set; }
    }
}
