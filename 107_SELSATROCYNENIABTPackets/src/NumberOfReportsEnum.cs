using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Reserved for future use.
    /// 
    /// 0x01 = Number of responses in event = 1.
    /// 
    /// 0x02 – 0xFF = RESERVED
    /// </summary>
    public enum NumberOfReportsEnum
    {
        /// <summary>
        /// 0x00 = Reserved for future use.
        /// </summary>
        Reserved_for_future_use = 0,
        /// <summary>
        /// 0x01 = Number of responses in event = 1.
        /// </summary>
        Number_of_responses_in_event = 1,
        /// <summary>
        /// Marks a value that matches no entry. Only 1 is a usable count, and 0 is reserved.
        /// </summary>
        InvalidNumberOfReportsValue = 2,
    };
}
