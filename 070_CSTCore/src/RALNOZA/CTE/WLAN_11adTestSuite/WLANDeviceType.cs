/*
 * Access point and station roles; AP is 0, so it is the default.
 */
using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public enum WLANDeviceType
    {
        AP,
        STA
    }
}
