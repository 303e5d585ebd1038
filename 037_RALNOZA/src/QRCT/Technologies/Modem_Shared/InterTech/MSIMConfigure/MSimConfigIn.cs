/*
 * Describes the input for a multi-SIM configuration call: a count followed by packed property
 * bytes, plus a per-carrier model. In that model, three combo-box view models carry PropertyType
 * tags 1 to 3 next to their Order positions.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.MSIMConfigure
{
    internal class MSimConfigIn
    {
        [Order(1)]
        public uint NumProperties { get; set; }

        [Order(2)]
        public byte[] Properties { get; set; }
    }

    internal class MSimConfigProperties
    {
        /// <summary>
        /// SelectCarrier comes first at Order 0 and has no PropertyType tag, unlike the three
        /// combo-box properties that follow it.
        /// </summary>
        [Order(0)]
        public string SelectCarrier { get; set; }

        [Order(1)]
        [PropertyType(1)]
        public QComboBoxViewModel Subscriber { get; set; }

        [Order(2)]
        [PropertyType(2)]
        public QComboBoxViewModel Technology { get; set; }

        [Order(3)]
        [PropertyType(3)]
        public QComboBoxViewModel Scenario { get; set; }
    }
}
