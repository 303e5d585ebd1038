/*
 * Registers the FM feature with the host as an IModule. It reports the "FM" ID and two supported
 * USB target types, and it supplies one FMMain control under the APP_LOGS control type. It also
 * checks the license against one core feature GUID and one app feature GUID.
 */
namespace RALNOZA.QRCT.Technologies.FM
{
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;
    using RALNOZA.QRCT.ModuleLib.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;

    public class ModuleFM : IModule
    {
        public string ModuleID => "FM";

        List<ApplicationConstants.QRCTTargetType> IModule.SupportedTargets
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not affect
                // later reads.
                return new List<ApplicationConstants.QRCTTargetType>() { ApplicationConstants.QRCTTargetType.QHSUSB_BULK, ApplicationConstants.QRCTTargetType.QHSUSB_DLOAD };
            }
        }
        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            return new List<IQRCTControlEx<UserControl>>() { new QRCTControl<FMMain>("FM", "FM", ApplicationConstants.ControlType.APP_LOGS) };
        }

        public bool IsLicenced(ref string errorMsg)
        {
            bool retVal = false;
            Tuple<List<Guid>, int> subCoreFeatures = new Tuple<List<Guid>, int>(new List<Guid>() { new Guid("303c5c7c-9c8d-11ea-b002-06074a401742") }, 1);
            Tuple<List<Guid>, int> subAppFeatures = new Tuple<List<Guid>, int>(new List<Guid>() { new Guid("304a70a9-9c8d-11ea-b002-06074a401742") }, 1);

            // errorMsg is passed by reference so AppUtilities can set the message. The method
            // returns true only when that check succeeds.
            if (AppUtilities.IsLicenced(subCoreFeatures, subAppFeatures, ref errorMsg))
            {
                retVal = true;
            }
            return retVal;
        }
    }
}
