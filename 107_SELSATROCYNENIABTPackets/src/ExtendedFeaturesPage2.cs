/*
 * Holds and converts the ten flags of a 64-bit feature mask whose used bits are 0 to 6, 8, 9 and
 * 11. ExtendedFeaturesPage2EnumCollection is a plain bag of SupportBitEnum properties. The static
 * ExtendedFeaturesPage2Info decodes a mask into it, encodes it back, and formats it either as a
 * status list or as a per-bit description. Decode, encode and description must all use the same
 * positions; both conversions skip bits 7 and 10, which appear only as Reserved in the
 * description.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Mutable holder with one flag per used bit and no validation; any SupportBitEnum value is
    /// stored as given and read back unchanged.
    /// </summary>
    public class ExtendedFeaturesPage2EnumCollection
    {
        #region Public Properties
        /// <summary>
        /// Each backing field starts at default(SupportBitEnum), the enum's zero value, until a
        /// decoder or caller sets it.
        /// </summary>
        private SupportBitEnum _ConnectionlessSlaveBroadcastMasterOperation;
        private SupportBitEnum _ConnectionlessSlaveBroadcastSlaveOperation;
        private SupportBitEnum _SynchronizationTrain;
        private SupportBitEnum _SynchronizationScan;
        private SupportBitEnum _InquiryResponseNotificationEvent;
        private SupportBitEnum _GeneralizedInterlacedScan;
        private SupportBitEnum _CoarseClockAdjustment;
        private SupportBitEnum _SecureConnectionsControllerSupport;
        private SupportBitEnum _Ping;
        private SupportBitEnum _TrainNudging;

        public SupportBitEnum ConnectionlessSlaveBroadcastMasterOperation
        {
            get { return _ConnectionlessSlaveBroadcastMasterOperation; }
            set { _ConnectionlessSlaveBroadcastMasterOperation = value; }
        }

        public SupportBitEnum ConnectionlessSlaveBroadcastSlaveOperation
        {
            get { return _ConnectionlessSlaveBroadcastSlaveOperation; }
            set { _ConnectionlessSlaveBroadcastSlaveOperation = value; }
        }

        public SupportBitEnum SynchronizationTrain
        {
            get { return _SynchronizationTrain; }
            set { _SynchronizationTrain = value; }
        }

        public SupportBitEnum SynchronizationScan
        {
            get { return _SynchronizationScan; }
            set { _SynchronizationScan = value; }
        }

        public SupportBitEnum InquiryResponseNotificationEvent
        {
            get { return _InquiryResponseNotificationEvent; }
            set { _InquiryResponseNotificationEvent = value; }
        }

        public SupportBitEnum GeneralizedInterlacedScan
        {
            get { return _GeneralizedInterlacedScan; }
            set { _GeneralizedInterlacedScan = value; }
        }

        public SupportBitEnum CoarseClockAdjustment
        {
            get { return _CoarseClockAdjustment; }
            set { _CoarseClockAdjustment = value; }
        }

        public SupportBitEnum SecureConnectionsControllerSupport
        {
            get { return _SecureConnectionsControllerSupport; }
            set { _SecureConnectionsControllerSupport = value; }
        }

        public SupportBitEnum Ping
        {
            get { return _Ping; }
            set { _Ping = value; }
        }

        public SupportBitEnum TrainNudging
        {
            get { return _TrainNudging; }
            set { _TrainNudging = value; }
        }
        #endregion
    }

    /// <summary>
    /// Stateless helpers whose decode and encode shift amounts mirror each other one to one, so
    /// adding a flag means editing both conversions plus the two text methods.
    /// </summary>
    public static class ExtendedFeaturesPage2Info
    {
        /// <summary>
        /// Each flag is read by shifting its bit to position 0 and masking with 0x01, so
        /// ValueToSupportBit only ever receives 0 or 1. Bits 7, 10 and 12 upward are never read.
        /// For example, 0x0B00 decodes to SecureConnectionsControllerSupport, Ping and TrainNudging
        /// from 1 and the rest from 0, while 0x80 decodes to all flags from 0.
        /// </summary>
        public static ExtendedFeaturesPage2EnumCollection ValueToExtendedFeaturesPage2(ulong value)
        {
            return new ExtendedFeaturesPage2EnumCollection()
            {
                ConnectionlessSlaveBroadcastMasterOperation = SupportBitInfo.ValueToSupportBit((uint)(value & 0x01)),
                ConnectionlessSlaveBroadcastSlaveOperation = SupportBitInfo.ValueToSupportBit((uint)((value >> 1) & 0x01)),
                SynchronizationTrain = SupportBitInfo.ValueToSupportBit((uint)((value >> 2) & 0x01)),
                SynchronizationScan = SupportBitInfo.ValueToSupportBit((uint)((value >> 3) & 0x01)),
                InquiryResponseNotificationEvent = SupportBitInfo.ValueToSupportBit((uint)((value >> 4) & 0x01)),
                GeneralizedInterlacedScan = SupportBitInfo.ValueToSupportBit((uint)((value >> 5) & 0x01)),
                CoarseClockAdjustment = SupportBitInfo.ValueToSupportBit((uint)((value >> 6) & 0x01)),
                SecureConnectionsControllerSupport = SupportBitInfo.ValueToSupportBit((uint)((value >> 8) & 0x01)),
                Ping = SupportBitInfo.ValueToSupportBit((uint)((value >> 9) & 0x01)),
                TrainNudging = SupportBitInfo.ValueToSupportBit((uint)((value >> 11) & 0x01)),
            };
        }

        public static UInt64 ExtendedFeaturesPage2ToValue(ExtendedFeaturesPage2EnumCollection enumCollection)
        {
            // Begins at zero, so reserved bits 7 and 10 always come out clear; a mask that is
            // decoded and re-encoded loses anything set there, e.g. 0x0481 becomes 0x0001.
            UInt64 value = 0;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.ConnectionlessSlaveBroadcastMasterOperation);
            value |= SupportBitInfo.SupportBitToValue(enumCollection.ConnectionlessSlaveBroadcastSlaveOperation) << 1;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SynchronizationTrain) << 2;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SynchronizationScan) << 3;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.InquiryResponseNotificationEvent) << 4;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.GeneralizedInterlacedScan) << 5;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.CoarseClockAdjustment) << 6;
            // The shift jumps from 6 to 8 here and from 9 to 11 below to leave the reserved
            // positions empty; each converted flag must fit in its lowest bit or it would spill
            // into those neighbours.
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SecureConnectionsControllerSupport) << 8;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.Ping) << 9;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.TrainNudging) << 11;
            return value;
        }

        /// <summary>
        /// Builds one "Label: value" line per flag in bit order, separated by a literal CRLF; the
        /// value wording comes from SupportBitInfo.SupportBitToString.
        /// </summary>
        public static string ExtendedFeaturesPage2ToString(ExtendedFeaturesPage2EnumCollection enumCollection)
        {
            string str = "";
            str += "Connectionless Slave Broadcast Master Operation: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionlessSlaveBroadcastMasterOperation) + "\r\n";
            str += "Connectionless Slave Broadcast Slave Operation: " + SupportBitInfo.SupportBitToString(enumCollection.ConnectionlessSlaveBroadcastSlaveOperation) + "\r\n";
            str += "Synchronization Train: " + SupportBitInfo.SupportBitToString(enumCollection.SynchronizationTrain) + "\r\n";
            str += "Synchronization Scan: " + SupportBitInfo.SupportBitToString(enumCollection.SynchronizationScan) + "\r\n";
            str += "Inquiry Response Notification Event: " + SupportBitInfo.SupportBitToString(enumCollection.InquiryResponseNotificationEvent) + "\r\n";
            str += "Generalized interlaced scan: " + SupportBitInfo.SupportBitToString(enumCollection.GeneralizedInterlacedScan) + "\r\n";
            str += "Coarse Clock Adjustment: " + SupportBitInfo.SupportBitToString(enumCollection.CoarseClockAdjustment) + "\r\n";
            str += "Secure Connections Controller Support: " + SupportBitInfo.SupportBitToString(enumCollection.SecureConnectionsControllerSupport) + "\r\n";
            str += "Ping: " + SupportBitInfo.SupportBitToString(enumCollection.Ping) + "\r\n";
            str += "Train nudging: " + SupportBitInfo.SupportBitToString(enumCollection.TrainNudging) + "\r\n";
            // Strips only the trailing CRLF run, so the result has no final line break.
            str = str.TrimEnd('\r', '\n');
            return str;
        }

        /// <summary>
        /// Returns fixed text that does not depend on any mask: a "Bit n" heading for each position
        /// from 0 to 11. Each heading is followed by the shared SupportBitInfo description, except
        /// for the reserved positions.
        /// </summary>
        public static string ExtendedFeaturesPage2ToDescription()
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("Bit 0: Connectionless Slave Broadcast Master Operation");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 1: Connectionless Slave Broadcast Slave Operation");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 2: Synchronization Train");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 3: Synchronization Scan");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 4: Inquiry Response Notification Event");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 5: Generalized interlaced scan");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 6: Coarse Clock Adjustment");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            // Reserved positions get a heading but no value description, because no flag is
            // decoded from them.
            str.AppendLine("Bit 7: Reserved");

            str.AppendLine("Bit 8: Secure Connections Controller Support");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 9: Ping");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 10: Reserved");

            str.AppendLine("Bit 11: Train nudging");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());


            // The result ends with the newline from the last AppendLine, unlike
            // ExtendedFeaturesPage2ToString, whose output is trimmed.
            return str.ToString();
        }
    }
}
