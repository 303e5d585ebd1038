/*
 * Registers the ZigBee 15.4 module with the host: a fixed module ID, the QSPR and QRD target types
 * it runs on, a single static control hosting ZigBee15p4Main, and a licence check the host can
 * consult.
 */
namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    using System.Windows.Controls;
    using System.Collections.Generic;

    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.Technologies;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Utilities;

    public class ZigBee15p4 : IModule
    {
        #region IModule Methods

        public string ModuleID
        {
            get { return "ZigBee15p4"; }
        }

        /// <summary>
        /// Implemented explicitly, so the list is reachable only through an IModule reference, and
        /// a new list is built on each read.
        /// </summary>
        List<ApplicationConstants.QRCTTargetType> IModule.SupportedTargets
        {
            get { return new List<ApplicationConstants.QRCTTargetType>() { ApplicationConstants.QRCTTargetType.QSPR, ApplicationConstants.QRCTTargetType.QRD }; }
        }

        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            return new List<IQRCTControlEx<UserControl>>() 
            {                
              new QRCTControl<RALNOZA.QRCT.Technologies.ZigBee15p4.ZigBee15p4Main>   ("ZigBee 15.4", "ZigBee15p4",ApplicationConstants.ControlType.Static)
            };
        }

        public bool IsLicenced(ref string errorMsg)
        {
            return AppUtilities.IsLicenced(LicenceKeys.QRCT_ZigBee15p4_SB_1220_Module, LicenceKeys.QRCT_ZigBee15p4_Module, ref errorMsg);
        }

        #endregion
    }
}
