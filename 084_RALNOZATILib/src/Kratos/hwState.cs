/*
 * Hardware state: READY is 0, and BUSY follows as 1.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum HwState
    {
        READY = 0,
        BUSY
    }
}
