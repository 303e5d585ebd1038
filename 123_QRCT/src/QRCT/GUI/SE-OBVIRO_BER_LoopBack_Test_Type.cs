/*
 * Two enums list the loopback test types and PN sequence kinds, each ending with MAX.
 */
namespace QRCT.GUI
{
    public enum SE_BER_LOOPBACK_TYPE_Enum
    {
        WCDMA_RMC122K,
        WCDMA_RMC64K,
        GSM_C,
        EGPRS_SRB_5_6,
        EGPRS_SRB_7_9,
        GSM_A,
        GSM_B,
        WCDMA_RMC384K,//add for wcdma    
        TDSCDMA_RMC12p2K,
        TDSCDMA_RMC64K,
        TDSCDMA_RMC144K,
        TDSCDMA_RMC384K, //add for td-scdma
        EGPRS_SRB_4,
        /// <summary>
        /// MAX is 13, the count of entries above it.
        /// </summary>
        MAX
    }

    /// <summary>
    /// Numbering starts at 1, so PN11 is 2, PN15 is 3 and MAX is 4.
    /// </summary>
    public enum SE_BER_PN_SEQ_TYPE_Enum { PN9 = 1, PN11, PN15, MAX };
}
