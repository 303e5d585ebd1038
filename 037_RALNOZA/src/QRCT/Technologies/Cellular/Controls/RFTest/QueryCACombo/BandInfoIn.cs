/*
 * Input records for a band query: one holds only a band, the other a band plus SCS, with each
 * property given an Order position.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo
{
    class BandInfoIn
    {
        /// <summary>
        /// Band
        /// </summary>
        [Order(1)]
        public byte Band { get; set; }
    }

    class Sub6BandInfoIn
    {
        /// <summary>
        /// Band
        /// </summary>
        [Order(1)]
        public byte Band { get; set; }

        /// <summary>
        /// SCS
        /// </summary>
        [Order(2)]
        public byte SCS { get; set; }
    }
}
