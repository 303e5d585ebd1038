/*
 * Holds the QLL feature set as twenty-four separate SupportBitEnum flags, one per feature, each
 * behind a plain get/set property that stores and returns its value with no checks.
 * QllFeaturesInfo.ValueToQllFeatures fills an instance from a 64-bit mask, and QllFeaturesToValue
 * packs it back. Those methods assign bits 0 to 24 in the order the fields are declared here,
 * leaving bit 21 unassigned. A fresh instance holds the default SupportBitEnum value in every
 * field until each is set.
 */
#region Imports
#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllFeaturesEnumCollection
    {
        /// <summary>
        /// Bits 0 to 4 of the packed mask hold the P2 to P6 transmit flags, in that order.
        /// </summary>
        private SupportBitEnum _QhsP2Tx;
        private SupportBitEnum _QhsP3Tx;
        private SupportBitEnum _QhsP4Tx;
        private SupportBitEnum _QhsP5Tx;
        private SupportBitEnum _QhsP6Tx;
        /// <summary>
        /// Bits 5 to 9 hold the P2 to P6 receive flags.
        /// </summary>
        private SupportBitEnum _QhsP2Rx;
        private SupportBitEnum _QhsP3Rx;
        private SupportBitEnum _QhsP4Rx;
        private SupportBitEnum _QhsP5Rx;
        private SupportBitEnum _QhsP6Rx;
        /// <summary>
        /// Bits 10 to 14 hold the F2 to F6 transmit flags.
        /// </summary>
        private SupportBitEnum _QhsF2Tx;
        private SupportBitEnum _QhsF3Tx;
        private SupportBitEnum _QhsF4Tx;
        private SupportBitEnum _QhsF5Tx;
        private SupportBitEnum _QhsF6Tx;
        /// <summary>
        /// Bits 15 to 19 hold the F2 to F6 receive flags.
        /// </summary>
        private SupportBitEnum _QhsF2Rx;
        private SupportBitEnum _QhsF3Rx;
        private SupportBitEnum _QhsF4Rx;
        private SupportBitEnum _QhsF5Rx;
        private SupportBitEnum _QhsF6Rx;
        /// <summary>
        /// This is bit 20. No field maps to bit 21, so the next field maps to bit 22.
        /// </summary>
        private SupportBitEnum _RealTimeSoftCombining;
        /// <summary>
        /// This field and the two after it map to bits 22, 23 and 24. The bit positions are written
        /// out in QllFeaturesInfo, so reordering these declarations does not change the mapping.
        /// </summary>
        private SupportBitEnum _ExtendedIsoChannels;
        private SupportBitEnum _ExtendedIsoalAwareHost;
        private SupportBitEnum _LeEmptyDataPacketHardAlign;

        #region Public Properties

        /// <summary>
        /// Every property below passes straight through to its backing field, so the getter returns
        /// exactly what was last set, or the default if nothing was.
        /// </summary>
        public SupportBitEnum QhsP2Tx
        {
            get => _QhsP2Tx;
            set => _QhsP2Tx = value;
        }

        public SupportBitEnum QhsP3Tx
        {
            get => _QhsP3Tx;
            set => _QhsP3Tx = value;
        }

        public SupportBitEnum QhsP4Tx
        {
            get => _QhsP4Tx;
            set => _QhsP4Tx = value;
        }

        public SupportBitEnum QhsP5Tx
        {
            get => _QhsP5Tx;
            set => _QhsP5Tx = value;
        }

        public SupportBitEnum QhsP6Tx
        {
            get => _QhsP6Tx;
            set => _QhsP6Tx = value;
        }

        public SupportBitEnum QhsP2Rx
        {
            get => _QhsP2Rx;
            set => _QhsP2Rx = value;
        }

        public SupportBitEnum QhsP3Rx
        {
            get => _QhsP3Rx;
            set => _QhsP3Rx = value;
        }

        public SupportBitEnum QhsP4Rx
        {
            get => _QhsP4Rx;
            set => _QhsP4Rx = value;
        }

        public SupportBitEnum QhsP5Rx
        {
            get => _QhsP5Rx;
            set => _QhsP5Rx = value;
        }

        public SupportBitEnum QhsP6Rx
        {
            get => _QhsP6Rx;
            set => _QhsP6Rx = value;
        }

        public SupportBitEnum QhsF2Tx
        {
            get => _QhsF2Tx;
            set => _QhsF2Tx = value;
        }

        public SupportBitEnum QhsF3Tx
        {
            get => _QhsF3Tx;
            set => _QhsF3Tx = value;
        }

        public SupportBitEnum QhsF4Tx
        {
            get => _QhsF4Tx;
            set => _QhsF4Tx = value;
        }

        public SupportBitEnum QhsF5Tx
        {
            get => _QhsF5Tx;
            set => _QhsF5Tx = value;
        }

        public SupportBitEnum QhsF6Tx
        {
            get => _QhsF6Tx;
            set => _QhsF6Tx = value;
        }

        public SupportBitEnum QhsF2Rx
        {
            get => _QhsF2Rx;
            set => _QhsF2Rx = value;
        }

        public SupportBitEnum QhsF3Rx
        {
            get => _QhsF3Rx;
            set => _QhsF3Rx = value;
        }

        public SupportBitEnum QhsF4Rx
        {
            get => _QhsF4Rx;
            set => _QhsF4Rx = value;
        }

        public SupportBitEnum QhsF5Rx
        {
            get => _QhsF5Rx;
            set => _QhsF5Rx = value;
        }

        public SupportBitEnum QhsF6Rx
        {
            get => _QhsF6Rx;
            set => _QhsF6Rx = value;
        }

        public SupportBitEnum RealTimeSoftCombining
        {
            get => _RealTimeSoftCombining;
            set => _RealTimeSoftCombining = value;
        }

        public SupportBitEnum ExtendedIsoChannels
        {
            get => _ExtendedIsoChannels;
            set => _ExtendedIsoChannels = value;
        }

        public SupportBitEnum ExtendedIsoalAwareHost
        {
            get => _ExtendedIsoalAwareHost;
            set => _ExtendedIsoalAwareHost = value;
        }

        /// <summary>
        /// This is bit 24, the highest position QllFeaturesToValue writes.
        /// </summary>
        public SupportBitEnum LeEmptyDataPacketHardAlign
        {
            get => _LeEmptyDataPacketHardAlign;
            set => _LeEmptyDataPacketHardAlign = value;
        }

        #endregion
    }
}
