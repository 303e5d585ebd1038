/*
 * Stream IDs count down from 249 for patches, with PcieConfig at 250.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum StreamPatchType
    {
        Patch1 = 249,
        Patch2 = 248,
        Patch3 = 247,
        PcieConfig = 250
    }
}
