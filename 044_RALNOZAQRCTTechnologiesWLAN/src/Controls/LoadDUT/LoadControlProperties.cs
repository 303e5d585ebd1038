/*
 * Holds the chip and NV version combo-box view models for the GEN6 load control, each with an
 * Order position.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT
{       
    class LoadControlProperties
    {
        [Order(0)]
        public QComboBoxViewModel Chip { get; set; }
        [Order(1)]
        public QComboBoxViewModel NVver { get; set; }
    }
}
