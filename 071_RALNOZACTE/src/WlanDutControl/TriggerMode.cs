/*
 * Trigger sources: immediate, PMI TLV and phy frame at zero to two, edges at fifty and fifty-one.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum TriggerMode
    {
        Immediate               = 0,
        PMI_TLV                 = 1,
        PHY_Rx_Frame            = 2,
        RisingEdge              = 50,
        FallingEdit             = 51
    }
}
