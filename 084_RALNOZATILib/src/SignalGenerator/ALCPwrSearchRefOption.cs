/*
 * ALC power search reference, spelled in SCPI mixed case.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum ALCPwrSearchRefOption
    {
        FIXed,
        MODulated
    }
}
