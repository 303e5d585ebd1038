/*
 * Names LDPC extra symbol settings 0 and 1, with AUTO held at 0xff.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum LDPCExtraSymbol
    {
        Symbol0 = 0,
        Symbol1 = 1,
        AUTO = 0xff
    }
}
