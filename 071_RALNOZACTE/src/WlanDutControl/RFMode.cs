using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Phy arrangements with implicit values from zero, so reordering members changes their
    /// numbers.
    /// </summary>
    public enum RFMode
    {
        PhyA_only,
        DBS_PhyA5G_PhyB2G,
        SBS,
        PhyB_only,
        DBS_SBS,
        DBS_OR_SBS,
        DBS_PhyA2G_PhyB5G
    }
}
