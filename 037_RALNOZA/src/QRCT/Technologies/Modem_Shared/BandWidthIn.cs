/*
 * Holds one byte bandwidth value, marked Order 1.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    class BandWidthIn
    {
        [Order(1)]
        public byte BandWidth { get; set; }
    }

}
