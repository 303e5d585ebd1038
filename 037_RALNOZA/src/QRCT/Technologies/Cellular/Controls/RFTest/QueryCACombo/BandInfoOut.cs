/*
 * Output record for a band query, holding valid bandwidths as text.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo
{
    class BandInfoOut
    {
        /// <summary>
        /// ValidBandWidth
        /// </summary>
        [Order(1)]
        public string ValidBandWidth { get; set; }
    }
}
