using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// WiGig export this exposes the module to MEF
    /// </summary>
    [Export(typeof(IModule))]
    public class WiGig : IModule
    {
        #region Interface implementation

        /// <summary>
        /// How we know this module, should be the class name to make it identifiable accross modules
        /// </summary>
        public string ModuleID
        {
            get
            {
                // This value is a fixed literal matching the class name, which keeps module IDs
                // identifiable across modules.
                return "WiGig";
            }
        }

        /// <summary>
        /// Which technologies are supported by this module
        /// This will be used to determine which module will be loaded according to the selected target
        /// </summary>
        List<ApplicationConstants.QRCTTargetType> IModule.SupportedTargets
        {
            get
            {
                // A new list holding only the WiGig target is built on every read, so changing the
                // returned list never alters what later callers see.
                return new List<ApplicationConstants.QRCTTargetType>()
                {
                    ApplicationConstants.QRCTTargetType.WIGIG_UDT
                };
            }
        }

        /// <summary>
        /// Creates and initializes the technology specific main page
        /// </summary>
        /// <returns>The list holding the main page of the module</returns>
        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            List<IQRCTControlEx<UserControl>> retList = new List<IQRCTControlEx<UserControl>>();
            // Only one control is registered, the main page. The control type is left at the
            // enum's default value rather than chosen explicitly.
            retList.Add(new QRCTControl<MainPage>("WiGig Main Page", "WiGig", default(ApplicationConstants.ControlType)));
            return retList;
        }

        /// <summary>
        /// Checks if the module is licenced
        /// </summary>
        /// <returns>true if licenced, false if not</returns>
        public bool IsLicenced(ref string errorMsg)
        {
            // The two identifiers are passed unchanged to AppUtilities.IsLicenced, together with
            // errorMsg by reference, and its result is returned as is.
            return AppUtilities.IsLicenced("e0327cef-a5f1-11ea-b002-06074a401742", "e0448f5e-a5f1-11ea-b002-06074a401742", ref errorMsg);
        }

        #endregion
    }
}
