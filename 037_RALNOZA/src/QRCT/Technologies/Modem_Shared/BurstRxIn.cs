/*
 * Carries a byte Slot and a short Func, marked Order 1 then 2.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class BurstRxIn
    {
        [Order(1)]
        public byte Slot { get; set; }
        [Order(2)]
        public short Func { get; set; }
    }
}
