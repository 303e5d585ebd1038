/*
 * Holds one-byte transmit and receive chain IDs, with Order values 1 for transmit and 2 for
 * receive.
 */
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    class BTRFTxRxChainSelection
    {
        [Order(1)]
        public byte TxchainID { get; set; }
        [Order(2)]
        public byte RxchainID { get; set; }
    }
}
