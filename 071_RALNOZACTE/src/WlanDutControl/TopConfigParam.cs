/*
 * Top config fields picked by enum, numbered implicitly from zero in declaration order.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum TopConfigParam
    {
        TopConfigXtalSettle,
        TopConfigCDACIN0,
        TopConfigCDACOUT0,
        TopConfigXtalSel,
        TopConfigSdioVID,
        TopConfigSdioDID
    }
}
