/*
 * Describes a QHS test request as fixed-width byte and ushort properties, tagged Order 1 to 7 in
 * declaration order, along with a one-field result that holds a ushort packet count.
 */
using RALNOZA.QRCT.Technologies.Bluetooth.Common;
namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    class QHS_TX_RX
    {
        [Order(1)]
        public byte TxTestMode { get; set; }
        [Order(2)]
        public byte Channel { get; set; }
        [Order(3)]
        public ushort PayLoadLength { get; set; }
        [Order(4)]
        public byte PayLoadPattern { get; set; }
        [Order(5)]
        public byte PhyRate { get; set; }
        [Order(6)]
        public byte PowerLevel { get; set; }
        [Order(7)]
        public ushort MaxPackets { get; set; }
    }

    /// <summary>
    /// The count is a single ushort, so no value above 65535 can be held.
    /// </summary>
    class Bluetooth_QHS_RX_OUT_PARAMS
    {
        [Order(1)]
        public ushort NumberOfPackets { get; set; }
    }
}
