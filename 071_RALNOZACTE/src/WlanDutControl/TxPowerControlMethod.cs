/*
 * Defines three power-related enums: control modes numbered zero to four, power modes zero to nine
 * ending with Off, and a power source choice.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum TxPowerControlMode
    {
        OpenLoop=0,
        OpenLoopPowerSearch=1,
        SCPC=2,
        CLPC=3,
        OLPC=4,
    }
    public enum TxPowerMode
    {
        ForcedGain = 0,
        OpenLoopSearch = 1,
        TxPowerAuto = 2,
        TxPowerForce_CLPC = 3,
        TxPowerForce_SCPC = 4,
        TxPowerForce_OLPC = 5,
        ForcedDesiredGain = 6,
        ForcedGLUTIndex = 7,
        TxForcedPerChain = 8,
        Off = 9
    }
    /// <summary>
    /// Values are declared out of numeric order, Regulatory three before Fixed two.
    /// </summary>
    public enum WCN3660TxPowerSource
    {
        Regulatory=3,
        Fixed=2
    }
}
