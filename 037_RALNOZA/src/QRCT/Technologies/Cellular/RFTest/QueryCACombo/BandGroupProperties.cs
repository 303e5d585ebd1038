/*
 * Groups three combo-box view models: one for the band and one each for the downlink and uplink
 * bandwidth class.
 */
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.RFTest.QueryCACombo
{
    class BandGroupProperties
    {
        public QComboBoxViewModel Band { get; set; }
        public QComboBoxViewModel DLBandWidthClass { get; set; }
        public QComboBoxViewModel ULBandWidthClass { get; set; }
    }
}
