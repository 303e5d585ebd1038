/*
 * Holds the settings of a WLAN transmit control as a flat set of properties. Each property is
 * either a QComboBoxViewModel for a choice list or a string for a typed value. Every property
 * carries an Order attribute, numbered 0 through 42 without gaps. Twenty-four of them, from RFMode
 * to PACFG apart from LDPC, STBC, DPDMode and HeavyClip, also carry a PropertyType number from 0
 * to 23. The nested PropertySelected enum names a subset of these settings, and no code here links
 * its members to the properties.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    internal class TxControlProperties
    {
        /// <summary>
        /// Members take implicit values counting from zero in declared order, so Spacing is 0,
        /// RFMode is 1 and Channel_Bonding is 29. These values differ from the PropertyType and
        /// Order numbers on the properties, where RFMode is 0.
        /// </summary>
        public enum PropertySelected
        {
            Spacing,
            RFMode,
            Phy_ID,
            TxMode,
            Channel,
            Channel_2,
            Power_Control_Mode,
            Power,
            HT_mode,
            Data_Rate,
            ShortGuard,
            DutyCycle,
            NumPackets,
            ANI,
            Scrambler,
            AIFSN,
            PacketSize,
            Antenna,
            TX_Chain,
            Broadcast,
            LDPC,
            STBC,
            DPDMode,
            HeavyClip,
            Aggregate,
            TxPattern,
            GainIndex,
            DACGain,
            PACFG,
            Channel_Bonding
        }

        /// <summary>
        /// PropertyType and Order carry the same number on each property from RFMode at 0 up to
        /// Broadcast at 20. The PropertyType arguments are ulong literals.
        /// </summary>
        [PropertyType(0UL)]
        [Order(0)]
        public QComboBoxViewModel RFMode { get; set; }
        [PropertyType(1UL)]
        [Order(1)]
        public QComboBoxViewModel PhyID { get; set; }
        [PropertyType(2UL)]
        [Order(2)]
        public QComboBoxViewModel TxMode { get; set; }
        [PropertyType(3UL)]
        [Order(3)]
        public QComboBoxViewModel Channel { get; set; }

        [PropertyType(4UL)]
        [Order(4)]
        public QComboBoxViewModel Channel2 { get; set; }
        [PropertyType(5UL)]
        [Order(5)]
        public QComboBoxViewModel TxPowerControl { get; set; }
        /// <summary>
        /// TxPower is a string rather than a view model, so its value is typed text with no choice
        /// list attached here.
        /// </summary>
        [PropertyType(6UL)]
        [Order(6)]
        public string TxPower { get; set; }
        [PropertyType(7UL)]
        [Order(7)]
        public QComboBoxViewModel HTMode { get; set; }
        [PropertyType(8UL)]
        [Order(8)]
        public QComboBoxViewModel DataRate { get; set; }
        [PropertyType(9UL)]
        [Order(9)]
        public QComboBoxViewModel TxPattern { get; set; }
        [PropertyType(10UL)]
        [Order(10)]
        public QComboBoxViewModel ShortGuard { get; set; }
        [PropertyType(11UL)]
        [Order(11)]
        public string Aggregate { get; set; }
        [PropertyType(12UL)]
        [Order(12)]
        public string DutyCycle { get; set; }
        [PropertyType(13UL)]
        [Order(13)]
        public string NumPackets { get; set; }
        [PropertyType(14UL)]
        [Order(14)]
        public QComboBoxViewModel ANI { get; set; }
        [PropertyType(15UL)]
        [Order(15)]
        public QComboBoxViewModel Scrambler { get; set; }
        [PropertyType(16UL)]
        [Order(16)]
        public string AIFSN { get; set; }
        [PropertyType(17UL)]
        [Order(17)]
        public string PacketSize { get; set; }
        [PropertyType(18UL)]
        [Order(18)]
        public QComboBoxViewModel Antenna { get; set; }
        [PropertyType(19UL)]
        [Order(19)]
        public QComboBoxViewModel TXChain { get; set; }
        [PropertyType(20UL)]
        [Order(20)]
        public QComboBoxViewModel Broadcast { get; set; }
        /// <summary>
        /// LDPC, STBC, DPDMode and HeavyClip take Order 21 to 24 but no PropertyType, which pulls
        /// the two numberings apart from here on.
        /// </summary>
        [Order(21)]
        public string LDPC { get; set; }
        [Order(22)]
        public string STBC { get; set; }
        [Order(23)]
        public string DPDMode { get; set; }

        [Order(24)]
        public string HeavyClip { get; set; }
        /// <summary>
        /// PropertyType resumes at 21 after Broadcast's 20, while Order has already reached 25.
        /// GainIndex, DACGain and PACFG therefore each have a PropertyType four lower than their
        /// Order.
        /// </summary>
        [PropertyType(21UL)]
        [Order(25)]
        public string GainIndex { get; set;}

        [PropertyType(22UL)]
        [Order(26)]
        public string DACGain { get; set; }
        [PropertyType(23UL)]
        [Order(27)]
        public string PACFG { get; set; }

        /// <summary>
        /// From here to the end, each property has only an Order attribute, which continues without
        /// gaps from 28 to 42.
        /// </summary>
        [Order(28)]
        public QComboBoxViewModel Channel_Bonding { get; set; }
        [Order(29)]
        public QComboBoxViewModel payloadType { get; set; }
        [Order(30)]
        public string FCS { get; set; }
        [Order(31)]
        public string Spacing { get; set; }
        [Order(32)]
        public QComboBoxViewModel RF_GAIN { get; set; }
        [Order(33)]
        public QComboBoxViewModel DIG_GAIN { get; set; }
        [Order(34)]
        public QComboBoxViewModel Chip { get; set; }
        [Order(35)]
        public QComboBoxViewModel rateBw { get; set; }
        [Order(36)]
        public QComboBoxViewModel nss { get; set; }
        [Order(37)]
        public QComboBoxViewModel chainMaskA0_B { get; set; }
        [Order(38)]
        public QComboBoxViewModel chainMaskA1 { get; set; }
        /// <summary>
        /// CwRFGain and CwDigitalGain are plain strings, unlike the RF_GAIN and DIG_GAIN choice
        /// lists at Order 32 and 33.
        /// </summary>
        [Order(39)]
        public string CwRFGain { get; set; }
        [Order(40)]
        public string CwDigitalGain { get; set; }
        [Order(41)]
        public QComboBoxViewModel Tone { get; set; }
        [Order(42)]
        public QComboBoxViewModel ChainSelect { get; set; }
    }
}
