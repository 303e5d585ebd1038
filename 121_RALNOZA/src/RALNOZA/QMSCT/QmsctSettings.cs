/*
 * Reads application settings from the executable's appSettings section, using built-in defaults
 * when a key is absent, and writes a few of them back to the executable's configuration file.
 * Every reader goes through GetValueFromAppConfig, which yields null for a missing key, and each
 * accessor replaces null with its own default. Writers remove the key, add the new value, save the
 * file and refresh the cached appSettings section, so the next read through ConfigurationManager
 * returns the new value. All members are static, so the class is used without an instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace RALNOZA.QMSCT
{
    public class QmsctSettings
    {
        #region Private Data Members
        /// <summary>
        /// Key and value pairs: the key names the appSettings entry, and the value is the fallback
        /// returned when that entry is missing.
        /// </summary>
        private static string STATION_CONFIG_FILE_KEY = "STATION_CONFIG_FILE";
        private static string STATION_CONFIG_FILE_VALUE = "";

        private static string PRODUCT_CONFIG_FILE_VALUE = "";
        private static string PRODUCT_CONFIG_FILE_KEY = "PRODUCT_CONFIG_FILE";

        private static string ROOT_FOLDER_KEY = "ROOT_FOLDER";
        private static string ROOT_FOLDER_VALUE = "";

        /// <summary>
        /// These defaults are returned as strings. The timeout defaults below are parsed to int on
        /// each call.
        /// </summary>
        private const string EMERGENCY_DOWNLOAD_DEFAULT_VALUE = "QDLoader";
        private const string EMERGENCY_DOWNLOAD_KEY = "EDownloaderKey";

        private const string DIAGNOSTIC_DOWNLOAD_DEFAULT_VALUE = "Diagnostic";
        private const string DIAGNOSTIC_DOWNLOAD_Key = "DiagnosticKey";

        private const string PORT_DIAG_CONNECTION_TIMEOUT_DEFAULT_VALUE = "60";
        private const string PORT_DIAG_CONNECTION_TIMEOUT_KEY = "PORT_DIAG_CONNECTION_TIMEOUT";

        private const string DEVICEMANAGER_STABILIZATION_TIMEOUT_DEFAULT_VALUE = "5000";
        private const string DEVICEMANAGER_STABILIZATION_TIMEOUT_KEY = "DEVICEMANAGER_STABLIZATION_TIMEOUT";

        // WMI and Device Manager Find options
        private const string WMI_DEVICE_FIND_CLASS_KEY = "WMI_DEVICE_FIND_CLASS";
        /// <summary>
        /// Fallbacks returned by WmiDeviceFindClass and WmiDeviceFindSearch. Win32_PnPEntity is the
        /// WMI class for Plug and Play devices, and Name is one of its properties.
        /// </summary>
        private const string WMI_DEVICE_FIND_CLASS_VALUE = "Win32_PnPEntity";
        private const string WMI_DEVICE_FIND_SEARCH_NAME_KEY = "WMI_DEVICE_FIND_SEARCH";
        private const string WMI_DEVICE_FIND_SEARCH_NAME_VALUE = "Name";
        #endregion

        #region SINGLE-PORT CHANGES start here
        /// <summary>
        /// Keys only. PortSetupSinglePort supplies its default in code rather than from a constant.
        /// </summary>
        private const string SINGLE_PORT_SETUP = "SinglePortSetup";
        private const string SET_PANEL_TO_SAME_COLOR = "SetPanelToSameColor";
        #endregion SINGLE-PORT CHANGES end here

        #region Public Static Methods
        /// <summary>
        /// Returns the configured class name, or the built-in one when the key is absent. An empty
        /// configured value is returned as it is.
        /// </summary>
        public static string WmiDeviceFindClass()
        {
            string result = null;
            result = GetValueFromAppConfig(WMI_DEVICE_FIND_CLASS_KEY);
            if (result == null)
                result = WMI_DEVICE_FIND_CLASS_VALUE;

            return result;
        }

        public static string WmiDeviceFindSearch()
        {
            string result = null;
            result = GetValueFromAppConfig(WMI_DEVICE_FIND_SEARCH_NAME_KEY);
            if (result == null)
                result = WMI_DEVICE_FIND_SEARCH_NAME_VALUE;

            return result;
        }

        /// <summary>
        /// Same fallback rule as the WMI accessors: the default applies only when the key is
        /// absent.
        /// </summary>
        public static string EDownloadKeyWord()
        {
            string result = null;
            result = GetValueFromAppConfig(EMERGENCY_DOWNLOAD_KEY);
            if (result == null)
                result = EMERGENCY_DOWNLOAD_DEFAULT_VALUE;
            return result;
        }

        public static string DiagnosticKeyWord()
        {
            string result = null;
            result = GetValueFromAppConfig(DIAGNOSTIC_DOWNLOAD_Key);
            if (result == null)
                result = DIAGNOSTIC_DOWNLOAD_DEFAULT_VALUE;
            return result;
        }

        public static int PortDiagTimeout()
        {
            // Example: no entry gives 60, 120 gives 120, and 0 or -5 keeps 60. A non-numeric value
            // makes Convert.ToInt32 throw a FormatException to the caller.
            int result = Convert.ToInt32(PORT_DIAG_CONNECTION_TIMEOUT_DEFAULT_VALUE);
            string valueInappConfig = QmsctSettings.GetValueFromAppConfig(PORT_DIAG_CONNECTION_TIMEOUT_KEY);
            if (valueInappConfig != null)
                if (Convert.ToInt32(valueInappConfig) > 0)
                    result = Convert.ToInt32(valueInappConfig);

            return result;
        }

        #region SINGLE-PORT CHANGES start here
        /// <summary>
        /// Convert.ToBoolean accepts true or false in any letter case. A missing key yields true,
        /// and so does any other text such as yes, whose FormatException is caught.
        /// </summary>
        public static bool PortSetupSinglePort()
        {
            try
            {
                string eValue = QmsctSettings.GetValueFromAppConfig(SINGLE_PORT_SETUP);
                if (eValue != null)
                {
                    return Convert.ToBoolean(eValue);
                }
            }
            catch { }

            return true;
        }
        #endregion SINGLE-PORT CHANGES end here

        /// <summary>
        /// Same parse-and-fallback rule as PortDiagTimeout, with 5000 as the default.
        /// </summary>
        public static int DeviceManager_Stabilization_Timeout()
        {
            int result = Convert.ToInt32(DEVICEMANAGER_STABILIZATION_TIMEOUT_DEFAULT_VALUE);
            string valueInappConfig = QmsctSettings.GetValueFromAppConfig(DEVICEMANAGER_STABILIZATION_TIMEOUT_KEY);
            if (valueInappConfig != null)
                if (Convert.ToInt32(valueInappConfig) > 0)
                    result = Convert.ToInt32(valueInappConfig);

            return result;
        }

        /// <summary>
        /// Returns null when the appSettings section has no entries or the key is absent. A present
        /// key with an empty value returns an empty string.
        /// </summary>
        public static string GetValueFromAppConfig(string keyToLookUp)
        {
            string result = null;

            if (ConfigurationManager.AppSettings.Count > 0)
            {
                result = ConfigurationManager.AppSettings.Get(keyToLookUp);
            }

            return result;
        }

        #region SINGLE-PORT CHANGES start here
        public static void SetPortSetupOption(bool singlePortSetup)
        {
            // Any failure, such as a configuration file that cannot be written, is swallowed, and
            // the caller is not told.
            try
            {
                // ConfigurationUserLevel.None opens the configuration file belonging to the
                // executable itself, not a per-user file.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Removing first leaves the key holding only the new value.
                config.AppSettings.Settings.Remove(SINGLE_PORT_SETUP);
                config.AppSettings.Settings.Add(SINGLE_PORT_SETUP, singlePortSetup.ToString());
                config.Save(ConfigurationSaveMode.Modified);
                // Without this refresh, GetValueFromAppConfig would keep returning the value
                // cached before the save.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch { }
        }
        #endregion SINGLE-PORT CHANGES end here

        /// <summary>
        /// Same remove, add, save and refresh sequence as SetPortSetupOption, and failures are
        /// ignored in the same way.
        /// </summary>
        public static void SetProductConfigFile(string productconfigfile)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove(PRODUCT_CONFIG_FILE_KEY);
                config.AppSettings.Settings.Add(PRODUCT_CONFIG_FILE_KEY, productconfigfile);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch { }
        }

        public static void SetStationConfigFile(string stationconfigfile)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove(STATION_CONFIG_FILE_KEY);
                config.AppSettings.Settings.Add(STATION_CONFIG_FILE_KEY, stationconfigfile);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch { }
        }

        /// <summary>
        /// Returns the stored value, or the static default field when the key is absent, so callers
        /// get that field instead of null.
        /// </summary>
        public static string getStationConfigFile()
        {
            string result = null;
            result = GetValueFromAppConfig(STATION_CONFIG_FILE_KEY);
            if (result == null)
            {
                result = STATION_CONFIG_FILE_VALUE;
            }

            return result;
        }

        public static string getProductConfigFile()
        {
            string result = null;
            result = GetValueFromAppConfig(PRODUCT_CONFIG_FILE_KEY);
            if (result == null)
            {
                result = PRODUCT_CONFIG_FILE_VALUE;
            }

            return result;
        }

        /// <summary>
        /// Reads the root folder from appSettings, independently of the registry value kept by
        /// ConfigRootFolder.
        /// </summary>
        public static string GetRootFolder()
        {
            string result = null;
            result = GetValueFromAppConfig(ROOT_FOLDER_KEY);
            if (result == null)
            {
                result = ROOT_FOLDER_VALUE;
            }

            return result;
        }

        /// <summary>
        /// Same remove, add, save and refresh sequence as the other setters; failures are not
        /// reported.
        /// </summary>
        public static void SetRootFolder(string rootFolder)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove(ROOT_FOLDER_KEY);
                config.AppSettings.Settings.Add(ROOT_FOLDER_KEY, rootFolder);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch { }
        }

        /// <summary>
        /// Adds three entries with no Remove and no try, so exceptions from opening or saving reach
        /// the caller. The single-port flag is written as True. Timeout and WMI keys are not
        /// written, so their readers keep using the in-code defaults.
        /// </summary>
        public static void GenerateDefaultConfigFile()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Add(EMERGENCY_DOWNLOAD_KEY, EMERGENCY_DOWNLOAD_DEFAULT_VALUE);
            config.AppSettings.Settings.Add(DIAGNOSTIC_DOWNLOAD_Key, DIAGNOSTIC_DOWNLOAD_DEFAULT_VALUE);
            config.AppSettings.Settings.Add(SINGLE_PORT_SETUP, true.ToString());
            config.Save(ConfigurationSaveMode.Modified);

            // Refreshes the section so the entries just saved are visible to readers in this
            // process.
            ConfigurationManager.RefreshSection("appSettings");
        }
        #endregion Public Static Methods
    }
}
