/*
 * PhyID numbers phys from zero with GLOBAL at three; PhyIDMask 0x3 combines bits 0x1 and 0x2.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum PhyID : int
    {
        A = 0,
        B = 1,
        A1 = 2,
        GLOBAL = 3
    }
    public enum PhyIDMask
    {
        Mask_0x1 = 0x1,
        Mask_0x2 = 0x2,
        Mask_0x3 = 0x3,
    }
}
