/*
 * Holds the settings of a receive control panel as settable properties, mostly combo box view
 * models plus a few plain strings. Every property carries a Common.Order attribute, numbered 1
 * through 17 in declaration order, and eight of them also carry a Common.PropertyType number from
 * 0 to 8, with 5 not used.
 */
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    class RxControlProperties_Lithium
    {
        [Common.Order(1)]
        [Common.PropertyType(0)]
        public QComboBoxViewModel RFMode { get; set; }

        [Common.Order(2)]
        [Common.PropertyType(1)]
        public QComboBoxViewModel PhyID { get; set; }

        [Common.Order(3)]
        [Common.PropertyType(2)]
        public QComboBoxViewModel RxMode { get; set; }

        [Common.Order(4)]
        [Common.PropertyType(3)]
        public string Channel { get; set; }

        [Common.Order(5)]
        [Common.PropertyType(4)]
        public string Channel2 { get; set; }

        /// <summary>
        /// From here on, AntiNoise, DataRate and Antenna are the only properties that also have a
        /// PropertyType; cbState and the rest carry just an Order.
        /// </summary>
        [Common.Order(6)]
        public QComboBoxViewModel cbState { get; set; }

        [Common.Order(7)]
        [Common.PropertyType(6)]
        public QComboBoxViewModel AntiNoise { get; set; }

        [Common.Order(8)]
        [Common.PropertyType(7)]
        public QComboBoxViewModel DataRate { get; set; }

        [Common.Order(9)]
        public QComboBoxViewModel rateBw { get; set; }

        [Common.Order(10)]
        public QComboBoxViewModel nss { get; set; }

        [Common.Order(11)]
        [Common.PropertyType(8)]
        public QComboBoxViewModel Antenna { get; set; }

        [Common.Order(12)]
        public QComboBoxViewModel chainMaskA0_B { get; set; }

        [Common.Order(13)]
        public QComboBoxViewModel chainMaskA1 { get; set; }

        [Common.Order(14)]
        public QComboBoxViewModel WiFiStandard { get; set; }

        [Common.Order(15)]
        public QComboBoxViewModel phy165Mode { get; set; }

        [Common.Order(16)]
        public string rxMac { get; set; }

        [Common.Order(17)]
        public string rxBssid { get; set; }
    }
}
