/*
 * SYNTH mode choices: Regular at zero and DTIM at one.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum SYNTH_MODE
    {
        Regular = 0,
        DTIM = 1,
    }
}
