using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// The worker class which is exposed to the QRCT to support Bluetooth UI module.
    /// </summary>
    public class Bluetooth : IModule
    {
        #region IModule members

        /// <summary>
        /// The module identifier.
        /// </summary>
        public string ModuleID
        {
            get
            {
                // The module ID is the category name "Bluetooth".
                return Constants.CATEGORY_NAME;
            }
        }

        /// <summary>
        /// The targets supported by the module.
        /// </summary>
        List<ApplicationConstants.QRCTTargetType> IModule.SupportedTargets
        {
            get
            {
                // A new list is built on each read, so callers cannot change the stored set.
                return new List<ApplicationConstants.QRCTTargetType>
{
                    ApplicationConstants.QRCTTargetType.AnyTarget,
                    ApplicationConstants.QRCTTargetType.XBLLoader,
                    ApplicationConstants.QRCTTargetType.MissionModeImage,                    
                    ApplicationConstants.QRCTTargetType.MissionModeDevice,
                };
            }
        }

        /// <summary>
        /// Retrieves the list of all the QRCT controls in the module
        /// </summary>
        /// <returns>List of IQRCTControlEx</returns>
        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            // Each panel is registered under its display name and the Bluetooth technology name.
            // The order added is the order returned.
            var qrctControlsList = new List<IQRCTControlEx<UserControl>>();
            qrctControlsList.Add(new QRCTControl<BluetoothCSR>("Bluetooth CSR8811", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothEPTM>("Bluetooth Non-Signaling (EPTM)", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothHCICommands>("Bluetooth Signaling Debug", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothLE>("Bluetooth Low Energy", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothListMode>("Bluetooth ListMode", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothNVMandPatch>("Bluetooth Debug", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));
            qrctControlsList.Add(new QRCTControl<BluetoothQHS>("Bluetooth QHS", Constants.TECHNOLOGY_BLUETOOTH, ApplicationConstants.ControlType.Command));

            return qrctControlsList;
        }

        /// <summary>
        /// Checks whether module is licensed.
        /// </summary>
        /// <param name="errorMsg">Error message to be passed to the caller.</param>
        /// <returns>True if module is licensed.</returns>
        public bool IsLicenced(ref string errorMsg)
        {
            // Licensing is checked against the product GUID and the Bluetooth technology name.
            // When the check fails, errorMsg is filled in through the ref parameter.
            return AppUtilities.IsLicenced(ApplicationConstants.ProductGUID,
                                           Constants.TECHNOLOGY_BLUETOOTH,
                                           ref errorMsg);
        }

        #endregion
    }
}
