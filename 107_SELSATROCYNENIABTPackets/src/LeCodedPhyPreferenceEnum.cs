using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0 = The Host prefers not to use the LE Coded PHY.
    /// 
    /// 1 = The Host prefers to use the LE Coded PHY (possibly among others).
    /// </summary>
    public enum LeCodedPhyPreferenceEnum
    {
        /// <summary>
        /// 0 = The Host prefers not to use the LE Coded PHY.
        /// </summary>
        The_Host_prefers_not_to_use_the_LE_Coded_PHY = 0,
        /// <summary>
        /// 1 = The Host prefers to use the LE Coded PHY (possibly among others).
        /// </summary>
        The_Host_prefers_to_use_the_LE_Coded_PHY_possibly_among_others = 1,
        /// <summary>
        /// Marks a value that matches no entry. Only 0 and 1 are preferences, so any value of 2 or
        /// more is not a choice about the LE Coded PHY.
        /// </summary>
        InvalidLeCodedPhyPreferenceValue = 2,
    };
}
