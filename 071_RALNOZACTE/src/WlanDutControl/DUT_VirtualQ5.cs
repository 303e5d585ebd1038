/*
 * Sets up an IPQ807x-based WLAN device controller by giving the phone instance this WLAN id and
 * selecting the virtual Q5 calibration scheme.
 */
using System.Numerics;


using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public class DUT_VirtualQ5 : DUT_IPQ807x, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        public DUT_VirtualQ5(int wlanId) : base(wlanId) 
        {
            _wlanId = wlanId;
            QC.QMSLPhone.Phone p = QC.QMSLPhone.Phone.PhoneInstance;
            p.WlanId = wlanId;
            // This runs after the base constructor, so this scheme is the one in place when
            // construction finishes.
            mCalScheme = QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.VIRTUAL_Q5_CAL_SCHEME;


        }
    }
}
