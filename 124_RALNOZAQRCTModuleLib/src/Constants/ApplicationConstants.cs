using System;
using System.Collections.Generic;
using System.IO;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    /// <summary>
    /// Names and kinds shared by the application, its modules and its targets.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Message type of a line added to the QRCT message log.
        /// </summary>
        public const string MESSAGE_TYPE_ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";

        /// <summary>
        /// Category under which the custom XML pages are listed.
        /// </summary>
        public const string CUSTOM_XML_CATEGORY_NAME = "Custom XML";

        public const string ProductGUID = "6F1C2D8A-3B4E-4F5A-9C7D-0E1F2A3B4C5D";

        /// <summary>
        /// Folder of the application's own files (crash reports); the configuration file sits beside it.
        /// </summary>
        public static readonly string QRCT_BASE_DIRECTORY = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ELBERIA", "QRCT");

        /// <summary>
        /// Display name of each language offered, and its culture name.
        /// </summary>
        public static readonly Dictionary<string, string> Languages = new Dictionary<string, string>
        {
            { "English", "en-US" }
        };

        /// <summary>
        /// The targets the target controller loads, each under every name its callers give it: the
        /// toolbar's case, the target's own TargetType and the modules' target lists, named after the
        /// target each module calls. MSM_MDM and APQ are QMSL's target type numbers, which the toolbar
        /// hands to QLIB_SetTargetType. Within a line the toolbar's name stands where the runtime's name
        /// lookup (a binary search of the values) finds it, so the target list shows that name.
        /// </summary>
        public enum QRCTTargetType
        {
            MSM_MDM, Mobile = MSM_MDM, ELBERIA = MSM_MDM, Target_Bear = MSM_MDM, TargetType_MSM = MSM_MDM, Target_Dog = MSM_MDM, LE_TARGET = MSM_MDM, ANDROID = MSM_MDM, WINDOWSMOBILE = MSM_MDM,
            TargetType_APQ, APQ = TargetType_APQ,
            QDL, QCC_PHONE = QDL, AnyTarget = QDL, TargetType_QDL = QDL, QHSUSB_BULK = QDL, QHSUSB_DLOAD = QDL, QSPR = QDL, QRD = QDL,
            TargetType_AccessPoint, ACCESSPOINT = TargetType_AccessPoint, WLAN = TargetType_AccessPoint, AP_STATION_or_PCIe = TargetType_AccessPoint, LINUX = TargetType_AccessPoint, WINDOWS = TargetType_AccessPoint,
            BLUETOOTH, UartSensor = BLUETOOTH, XBLLoader = BLUETOOTH, MissionModeImage = BLUETOOTH, TargetType_Bluetooth = BLUETOOTH, MissionModeDevice = BLUETOOTH,
            TargetType_WiGig, WIGIG = TargetType_WiGig, WIGIG_UDT = TargetType_WiGig,
            TargetType_GNSS,
            TargetType_Automotive,
            UDTWLAN,
            UDTWIGIG,
            PHONESIM
        }

        public enum ControlType
        {
            None,
            API,
            APP_LOGS,
            BOTH_INPUT_OUTPUT,
            Binded,
            Both,
            BothEnabled,
            BuiltInTechnology,
            COMMON,
            CORE,
            CUSTOM,
            CUSTOM_XML,
            Chart,
            Command,
            Configuration,
            Control,
            Ctrl_CustomControls,
            Custom,
            DEFAULT,
            DedicatedControl,
            Diag,
            FIXED_CONTROL_TYPE,
            Generic,
            GenericControl,
            Log,
            MAIN_CONTROL,
            MainControlType,
            MultiInstancesAvailable,
            NVItem,
            NormalTechSpecific,
            QWB,
            Settings,
            StandAlone,
            Standard,
            Static,
            TECHNOLOGY,
            TEST,
            UserControl,
            WIGIG_MIMEZO,
            XmlBasedUserControl
        }

        /// <summary>
        /// Diagnostic packet formats a target speaks.
        /// </summary>
        public enum QRCTDIAGType
        {
            QCC_DIAGPKT
        }

        /// <summary>
        /// Size of an FTM result field, named as QMSL names it.
        /// </summary>
        public enum FTMDATASIZE
        {
            QMSL_FTM_RESULT_SIZE_CHAR_SIZE,
            QMSL_FTM_RESULT_SIZE_CHAR_SIZE_2COMP,
            QMSL_FTM_RESULT_SIZE_INT_SIZE,
            QMSL_FTM_RESULT_SIZE_LONGLONG_SIZE,
            QMSL_FTM_RESULT_SIZE_LONG_SIZE,
            QMSL_FTM_RESULT_SIZE_SINGLE_SIZE,
            QMSL_FTM_RESULT_SIZE_SINGLE_SIZE_2COMP
        }
    }
}
