/*
 * Callback signature that sets an RF switch for a given chain mask.
 */
using QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public delegate void SetRFSwitchDelegate(Phone.WLAN_CHAIN_MASK chainmask);
}
