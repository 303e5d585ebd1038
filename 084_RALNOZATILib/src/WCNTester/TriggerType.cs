/*
 * Trigger modes are numbered 0 to 3, with VsaNoLoopback implicitly taking 2.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum TriggerType
    {
        FreeRun = 0,
        Edge = 1,
        VsaNoLoopback,
        FromSpectrumMask = 3
    }
}
