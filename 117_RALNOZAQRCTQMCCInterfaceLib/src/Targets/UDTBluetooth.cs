/*
 * Exposes a Bluetooth test target to MEF hosts. Its connect method only uses a user defined
 * transport DLL: it calls the inherited UDT connect with the current DLL path, stores the command
 * and response as the last API log, and throws unless the result is 1. The DLL path lives in a
 * static field shared by all instances. The three resource-ID methods hand off to inherited
 * helpers under the same technology name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    /// <summary>
    /// Concrete UDTBluetooth target for QRCT
    /// </summary>
    [Export(typeof(IQRCTTarget))]
    public class UDTBluetooth : UDTCommon, IUDTBluetooth
    {
        #region Private Properties

        /// <summary>
        /// Key used by all three resource-ID registry methods, so entries saved here are the ones
        /// listed and deleted.
        /// </summary>
        private const string BT_TECH_NAME = "Bluetooth";
        static string ELBERIA_BIN_LOCATION = @"";
        /// <summary>
        /// Static and shared by every instance; the UdtDll setter changes it for all of them.
        /// </summary>
        static string BT_UDT_DLL = ELBERIA_BIN_LOCATION + @"QMSL_BT_Transport.dll";

        #endregion

        #region IQMCCTarget implementation

        /// <summary>
        /// Hosts choose the target by this value.
        /// </summary>
        public ApplicationConstants.QRCTTargetType TargetType
        {
            get
            {
                return (ApplicationConstants.QRCTTargetType.BLUETOOTH);
            }
        }

        public String UdtDll
        {
            get
            {
                return (BT_UDT_DLL);
            }
            set
            {
                BT_UDT_DLL = value;
            }
        }
      
        /// <summary>
        /// Using user defined transport for BT
        /// </summary>
        public void ConnectToDUT(String resourceID)
        {
            byte retVal = 0;
            String cmd, response;
            // Bluetooth always uses the user defined transport. There is no COM or NORTENIX branch.
            retVal = ConnectDUTUsingUDT(UdtDll, resourceID, out cmd, out response);
            SetLastApiLog(cmd, response);

            if (retVal != 1)
            {
                throw new Exception("ConnectServerWithUserDefinedTransport() failed");
            }
        }

        #endregion

        #region IQCETarget implementation

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void GetPhoneHwSwVersion(ref string swBuild)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IUDTBluetooth Implementation

        /// <summary>
        /// The local second list is passed to the helper and dropped afterwards; only
        /// resourceIdListOut reaches the caller.
        /// </summary>
        public void GetResourceIdListFromRegistry(ref List<String> resourceIdListOut)
        {
            List<string> resourceIdList = new List<string>();
            GetUDTSettingsFromRegistryForTech(BT_TECH_NAME, ref resourceIdListOut, ref resourceIdList);
        }

        public void SaveResourceIdToRegistry(String resourceId)
        {
            // Stores the resource ID together with the DLL path held at this moment, so setting
            // UdtDll first changes what is saved.
            AddUDTSettingToRegistryForTech(BT_TECH_NAME, resourceId, BT_UDT_DLL);
        }

        public void DeleteResourceIdIndexFromRegistry(int index)
        {
            DeleteUDTSettingFromRegistryForTech(BT_TECH_NAME, index);
        }
        #endregion
    }
}
