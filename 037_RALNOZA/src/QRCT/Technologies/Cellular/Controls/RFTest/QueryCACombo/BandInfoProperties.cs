/*
 * Groups band and bandwidth combo view models with an IsSet flag.
 */
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo
{
    class BandInfoProperties
    {
        public QComboBoxViewModel Band { get; set; }
        public QComboBoxViewModel BandWidth { get; set; }
        public bool IsSet { get; set; }
    }
}
