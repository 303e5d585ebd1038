using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Passkey entry started
    /// 
    /// 0x01 = Passkey digit entered
    /// 
    /// 0x02 = Passkey digit erased
    /// 
    /// 0x03 = Passkey cleared
    /// 
    /// 0x04 = Passkey entry completed
    /// 
    /// 0x05-0xFF = Reserved for future use
    /// </summary>
    public enum KeypressNotificationTypeEnum
    {
        /// <summary>
        /// 0x00 = Passkey entry started
        /// </summary>
        Passkey_entry_started = 0x00,
        /// <summary>
        /// Values follow the order of passkey entry and equal the listed codes.
        /// </summary>
        Passkey_digit_entered = 0x01,
        Passkey_digit_erased = 0x02,
        Passkey_cleared = 0x03,
        Passkey_entry_completed = 0x04,
        /// <summary>
        /// One member stands for the whole range 0x05 to 0xFF.
        /// </summary>
        Reserved_for_future_use = 0x05,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidKeypressNotificationTypeValue = 0x06,
    };
}
