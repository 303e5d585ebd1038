/*
 * Chooses average or peak power measurement, average being zero.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum POWER_MEAS_TYPE
    {
        POWER_MEAS_AVG = 0,
        POWER_MEAS_PEAK = 1
    }
}
