/*
 * Enumerates measurement kinds: none, power or frequency, numbered zero to two.
 */
using System.Diagnostics.Contracts;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum MEASURETYPE
    {
        None = 0,
        MeasurePower=1,
        MeasureFreq=2,
    }
}
