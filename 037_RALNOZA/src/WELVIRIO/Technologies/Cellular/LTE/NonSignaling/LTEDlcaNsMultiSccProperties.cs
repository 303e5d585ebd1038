/*
 * Pairs a combo box view model for Band (Order 0) with an unsigned EARFCN (Order 1); Band starts
 * null and EARFCN starts at zero.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class LTEDlcaNsMultiSccProperties
    {
        [Order(0)]
        public QComboBoxViewModel Band { get; set; }
        [Order(1)]
        public uint EARFCN { get; set; }
    }
}
