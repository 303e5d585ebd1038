using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = White list is not used to determine which advertiser to connect. Peer_Address_Type and Peer_Address shall be used
    /// 
    /// 0x01 = White list is used to determine which advertiser to connect. Peer_Address_Type and Peer_Address shall be ignored
    /// 
    /// 0x02 – 0xFF = RESERVED FOR FUTURE USE
    /// </summary>
    public enum InitiatingFilterPolicyEnum
    {
        /// <summary>
        /// 0x00 = White list is not used to determine which advertiser to connect. Peer_Address_Type and Peer_Address shall be used
        /// </summary>
        White_list_is_not_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_used = 0,
        /// <summary>
        /// 0x01 = White list is used to determine which advertiser to connect. Peer_Address_Type and Peer_Address shall be ignored
        /// </summary>
        White_list_is_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_ignored = 1,
        /// <summary>
        /// One member stands for the whole range 0x02 to 0xFF. Only 0 and 1 choose how the
        /// advertiser to connect to is picked.
        /// </summary>
        RESERVED_FOR_FUTURE_USE = 2,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidInitiatingFilterPolicyValue = 3,
    };
}
