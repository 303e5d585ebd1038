/*
 * Calibration kinds with explicit codes, 0 to 3.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum CalType
    {
        EXTERNAL = 0,
        SELFCAL = 1,
        DMMMUXCAL = 2,
        SMU_OFFSET = 3
    }
}
