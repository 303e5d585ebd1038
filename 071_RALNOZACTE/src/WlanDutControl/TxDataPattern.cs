/*
 * Transmit payload patterns from all zeros through PN sequences to a user-defined pattern,
 * numbered zero to six.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum TxDataPattern
    {
        ZEROES_PATTERN = 0,
        ONES_PATTERN = 1,
        REPEATING_10 = 2,
        PN7_PATTERN = 3,
        PN9_PATTERN = 4,
        PN15_PATTERN = 5,
        USER_DEFINED_PATTERN = 6,
    }
}
