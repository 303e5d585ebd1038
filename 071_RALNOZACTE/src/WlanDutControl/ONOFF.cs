/*
 * Two-state switch value with Off as zero and On as one.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum ONOFF
    {
        Off = 0,
        On = 1
    }
}
