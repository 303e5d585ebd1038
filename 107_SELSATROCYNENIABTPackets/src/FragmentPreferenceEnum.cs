using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = The Controller may fragment all Host advertising data
    /// 
    /// 0x01 = The Controller should not fragment, nor minimize fragmentation of, Host advertising data
    /// 
    /// 0x02 – 0xFF = Reserved for future use
    /// </summary>
    public enum FragmentPreferenceEnum
    {
        /// <summary>
        /// 0x00 = The Controller may fragment all Host advertising data
        /// </summary>
        The_Controller_may_fragment_all_Host_advertising_data = 0,
        /// <summary>
        /// 0x01 = The Controller should not fragment, nor minimize fragmentation of, Host advertising data
        /// </summary>
        The_Controller_should_not_fragment_nor_minimize_fragmentation_of_Host_advertising_data = 1,
        /// <summary>
        /// One member stands for the whole range 0x02 to 0xFF.
        /// </summary>
        Reserved_for_future_use = 2,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member, not 0xFF.
        /// </summary>
        InvalidFragmentPreferenceValue = 3,
    };
}
