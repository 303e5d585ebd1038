/*
 * Holds two request values for QueryTX_Info, a UInt32 count and a byte array, tagged Order 1 and
 * 2.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo
{
    class TxInfoIn
    {
        #region input parameters for QueryTX_Info

        [Order(1)]
        public UInt32 NumProps { get; set; }
        [Order(2)]
        public Byte[] Properties { get; set; }

        #endregion
    }
}
