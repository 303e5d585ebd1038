/*
 * Each class declares byte properties numbered with Order, so CommandObjectParser returns them in
 * that sequence: in NavSetConfigOut, the supported constellation mask first, then the current one.
 */
namespace RALNOZA.QRCT.Technologies.GNSS.Controls.common
{
    class NavSetConfigOut
    {
        [Common.Order(1)]
        public byte nSupporttedConstellationMask { get; set; }
        [Common.Order(2)]
        public byte nCurrentContellationMask { get; set; }
    }
    class RFLinearityIn
    {
        [Common.Order(1)]
        public byte nLinearity { get; set; }
    }
    class SARFVerifModeSwitchIn
    {
        [Common.Order(1)]
        public byte modeFlag { get; set; }
    }
    class ExternalLNAIn
    {
        [Common.Order(1)]
        public byte nEnabled { get; set; }
    }
}
