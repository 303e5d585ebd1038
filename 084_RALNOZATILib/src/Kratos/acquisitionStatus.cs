/*
 * Acquisition status with explicit codes, IDLE 0 through TERMINATING 4.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum AcquisitionStatus
    {
        IDLE = 0,
        INITIALIZING = 1,
        WAITINGFORTRIGGER = 2,
        RUNNING = 3,
        TERMINATING = 4
    }
}
