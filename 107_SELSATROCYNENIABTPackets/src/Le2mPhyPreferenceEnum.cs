using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0 = The Host prefers not to use the LE 2M PHY.
    /// 
    /// 1 = The Host prefers to use the LE 2M PHY (possibly among others).
    /// </summary>
    public enum Le2mPhyPreferenceEnum
    {
        /// <summary>
        /// 0 = The Host prefers not to use the LE 2M PHY.
        /// </summary>
        The_Host_prefers_not_to_use_the_LE_2M_PHY = 0,
        /// <summary>
        /// 1 = The Host prefers to use the LE 2M PHY (possibly among others).
        /// </summary>
        The_Host_prefers_to_use_the_LE_2M_PHY_possibly_among_others = 1,
        /// <summary>
        /// Marks a value that matches no entry. Only 0 and 1 are preferences, so any value of 2 or
        /// more is not a choice about the LE 2M PHY.
        /// </summary>
        InvalidLe2mPhyPreferenceValue = 2,
    };
}
