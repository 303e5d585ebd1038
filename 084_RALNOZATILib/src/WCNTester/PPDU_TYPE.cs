namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Minimal support for PPDU_Type_11ac for now.
    /// </summary>
    public enum PPDU_TYPE
    {
        /// <summary>
        /// Explicit values keep the numbering stable if new types are added.
        /// </summary>
        SingleUser = 0,
        MultipleUsers = 1,
        ExtRangeSingleUser = 2,
        Trigger = 3,
        GEN6_PHY_TYPE_HE_ER_SU = ExtRangeSingleUser,
        GEN6_PHY_TYPE_HE_SU = SingleUser,
        VHT = 6
    }
}
