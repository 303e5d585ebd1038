/*
 * Carries a short ExpectedDLLevel then a byte IsEnable, marked Order 1 then 2.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class BurstRxOnOff
    {
        [Order(1)]
        public short ExpectedDLLevel { get; set; }
        [Order(2)]
        public byte IsEnable { get; set; }
    }
}
