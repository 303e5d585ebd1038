/*
 * PCIe config set, and, or operations start at one; PcieConfigParam values SSID and SVID count
 * from zero.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum PcieConfigOperation
    {
        PCIeConfigSet = 1,
        PCIeConfigAnd = 2,
        PCIeConfigOr = 3
    }
    public enum PcieConfigParam
    {
        PCIeConfigSSID,
        PCIeConfigSVID
    }
}
