/*
 * Three numbered modes whose names match their values zero through two.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum PHY165Mode
    {
        Mode_0 = 0,
        Mode_1 = 1,
        Mode_2 = 2,
    }
}
