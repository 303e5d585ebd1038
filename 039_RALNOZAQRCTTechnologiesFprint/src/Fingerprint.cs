/*
 * Describes the fingerprint module to the host through IModule: its ID, the target types it runs
 * on, the two test controls it contributes and its licence check. None of these members holds
 * state, so each read builds its values afresh.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Utilities;
using static RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants;


using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Collections.Generic;
using RALNOZA.QRCT.Technologies.Fprint.Commands;

namespace RALNOZA.QRCT.Technologies.Fprint
{
    public class Fingerprint : IModule
    {

        /// <summary>
        /// The Module ID of this Module
        /// </summary>
        public string ModuleID
        {
            get { return "Fingerprint"; }
        }

        /// <summary>
        /// This module is supported for MSM targets
        /// </summary>
        public List<QRCTTargetType> SupportedTargets
        {
            // A new list is built on each read, so a caller that changes it does not change what
            // the next caller gets.
            get { return new List<QRCTTargetType> { QRCTTargetType.TargetType_MSM }; }
        }

        /// <summary>
        /// This function returns the IQRCTControl items with the UserControls of this module
        /// </summary>
        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            // Both controls are placed in the same "Fingerprint" group and marked as TEST
            // controls.
            return new List<IQRCTControlEx<UserControl>> 
            {
                new QRCTControl<FingerprintStatusUserControl>("Fingerprint Status","Fingerprint", ControlType.TEST),
                new QRCTControl<FingerprintTestUserControl>("Fingerprint Test","Fingerprint", ControlType.TEST)
            };
        }


        public bool IsLicenced(ref string errorMsg)
        {
            // The licence check is handed to AppUtilities with two fixed identifiers, and errorMsg
            // is passed by ref for that call to write to.
            return AppUtilities.IsLicenced("750c7c01-9c8c-11ea-b002-06074a401742", "751a3714-9c8c-11ea-b002-06074a401742", ref errorMsg);
        }
    }
}
