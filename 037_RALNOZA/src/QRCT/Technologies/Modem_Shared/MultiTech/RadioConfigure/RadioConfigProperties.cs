/*
 * Bindable set of radio configuration fields: a technology and sub-technology pair, four receive
 * groups (Rx0 to Rx3), two transmit groups (Tx0, Tx1) with matching fields, and four output
 * strings. Each property carries an Order attribute, and most also carry a PropertyType code.
 * Fields given a place in the layout carry a XamlRow as well. Most properties are plain
 * auto-properties, so only the OffsetPrb fields of Rx0 and Tx0 and the four Out fields raise
 * PropertyChanged and refresh a bound view when code sets them. ClearMeasVal resets the four
 * outputs to "---".
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure
{
    /// <summary>
    /// RXLM set RF property id and type from OTS
    /// </summary>
    class RadioConfigProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Order 0 is the lowest in the class, and this property has no PropertyType or XamlRow
        /// attribute.
        /// </summary>
        [Order(0)]
        public string SelectCarrier { get; set; }

        #region common_dropdown
        // Band entry field require RAT or technology value to generate options
        // Sub RAT is need for the case that technology does not define subtech from OTS e.g. 1x/ EV /FR1/ IMT
        // For the case selected technology defines subtech then sub RAT will use same value as technology
        [Order(1)]
        [Constants.RadioConfigure.XamlRow(2)]
        [Constants.RadioConfigure.PropertyType(29UL)]
        public string Technology { get; set; }

        /// <summary>
        /// PropertyType 22 is the same code that each Rx and Tx SubTech field carries, and XamlRow
        /// 3 follows Technology's row 2.
        /// </summary>
        [Order(2)]
        [Constants.RadioConfigure.XamlRow(3)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string SubTech { get; set; }
        #endregion

        #region Rx0
        /// <summary>
        /// Receive carriers use PropertyType 1 and transmit carriers use PropertyType 2. Of the
        /// four receive carriers, only this one has a XamlRow (31).
        /// </summary>
        [Order(3)]
        [Constants.RadioConfigure.XamlRow(31)]
        [Constants.RadioConfigure.PropertyType(1UL)]
        public string Rx0Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(4)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Rx0SubTech { get; set; }

        /// <summary>
        /// Rx0 rows run 33, 34, 35 and then 37 to 39 for PLLID, NBID and LaneID. No field in this
        /// class uses row 32 or row 36, and row 36 falls where Rx0AntennaNumber sits in Order.
        /// </summary>
        [Order(5)]
        [Constants.RadioConfigure.XamlRow(33)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Rx0RfmDevice { get; set; }

        [Order(6)]
        [Constants.RadioConfigure.XamlRow(34)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Rx0SigPath { get; set; }

        [Order(7)]
        [Constants.RadioConfigure.XamlRow(35)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Rx0AntennaPath { get; set; }

        /// <summary>
        /// Has only an Order attribute, with no PropertyType and no XamlRow, like the
        /// antenna-number field in every other Rx and Tx group.
        /// </summary>
        [Order(8)]
        public string Rx0AntennaNumber { get; set; }

        [Order(9)]
        [Constants.RadioConfigure.XamlRow(37)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Rx0PLLID { get; set; }

        [Order(10)]
        [Constants.RadioConfigure.XamlRow(38)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Rx0NBID { get; set; }

        [Order(11)]
        [Constants.RadioConfigure.XamlRow(39)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Rx0LaneID { get; set; }

        /// <summary>
        /// Band, Bandwidth, ContinuousMode, SubFrameCfg and SubCarrierSpacing are
        /// QComboBoxViewModel objects, not strings. Nothing in this class initialises them, so each
        /// stays null until a caller assigns one.
        /// </summary>
        [Order(12)]
        [Constants.RadioConfigure.XamlRow(64)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Rx0Band { get; set; }

        /// <summary>
        /// Rx0's band-related fields take rows 64 to 72 in Order sequence, nine fields in Order 12
        /// to 20. RxFreqAdjHz sits at row 66, between Channel and Bandwidth.
        /// </summary>
        [Order(13)]
        [Constants.RadioConfigure.XamlRow(65)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Rx0Channel { get; set; }

        // Rx Freq Adjust entry will babd onto Tx Channel KVs
        [Order(14)]
        [Constants.RadioConfigure.XamlRow(66)]
        [Constants.RadioConfigure.PropertyType(11UL)]
        public string RxFreqAdjHz { get; set; }

        [Order(15)]
        [Constants.RadioConfigure.XamlRow(67)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Rx0Bandwidth { get; set; }

        /// <summary>
        /// Backing store for Rx0OffsetPrb, read and written only through that property in this
        /// class.
        /// </summary>
        private string rx0OffsetPrb;
        /// <summary>
        /// Unlike the other Rx0 fields, this one raises PropertyChanged when its value changes, so
        /// a bound view refreshes after code assigns it. The OffsetPrb fields of Rx1 to Rx3 are
        /// plain auto-properties and raise nothing.
        /// </summary>
        [Order(16)]
        [Constants.RadioConfigure.XamlRow(68)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Rx0OffsetPrb
        {
            get { return rx0OffsetPrb; }
            set
            {
                // String != compares contents, so assigning an equal string, or null over null,
                // raises no event. A change from null to "" does raise one.
                if (rx0OffsetPrb != value)
                {
                    rx0OffsetPrb = value;
                    // The literal must match the property name, because bindings react only to the
                    // name that is passed.
                    NotifyPropertyChanged("Rx0OffsetPrb");
                }
            }
        }

        [Order(17)]
        [Constants.RadioConfigure.XamlRow(69)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Rx0ContinuousMode { get; set; }


        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(18)]
        [Constants.RadioConfigure.XamlRow(70)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Rx0BeamId { get; set; }

        [Order(19)]
        [Constants.RadioConfigure.XamlRow(71)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Rx0SubFrameCfg { get; set; }

        [Order(20)]
        [Constants.RadioConfigure.XamlRow(72)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Rx0SubCarrierSpacing { get; set; }
        #endregion

        #region Rx1

        /// <summary>
        /// Rx1 has no row for its carrier. Its XamlRow values cover RfmDevice to LaneID, rows 41 to
        /// 47 with 44 skipped, plus SubCarrierSpacing.
        /// </summary>
        [Order(21)]
        [Constants.RadioConfigure.PropertyType(1UL)]
        public string Rx1Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(22)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Rx1SubTech { get; set; }

        [Order(23)]
        [Constants.RadioConfigure.XamlRow(41)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Rx1RfmDevice { get; set; }

        [Order(24)]
        [Constants.RadioConfigure.XamlRow(42)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Rx1SigPath { get; set; }

        [Order(25)]
        [Constants.RadioConfigure.XamlRow(43)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Rx1AntennaPath { get; set; }

        [Order(26)]
        public string Rx1AntennaNumber { get; set; }

        [Order(27)]
        [Constants.RadioConfigure.XamlRow(45)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Rx1PLLID { get; set; }

        [Order(28)]
        [Constants.RadioConfigure.XamlRow(46)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Rx1NBID { get; set; }

        [Order(29)]
        [Constants.RadioConfigure.XamlRow(47)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Rx1LaneID { get; set; }

        /// <summary>
        /// From Band through SubFrameCfg, Rx1 fields carry Order and PropertyType but no XamlRow.
        /// </summary>
        [Order(30)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Rx1Band { get; set; }

        [Order(31)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Rx1Channel { get; set; }

        [Order(32)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Rx1Bandwidth { get; set; }

        /// <summary>
        /// Plain auto-property: unlike Rx0OffsetPrb, setting it raises no PropertyChanged.
        /// </summary>
        [Order(33)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Rx1OffsetPrb { get; set; }

        [Order(34)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Rx1ContinuousMode { get; set; }

        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(35)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Rx1BeamId { get; set; }

        [Order(36)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Rx1SubFrameCfg { get; set; }

        /// <summary>
        /// Shares XamlRow 72 with Rx0SubCarrierSpacing, and the same row appears on this field in
        /// Rx2 and Rx3.
        /// </summary>
        [Order(37)]
        [Constants.RadioConfigure.XamlRow(72)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Rx1SubCarrierSpacing { get; set; }

        /// <summary>
        /// Uses PropertyType 11 like Rx0's RxFreqAdjHz, but it comes last in its group (Order 38),
        /// while Rx0 places it after Channel (Order 14).
        /// </summary>
        [Order(38)]
        [Constants.RadioConfigure.PropertyType(11UL)]
        public string Rx1FreqAdjust { get; set; }

        #endregion

        #region Rx2
        /// <summary>
        /// Rx2 repeats Rx1's layout with Order shifted by 18 (39 to 56, against 21 to 38). Its
        /// XamlRow values run 49 to 55 where Rx1 uses 41 to 47.
        /// </summary>
        [Order(39)]
        [Constants.RadioConfigure.PropertyType(1UL)]
        public string Rx2Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(40)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Rx2SubTech { get; set; }

        [Order(41)]
        [Constants.RadioConfigure.XamlRow(49)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Rx2RfmDevice { get; set; }

        [Order(42)]
        [Constants.RadioConfigure.XamlRow(50)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Rx2SigPath { get; set; }

        [Order(43)]
        [Constants.RadioConfigure.XamlRow(51)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Rx2AntennaPath { get; set; }

        [Order(44)]
        public string Rx2AntennaNumber { get; set; }

        [Order(45)]
        [Constants.RadioConfigure.XamlRow(53)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Rx2PLLID { get; set; }

        [Order(46)]
        [Constants.RadioConfigure.XamlRow(54)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Rx2NBID { get; set; }

        [Order(47)]
        [Constants.RadioConfigure.XamlRow(55)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Rx2LaneID { get; set; }

        /// <summary>
        /// As in Rx1, the fields from Band through SubFrameCfg and FreqAdjust carry no XamlRow.
        /// </summary>
        [Order(48)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Rx2Band { get; set; }

        [Order(49)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Rx2Channel { get; set; }

        [Order(50)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Rx2Bandwidth { get; set; }

        /// <summary>
        /// Plain auto-property with no change notification.
        /// </summary>
        [Order(51)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Rx2OffsetPrb { get; set; }

        [Order(52)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Rx2ContinuousMode { get; set; }

        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(53)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Rx2BeamId { get; set; }

        [Order(54)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Rx2SubFrameCfg { get; set; }

        [Order(55)]
        [Constants.RadioConfigure.XamlRow(72)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Rx2SubCarrierSpacing { get; set; }

        /// <summary>
        /// Last Rx2 field at Order 56, and Rx3 begins at 57.
        /// </summary>
        [Order(56)]
        [Constants.RadioConfigure.PropertyType(11UL)]
        public string Rx2FreqAdjust { get; set; }

        #endregion

        #region Rx3

        /// <summary>
        /// Rx3 continues the pattern with Order 57 to 74 and rows 57 to 63. Each row is 8 above its
        /// Rx2 counterpart, e.g. Rx3PLLID at 61 against Rx2PLLID at 53.
        /// </summary>
        [Order(57)]
        [Constants.RadioConfigure.PropertyType(1UL)]
        public string Rx3Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(58)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Rx3SubTech { get; set; }

        [Order(59)]
        [Constants.RadioConfigure.XamlRow(57)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Rx3RfmDevice { get; set; }

        [Order(60)]
        [Constants.RadioConfigure.XamlRow(58)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Rx3SigPath { get; set; }

        [Order(61)]
        [Constants.RadioConfigure.XamlRow(59)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Rx3AntennaPath { get; set; }


        [Order(62)]
        public string Rx3AntennaNumber { get; set; }

        [Order(63)]
        [Constants.RadioConfigure.XamlRow(61)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Rx3PLLID { get; set; }

        [Order(64)]
        [Constants.RadioConfigure.XamlRow(62)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Rx3NBID { get; set; }

        [Order(65)]
        [Constants.RadioConfigure.XamlRow(63)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Rx3LaneID { get; set; }

        [Order(66)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Rx3Band { get; set; }

        [Order(67)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Rx3Channel { get; set; }

        [Order(68)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Rx3Bandwidth { get; set; }

        /// <summary>
        /// Plain auto-property like the Rx1 and Rx2 OffsetPrb fields, so no event is raised.
        /// </summary>
        [Order(69)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Rx3OffsetPrb { get; set; }

        [Order(70)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Rx3ContinuousMode { get; set; }

        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(71)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Rx3BeamId { get; set; }

        [Order(72)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Rx3SubFrameCfg { get; set; }

        [Order(73)]
        [Constants.RadioConfigure.XamlRow(72)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Rx3SubCarrierSpacing { get; set; }

        /// <summary>
        /// Order 74 is the last receive-side value, and the Tx0 carrier follows at 75.
        /// </summary>
        [Order(74)]
        [Constants.RadioConfigure.PropertyType(11UL)]
        public string Rx3FreqAdjust { get; set; }

        #endregion

        #region Tx0
        /// <summary>
        /// Transmit carriers take PropertyType 2 where receive carriers take 1. This field and
        /// Tx1Carrier both sit at XamlRow 4.
        /// </summary>
        [Order(75)]
        [Constants.RadioConfigure.XamlRow(4)]
        [Constants.RadioConfigure.PropertyType(2UL)]
        public string Tx0Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(76)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Tx0SubTech { get; set; }

        /// <summary>
        /// Tx0 rows run 6, 7, 8 and then 10 to 12. Rows 5 and 9 are used by no field in this class.
        /// </summary>
        [Order(77)]
        [Constants.RadioConfigure.XamlRow(6)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Tx0RfmDevice { get; set; }

        [Order(78)]
        [Constants.RadioConfigure.XamlRow(7)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Tx0SigPath { get; set; }

        [Order(79)]
        [Constants.RadioConfigure.XamlRow(8)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Tx0AntennaPath { get; set; }

        [Order(80)]
        public string Tx0AntennaNumber { get; set; }

        [Order(81)]
        [Constants.RadioConfigure.XamlRow(10)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Tx0PLLID { get; set; }

        [Order(82)]
        [Constants.RadioConfigure.XamlRow(11)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Tx0NBID { get; set; }

        [Order(83)]
        [Constants.RadioConfigure.XamlRow(12)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Tx0LaneID { get; set; }

        /// <summary>
        /// Tx0 band-related fields occupy rows 21 to 29, nine fields in Order 84 to 92.
        /// </summary>
        [Order(84)]
        [Constants.RadioConfigure.XamlRow(21)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Tx0Band { get; set; }

        [Order(85)]
        [Constants.RadioConfigure.XamlRow(22)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Tx0Channel { get; set; }

        /// <summary>
        /// Shares PropertyType 11 with RxFreqAdjHz and the Rx1 to Rx3 FreqAdjust fields. No Tx1
        /// field carries this code. It sits at row 23, between Channel and Bandwidth.
        /// </summary>
        [Order(86)]
        [Constants.RadioConfigure.XamlRow(23)]
        [Constants.RadioConfigure.PropertyType(11UL)]
        public string TxFreqAdjHz { get; set; }

        [Order(87)]
        [Constants.RadioConfigure.XamlRow(24)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Tx0Bandwidth { get; set; }

        /// <summary>
        /// Backing store for Tx0OffsetPrb.
        /// </summary>
        private string tx0OffsetPrb;
        /// <summary>
        /// Notifies on change like Rx0OffsetPrb, while Tx1OffsetPrb is a plain auto-property.
        /// </summary>
        [Order(88)]
        [Constants.RadioConfigure.XamlRow(25)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Tx0OffsetPrb
        {
            get { return tx0OffsetPrb; }
            set
            {
                // Same content comparison as Rx0OffsetPrb, so an equal value raises no event.
                if (tx0OffsetPrb != value)
                {
                    tx0OffsetPrb = value;
                    NotifyPropertyChanged("Tx0OffsetPrb");
                }
            }
        }

        [Order(89)]
        [Constants.RadioConfigure.XamlRow(26)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Tx0ContinuousMode { get; set; }

        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(90)]
        [Constants.RadioConfigure.XamlRow(27)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Tx0BeamId { get; set; }

        [Order(91)]
        [Constants.RadioConfigure.XamlRow(28)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Tx0SubFrameCfg { get; set; }

        /// <summary>
        /// Row 29 is also set on Tx1SubCarrierSpacing.
        /// </summary>
        [Order(92)]
        [Constants.RadioConfigure.XamlRow(29)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Tx0SubCarrierSpacing { get; set; }

        #endregion

        #region Tx1
        /// <summary>
        /// Tx1 follows Tx0's layout with Order 93 to 109. Its rows are 14 to 16 and 18 to 20 for
        /// the device, path and id fields, and it reuses rows 4 and 29 from Tx0.
        /// </summary>
        [Order(93)]
        [Constants.RadioConfigure.XamlRow(4)]
        [Constants.RadioConfigure.PropertyType(2UL)]
        public string Tx1Carrier { get; set; }

        // this field value will NOT use for kv list, it use same value as Rat in CW
        [Order(94)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public string Tx1SubTech { get; set; }

        [Order(95)]
        [Constants.RadioConfigure.XamlRow(14)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public string Tx1RfmDevice { get; set; }

        [Order(96)]
        [Constants.RadioConfigure.XamlRow(15)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public string Tx1SigPath { get; set; }

        [Order(97)]
        [Constants.RadioConfigure.XamlRow(16)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public string Tx1AntennaPath { get; set; }

        [Order(98)]
        public string Tx1AntennaNumber { get; set; }

        [Order(99)]
        [Constants.RadioConfigure.XamlRow(18)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public string Tx1PLLID { get; set; }

        [Order(100)]
        [Constants.RadioConfigure.XamlRow(19)]
        [Constants.RadioConfigure.PropertyType(35UL)]
        public string Tx1NBID { get; set; }

        [Order(101)]
        [Constants.RadioConfigure.XamlRow(20)]
        [Constants.RadioConfigure.PropertyType(36UL)]
        public string Tx1LaneID { get; set; }

        /// <summary>
        /// Band through SubFrameCfg here have no XamlRow, as in Rx1 to Rx3.
        /// </summary>
        [Order(102)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Tx1Band { get; set; }

        [Order(103)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public string Tx1Channel { get; set; }

        [Order(104)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel Tx1Bandwidth { get; set; }

        /// <summary>
        /// Plain auto-property with no change notification, unlike Tx0OffsetPrb.
        /// </summary>
        [Order(105)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string Tx1OffsetPrb { get; set; }

        [Order(106)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public QComboBoxViewModel Tx1ContinuousMode { get; set; }

        // this is for V2X V2X_SLSS will display on 2 channel control so get SLSS ID
        [Order(107)]
        [Constants.RadioConfigure.PropertyType(16UL)]
        public string Tx1BeamId { get; set; }

        [Order(108)]
        [Constants.RadioConfigure.PropertyType(17UL)]
        public QComboBoxViewModel Tx1SubFrameCfg { get; set; }

        [Order(109)]
        [Constants.RadioConfigure.XamlRow(29)]
        [Constants.RadioConfigure.PropertyType(26UL)]
        public QComboBoxViewModel Tx1SubCarrierSpacing { get; set; }


        /// <summary>
        /// First of four output strings. Each has a backing field declared after the region and
        /// raises PropertyChanged when its value changes. They carry Order and PropertyType but no
        /// XamlRow.
        /// </summary>
        [Order(75)]
        [Constants.RadioConfigure.PropertyType(20UL)]
        public string OutTxIfMhz
        {
            get { return outTxIfMhz; }
            set
            {
                // ClearMeasVal assigns "---" through this setter. If the field already holds
                // "---", the comparison suppresses the event, so a second clear in a row notifies
                // nothing.
                if (outTxIfMhz != value)
                {
                    outTxIfMhz = value;
                    NotifyPropertyChanged("OutTxIfMhz");
                }
            }
        }

        /// <summary>
        /// PropertyType 21 marks both center fields, OutTxCenterMhz and OutRxCenterMhz, just as 20
        /// marks both IF fields. Names, not codes, tell Tx from Rx.
        /// </summary>
        [Order(76)]
        [Constants.RadioConfigure.PropertyType(21UL)]
        public string OutTxCenterMhz
        {
            get { return outTxCenterMhz; }
            set
            {
                if (outTxCenterMhz != value)
                {
                    outTxCenterMhz = value;
                    NotifyPropertyChanged("OutTxCenterMhz");
                }
            }
        }
        /// <summary>
        /// The literal passed to NotifyPropertyChanged must change with the property name, because
        /// bindings match on it.
        /// </summary>
        [Order(77)]
        [Constants.RadioConfigure.PropertyType(20UL)]
        public string OutRxIfMhz
        {
            get { return outRxIfMhz; }
            set
            {
                if (outRxIfMhz != value)
                {
                    outRxIfMhz = value;
                    NotifyPropertyChanged("OutRxIfMhz");
                }
            }
        }

        /// <summary>
        /// Same guarded setter as the other three Out fields.
        /// </summary>
        [Order(78)]
        [Constants.RadioConfigure.PropertyType(21UL)]
        public string OutRxCenterMhz
        {
            get { return outRxCenterMhz; }
            set
            {
                if (outRxCenterMhz != value)
                {
                    outRxCenterMhz = value;
                    NotifyPropertyChanged("OutRxCenterMhz");
                }
            }
        }

        #endregion
        /// <summary>
        /// Backing fields of the four Out properties. They start null, so a view reads null until a
        /// value or ClearMeasVal sets them.
        /// </summary>
        private string outTxIfMhz;
        private string outTxCenterMhz;
        private string outRxIfMhz;
        private string outRxCenterMhz;
        /// <summary>
        /// Resets only the four Out fields to the placeholder "---", leaving input fields and combo
        /// models as they are. It assigns through the properties, so each field that changes raises
        /// one PropertyChanged, up to four per call.
        /// </summary>
        public void ClearMeasVal()
        {
            // The order of assignment fixes the order of events: Rx IF, Rx center, Tx IF, Tx
            // center.
            OutRxIfMhz = "---";
            OutRxCenterMhz = "---";
            OutTxIfMhz = "---";
            OutTxCenterMhz = "---";            
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised by six properties: Rx0OffsetPrb, Tx0OffsetPrb and the four Out fields. Every
        /// other property changes without notice.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region PrivateMethods

        void NotifyPropertyChanged(string propertyName)
        {
            // ?. reads the delegate once. With no subscribers nothing is called, and a handler
            // removed concurrently cannot cause a null dereference.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #endregion
    }
}
