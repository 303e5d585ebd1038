using System;
using System.Linq;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The SuspendHoldModeActivityEnumCollection class contains collection of Bluetooth SuspendHoldModeActivity.
    /// </summary>
    public class SuspendHoldModeActivityEnumCollection
    {
        /// <summary>
        /// The three flags occupy bits 0 to 2 of the hold mode activity value.
        /// </summary>
        private EnableBitEnum _SuspendPageScan;
        private EnableBitEnum _SuspendInquiryScan;
        private EnableBitEnum _SuspendPeriodicInquiries;

        public EnableBitEnum SuspendPageScan
        {
            get { return _SuspendPageScan; }
            set { _SuspendPageScan = value; }
        }

        public EnableBitEnum SuspendInquiryScan
        {
            get { return _SuspendInquiryScan; }
            set { _SuspendInquiryScan = value; }
        }

        public EnableBitEnum SuspendPeriodicInquiries
        {
            get { return _SuspendPeriodicInquiries; }
            set { _SuspendPeriodicInquiries = value; }
        }
    }

    /// <summary>
    /// The SuspendHoldModeActivityInfo class contains methods to handle SuspendHoldModeActivity by using SuspendHoldModeActivityEnumCollection class.
    /// </summary>
    public static class SuspendHoldModeActivityInfo
    {
        /// <summary>
        /// This method converts the given value to a SuspendHoldModeActivityEnumCollection.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The converted SuspendHoldModeActivityEnumCollection</returns>
        public static SuspendHoldModeActivityEnumCollection ValueToSuspendHoldModeActivity(uint value)
        {
            // A value of 0x0006 suspends inquiry scan and periodic inquiries but leaves page scan
            // active. Bits 3 and above are not read.
            return new SuspendHoldModeActivityEnumCollection()
            {
                SuspendPageScan = EnableBitInfo.ValueToEnableBit(value & 0x00000001),
                SuspendInquiryScan = EnableBitInfo.ValueToEnableBit((value & 0x00000002) >> 1),
                SuspendPeriodicInquiries = EnableBitInfo.ValueToEnableBit((value & 0x00000004) >> 2)
            };
        }

        /// <summary>
        /// This method converts the given SuspendHoldModeActivityEnumCollection to its value.
        /// </summary>
        /// <param name="enumCollection">The value to convert</param>
        /// <returns>The converted value</returns>
        public static uint SuspendHoldModeActivityToValue(SuspendHoldModeActivityEnumCollection enumCollection)
        {
            // Only bits 0 to 2 can be set here. Reserved bits read in by
            // ValueToSuspendHoldModeActivity are not restored.
            uint value = 0;
            // Each shift must equal the shift used when decoding the same flag.
            value |= EnableBitInfo.EnableBitToValue(enumCollection.SuspendPageScan);
            value |= EnableBitInfo.EnableBitToValue(enumCollection.SuspendInquiryScan) << 1;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.SuspendPeriodicInquiries) << 2;
            return value;
        }

        /// <summary>
        /// This method returns a string containing the value of each variable of enumCollection
        /// </summary>
        /// <param name="enumCollection">collection of enums to extract values from</param>
        /// <returns>formatted string containing variable values</returns>
        public static string SuspendHoldModeActivityToString(SuspendHoldModeActivityEnumCollection enumCollection)
        {
            // The lines follow the bit order used in SuspendHoldModeActivityToDescription.
            String returnString = "";
            returnString = returnString + "Suspend Page Scan: " + EnableBitInfo.EnableBitToString(enumCollection.SuspendPageScan) + "\r\n";
            returnString = returnString + "Suspend Inquiry Scan: " + EnableBitInfo.EnableBitToString(enumCollection.SuspendInquiryScan) + "\r\n";
            returnString = returnString + "Suspend Periodic Inquiries: " + EnableBitInfo.EnableBitToString(enumCollection.SuspendPeriodicInquiries) + "\r\n";
            return returnString.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// This method returns the description of each variable in enum SuspendHoldModeActivity
        /// </summary>
        /// <returns>description of enum SuspendHoldModeActivity</returns>
        public static string SuspendHoldModeActivityToDescription()
        {
            // This describes a 16-bit field, while the conversion methods accept any uint.
            StringBuilder tempStringBuilder = new StringBuilder();
            tempStringBuilder.AppendLine("Bit 0: Suspend Page Scan");
            tempStringBuilder.AppendLine("Bit 1: Suspend Inquiry Scan");
            tempStringBuilder.AppendLine("Bit 2: Suspend Periodic Inquiries");
            tempStringBuilder.AppendLine("Bits 15-3: Reserved for future use");
            return tempStringBuilder.ToString();
        }
    }
}
