/*
 * Holds static, reassignable default values for library modes, QMSL logging, custom API and NV
 * definition file locations, F3 settings, status polling, and the main window and UI preferences.
 * UserConfigurationSettings copies its window, target, category, chipset, language, theme and NV
 * load type defaults from these fields when it is constructed. Because they are fields and not
 * constants, code can change them at runtime.
 */
using System.Collections.Generic;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class DefaultConfig
    {
        public static string MSMMDM_LIB_MODE = "NORTENIX";
        public static string APQ_LIB_MODE = "QPST";
        public static string QDL_LIB_MODE = "QMSL_INTERNAL";
        public static bool IS_QMSL_LOG_ENABLED = false;
        public static string QMSL_LOG_FOLDER = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
        public static bool IS_QMSL_LOG_DELETE_ENABLED = true;
        public static short DAYS_TO_KEEP_QMSL_LOGS = 7;
        public static string CUSTOM_XML_FOLDER = "C:\\Program Files (x86)\\Talvavan\\ELBERIA\\Databases\\QRCTCustomAPIs\\Custom APIs";
        public static string F3_QSR4_FILE = string.Empty;
        public static string F3_SSID = "14,23";
        public static string F3_MASK = "11111111";
        /// <summary>
        /// One list instance is shared through this static field, so adding to it changes it for
        /// every user of the field.
        /// </summary>
        public static List<string> NV_DEFINITION_FILES = new List<string>() { "C:\\Program Files (x86)\\Talvavan\\ELBERIA\\Databases\\NVFiles\\NvDefinition.xml" };
        public static string QMSL_LOG_MASK = "0xFFFF";
        public static string QMSL_LOG_FILTER = "LOG_IO;LOG_FN;LOG_RET;LOG_ERR;LOG_ASYNC;LOG_C_HIGH_LEVEL_START;LOG_C_HIGH_LEVEL_STOP";
        public static bool IS_STATUS_POLLING_ENABLED = true;
        public static double WINDOW_HEIGHT = 760;
        public static double WINDOW_WIDTH = 1440;
        public static int WINDOW_STATE = 0;
        public static string TARGET = string.Empty;
        public static string CATEGORY = string.Empty;
        public static string CHIPSET = string.Empty;
        public static string LANGUAGE = "English";
        /// <summary>
        /// The theme is kept as the enum member's name string, which matches the string-typed Theme
        /// setting.
        /// </summary>
        public static string THEME = ThemeName.Dark.ToString();
        public static string TreeNVLoadType = "Grid";
    }
}
