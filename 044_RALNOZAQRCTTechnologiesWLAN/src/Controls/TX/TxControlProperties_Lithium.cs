/*
 * Holds the set of transmit-control fields as auto-implemented properties, each tagged with an
 * Order attribute giving its position and, for most, a PropertyType attribute carrying a
 * property_index_t member cast to ulong. Settings chosen from a list are QComboBoxViewModel
 * instances, while free-entry values such as channel, power, duty cycle, packet count and gains
 * are strings. The class has no logic of its own, so its values and attribute tags are only data
 * for the code that reads them.
 */
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    /// <summary>
    /// With no access modifier the class is internal, visible only inside its own assembly. No
    /// property has an initializer, so every string stays null until something assigns it.
    /// </summary>
    class TxControlProperties_Lithium
    {

        /// <summary>
        /// Order values follow declaration order, starting at 0 here and ending at 46. The enum
        /// member is cast to ulong because the PropertyType attribute takes it in that form.
        /// </summary>
        [Order(0)]
        [PropertyType((ulong)Controls.Common.property_index_t.rf_mode_idx)]
        public QComboBoxViewModel RFMode { get; set; }

        [Order(1)]
        [PropertyType((ulong)Controls.Common.property_index_t.phy_id_idx)]
        public QComboBoxViewModel PhyID { get; set; }

        [Order(2)]
        [PropertyType((ulong)Controls.Common.property_index_t.tx_mode_idx)]
        public QComboBoxViewModel TxMode { get; set; }

        /// <summary>
        /// Channel is plain text with no parsing or range check in this class, so any string,
        /// including an empty one, is stored as given.
        /// </summary>
        [Order(3)]
        [PropertyType((ulong)Controls.Common.property_index_t.chan_idx)]
        public string Channel { get; set; }

        [Order(4)]
        [PropertyType((ulong)Controls.Common.property_index_t.channel2_idx)]
        public string Channel2 { get; set; }

        [Order(5)]
        [PropertyType((ulong)Controls.Common.property_index_t.tx_pwr_ctrl_idx)]
        public QComboBoxViewModel TxPowerControl { get; set; }

        [Order(6)]
        [PropertyType((ulong)Controls.Common.property_index_t.tx_pwr_idx)]
        public string TxPower { get; set; }

        /// <summary>
        /// cbState has an Order but no PropertyType, so it carries a position without any
        /// property_index_t value.
        /// </summary>
        [Order(7)]
        public QComboBoxViewModel cbState { get; set; }

        [Order(8)]
        [PropertyType((ulong)Controls.Common.property_index_t.data_rate_idx)]
        public QComboBoxViewModel DataRate { get; set; }

        [Order(9)]
        public QComboBoxViewModel rateBw { get; set; }

        [Order(10)]
        public QComboBoxViewModel nss { get; set; }

        [Order(11)]
        [PropertyType((ulong)Controls.Common.property_index_t.gi_idx)]
        public QComboBoxViewModel ShortGuard { get; set; }


        [Order(12)]
        [PropertyType((ulong)Controls.Common.property_index_t.duty_cycle_idx)]
        public string DutyCycle { get; set; }

        [Order(13)]
        [PropertyType((ulong)Controls.Common.property_index_t.num_tx_frames_idx)]
        public string NumPackets { get; set; }


        //ANI

        [Order(14)]
        [PropertyType((ulong) Controls.Common.property_index_t.ani_en_idx)]
        public QComboBoxViewModel ANI { get; set; }


        [Order(15)]
        [PropertyType((ulong) Controls.Common.property_index_t.scrambler_en_idx)]
        public QComboBoxViewModel Scrambler { get; set; }


        [Order(16)]
        [PropertyType((ulong) Controls.Common.property_index_t.aifsn_en_idx)]
        public string AIFSN { get; set; }


        [Order(17)]
        [PropertyType((ulong) Controls.Common.property_index_t.pkt_size_idx)]
        public string PacketSize { get; set; }


        [Order(18)]
        [PropertyType((ulong)Controls.Common.property_index_t.antenna_idx)]
        public QComboBoxViewModel Antenna { get; set; }

        /// <summary>
        /// Both chain-mask selectors carry only an Order, with no PropertyType.
        /// </summary>
        [Order(19)]
        public QComboBoxViewModel chainMaskA0_B { get; set; }
        [Order(20)]
        public QComboBoxViewModel chainMaskA1 { get; set; }

        [Order(21)]
        [PropertyType((ulong)Controls.Common.property_index_t.broadcast_idx)]
        public QComboBoxViewModel Broadcast { get; set; }

        /// <summary>
        /// LDPC, STBC, DPDMode and HeavyClip are strings tagged only with Order. Their contents are
        /// not limited to any set of choices here.
        /// </summary>
        [Order(22)]
        public string LDPC { get; set; }

        [Order(23)]
        public string STBC { get; set; }

        [Order(24)]
        public string DPDMode { get; set; }

        [Order(25)]
        public string HeavyClip { get; set; }

        /// <summary>
        /// Aggregate is a string although it has a property index, so this class does not restrict
        /// its text.
        /// </summary>
        [Order(26)]
        [PropertyType((ulong)Controls.Common.property_index_t.aggregate_en_idx)]
        public string Aggregate { get; set; }

        [Order(27)]
        [PropertyType((ulong)Controls.Common.property_index_t.tx_pattern_idx)]
        public QComboBoxViewModel TxPattern { get; set; }        

        //RF
        [Order(28)]
        [PropertyType((ulong)Controls.Common.property_index_t.custom_gain_idx)]
        public string GainIndex { get; set; }

        [Order(29)]
        [PropertyType((ulong)Controls.Common.property_index_t.custom_dcc_index_idx )]
        public string DACGain { get; set; }

        [Order(30)]
        [PropertyType((ulong)Controls.Common.property_index_t.custom_pac_idx)]
        public string PACFG { get; set; }

        /// <summary>
        /// Numbering goes from 30 on PACFG to 32 here, so no property in this class carries Order
        /// 31.
        /// </summary>
        [Order(32)]
        public QComboBoxViewModel guardInterval { get; set; }

        [Order(33)]
        public QComboBoxViewModel ackRequest { get; set; }

        [Order(34)]
        public QComboBoxViewModel WiFiStandard { get; set; }

        [Order(35)]
        public QComboBoxViewModel ppduType { get; set; }

        [Order(36)]
        public QComboBoxViewModel linkDirection{ get; set; }

        [Order(37)]
        public QComboBoxViewModel dualCarrierModulation { get; set; }

        [Order(38)]
        public QComboBoxViewModel preFECPad { get; set; }

        [Order(39)]
        public QComboBoxViewModel ldpcExtraSymbol { get; set; }

        [Order(40)]
        public string packetExt { get; set; }

        [Order(41)]
        public string numOfHeLtf { get; set; }

        [Order(42)]
        public string peDisambiguity { get; set; }


        [Order(43)]
        public QComboBoxViewModel phy165Mode { get; set; }


        /// <summary>
        /// The unqualified property_index_t resolves through the using directive for the Common
        /// namespace, so it names the same enum as the fully qualified references above.
        /// </summary>
        [Order(44)]
        [PropertyType((ulong)property_index_t.custom_chain1_pwr_idx)]
        public string perchainpower1 { get; set; }


        [Order(45)]
        [PropertyType((ulong)property_index_t.custom_chain2_pwr_idx)]
        public string perchainpower2 { get; set; }

        /// <summary>
        /// regionDomain is the last field, at Order 46, and it is stored as free text like the
        /// per-chain power strings before it.
        /// </summary>
        [Order(46)]
        [PropertyType((ulong)property_index_t.region_domain_idx)]
        public string regionDomain { get; set; }

    }
}
