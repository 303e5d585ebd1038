using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Standard Inquiry Result event format (default).
    /// 
    /// 0x01 = Inquiry Result format with RSSI.
    /// 
    /// 0x02 = Inquiry Result with RSSI format or Extended Inquiry Result format.
    /// 
    /// 0x03 – 0xFF = RESERVED
    /// </summary>
    public enum InquiryModeEnum
    {
        /// <summary>
        /// 0x00 = Standard Inquiry Result event format (default).
        /// </summary>
        Standard_Inquiry_Result_event_format = 0,
        /// <summary>
        /// 0x01 = Inquiry Result format with RSSI.
        /// </summary>
        Inquiry_Result_format_with_RSSI = 1,
        /// <summary>
        /// A controller in this mode may report in either format, so code that reads the results
        /// must handle both.
        /// </summary>
        Inquiry_Result_with_RSSI_format_or_Extended_Inquiry_Result_format = 2,
        /// <summary>
        /// Stands for the whole range 0x03 to 0xFF.
        /// </summary>
        RESERVED = 3,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidInquiryModeValue = 4,
    };
}
