/*
 * Collects the inputs of a radio configure request: four receive paths (Rx0 to Rx3), each with an
 * RFMContext copy, receive carrier settings, one transmit path (Tx0) with its carrier settings,
 * and frequency adjustment and sub-technology values. Every property has an Order value, numbered
 * 0 to 87 without gaps in declaration order. All properties except SelectCarrier and the
 * antenna-number strings also carry a PropertyType value. Only the PLL, NB and lane identifiers of
 * Rx0 to Rx3 and Tx0 raise PropertyChanged; every other property changes silently. Combo-box
 * selections are held as QComboBoxViewModel objects, which are null until assigned.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    /// Implements INotifyPropertyChanged, but the event covers only part of the members, as noted
    /// at the event declaration.
    /// </summary>
    internal class RadioConfigProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// SelectCarrier is the only member at Order 0. Like the antenna-number strings, it has no
        /// PropertyType attribute.
        /// </summary>
        [Order(0)]
        public bool SelectCarrier { get; set; }
        /// <summary>
        /// RxCarrier (Order 1) and TxCarrier (Order 71) carry PropertyType 1 and 2, and each of
        /// those values is used by one property only.
        /// </summary>
        [Order(1)]
        [PropertyType(1)]
        public QComboBoxViewModel RxCarrier { get; set; }
        /// <summary>
        /// Each receive path fills sixteen consecutive Order slots: eight for the path itself,
        /// starting at 2 + 16 × n, then eight for its RFMContext copy. For Rx2 (n = 2) that gives
        /// 34 to 41 and 42 to 49, as declared below. Each block of eight repeats the PropertyType
        /// sequence 24, 3, 9, 10, none, 18, 35, 36, so a PropertyType value alone does not single
        /// out one property.
        /// </summary>
        [Order(2)]
        [PropertyType(24)]
        public string Rx0PathFilterType { get; set; }
        [Order(3)]
        [PropertyType(3)]
        public string Rx0Device { get; set; }
        [Order(4)]
        [PropertyType(9)]
        public string Rx0SigPath { get; set; }
        [Order(5)]
        [PropertyType(10)]
        public string Rx0AntennaPath { get; set; }
        /// <summary>
        /// Antenna numbers are plain strings with no PropertyType. In Order they sit between the
        /// antenna path and the PLL identifier.
        /// </summary>
        [Order(6)]
        public string Rx0AntennaNumber { get; set; }
        /// <summary>
        /// Backing field for Rx0PLLID. Writing it directly skips the change event, which only the
        /// property setter raises.
        /// </summary>
        private string rx0PllID;
        [Order(7)]
        [PropertyType(18)]
        public string Rx0PLLID
        {
            get
            {
                return rx0PllID;
            }
            set
            {
                // Strings compare by content, so setting the same text again, or null over null,
                // raises nothing. Going from null to an empty string does raise the event.
                if (rx0PllID != value)
                {
                    rx0PllID = value;
                    // The name passed must match the property name exactly, because listeners
                    // match on it. Renaming Rx0PLLID without changing this string leaves listeners
                    // unaware of changes.
                    NotifyPropertyChanged("Rx0PLLID");
                }
            }
        }
        private string rx0NBID;
        [Order(8)]
        [PropertyType(35)]
        public string Rx0NBID
        {
            get
            {
                return rx0NBID;
            }
            set
            {
                if (rx0NBID != value)
                {
                    rx0NBID = value;
                    NotifyPropertyChanged("Rx0NBID");
                }
            }
        }
        private string rx0LaneID;
        [Order(9)]
        [PropertyType(36)]
        public string Rx0LaneID
        {
            get
            {
                return rx0LaneID;
            }
            set
            {
                if (rx0LaneID != value)
                {
                    rx0LaneID = value;
                    NotifyPropertyChanged("Rx0LaneID");
                }
            }
        }
        /// <summary>
        /// The RFMContext copy of Rx0 mirrors the path fields and reuses their PropertyType values.
        /// All eight are auto-properties, so setting them raises no PropertyChanged.
        /// </summary>
        [Order(10)]
        [PropertyType(24)]
        public string RFMContextRx0PathFilterType { get; set; }
        [Order(11)]
        [PropertyType(3)]
        public string RFMContextRx0Device { get; set; }
        [Order(12)]
        [PropertyType(9)]
        public string RFMContextRx0SigPath { get; set; }
        [Order(13)]
        [PropertyType(10)]
        public string RFMContextRx0AntennaPath { get; set; }
        [Order(14)]
        public string RFMContextRx0AntennaNumber { get; set; }
        [Order(15)]
        [PropertyType(18)]
        public string RFMContextRx0PLLID { get; set; }
        [Order(16)]
        [PropertyType(35)]
        public string RFMContextRx0NBID { get; set; }
        [Order(17)]
        [PropertyType(36)]
        public string RFMContextRx0LaneID { get; set; }
        /// <summary>
        /// Rx1 starts at Order 18 = 2 + 16 × 1. Its block repeats Rx0's layout, including change
        /// notification on only the PLL, NB and lane identifiers.
        /// </summary>
        [Order(18)]
        [PropertyType(24)]
        public string Rx1PathFilterType { get; set; }
        [Order(19)]
        [PropertyType(3)]
        public string Rx1Device { get; set; }
        [Order(20)]
        [PropertyType(9)]
        public string Rx1SigPath { get; set; }
        [Order(21)]
        [PropertyType(10)]
        public string Rx1AntennaPath { get; set; }
        [Order(22)]
        public string Rx1AntennaNumber { get; set; }
        /// <summary>
        /// The identifier backing fields are the only private state in the class, and each is null
        /// until its setter first runs with a different value.
        /// </summary>
        private string rx1PllID;
        [Order(23)]
        [PropertyType(18)]
        public string Rx1PLLID
        {
            get
            {
                return rx1PllID;
            }
            set
            {
                if (rx1PllID != value)
                {
                    rx1PllID = value;
                    NotifyPropertyChanged("Rx1PLLID");
                }
            }
        }
        private string rx1NBID;
        [Order(24)]
        [PropertyType(35)]
        public string Rx1NBID
        {
            get
            {
                return rx1NBID;
            }
            set
            {
                if (rx1NBID != value)
                {
                    rx1NBID = value;
                    NotifyPropertyChanged("Rx1NBID");
                }
            }
        }
        private string rx1LaneID;
        [Order(25)]
        [PropertyType(36)]
        public string Rx1LaneID
        {
            get
            {
                return rx1LaneID;
            }
            set
            {
                if (rx1LaneID != value)
                {
                    rx1LaneID = value;
                    NotifyPropertyChanged("Rx1LaneID");
                }
            }
        }
        /// <summary>
        /// RFMContextRx1 occupies Orders 26 to 33 and, like every RFMContext block, raises no
        /// event.
        /// </summary>
        [Order(26)]
        [PropertyType(24)]
        public string RFMContextRx1PathFilterType { get; set; }
        [Order(27)]
        [PropertyType(3)]
        public string RFMContextRx1Device { get; set; }
        [Order(28)]
        [PropertyType(9)]
        public string RFMContextRx1SigPath { get; set; }
        [Order(29)]
        [PropertyType(10)]
        public string RFMContextRx1AntennaPath { get; set; }
        [Order(30)]
        public string RFMContextRx1AntennaNumber { get; set; }
        [Order(31)]
        [PropertyType(18)]
        public string RFMContextRx1PLLID { get; set; }
        [Order(32)]
        [PropertyType(35)]
        public string RFMContextRx1NBID { get; set; }
        [Order(33)]
        [PropertyType(36)]
        public string RFMContextRx1LaneID { get; set; }
        /// <summary>
        /// Rx2 begins at Order 34, sixteen after Rx1.
        /// </summary>
        [Order(34)]
        [PropertyType(24)]
        public string Rx2PathFilterType { get; set; }
        [Order(35)]
        [PropertyType(3)]
        public string Rx2Device { get; set; }
        [Order(36)]
        [PropertyType(9)]
        public string Rx2SigPath { get; set; }
        [Order(37)]
        [PropertyType(10)]
        public string Rx2AntennaPath { get; set; }
        [Order(38)]
        public string Rx2AntennaNumber { get; set; }
        private string rx2PllID;
        [Order(39)]
        [PropertyType(18)]
        public string Rx2PLLID
        {
            get
            {
                return rx2PllID;
            }
            set
            {
                if (rx2PllID != value)
                {
                    rx2PllID = value;
                    NotifyPropertyChanged("Rx2PLLID");
                }
            }
        }
        private string rx2NBID;
        [Order(40)]
        [PropertyType(35)]
        public string Rx2NBID
        {
            get
            {
                return rx2NBID;
            }
            set
            {
                if (rx2NBID != value)
                {
                    rx2NBID = value;
                    NotifyPropertyChanged("Rx2NBID");
                }
            }
        }
        private string rx2LaneID;
        [Order(41)]
        [PropertyType(36)]
        public string Rx2LaneID
        {
            get
            {
                return rx2LaneID;
            }
            set
            {
                if (rx2LaneID != value)
                {
                    rx2LaneID = value;
                    NotifyPropertyChanged("Rx2LaneID");
                }
            }
        }
        /// <summary>
        /// RFMContextRx2 fills Orders 42 to 49; setting these values gives listeners no event.
        /// </summary>
        [Order(42)]
        [PropertyType(24)]
        public string RFMContextRx2PathFilterType { get; set; }
        [Order(43)]
        [PropertyType(3)]
        public string RFMContextRx2Device { get; set; }
        [Order(44)]
        [PropertyType(9)]
        public string RFMContextRx2SigPath { get; set; }
        [Order(45)]
        [PropertyType(10)]
        public string RFMContextRx2AntennaPath { get; set; }
        [Order(46)]
        public string RFMContextRx2AntennaNumber { get; set; }
        [Order(47)]
        [PropertyType(18)]
        public string RFMContextRx2PLLID { get; set; }
        [Order(48)]
        [PropertyType(35)]
        public string RFMContextRx2NBID { get; set; }
        [Order(49)]
        [PropertyType(36)]
        public string RFMContextRx2LaneID { get; set; }
        /// <summary>
        /// Rx3 is the last receive path. Its RFMContext block ends at Order 65, so receive path
        /// data spans Orders 2 to 65 in total.
        /// </summary>
        [Order(50)]
        [PropertyType(24)]
        public string Rx3PathFilterType { get; set; }
        [Order(51)]
        [PropertyType(3)]
        public string Rx3Device { get; set; }
        [Order(52)]
        [PropertyType(9)]
        public string Rx3SigPath { get; set; }
        [Order(53)]
        [PropertyType(10)]
        public string Rx3AntennaPath { get; set; }
        [Order(54)]
        public string Rx3AntennaNumber { get; set; }
        private string rx3PllID;
        [Order(55)]
        [PropertyType(18)]
        public string Rx3PLLID
        {
            get
            {
                return rx3PllID;
            }
            set
            {
                if (rx3PllID != value)
                {
                    rx3PllID = value;
                    NotifyPropertyChanged("Rx3PLLID");
                }
            }
        }
        private string rx3NBID;
        [Order(56)]
        [PropertyType(35)]
        public string Rx3NBID
        {
            get
            {
                return rx3NBID;
            }
            set
            {
                if (rx3NBID != value)
                {
                    rx3NBID = value;
                    NotifyPropertyChanged("Rx3NBID");
                }
            }
        }
        private string rx3LaneID;
        [Order(57)]
        [PropertyType(36)]
        public string Rx3LaneID
        {
            get
            {
                return rx3LaneID;
            }
            set
            {
                if (rx3LaneID != value)
                {
                    rx3LaneID = value;
                    NotifyPropertyChanged("Rx3LaneID");
                }
            }
        }
        [Order(58)]
        [PropertyType(24)]
        public string RFMContextRx3PathFilterType { get; set; }
        [Order(59)]
        [PropertyType(3)]
        public string RFMContextRx3Device { get; set; }
        [Order(60)]
        [PropertyType(9)]
        public string RFMContextRx3SigPath { get; set; }
        [Order(61)]
        [PropertyType(10)]
        public string RFMContextRx3AntennaPath { get; set; }
        [Order(62)]
        public string RFMContextRx3AntennaNumber { get; set; }
        [Order(63)]
        [PropertyType(18)]
        public string RFMContextRx3PLLID { get; set; }
        [Order(64)]
        [PropertyType(35)]
        public string RFMContextRx3NBID { get; set; }
        [Order(65)]
        [PropertyType(36)]
        public string RFMContextRx3LaneID { get; set; }
        /// <summary>
        /// Receive carrier settings follow the path blocks at Orders 66 to 70. Band, channel,
        /// bandwidth and continuous mode use PropertyType 5 to 8, the same values the transmit side
        /// reuses at Orders 80 to 83.
        /// </summary>
        [Order(66)]
        [PropertyType(5)]
        public QComboBoxViewModel RxBand { get; set; }
        /// <summary>
        /// Channel is free text rather than a combo-box selection, so this class enforces no format
        /// or range on it.
        /// </summary>
        [Order(67)]
        [PropertyType(6)]
        public string RxChannel { get; set; }
        [Order(68)]
        [PropertyType(7)]
        public QComboBoxViewModel RxBandwidth { get; set; }
        [Order(69)]
        [PropertyType(8)]
        public QComboBoxViewModel RxContinuousMode { get; set; }
        /// <summary>
        /// NumRxBursts is a combo-box selection with no transmit counterpart.
        /// </summary>
        [Order(70)]
        [PropertyType(15)]
        public QComboBoxViewModel NumRxBursts { get; set; }
        /// <summary>
        /// The transmit side has one path, Tx0, at Orders 72 to 79. It uses the same eight-slot
        /// PropertyType pattern as a receive path and has no RFMContext copy.
        /// </summary>
        [Order(71)]
        [PropertyType(2)]
        public QComboBoxViewModel TxCarrier { get; set; }
        [Order(72)]
        [PropertyType(24)]
        public string Tx0PathFilterType { get; set; }
        [Order(73)]
        [PropertyType(3)]
        public string Tx0Device { get; set; }
        [Order(74)]
        [PropertyType(9)]
        public string Tx0SigPath { get; set; }
        [Order(75)]
        [PropertyType(10)]
        public string Tx0AntennaPath { get; set; }
        [Order(76)]
        public string Tx0AntennaNumber { get; set; }
        /// <summary>
        /// Tx0 identifiers notify listeners the same way as the receive identifiers; the other Tx0
        /// path fields do not.
        /// </summary>
        private string tx0PllID;
        [Order(77)]
        [PropertyType(18)]
        public string Tx0PLLID
        {
            get
            {
                return tx0PllID;
            }
            set
            {
                if (tx0PllID != value)
                {
                    tx0PllID = value;
                    NotifyPropertyChanged("Tx0PLLID");
                }
            }
        }
        private string tx0NBID;
        [Order(78)]
        [PropertyType(35)]
        public string Tx0NBID
        {
            get
            {
                return tx0NBID;
            }
            set
            {
                if (tx0NBID != value)
                {
                    tx0NBID = value;
                    NotifyPropertyChanged("Tx0NBID");
                }
            }
        }
        private string tx0LaneID;
        [Order(79)]
        [PropertyType(36)]
        public string Tx0LaneID
        {
            get
            {
                return tx0LaneID;
            }
            set
            {
                if (tx0LaneID != value)
                {
                    tx0LaneID = value;
                    NotifyPropertyChanged("Tx0LaneID");
                }
            }
        }
        /// <summary>
        /// TxBand at Order 80 follows directly after the Tx0 block, so transmit data runs from
        /// Order 71 to 83.
        /// </summary>
        [Order(80)]
        [PropertyType(5)]
        public QComboBoxViewModel TxBand { get; set; }
        [Order(81)]
        [PropertyType(6)]
        public string TxChannel { get; set; }
        [Order(82)]
        [PropertyType(7)]
        public QComboBoxViewModel TxBandwidth { get; set; }
        [Order(83)]
        [PropertyType(8)]
        public QComboBoxViewModel TxContinuousMode { get; set; }
        /// <summary>
        /// Both frequency adjustments are held as strings, and this class does no parsing or range
        /// check on them.
        /// </summary>
        [Order(84)]
        [PropertyType(11)]
        public string UserFreqAdjust { get; set; }
        [Order(85)]
        [PropertyType(12)]
        public string CenterFreqAdjust { get; set; }
        /// <summary>
        /// EnableXOFreqAdjust is one of only two bool members; the other is SelectCarrier.
        /// </summary>
        [Order(86)]
        [PropertyType(13)]
        public bool EnableXOFreqAdjust { get; set; }
        /// <summary>
        /// SubTechnology closes the sequence at Order 87, the highest Order value in the class.
        /// </summary>
        [Order(87)]
        [PropertyType(22)]
        public string SubTechnology { get; set; }
        /// <summary>
        /// Raised only by the guarded setters of the fifteen identifier properties; every other
        /// member changes without an event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes this instance as sender
        /// and the given name in the event arguments.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
