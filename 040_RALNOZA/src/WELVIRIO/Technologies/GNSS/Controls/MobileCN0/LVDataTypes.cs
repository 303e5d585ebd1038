/*
 * Plain property bags for a MobileCN0 exchange: MobileCN0AllConstIn holds five small integer
 * settings, and MobileCN0AllConstOut holds five pairs, each a double CNo value followed by its
 * Int32 frequency offset. Neither class has logic, and each property carries an Order attribute
 * numbered from 1 in declaration order.
 */
using System;
using RALNOZA.QRCT.Technologies.GNSS.Common;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.MobileCN0
{
    class MobileCN0AllConstIn
    {
        [Order(1)]
        public UInt16 nSampleCount1K { get; set; }
        [Order(2)]
        public UInt16 nIntegrations { get; set; }
        /// <summary>
        /// nGloFreqID is the only signed field in the input class, so it holds values from -128 to
        /// 127.
        /// </summary>
        [Order(3)]
        public sbyte nGloFreqID { get; set; }
        [Order(4)]
        public byte nGloHwID { get; set; }
        [Order(5)]
        public byte nAutoExit { get; set; }
    }
    class MobileCN0AllConstOut
    {
        /// <summary>
        /// Order values 1 to 10 alternate, with each CNo value on an odd number and its offset on
        /// the next even number.
        /// </summary>
        [Order(1)]
        public double dGpsCNo { get; set; }
        [Order(2)]
        public Int32 iGpsFreqOffset { get; set; }
        [Order(3)]
        public double dGloCNo { get; set; }
        [Order(4)]
        public Int32 iGloFreqOffset { get; set; }
        [Order(5)]
        public double dBdsCNo { get; set; }
        [Order(6)]
        public Int32 iBdsFreqOffset { get; set; }
        [Order(7)]
        public double dGalCNo { get; set; }
        [Order(8)]
        public Int32 iGalFreqOffset { get; set; }
        [Order(9)]
        public double dGpsL5GalE5aCNo { get; set; }
        [Order(10)]
        public Int32 iGpsL5GalE5aFreqOffset { get; set; }
    }
}
