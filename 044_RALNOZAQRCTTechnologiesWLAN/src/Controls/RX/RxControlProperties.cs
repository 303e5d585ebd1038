using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    /// <summary>
    /// RF属性类
    /// </summary>
    internal class RxControlProperties
    {
        /// <summary>
        /// 射频模式
        /// </summary>
        [Order(1), PropertyType(EnumProperty.RFMode)]
        public QComboBoxViewModel RFMode { get; set; }

        /// <summary>
        /// Phy ID
        /// </summary>
        [Order(2), PropertyType(EnumProperty.PhyID)]
        public QComboBoxViewModel PhyID { get; set; }

        /// <summary>
        /// RX Mode
        /// </summary>
        [Order(3), PropertyType(EnumProperty.RXMode)]
        public QComboBoxViewModel RxMode { get; set; }

        /// <summary>
        /// Channel Frequency
        /// </summary>
        [Order(4), PropertyType(EnumProperty.Channel)]
        public QComboBoxViewModel Channel { get; set; }

        /// <summary>
        /// Channel Frequency 2
        /// </summary>
        [Order(5), PropertyType(EnumProperty.Channel2)]
        public QComboBoxViewModel Channel2 { get; set; }


        /// <summary>
        /// HT Mode
        /// </summary>
        [Order(6), PropertyType(EnumProperty.HTMode)]
        public QComboBoxViewModel HTMode { get; set; }

        /// <summary>
        /// Anti-Noise
        /// </summary>
        [Order(7), PropertyType(EnumProperty.Anti_Noise)]
        public QComboBoxViewModel AntiNoise { get; set; }

        /// <summary>
        /// Packet rate
        /// </summary>
        [Order(8), PropertyType(EnumProperty.DataRate)]
        public QComboBoxViewModel DataRate { get; set; }

        /// <summary>
        /// Antenna
        /// </summary>
        [Order(9), PropertyType(EnumProperty.Antenna)]
        public QComboBoxViewModel Antenna { get; set; }

        /// <summary>
        /// RX Chain
        /// </summary>
        [Order(10), PropertyType(EnumProperty.RxChain)]
        public QComboBoxViewModel RxChain { get; set; }

        /// <summary>
        /// Chip
        /// </summary>
        [Order(11)]
        public QComboBoxViewModel Chip { get; set; }

        /// <summary>
        /// 带宽选择(Value = 带宽，RateIndex = 速率)
        /// </summary>
        [Order(12)]
        public QComboBoxViewModel rateBw { get; set; }

        /// <summary>
        /// NSS
        /// </summary>
        [Order(13)]
        public QComboBoxViewModel nss{ get; set; }

        /// <summary>
        /// Chain Mask
        /// </summary>
        [Order(14)]
        public QComboBoxViewModel chainMaskA0_B { get; set; }

        /// <summary>
        /// Chain Mask
        /// </summary>
        [Order(15)]
        public QComboBoxViewModel chainMaskA1 { get; set; }


        /// <summary>
        /// Channel Bonding
        /// </summary>
        [Order(16)]
        public QComboBoxViewModel Channel_Bonding { get; set; }

        /// <summary>
        /// ChainSelect
        /// </summary>
        [Order(17)]
        public QComboBoxViewModel ChainSelect { get; set; }
    }
}
