/*
 * Holds only a byte IsEnable value, marked Order 1.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class BurstTxOnOffIn
    {
        [Order(1)]
        public byte IsEnable { get; set; }
    }
}
