/*
 * Runs WLAN 11ad system-level tests between one access point and one station as QTM test methods;
 * each returns true on success, or false with a logged error message. An init method reads the XML
 * unit config, restarts logging, and creates and connects the AP and STA handles that the device
 * tests later check through CheckDeviceConnected. The ...PlusServerConnection variants also open
 * and close the QMSL phone connection, and the firmware-register reads go through its singleton.
 * In the throughput tests, the destination runs an iperf server and the source runs the client.
 * Meanwhile a background thread samples MCS or firmware counters into shared lists, controlled by
 * stop flags, and the test summarizes those lists after the run. Helpers convert between
 * attenuation and distance with a free-space path-loss formula, and map XIF indices to RF-module
 * bits for the XIF tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using QC.QMSLPhone;
using CSTCore;
using CommonEnums = CSTCore.CommonEnums;
using CommonStructures = CSTCore.CommonStructures;
using TestBedConfig = CSTCore.TestBedConfig;
using CSTCore.Logging;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;

using RALNOZA.CTE.WLAN_11adTestSuite;

using QMSLPhone = QC.QMSLPhone;
namespace RALNOZA.CYSAVO.WLAN_11adTestSuite
{
    public class SystemLevelTest
    {
        /// <summary>
        /// Sentinel written into string outputs such as firmware version, SSID and MAC before the
        /// device is queried, so a caller can tell that a value was never filled.
        /// </summary>
        private const string NOT_FOUNDYET = "NotFoundYet";
        /// <summary>
        /// Constant added in calcMinimumAttenuation and subtracted in calcDistanceFromAttenuation.
        /// With distance in metres and frequency in Hz, 20·log10(d) + 20·log10(f) plus this term is
        /// the free-space loss in dB that both methods work with.
        /// </summary>
        private const double log10_2_pi_div_c_x_20 = -147.550000;
        /// <summary>
        /// Firmware mnemonic paths read through FTM_WIGIG_MnemonicRead on "WDelegate-0". agc3 also
        /// feeds the RF_GAIN samples in pollFwMetrics, while agc1 and agc2 are read only by
        /// pollMetrics.
        /// </summary>
        private const string agc1 = "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.gain_calib_and_atten.gain_calib_and_atten_u.gain_calib_and_atten_u.bits_fields.TAG_structure_type.current_agc_start";
        private const string agc2 = "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.gain_calib_and_atten.gain_calib_and_atten_u.gain_calib_and_atten_u.bits_fields.TAG_structure_type.agc_start";
        private const string agc3 = "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.gain_calib_and_atten.gain_calib_and_atten_u.gain_calib_and_atten_u.bits_fields.TAG_structure_type.rf_rx_gain_idx";
        /// <summary>
        /// linkStatsPre and linkStatsPost wrap a link index, and a field name is appended after
        /// linkStatsPost. For index 0 and field "tx_mcs", the path contains
        /// "link_stats.&lt;0&gt;.link_stats_s" and ends in "link_cur_stat_s.tx_mcs".
        /// </summary>
        private const string linkStatsPre = "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.link_stats.<";
        private const string linkStatsPost = ">.link_stats_s.link_stats_s.cur_stat.link_cur_stat_s.link_cur_stat_s.";
        /// <summary>
        /// Observer that initDevices unregisters before the logger restart and registers again
        /// after it, so it is attached to the freshly started logger.
        /// </summary>
        private CSTLogObserver logHandle = new CSTLogObserver();
        /// <summary>
        /// Set only by initDevices and null until then; CheckDeviceConnected reports a null handle
        /// as "not initialized".
        /// </summary>
        private IWLAN_11adAP apHandle;
        private IWLAN_11adSTA staHandle;

        /// <summary>
        /// Enabled unit entries picked by ReadConfigFile. initDevices reads fields of both, so the
        /// config file needs one enabled AP entry and one enabled STA entry.
        /// ResolveDeviceIdForAutoMode may overwrite ResourceID in place.
        /// </summary>
        private WLAN11adDevicesUnitConfig apConfig;
        private WLAN11adDevicesUnitConfig staConfig;
        
        /// <summary>
        /// Defaults used by ConfigureAPandSTA unless initDevices finds a non-empty SSID or 11ad IP
        /// address for the unit in the config file.
        /// </summary>
        private string AP_SSID = "wigig-golden-ap";
        private string AP_11ad_IP_ADDRESS = "192.168.43.1";
        private string STA_11ad_IP_ADDRESS = "192.168.43.10";

        /// <summary>
        /// File for the passive log that connect starts after a successful connection; an empty
        /// string skips that log.
        /// </summary>
        private string logfileName = @"c:\temp\11adRvrPhoneLog.txt";

        /// <summary>
        /// Set only by calcMinimumAttenuation and 0 before any call. calcDistanceFromAttenuation
        /// reads it, so RvrThroughput and RvrThroughputPlus report distances for the last frequency
        /// passed there.
        /// </summary>
        double currentFrequencyGHz;
        /// <summary>
        /// MCS samples appended by pollApMcsRate or pollMcsRate on the polling thread and
        /// summarized by RvrThroughput after the run. Each polling method clears both lists when it
        /// starts.
        /// </summary>
        List<int> txMcsRate = new List<int>();
        List<int> rxMcsRate = new List<int>();
        /// <summary>
        /// Sleep in milliseconds between MCS samples. RvrThroughput and RvrThroughputPlus overwrite
        /// it before they start a poller.
        /// </summary>
        private int pollMcsInterval = 100;
        /// <summary>
        /// Stop flags read by the polling loops: pollMcsRateFlag by the two MCS pollers,
        /// pollMetricsFlag by pollMetrics and pollFwMetrics. A loop sees the cleared flag only
        /// after its current sleep and read finish, so stopping is not immediate.
        /// </summary>
        private bool pollMcsRateFlag;
        private bool pollMetricsFlag;

        /// <summary>
        /// Sets up the AP and STA handles without any phone server connection. Any exception from
        /// reading the config file, resolving ids or connecting becomes errorMsg with a false
        /// return, so callers must check the result.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "configFile", Description = "Configuration file for the DUT",
              DisplayHint = DisplayHints.FILE)]               
        [QTMTest("Initialize AP and STA from a config file. Creates handles for AP and STA based on config file.")]
        public bool InitializeAPSTA(String configFile, out string errorMsg)
        {
            errorMsg = "";
            try
            {                
                initDevices(configFile);

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }


        }

        /// <summary>
        /// Same device setup as InitializeAPSTA, then opens the QMSL phone connection through the
        /// user transport DLL. It then loads the register CSV files for the named chip, starts an
        /// extra phone log and logs the firmware version. LoadFWGlobalsFile, RvrThroughputPlus and
        /// the XIF methods read registers through the phone singleton connected here.
        /// </summary>
        [QTMParameter("configFile",
    "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WLAN11adDUTConfig.xml"," "," ","","Configuration file for the DUT",
      DisplayHint = DisplayHints.FILE)]
        [QTMParameter("errorMsg", "Error message")]
        [QTMTest("Initialize AP and STA from a config file. Creates handles for AP and STA based on config file.")]
        [QTMParameter("resourceId", "10.63.62.149:12348", " ", " ", "", "IP Address:port for user TransportDLL")]
        [QTMParameter("userDefinedTransportDll","QMSL_Wigig_Transport.dll", " ", " ", "", "User Defined transport dll name; used only on Standalone configuration")]
        public bool InitializeAPSTAPlusServerConnection(String configFile, string resourceId, string userDefinedTransportDll, out string errorMsg)
        {
            errorMsg = "";
            try
            {                
                initDevices(configFile);

                // connect throws when the transport returns handle 0, so none of the phone calls
                // below run without a connection.
                connect(resourceId, userDefinedTransportDll);
                QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
                phone.FTM_WIGIG_LoadRegCsvFiles("Sparrow B0");
                //**Initiate Logging
                phone.StartLogging(@"c:\temp\rvrlog.txt");  //Passive Logging (RD Logs to file)

                // The three parts start at zero and are filled through ref by the call, then
                // logged as major.minor.build.
                uint fwMajor = 0, fwMinor = 0, fwBuild = 0;
                phone.FTM_WIGIG_GetFirmwareVersion(ref fwMajor, ref fwMinor, ref fwBuild);
                DebugMessage.Write("Log", "Device FW version: " + fwMajor + "." + fwMinor + "." + fwBuild);

                
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }


        }

        /// <summary>
        /// Setting this before InitializeAPSTAPlusServerConnection decides where connect writes its
        /// log; an empty value skips that log.
        /// </summary>
        public string LogfileName
        {
            get { return  logfileName;  }
            set { logfileName = value; }
        }

        /// <summary>
        /// Runs in a fixed order: read config, restart logging, apply config overrides, reject a
        /// double AUTO, then create, configure, resolve and connect the AP before doing the same
        /// for the STA. Any step throws straight to the calling test's catch, leaving a handle
        /// already created if the failure comes later.
        /// </summary>
        void initDevices(string configFile)
        {
            
            ReadConfigFile(configFile);

            // Unregistering before Shutdown and registering after Startup keeps the observer
            // attached to the restarted logger rather than the old one.
            CSTCore.Logging.Logger.UnregisterObserver(logHandle);
            CSTCore.Logging.Logger.Shutdown();
            CSTCore.Logging.Logger.Startup();
            CSTCore.Logging.Logger.RegisterObserver(logHandle);
            //Update AP SSID and IP address
            if (apConfig.SSID != null && apConfig.SSID.CompareTo("") != 0)
            {
                AP_SSID = apConfig.SSID;
            }
            if (apConfig.IPAddress11ad != null && apConfig.IPAddress11ad.CompareTo("") != 0)
            {
                AP_11ad_IP_ADDRESS = apConfig.IPAddress11ad;
            }
            if (staConfig.IPAddress11ad != null && staConfig.IPAddress11ad.CompareTo("") != 0)
            {
                STA_11ad_IP_ADDRESS = staConfig.IPAddress11ad;
            }
            // Each side resolves AUTO by skipping the other side's ResourceID, so both set to AUTO
            // leaves no concrete id to skip. ToUpper makes the check case-insensitive, so "auto"
            // counts too.
            if (apConfig.ResourceID.ToUpper() == "AUTO" && staConfig.ResourceID.ToUpper()=="AUTO")
            {
                throw new Exception("Please check resource ID on Access Point and Station. Both cannot be AUTO at the same time");
            }
            //Intialize AP
            RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices.InitHelper.CreateAPObject(apConfig.OS, out apHandle);
            // Optional settings are pushed to the handle before its id is resolved and before
            // ConnectToDevice, so they are in place at connect time.
            SetOptionalConfig(apHandle, apConfig);
            // Only one side can be AUTO after the check above, so the id passed as skipDeviceId is
            // always the other side's concrete id.
            ResolveDeviceIdForAutoMode(apHandle, apConfig, staConfig.ResourceID);
            apHandle.ConnectToDevice(apConfig.ResourceID);
            //Initialize STA
            RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices.InitHelper.CreateSTAObject(staConfig.OS, out staHandle);
            SetOptionalConfig(staHandle, staConfig);
            ResolveDeviceIdForAutoMode(staHandle, staConfig, apConfig.ResourceID);
            staHandle.ConnectToDevice(staConfig.ResourceID);

        }
        /// <summary>
        /// Disconnects whichever handles exist. The handles are not set back to null, so a later
        /// CheckDeviceConnected falls through to IsConnected to report the state. If the AP
        /// disconnect throws, the STA is not disconnected.
        /// </summary>
        [QTMTest("Deinitialize AP and STA")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool DeInitializeAPSTA(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (apHandle != null)
                {
                    apHandle.DisconnectDevice();
                }
                if (staHandle != null)
                {
                    staHandle.DisconnectDevice();
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }

        }

        /// <summary>
        /// Same as DeInitializeAPSTA, plus stopping the phone log and dropping every phone server
        /// connection. If an AP or STA disconnect throws, the phone steps are skipped.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMTest("Deinitialize AP and STA")]
        public bool DeInitializeAPSTAPlusDisconnect(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (apHandle != null)
                {
                    apHandle.DisconnectDevice();
                }
                if (staHandle != null)
                {
                    staHandle.DisconnectDevice();
                }
                QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
                phone.StopLogging();
                phone.DisconnectAllServers();
                
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }

        }
        /// <summary>
        /// Sends a firmware globals file through the phone singleton, that is, over the connection
        /// opened by InitializeAPSTAPlusServerConnection.
        /// </summary>
        [QTMTest("Load FW Globals file to connected device")]
        [QTMParameter("errorMsg", "Error message")]        
        [QTMParameter("fwGlobalsFile"," "," "," ", "","Configuration file for the DUT",
          DisplayHint = DisplayHints.FILE)]      

        public bool LoadFWGlobalsFile(string fwGlobalsFile, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
                phone.FTM_WIGIG_loadFwGlobalsFile(fwGlobalsFile);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Deserializes the XML into WLAN11adDevices with DTD processing prohibited and no resolver
        /// for external references. Disabled units are ignored. Among enabled units, a later entry
        /// of the same type replaces an earlier one, and a type other than AP or STA throws.
        /// </summary>
        void ReadConfigFile(string configFile)
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(WLAN11adDevices));
            // FileMode.Open throws if the file does not exist; the using block closes the stream
            // once deserialization is done.
            using (System.IO.FileStream fs = new System.IO.FileStream(configFile, System.IO.FileMode.Open))
            {
                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                WLAN11adDevices myObject = (WLAN11adDevices)ser.Deserialize(System.Xml.XmlReader.Create(fs, readerSettings));
                foreach (WLAN11adDevicesUnitConfig config in myObject.UnitConfig)
                {
                    if (config.Enabled)
                    {
                        switch (config.Type)
                        {
                            case WLAN11adDevicesUnitConfigType.AP:
                                apConfig = config;
                        
                                break;
                            case WLAN11adDevicesUnitConfigType.STA:
                                staConfig = config;
                                break;
                            default:
                                throw new Exception("Unidentified unit type configuration!");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets the standalone-logging library mode, then loads the named transport DLL and
        /// connects to resourceId (an IP:port in the attribute default). A returned handle of 0 is
        /// treated as failure and thrown with the resource id in the message.
        /// </summary>
        void connect(string resourceId, string userDefinedTransportDll)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.SetLibraryMode(LibraryModeEnum.PhoneServerStandaloneLogging);

            uint connectionHandle = phone.LoadUserDefinedTransportLibraryAndConnectDUT(resourceId, userDefinedTransportDll);
            if (connectionHandle == 0)
            {
                throw new Exception("Error: could not connect to device! Resouce ID: " + resourceId);
            }

            // Logging to logfileName starts only after a successful connect.
            if (logfileName != "")
            {
                //Passive Logging (RD Logs to file)
                phone.StartLogging(logfileName);
            }
        }

        /// <summary>
        /// Leaves config alone unless its ResourceID is AUTO. Otherwise each listed id that differs
        /// from skipDeviceId is written into config.ResourceID in turn, so the last one wins: for
        /// list [A, B] with skip B the result is A. More than two listed devices throws, after that
        /// assignment. A single listed device equal to skipDeviceId leaves ResourceID as AUTO.
        /// </summary>
        private void ResolveDeviceIdForAutoMode(IWLAN_11adDevice handle, WLAN11adDevicesUnitConfig config, string skipDeviceId)
        {
            if (config.ResourceID.ToUpper() == "AUTO")
            {
                List<string> devices = handle.GetDeviceIdList();
                foreach (String device in devices)
                {
                    if (skipDeviceId.CompareTo(device) != 0)
                    {
                        config.ResourceID= device;
                        
                    }
                }
                if (devices.Count > 2)
                {
                    throw new Exception(String.Format("Total number of devices found is {0}. ResourceID cannot be AUTO. Please select the right resource ID", devices.Count));
                }
            }
        }
        /// <summary>
        /// Returns at once when there are no optional entries, whatever the handle type. Otherwise
        /// the handle must implement IDutOptionalConfig. Entries are validated and applied one at a
        /// time, and the first invalid entry throws, leaving the entries before it already applied.
        /// </summary>
        private void SetOptionalConfig(object dutHandle, WLAN11adDevicesUnitConfig config)
        {
            if (config.OptionalUnitInfo == null || config.OptionalUnitInfo.Length == 0)
            {
                return;
            }
            if (dutHandle is SLT.Devices.IDutOptionalConfig)
            {
                SLT.Devices.IDutOptionalConfig handle = (SLT.Devices.IDutOptionalConfig)dutHandle;
                foreach (WLAN11adDevicesUnitConfigOptionalUnitInfo info in config.OptionalUnitInfo)
                {
                    if (handle.IsEntryValid(info.ConfigItem, info.Value))
                    {
                        handle.SetDutOptionalConfig(info.ConfigItem, info.Value);
                    }
                    else
                    {
                        throw new Exception(String.Format("Check optional config info on {0} Entry invalid Item: {1} Value: {2}", config.ResourceID, info.ConfigItem, info.Value));
                    }
                }
            }
            else
            {
                throw new Exception(String.Format("Optional config info not supported by {0} ", config.ResourceID));
            }
        }

        /// <summary>
        /// Joins the stack trace and message into one string, writes it to the debug log under
        /// "Error" and returns it, so each catch can hand the same text back as errorMsg.
        /// </summary>
        private string LogError(Exception ex)
        {
            string log="Trace = " + ex.StackTrace + "\r\nMessage = " + ex.Message;
            DebugMessage.Write("Error",log);
            return log;
        }

        /// <summary>
        /// Throws instead of returning false so the calling test's catch turns the failure into
        /// errorMsg.
        /// </summary>
        private void CheckSTAInterfaceUp()
        {
            if (!staHandle.IsInterfaceUp())
            {
                throw new Exception("STA interface is down!");
            }
        }
        private void CheckSTAConnectionStatus()
        {
            if (!staHandle.GetConnectionStatus())
            {
                throw new Exception("STA is not connected to AP");
            }
        }
        /// <summary>
        /// Checks in order: AP handle, STA handle, AP connection, STA connection. The first failure
        /// throws with a message naming it. The device tests call this before touching either
        /// handle, so an uninitialized handle gives a readable error rather than a null
        /// dereference.
        /// </summary>
        private void CheckDeviceConnected()
        {
            if (apHandle == null)
            {
                throw new Exception("Access point handle not initialized. Run Initialization first!");
            }
            if (staHandle == null)
            {
                throw new Exception("Station handle not initialized. Run Initialization first!");
            }

            if (!apHandle.IsConnected())
            {
                throw new Exception("Access point is not connected!");
            }
            if (!staHandle.IsConnected())
            {
                throw new Exception("Station is not connected!");
            }


        }
        /// <summary>
        /// Connection to both devices is required even when only one is queried. A deviceType other
        /// than AP or STA matches no case, so macID stays "NotFetched" and the method still returns
        /// true.
        /// </summary>
        [QTMParameter(ArgumentName = "macID", Description = "MAC address")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMTest("Get MAC address from either AP or STA")]
        [QTMParameter(ArgumentName = "deviceType", Description = "Device Type (AP or STA)")]
        public bool GetMACAddress(WLANDeviceType deviceType, out String macID, out string errorMsg)
        {
            errorMsg = "";
            macID = "NotFetched";
            try
            {
                //Check that device is connected
                CheckDeviceConnected();
                switch (deviceType)
                {
                    case WLANDeviceType.AP:
                        macID = apHandle.GetMacAddress();
                        break;
                    case WLANDeviceType.STA:
                        macID = staHandle.GetMacAddress();
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// As in GetMACAddress, a deviceType that is neither AP nor STA leaves the NOT_FOUNDYET
        /// sentinel in firmwareVersion and returns true.
        /// </summary>
        [QTMParameter(ArgumentName = "deviceType", Description = "Device Type (AP or STA)")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "firmwareVersion", Description = "Firmware version")]
        [QTMTest("Get firmware version from either AP or STA")]
        public bool GetFirmwareVersion(WLANDeviceType deviceType, out String firmwareVersion, out string errorMsg)
        {
            firmwareVersion = SystemLevelTest.NOT_FOUNDYET;
            errorMsg = "";
            try
            {
                //Check that device is connected
                CheckDeviceConnected();
                switch (deviceType)
                {
                    case WLANDeviceType.AP:
                        firmwareVersion = apHandle.GetFirmwareVersion();
                        break;
                    case WLANDeviceType.STA:
                        firmwareVersion = staHandle.GetFirmwareVersion();
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Unlike GetMACAddress, any value other than AP selects the STA. The handle is held as
        /// object and tested against IWLAN_11adDevice, which supplies GetDeviceTemp. When that test
        /// fails, the exception is caught and the -999 defaults are reported with false.
        /// </summary>
        [QTMParameter(ArgumentName = "tempRadio", Description = "Temperature of Radio device", LowerLimit = "20", UpperLimit = "70")]
        [QTMParameter(ArgumentName = "deviceType", Description = "Device Type (AP or STA)")]
        [QTMParameter(ArgumentName = "tempMac", Description = "Temperature of BB device", LowerLimit = "20", UpperLimit = "40")]
        [QTMTest("Get device temperature of MAC and Radio from either AP or STA")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool GetDeviceTemp(WLANDeviceType deviceType, out double tempMac, out double tempRadio, out string errorMsg)
        {
            tempMac = -999;
            tempRadio = -999;
            errorMsg = "";
            try
            {
                //Check that device is connected
                CheckDeviceConnected();
                object handler;
                if (deviceType == WLANDeviceType.AP)
                {
                    handler = apHandle;
                }
                else
                {
                    handler = staHandle;
                }
                if (handler is IWLAN_11adDevice)
                {
                    ((IWLAN_11adDevice)handler).GetDeviceTemp(out tempMac, out tempRadio);
                    return true;
                }
                else
                {
                    throw new Exception("Device type selected does not implement IWLAN_11adDevice");
                }
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Same handle selection as GetDeviceTemp, but it takes one MCS reading, with no polling.
        /// </summary>
        [QTMTest("Get Current MCS Rate")]
        [QTMParameter(ArgumentName = "deviceType", Description = "Device Type (AP or STA)")]
        [QTMParameter(ArgumentName = "txMCS", Description = "Transmit MCS Rate", LowerLimit = "1", UpperLimit = "15")]
        [QTMParameter(ArgumentName = "rxMCS", Description = "Temperature of Radio device", LowerLimit = "1", UpperLimit = "15")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool GetCurrentMCSRate(WLANDeviceType deviceType, out int txMCS, out int rxMCS, out string errorMsg)
        {
            txMCS = -999;
            rxMCS= -999;
            errorMsg = "";
            try
            {
                //Check that device is connected
                CheckDeviceConnected();
                object handler;
                if (deviceType == WLANDeviceType.AP)
                {
                    handler = apHandle;
                }
                else
                {
                    handler = staHandle;
                }
                if (handler is IWLAN_11adDevice)
                {
                    ((IWLAN_11adDevice)handler).GetMCSRate(out txMCS, out rxMCS);
                    return true;
                }
                else
                {
                    throw new Exception("Device type selected does not implement IWLAN_11adDevice");
                }
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Configures the AP first, on the given channel with AP_SSID and its 11ad IP, then the STA
        /// with the same SSID and its own IP. The SSID the AP reports is returned. The STA
        /// interface must be up afterwards or the call fails.
        /// </summary>
        [QTMParameter(ArgumentName = "ssidAP", Description = "SSID of the AP configured")]
        [QTMTest("Configure AP and STA based on given channel and SSID configuration")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "channel", DefaultValue = "AUTO", Description = "WLAN 11ad Channel Enum")]      
        public bool ConfigureAPandSTA(CommonEnums.WLAN_11AD_Channel channel, out String ssidAP, out string errorMsg)
        {
            errorMsg = "";
            ssidAP = SystemLevelTest.NOT_FOUNDYET;
            try
            {
                //Check that device is connected
                CheckDeviceConnected();
                
                ssidAP = apHandle.Configure(channel, AP_SSID, false, AP_11ad_IP_ADDRESS);      
                staHandle.Configure(AP_SSID, STA_11ad_IP_ADDRESS);
                CheckSTAInterfaceUp();
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Calls the protected ScanConnect until it succeeds. retryCount is decremented after each
        /// failed attempt's check, so retryCount 5 allows 1 + 5 = 6 attempts, and 0 or a negative
        /// value allows one. All out values are those of the last attempt.
        /// </summary>
        [QTMParameter(ArgumentName = "macBestNetwork", Description = "MAC of the best network detected")]                
        [QTMParameter(ArgumentName = "timeout", Description = "Timeout duration in seconds")]        
        [QTMParameter(ArgumentName = "waitBeforeConnect", Description = "Wait duration in seconds before connection", DefaultValue = "1000")]
        [QTMParameter(ArgumentName = "waitBeforeConnectStatus", Description = "Wait duration in seconds before connection status", DefaultValue = "500")]        
        [QTMParameter(ArgumentName = "retryCount", Description = "Number of tryouts before fail", DefaultValue = "5")]        
        [QTMParameter(ArgumentName = "rssiBestNetwork", Description = "RSSI of the best network detected", UnitOfMeasure = "% or dBm")]
        [QTMParameter(ArgumentName = "ssidBestNetwork", Description = "SSID of the best network detected")]
        [QTMTest("Perform scan on the STA and connect to the AP SSID")]
        [QTMParameter(ArgumentName = "freqBestNetwork", Description = "Frequency of the best network detected", UnitOfMeasure = "MHz")]        
        [QTMParameter(ArgumentName = "totalNetwork", Description = "Total number of networks detected")]
        [QTMParameter(ArgumentName = "networkNamesAll", Description = "SSID of the all networks detected")]
        [QTMParameter(ArgumentName = "capabilitiesAll", Description = "Capabilities of the all networks detected")]
        [QTMParameter(ArgumentName = "freqsAll", Description = "Frequencies of the all networks detected", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "macsAll", Description = "MACs of the all networks detected")]
        [QTMParameter(ArgumentName = "ssidAP", Description = "SSID name for AP")]        
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "rssiAll", Description = "RSSI of the all networks detected")]       
        public bool ScanConnect(string ssidAP,int timeout,int waitBeforeConnect, int waitBeforeConnectStatus, int retryCount,
            out int rssiBestNetwork, out String ssidBestNetwork, out string macBestNetwork, out int freqBestNetwork,
            out int totalNetwork, out string[] networkNamesAll, out string[] capabilitiesAll, out int[] freqsAll, out string[] macsAll, 
            out int[] rssiAll, out string errorMsg)
        {
            bool isSuccess=false;
            do
            {
                isSuccess = ScanConnect(ssidAP, timeout, waitBeforeConnect, waitBeforeConnectStatus, out rssiBestNetwork, out ssidBestNetwork, out macBestNetwork, out freqBestNetwork,
                     out totalNetwork, out networkNamesAll, out capabilitiesAll, out freqsAll, out macsAll, out rssiAll, out errorMsg);
                if (!isSuccess)
                {
                    //Give warning that we are retrying
                    Logger.EnqueueErrorMsg("Scan connect failed, trying again: " + retryCount);
                }
            }
            while (isSuccess==false && (retryCount--) > 0);
            return isSuccess;
        }


        /// <summary>
        /// One scan-and-connect attempt. Out values start at sentinels (999, -1 and single-element
        /// arrays), so a failed attempt still returns defined arrays. The STA scans, all scan lists
        /// are copied out, and the first network whose name contains ssidAP becomes the best
        /// network. After two waits the STA connects and its association is checked.
        /// </summary>
        protected bool ScanConnect(string ssidAP,int timeout,int waitBeforeConnect, int waitBeforeConnectStatus,
            out int rssiBestNetwork, out String ssidBestNetwork, out string macBestNetwork, out int freqBestNetwork,
            out int totalNetwork, out string[] networkNamesAll, out string[] capabilitiesAll, out int[] freqsAll, out string[] macsAll, 
            out int[] rssiAll, out string errorMsg)
        {
            errorMsg = "";
            
            rssiBestNetwork = 999;            
            ssidBestNetwork = SystemLevelTest.NOT_FOUNDYET;
            macBestNetwork = SystemLevelTest.NOT_FOUNDYET;            
            freqBestNetwork = 999;
            totalNetwork = -1;
            networkNamesAll = new string[]{""};
            capabilitiesAll = new string[] { "" };
            freqsAll = new int[] { 999 };
            macsAll = new string[] { "" };
            rssiAll = new int[] { 999 };
            
            try
            {

                //Check that device is connected
                CheckDeviceConnected();
                CheckSTAInterfaceUp();
                
                //Scan for networks
                CommonStructures.AvailableNetwork scanInfo = staHandle.Scan(timeout * 1000);
                //Populate return values with scan info
                networkNamesAll = scanInfo.networkNames.ToArray();
                macsAll = scanInfo.macIds.ToArray();
                rssiAll = scanInfo.rssi.ToArray();                
                freqsAll = scanInfo.frequencies.ToArray();
                capabilitiesAll = scanInfo.capabilities.ToArray();
                // The count comes from networkNames; the rssi, frequency and MAC lists are read at
                // the same index below.
                totalNetwork = scanInfo.networkNames.Count;
                //Old way of finding network
                bool found = false;
                int index = 0;
                foreach (string desc in scanInfo.networkNames)
                {
                    // Substring match, not equality: ssidAP "wigig" also matches
                    // "wigig-golden-ap". The first match in scan order wins, whatever its RSSI.
                    if (desc.Contains(ssidAP))
                    {
                        found = true;
                        ssidBestNetwork = scanInfo.networkNames[index];
                        rssiBestNetwork = scanInfo.rssi[index];                        
                        freqBestNetwork = scanInfo.frequencies[index];
                        macBestNetwork = scanInfo.macIds[index];
                        break;
                    }
                    index++;
                }
                if (!found)
                {
                    
                    throw new Exception("AP SSID is not found as part of scan results");
                }
                // Thread.Sleep takes milliseconds, so both waits are in ms.
                Thread.Sleep(waitBeforeConnect);
                // Connects by ssidAP as passed, not by the matched network name.
                staHandle.ConnectToAccessPoint(ssidAP);
                Thread.Sleep(waitBeforeConnectStatus);
                CheckSTAConnectionStatus();
                return true;


            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Runs no CheckDeviceConnected, so without a STA handle the NullReferenceException lands
        /// in the catch and the method returns false. Unlike most tests here, the error text is
        /// e.ToString() and is not written to the debug log.
        /// </summary>
        [QTMTest("Disconnect STA from the AP")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool DisconnectSTA(out string errorMsg)
        {
            errorMsg = string.Empty;
            
            try
            {
                staHandle.Disconnect();
            }
            catch (Exception e)
            {

                errorMsg = e.ToString();
                return false;
            }
            

            return true;
        }
        /// <summary>
        /// Needs the STA interface up and associated. The source pings the other device's current
        /// IP with packetCount packets, and 1950 is forwarded unchanged as the third argument. The
        /// defaults of 100 loss and double.MaxValue round trip remain if a check or the ping fails,
        /// or if trafficSource is neither AP nor STA.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "packetLoss", Description = "Number of packets lost", LowerLimit = "0", UpperLimit = "0")]        
        [QTMTest("Ping a 11ad device from source to destination for configured packet count, defined source.")]        
        [QTMParameter(ArgumentName = "trafficSource", Description = "Source that will generate the traffic using Ping commands",DefaultValue = "AP")]
        [QTMParameter(ArgumentName = "packetCount", Description = "Packet count for ping", DefaultValue = "4")]
        [QTMParameter(ArgumentName = "avgRoundTripms", Description = "Average Round trip of millseconds", UnitOfMeasure = "ms", LowerLimit = "0", UpperLimit = "10")]
        public bool PingDevice(WLAN11adDevicesUnitConfigType trafficSource,  int packetCount, out double packetLoss, out double avgRoundTripms,out string errorMsg)            
        {            
            
            packetLoss= 100;
            avgRoundTripms = double.MaxValue;

            errorMsg = "";
            try
            {
                //Check that device are connected
                CheckDeviceConnected();
                CheckSTAInterfaceUp();
                CheckSTAConnectionStatus();
                switch (trafficSource)
                {
                    case WLAN11adDevicesUnitConfigType.AP:
                        CommonStructures.PingResults pingResults = apHandle.Ping(staHandle.GetIpAddress(), packetCount, 1950);
                        packetLoss = pingResults.PacketLoss;
                        avgRoundTripms = pingResults.RttAvgMs;
                        break;
                    case WLAN11adDevicesUnitConfigType.STA:
                        CommonStructures.PingResults pingResults2 = staHandle.Ping(apHandle.GetIpAddress(), packetCount, 1950);
                        packetLoss = pingResults2.PacketLoss;
                        avgRoundTripms = pingResults2.RttAvgMs;
                        break;                    
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Runs one iperf session. It sets the ports, clears old iperf processes, starts a server
        /// on the destination and runs the client on the source for duration seconds, then reads
        /// average, minimum and maximum Mbps from the client. The finally block stops the server
        /// and kills iperf on both devices on every exit path. Cleanup errors are only logged, so
        /// they do not change the return value.
        /// </summary>
        [QTMParameter(ArgumentName = "maxThroughputMbps", Description = "Maximum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "trafficSource", Description = "Source that will generate the traffic using iperf",DefaultValue = "AP")]
        [QTMParameter(ArgumentName = "windowSize", Description = "Window Size", UnitOfMeasure="kB", DefaultValue = "4096")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]        
        [QTMTest("Throughput test across source (AP/STA) to destination (STA/AP) for defined duration on a given traffic type")]        
        [QTMParameter(ArgumentName = "traffic", Description = "WLAN traffic type", DefaultValue = "TCP")]        
        [QTMParameter(ArgumentName = "duration", Description = "Duration of throughput test in seconds", UnitOfMeasure = "s")]
        [QTMParameter(ArgumentName = "avgThroughputMbps", Description = "Average throughput measured", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "minThroughputMbps", Description = "Minimum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        public bool RunThroughput(WLAN11adDevicesUnitConfigType trafficSource,  CommonEnums.WLANTrafficType traffic, int duration,                                       
                                        out double avgThroughputMbps, out double maxThroughputMbps, out double minThroughputMbps, out string errorMsg, int windowSize=4096)            
        {
            
            errorMsg = "";
            //Set defaults for out vals
            
            avgThroughputMbps=-1;
            maxThroughputMbps = -1;
            minThroughputMbps = -1;
            try
            {
                //Check that device are connected
                CheckDeviceConnected();
                CheckSTAInterfaceUp();
                CheckSTAConnectionStatus();
                //Set device iperf config default ports
                TestBedConfig.IPerfConfig iperfConfig = new TestBedConfig.IPerfConfig();
                // Both devices get the same ports 5001 and 5002, so client and server agree on
                // where to connect.
                iperfConfig.IPerfStream1ServerPort = 5001;
                iperfConfig.IPerfStream2ServerPort=5002;
                apHandle.SetIperfConfiguration(iperfConfig);
                staHandle.SetIperfConfiguration(iperfConfig);
                //Do some parameter sanity checks
                if (duration < 1)
                {
                    throw new Exception("Duration needs to be more than or equal to 1s");
                }                
                //Kill iperf on device
                apHandle.KillAllIperfProcesses();
                staHandle.KillAllIperfProcesses();
                switch (trafficSource)
                {
                    case WLAN11adDevicesUnitConfigType.AP:
                        //AP is source, STA is destination                    
                        //Get STA IP
                        string destinationIp=staHandle.GetIpAddress();
                        //Setup STA as server
                        staHandle.BeginIperfServer(destinationIp, traffic, 2, windowSize);
                        //Run client on AP
                        apHandle.RunIperfClient(destinationIp, traffic, 50, 2,windowSize,  duration);
                        //Get throughput results
                        apHandle.GetIperfClientResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);                        
                        break;
                    case WLAN11adDevicesUnitConfigType.STA:
                        //STA is source; AP is destination                    
                        //Get AP IP
                        string destinationIp2 = apHandle.GetIpAddress();
                        //Setup AP as server
                        apHandle.BeginIperfServer(destinationIp2, traffic, 2,windowSize);
                        //Run client on STA
                        staHandle.RunIperfClient(destinationIp2, traffic, 50, 2, windowSize, duration);
                        //Get throughput results
                        staHandle.GetIperfClientResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);
                        break;
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
            finally
            {
                try
                {                    
                    // Ends the server on whichever device was the destination, then kills iperf on
                    // both.
                    switch (trafficSource)
                    {
                        case WLAN11adDevicesUnitConfigType.AP:                                                
                            staHandle.EndIperfServer();                                            
                            break;
                        case WLAN11adDevicesUnitConfigType.STA:                            
                            apHandle.EndIperfServer();
                            break;                        
                    }

                    apHandle.KillAllIperfProcesses();
                    staHandle.KillAllIperfProcesses();
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
            }
            
        }

        /// <summary>
        /// The same iperf session as RunThroughput, plus an estimated attenuation and distance and
        /// MCS statistics sampled on a background thread during the run. Out values start at -1 so
        /// a failure leaves them recognizable. On success the try block falls through the finally
        /// to the MCS summary; a failure returns false from the catch before that.
        /// </summary>
        [QTMParameter(ArgumentName = "minInsertionLoss", Description = "Minimum attenuation with attenuator set to 0 dB", UnitOfMeasure = "dB", DefaultValue="66.6")]
        [QTMTest("Throughput test across source (AP/STA) to destination (STA/AP) for defined duration on a given traffic type")]
        [QTMParameter(ArgumentName = "attenuation", Description = "Attenuator setting", UnitOfMeasure = "dB", DefaultValue="0")]
        [QTMParameter(ArgumentName = "avgThroughputMbps", Description = "Average throughput measured", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "minThroughputMbps", Description = "Minimum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "maxThroughputMbps", Description = "Maximum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "avgMcs", Description = "Average mcs measured", LowerLimit = "0", UpperLimit = "12")]
        [QTMParameter(ArgumentName = "minMcs", Description = "Minimum mcs measured through the duration", LowerLimit = "0", UpperLimit = "12")]
        [QTMParameter(ArgumentName = "maxMcs", Description = "Maximum mcs measured through the duration", LowerLimit = "0", UpperLimit = "12")]
        [QTMParameter(ArgumentName = "estAttenuation", Description = "Estimated attenuation between devices in dB", UnitOfMeasure = "dB", LowerLimit = "0", UpperLimit = "120")]
        [QTMParameter(ArgumentName = "estDistance", Description = "Estimated distance between devices in meters", UnitOfMeasure = "M", LowerLimit = "0", UpperLimit = "200")]
        [QTMParameter(ArgumentName = "windowSize", Description = "Window Size", UnitOfMeasure = "kB",  DefaultValue = "4096")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "trafficSource", Description = "Source that will generate the traffic using iperf",DefaultValue = "STA")]
        [QTMParameter(ArgumentName = "traffic", Description = "WLAN traffic type", DefaultValue = "TCP")]        
        [QTMParameter(ArgumentName = "duration", Description = "Duration of throughput test in seconds", UnitOfMeasure = "s", DefaultValue="10")]
        [QTMParameter(ArgumentName = "mcsPollingInterval", Description = "MCS polling interval in milliseconds", UnitOfMeasure = "s", DefaultValue="100")]
        [QTMParameter(ArgumentName = "txMcsSelect", Description = "True if Tx MCS values to be output", DefaultValue = "False")]
        public bool RvrThroughput(WLAN11adDevicesUnitConfigType trafficSource, CommonEnums.WLANTrafficType traffic, int duration, int mcsPollingInterval, bool txMcsSelect,
            double minInsertionLoss, double attenuation,
            out double avgThroughputMbps, out double maxThroughputMbps, out double minThroughputMbps,
            out double avgMcs, out int minMcs, out int maxMcs,
            out double estAttenuation, out double estDistance, 
            out string errorMsg, int windowSize=4096)
        {

            errorMsg = "";
            //Set defaults for out vals

            avgThroughputMbps = -1;
            maxThroughputMbps = -1;
            minThroughputMbps = -1;
            minMcs = maxMcs = -1;
            avgMcs = -1;
            
            estAttenuation = estDistance = -1;
            try
            {
                // Estimated attenuation is the fixed insertion loss plus the attenuator setting;
                // with the defaults 66.6 + 0 it is 66.6 dB. At 60.58 GHz that converts to about
                // 0.84 m.
                estAttenuation = Math.Round(minInsertionLoss + attenuation, 2);
                estDistance = Math.Round(calcDistanceFromAttenuation(estAttenuation), 2);
                //Check that device are connected
                CheckDeviceConnected();
                CheckSTAInterfaceUp();
                CheckSTAConnectionStatus();
                //Set device iperf config default ports
                TestBedConfig.IPerfConfig iperfConfig = new TestBedConfig.IPerfConfig();
                iperfConfig.IPerfStream1ServerPort = 5001;
                iperfConfig.IPerfStream2ServerPort = 5002;
                apHandle.SetIperfConfiguration(iperfConfig);
                staHandle.SetIperfConfiguration(iperfConfig);
                //Do some parameter sanity checks
                if (duration < 1)
                {
                    throw new Exception("Duration needs to be more than or equal to 1s");
                }
                //Kill iperf on device
                apHandle.KillAllIperfProcesses();
                staHandle.KillAllIperfProcesses();

                
                                
                switch (trafficSource)
                {
                    case WLAN11adDevicesUnitConfigType.AP:
                        //AP is source, STA is destination                    
                        //Get STA IP
                        string destinationIp = staHandle.GetIpAddress();
                        //Setup STA as server
                        staHandle.BeginIperfServer(destinationIp, traffic, 2,windowSize);
                        //Start Background Thread to poll for MCS rate
                        Thread pollingThread = new Thread(pollApMcsRate);
                        pollMcsInterval = mcsPollingInterval;
                        pollMcsRateFlag = true;
                        pollingThread.Start();

                        //Run client on AP
                        apHandle.RunIperfClient(destinationIp, traffic, 50, 2,windowSize,  duration);
                        //Get throughput results
                        apHandle.GetIperfClientResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);
                        //Stop background thread
                        pollMcsRateFlag = false;
                        break;
                    case WLAN11adDevicesUnitConfigType.STA:
                        //STA is source; AP is destination                    
                        //Get AP IP
                        string destinationIp2 = apHandle.GetIpAddress();
                        //Setup AP as server
                        apHandle.BeginIperfServer(destinationIp2, traffic, 2,windowSize);
                        // When the STA is the source, pollMcsRate samples the STA handle.
                        Thread pollingThread2 = new Thread(pollMcsRate);
                        pollMcsInterval = mcsPollingInterval;
                        pollMcsRateFlag = true;
                        pollingThread2.Start();
                        //Run client on STA
                        staHandle.RunIperfClient(destinationIp2, traffic, 50, 2, windowSize, duration);
                        //Get throughput results
                        staHandle.GetIperfClientResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);
                        pollMcsRateFlag = false;
                        break;

                }
            }
            catch (Exception ex)
            {
                // Clearing the flag here stops any poller started before the failure.
                pollMcsRateFlag = false;
                errorMsg = LogError(ex);
                return false;
            }
            finally
            {
                try
                {
                    switch (trafficSource)
                    {
                        case WLAN11adDevicesUnitConfigType.AP:
                            if (staHandle != null)
                            {
                                staHandle.EndIperfServer();
                            }
                            break;
                        case WLAN11adDevicesUnitConfigType.STA:
                            if (apHandle != null)
                            {
                                apHandle.EndIperfServer();
                            }
                            break;
                    }
                    if (apHandle != null)
                    {
                        apHandle.KillAllIperfProcesses();
                    }
                    if (staHandle != null)
                    {
                        staHandle.KillAllIperfProcesses();
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
            }

            // Picks the Tx or Rx samples, maps -1 to 0 and keeps only values 0 to 12. Example:
            // [-1, 5, 13, 7] becomes [0, 5, 13, 7] and then [0, 5, 7], giving avg 4, min 0, max 7.
            // This runs after the finally block, so iperf cleanup has already happened.
            int[] vals = (txMcsSelect ? txMcsRate : rxMcsRate).Select(mcs => mcs == -1 ? 0 : mcs).Where(mcs => mcs >= 0 && mcs <= 12).ToArray();
            // With no sample in range, the throughput outputs keep their measured values but the
            // method reports false with its own message.
            if(!vals.Any())
            {
                errorMsg = "No valid MCS values had been sampled";
                return false;
            }
            avgMcs = vals.Average();
            minMcs = vals.Min();
            maxMcs = vals.Max();

            return true;
        }

        /// <summary>
        /// Like RvrThroughput, but the background thread reads firmware registers (goodput, MCS,
        /// temperatures, PER, RSSI, RF gain) through the phone singleton, and the iperf server side
        /// supplies the throughput. The beamforming sequence counter is also read before and after
        /// the run to give a rate per second. Integer outputs start at 0 and averages at -1.
        /// bandWidth and bufferLenght are forwarded to iperf.
        /// </summary>
        [QTMParameter(ArgumentName = "windowSize", Description = "Window Size", UnitOfMeasure = "kB", DefaultValue = "0")]
        [QTMTest("Throughput test across source (AP/STA) to destination (STA/AP) for defined duration on a given traffic type")]
        [QTMParameter(ArgumentName = "duration", Description = "Duration of throughput test in seconds", UnitOfMeasure = "s", DefaultValue = "10")]
        [QTMParameter(ArgumentName = "bandWidth", Description = "Band width limit for UDP", UnitOfMeasure = "kB", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "bufferLenght", Description = "Buffer lenght to read and write", UnitOfMeasure = "kB", DefaultValue = "0")]
        
        [QTMParameter(ArgumentName = "mcsPollingInterval", Description = "MCS polling interval", UnitOfMeasure = "ms",  DefaultValue = "1000")]
        [QTMParameter(ArgumentName = "minInsertionLoss", Description = "Minimum attenuation with attenuator set to 0 dB", UnitOfMeasure = "dB", DefaultValue = "66.6")]
        [QTMParameter(ArgumentName = "attenuation", Description = "Attenuator setting", UnitOfMeasure = "dB", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "avgThroughputMbps", Description = "Average throughput measured", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "minThroughputMbps", Description = "Minimum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "maxThroughputMbps", Description = "Maximum throughput measured through the duration", UnitOfMeasure = "Mbps", LowerLimit = "1000", UpperLimit = "10000")]
        [QTMParameter(ArgumentName = "avgMcs", Description = "Average mcs measured", LowerLimit = "0", UpperLimit = "12")]
        [QTMParameter(ArgumentName = "minMcs", Description = "Minimum mcs measured through the duration", LowerLimit = "0", UpperLimit = "12")]
        [QTMParameter(ArgumentName = "maxMcs", Description = "Maximum mcs measured through the duration", LowerLimit = "0", UpperLimit = "12")]        
        [QTMParameter(ArgumentName = "maxTxGoodput", Description = "Maximum TxGoodput")]
        [QTMParameter(ArgumentName = "avgTxGoodput", Description = "Average TxGoodput")]
        [QTMParameter(ArgumentName = "minTxGoodput", Description = "Minimum TxGoodput")]
        [QTMParameter(ArgumentName = "avgRSSI", Description = "Average RSSI measured", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "maxRxGoodput", Description = "Maximum RxGoodput")]
        [QTMParameter(ArgumentName = "avgRxGoodput", Description = "Average RxGoodput")]
        [QTMParameter(ArgumentName = "minRxGoodput", Description = "Minimum RxGoodput")]
        [QTMParameter(ArgumentName = "BfSeqRate", Description = "BfSec per duration RxGoodput")]
        [QTMParameter(ArgumentName = "mingRSSI", Description = "Minimum RSSI measured", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "maxgRSSI", Description = "Maximum RSSI measured", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "avgSNR", Description = "Average SNR measured", UpperLimit = "0")]
        [QTMParameter(ArgumentName = "minSNR", Description = "Minimum SNR measured", UpperLimit = "0")]
        [QTMParameter(ArgumentName = "maxSNR", Description = "Maximum SNR measured", UpperLimit = "0")]

        [QTMParameter(ArgumentName = "avgRF_GAIN", Description = "Average RF gain index", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "minRF_GAIN", Description = "Minimum RF gain index", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "maxRF_GAIN", Description = "Maximum RF gain index", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "estAttenuation", Description = "Estimated attenuation between devices in dB", UnitOfMeasure = "dB", LowerLimit = "0", UpperLimit = "120")]
        [QTMParameter(ArgumentName = "estDistance", Description = "Estimated distance between devices in meters", UnitOfMeasure = "M", LowerLimit = "0", UpperLimit = "200")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "trafficSource", Description = "Source that will generate the traffic using iperf",DefaultValue = "STA")]
        [QTMParameter(ArgumentName = "traffic", Description = "WLAN traffic type", DefaultValue = "TCP")]        
        public bool RvrThroughputPlus(WLAN11adDevicesUnitConfigType trafficSource, CommonEnums.WLANTrafficType traffic, int duration, int windowSize, int bandWidth, int bufferLenght, int mcsPollingInterval, bool txMcsSelect,
            double minInsertionLoss, double attenuation,
          out double avgThroughputMbps, out double maxThroughputMbps, out double minThroughputMbps,
          out double avgMcs, out uint minMcs, out uint maxMcs,
          out double avgTxGoodput, out uint minTxGoodput, out uint maxTxGoodput,
          out double avgRxGoodput, out uint minRxGoodput, out uint maxRxGoodput,
          out float BfSeqRate,
          out double avgBBTemp, out double minBBTemp, out double maxBBTemp,
          out double avgRFTemp, out double minRFTemp, out double maxRFTemp,
          out double avgPer, out uint minPer, out uint maxPer, 

          out double avgRSSI, out int minRSSI, out int maxRSSI,
          out double avgSNR, out int minSNR, out int maxSNR,
          out double avgRF_GAIN, out uint minRF_GAIN, out uint maxRF_GAIN,
          out double estAttenuation, out double estDistance,
          out string errorMsg)
        {

            errorMsg = "";
            //Set defaults for out vals

            avgThroughputMbps = maxThroughputMbps = minThroughputMbps = -1;
            minMcs=maxMcs= 0;
            avgMcs = -1;
            maxTxGoodput= minTxGoodput= 0;
            avgTxGoodput = -1;
            maxRxGoodput = minRxGoodput = 0;
            avgRxGoodput = -1;
            BfSeqRate = -1;
            maxPer = minPer = 0;
            avgPer = -1;
            avgBBTemp = maxBBTemp = minBBTemp = -1;
            avgRFTemp = maxRFTemp = minRFTemp = -1;
            avgRSSI = maxRSSI = minRSSI = -1;
            avgSNR = maxSNR = minSNR = -1;
            maxRF_GAIN = minRF_GAIN = 0;
            avgRF_GAIN = -1;
            estAttenuation = estDistance = -1;
            // Snapshots of the beamforming sequence counter taken just before and just after the
            // traffic.
            UInt32 initialBFSeq = 0;
            UInt32 finalBFSeq = 0;

            try
            {
                estAttenuation = Math.Round(minInsertionLoss + attenuation, 2);
                estDistance = Math.Round(calcDistanceFromAttenuation(estAttenuation), 2);
                minMcs = 0;
                //Check that device are connected
                CheckDeviceConnected();
                CheckSTAInterfaceUp();
                CheckSTAConnectionStatus();
                //Set device iperf config default ports
                TestBedConfig.IPerfConfig iperfConfig = new TestBedConfig.IPerfConfig();
                iperfConfig.IPerfStream1ServerPort = 5001;
                iperfConfig.IPerfStream2ServerPort = 5002;
                apHandle.SetIperfConfiguration(iperfConfig);
                staHandle.SetIperfConfiguration(iperfConfig);
                //Do some parameter sanity checks
                if ((duration * 1000) < mcsPollingInterval)
                {
                    throw new Exception("Duration needs to be more than poll interval");
                }
                
                //Kill iperf on device
                apHandle.KillAllIperfProcesses();
                staHandle.KillAllIperfProcesses();

                //DO TRAFFIC.                
                initialBFSeq = QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_MnemonicRead("WDelegate-0", "UCODE.g_dbg_bf.dbg_bf_s.dbg_bf_s.bf_sequence_number");
                switch (trafficSource)
                {
                    case WLAN11adDevicesUnitConfigType.AP:
                        //AP is source, STA is destination                    
                        //Get STA IP
                        string destinationIp = staHandle.GetIpAddress();
                        //Setup STA as server
                        staHandle.BeginIperfServer(destinationIp, traffic, 2, windowSize, bufferLenght);
                        //Start Background Thread to poll for fw metrics                    
                        Thread pollingThread = new Thread(() => { pollFwMetrics(mcsPollingInterval); });
                        pollMcsInterval = mcsPollingInterval;
                        pollMetricsFlag = true;
                        pollingThread.Start();
                        //Run client on AP
                        apHandle.RunIperfClient(destinationIp, traffic, bandWidth, 2, windowSize, duration, bufferLenght);
                        //Get throughput results
                        pollMetricsFlag = false;
                        WaitForThreadToExit(pollingThread, 100);
                        staHandle.EndIperfServer();
                        // Throughput here comes from the server side, unlike RunThroughput and
                        // RvrThroughput, which read the client.
                        staHandle.GetIperfServerResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);
                        break;
                    case WLAN11adDevicesUnitConfigType.STA:
                        //STA is source; AP is destination                    
                        //Get AP IP
                        string destinationIp2 = apHandle.GetIpAddress();
                        //Setup AP as server
                        apHandle.BeginIperfServer(destinationIp2, traffic, 2, windowSize, bufferLenght);
                        //Start Background Thread to poll for fw metrics                    
                        Thread pollingThread2 = new Thread(() => { pollFwMetrics(mcsPollingInterval); });
                        pollMcsInterval = mcsPollingInterval;
                        pollMetricsFlag = true;
                        pollingThread2.Start();
                        //Run client on STA
                        staHandle.RunIperfClient(destinationIp2, traffic, bandWidth, 2, windowSize, duration, bufferLenght);
                        //Get throughput results
                        pollMetricsFlag = false;
                        WaitForThreadToExit(pollingThread2, 100);
                        apHandle.EndIperfServer();
                        apHandle.GetIperfServerResults(out avgThroughputMbps, out minThroughputMbps, out maxThroughputMbps);
                        break;

                }

                finalBFSeq = QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_MnemonicRead("WDelegate-0", "UCODE.g_dbg_bf.dbg_bf_s.dbg_bf_s.bf_sequence_number");
                // The unsigned subtraction happens before the float cast, so a counter that
                // wrapped once still gives the right difference. Going from 1000 to 1500 over 10 s
                // gives 50 per second.
                BfSeqRate = (float)(finalBFSeq - initialBFSeq) / duration;
                // MCS is the only list tested, but all lists are filled in the same try block
                // (SNR, whose register no read names, stays empty). A sample that throws partway
                // through can leave the later lists one entry shorter.
                // The lists are allocated by the polling thread, so they are null if polling never
                // started.
                if (MCS.Count > 0)
                {
                    uint minBBTempRaw, maxBBTempRaw, minRFTempRaw, maxRFTempRaw;
                    getMinMaxAvg(MCS, out minMcs, out maxMcs, out avgMcs);
                    getMinMaxAvg(TX_GP, out minTxGoodput, out maxTxGoodput, out avgTxGoodput);
                    getMinMaxAvg(RX_GP, out minRxGoodput, out maxRxGoodput, out avgRxGoodput);
                    getMinMaxAvg(BB_Temp, out minBBTempRaw, out maxBBTempRaw, out avgBBTemp);
                    // Raw temperature readings are divided by 1000, for min, max and average
                    // alike: raw 45123 becomes 45.123.
                    maxBBTemp = maxBBTempRaw / 1000.0;
                    minBBTemp = minBBTempRaw / 1000.0;
                    avgBBTemp = avgBBTemp / 1000;
                    getMinMaxAvg(RF_Temp, out minRFTempRaw, out maxRFTempRaw, out avgRFTemp);
                    maxRFTemp = maxRFTempRaw / 1000.0;
                    minRFTemp = minRFTempRaw / 1000.0;
                    avgRFTemp = avgRFTemp / 1000;
                    // Samples equal to 0xFFFFFFFF are left out of the PER statistics, and the PER
                    // average divides only by the kept count.
                    getMinMaxAvg(PER, out minPer, out maxPer, out avgPer, 0xFFFFFFFF);
                    getMinMaxAvg(RSSI, out minRSSI, out maxRSSI, out avgRSSI);
                    getMinMaxAvg(SNR, out minSNR, out maxSNR, out avgSNR);
                    getMinMaxAvg(RF_GAIN, out minRF_GAIN, out maxRF_GAIN, out avgRF_GAIN);
                }
                return true;
            }
            catch (Exception ex)
            {
                pollMcsRateFlag = false;
                errorMsg = LogError(ex);
                return false;
            }
            finally
            {
                // Cleared on every exit path, so a poller still running after an exception ends
                // its loop.
                pollMetricsFlag = false;
                try
                {
                    switch (trafficSource)
                    {
                        case WLAN11adDevicesUnitConfigType.AP:
                            if (staHandle != null)
                            {
                                staHandle.EndIperfServer();
                            }
                            break;
                        case WLAN11adDevicesUnitConfigType.STA:
                            if (apHandle != null)
                            {
                                apHandle.EndIperfServer();
                            }
                            break;
                    }
                    if (apHandle != null)
                    {
                        apHandle.KillAllIperfProcesses();
                    }
                    if (staHandle != null)
                    {
                        staHandle.KillAllIperfProcesses();
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
            }

        }

        /// <summary>
        /// timeout counts 100 ms sleeps, not milliseconds, so 100 gives about 10 s. Returns at once
        /// if the thread has already ended. Otherwise it throws when the count runs out, which
        /// RvrThroughputPlus turns into a failed result.
        /// </summary>
        static private void WaitForThreadToExit(Thread thread, int timeout)
        {
            while(thread.IsAlive)
            {
                Thread.Sleep(100);
                timeout--;
                if (timeout <= 0)
                {
                    throw new Exception("Timed out waiting for rvr polling thread to exit!");
                }
            }
        }
        /// <summary>
        /// Adds the free-space losses from each device to its horn, subtracts both horn gains and
        /// adds the attenuator and other losses. Distances are given in cm and scaled to metres by
        /// the .01 factor. The frequency is also stored in currentFrequencyGHz for later distance
        /// estimates, so this runs before the rvr tests if distances are wanted.
        /// </summary>
        [QTMParameter(ArgumentName = "d1", Description = "Device 1 distance to horn 1 in cm", UnitOfMeasure = "cm", DefaultValue = "8.0")]
        [QTMParameter(ArgumentName = "frequency", Description = "frequency in GHz", UnitOfMeasure = "GHz", DefaultValue = "60.58")]
        [QTMParameter(ArgumentName = "horn2Gain", Description = "Horn 2 gain in dBi", UnitOfMeasure = "dBi", DefaultValue = "15")]
        [QTMParameter(ArgumentName = "attenuatorInsertionLoss", Description = "Attenuator insertion loss", UnitOfMeasure = "dB", DefaultValue = "0.9")]
        [QTMParameter(ArgumentName = "additionalLoss", Description = "Any additional insertion loss", UnitOfMeasure = "dB", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "minimumAttenuation", Description = "Estimated minimum attenuation", UnitOfMeasure = "dB", LowerLimit = "0", UpperLimit = "40")]
        [QTMTest]
        [QTMParameter(ArgumentName = "horn1Gain", Description = "Horn 1 gain in dBi", UnitOfMeasure = "dBi", DefaultValue = "15")]
        [QTMParameter(ArgumentName = "d2", Description = "Device 2 distance to horn 2 in cm", UnitOfMeasure = "cm", DefaultValue = "8.0")]
        public bool calcMinimumAttenuation(double frequency, double d1, double horn1Gain, double d2, double horn2Gain,
                                            double attenuatorInsertionLoss, double additionalLoss,
                                            out double minimumAttenuation)
        {
            minimumAttenuation = -1;
            try
            {
                currentFrequencyGHz = frequency;
                // With the defaults, d1 = 8 cm and 60.58 GHz give 20·log10(0.08) +
                // 20·log10(6.058e10) − 147.55 ≈ −21.94 + 215.65 − 147.55 ≈ 46.16 dB per side. The
                // total is 46.16 + 46.16 − 15 − 15 + 0.9 + 0 ≈ 63.2 dB.
                double fsl = 20 * Math.Log10(d1 * .01) + 20 * Math.Log10(frequency * 1e9) + log10_2_pi_div_c_x_20;
                double fs2 = 20 * Math.Log10(d2 * .01) + 20 * Math.Log10(frequency * 1e9) + log10_2_pi_div_c_x_20;
                minimumAttenuation = fsl + fs2 - horn1Gain - horn2Gain + attenuatorInsertionLoss + additionalLoss;
            }
            catch(Exception ex)
            {
                LogError(ex);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Inverse of the path-loss term in calcMinimumAttenuation: it solves 20·log10(d) +
        /// 20·log10(f) + constant = atten for d in metres. Example: 66.6 dB at 60.58 GHz gives
        /// 10^((66.6 − 215.65 + 147.55)/20) ≈ 10^−0.075 ≈ 0.84 m.
        /// </summary>
        private double calcDistanceFromAttenuation(double atten)
        {
            double d = Math.Pow(10, (atten - 20 * Math.Log10(currentFrequencyGHz * 1e9) - log10_2_pi_div_c_x_20) / 20);
            return d;
        }

      

        /// <summary>
        /// Runs on the polling thread while pollMcsRateFlag is set. Each loop sleeps, reads the
        /// AP's current MCS and appends the pair. A read that throws still appends 0 for both, so
        /// each loop adds exactly one sample to each list.
        /// </summary>
        private void pollApMcsRate()
        {
            object handler = apHandle;
            txMcsRate.Clear();
            rxMcsRate.Clear();
            while (pollMcsRateFlag)
            {
                Thread.Sleep(pollMcsInterval);                
                int tx = 0;
                int rx = 0;
                try
                {                   
                    ((IWLAN_11adDevice)handler).GetMCSRate(out tx, out rx);
                }
                catch (Exception)
                {
                }
                txMcsRate.Add(tx);
                rxMcsRate.Add(rx);

            }
        }

        /// <summary>
        /// STA counterpart of pollApMcsRate. A read that fails, or a handle that is not
        /// IWLAN_11adDevice, adds nothing, so the lists can be shorter than the number of loops.
        /// </summary>
        private void pollMcsRate()
        {
            object handler = staHandle;
            txMcsRate.Clear();
            rxMcsRate.Clear();
            while (pollMcsRateFlag)
            {
                Thread.Sleep(pollMcsInterval);
                try
                {
                    if (handler is IWLAN_11adDevice)
                    {
                        int tx;
                        int rx;
                        ((IWLAN_11adDevice)handler).GetMCSRate(out tx, out rx);
                        txMcsRate.Add(tx);
                        rxMcsRate.Add(rx);
                    }
                    
                }
                catch (Exception)
                {
                }
            }
        }       

        /// <summary>
        /// One sample as read by pollMetrics, every field kept as the raw unsigned register value.
        /// </summary>
        private struct rvrMetrics
        {
            public uint tx_mcs;
            public uint per;
            public uint rssi;
            public uint agc1;
            public uint agc2;
            public uint agc3;
            public uint local_tx_sector;
            public uint local_rx_sector;
            public uint rx_goodput;
            public uint tx_goodput;
            public uint baseband_temperature;
            public uint rf_temperature;
        }

        /// <summary>
        /// Filled by pollMetrics and cleared when it starts.
        /// </summary>
        List<rvrMetrics> rvrMetricsList = new List<rvrMetrics>();
        /// <summary>
        /// Held for a whole run of pollMetrics or pollFwMetrics, so a second poller started while
        /// one runs blocks until the first leaves its loop.
        /// </summary>
        object lockObj = new object();
        /// <summary>
        /// Reads a fixed series of registers per sample, yielding with Sleep(0) between reads and
        /// breaking out as soon as pollMetricsFlag is cleared. A sample cut short that way is never
        /// added, and a sample whose read throws is skipped.
        /// </summary>
        private void pollMetrics()
        {
            lock (lockObj)
            {
                QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
                rvrMetricsList.Clear();
                UInt32 activeLinks = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.active_links_bitmap");
                // The active-links value minus one is the link index placed in the link_stats
                // path: a read of 1 gives index 0.
                activeLinks = activeLinks - 1;
                rvrMetrics metrics;
                while (pollMetricsFlag)
                {
                    Thread.Sleep(0);
                    try
                    {
                        metrics = new rvrMetrics();
                        metrics.agc1 = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", agc1);
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.agc2 = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", agc2);
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.agc3 = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", agc3);
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.local_tx_sector = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", linkStatsPre + activeLinks.ToString() + linkStatsPost + "local_tx_sector");
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.tx_mcs = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", linkStatsPre + activeLinks.ToString() + linkStatsPost + "tx_mcs");
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.tx_goodput = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", linkStatsPre + activeLinks.ToString() + linkStatsPost + "tx_goodput");
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.rssi = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "PHY_RX.PHY_RX_OBSERVE.PHY_RX_INA_RSSI_ADC_DB.ina_rssi_adc_db");
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.rf_temperature = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.rf_temperature");
                        if (!pollMetricsFlag) break;
                        Thread.Sleep(0);
                        metrics.baseband_temperature = phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.baseband_temperature");
                        rvrMetricsList.Add(metrics);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Each pollFwMetrics run replaces all of these with new lists. RvrThroughputPlus
        /// summarizes them after the poller exits.
        /// </summary>
        List<UInt32> TX_GP;
        List<UInt32> RX_GP;
        List<UInt32> MCS;
        List<UInt32> FA; //false alarms
        List<UInt32> BB_Temp;
        List<UInt32> RF_Temp;
        List<UInt32> PER;
        List<Int32> RSSI;
        List<Int32> SNR;
        List<UInt32> RF_GAIN;
        /// <summary>
        /// Sleeps pollInterval ms, then reads goodput, MCS, false alarms, temperatures, PER, RSSI
        /// and RF gain from "WDelegate-0" and appends each to its list in that order. Failed reads
        /// are swallowed, so one bad sample does not end polling.
        /// </summary>
        private void pollFwMetrics(int pollInterval = 1000)
        {
            lock (lockObj)
            {
                TX_GP = new List<UInt32>();
                RX_GP = new List<UInt32>();
                MCS = new List<UInt32>();
                FA = new List<UInt32>();
                BB_Temp = new List<UInt32>();
                RF_Temp = new List<UInt32>();
                PER = new List<UInt32>();
                RSSI = new List<Int32>();
                SNR = new List<Int32>();
                RF_GAIN = new List<UInt32>();
                QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;                
                while (pollMetricsFlag)
                {                    
                    Thread.Sleep(pollInterval);
                    try
                    {
                        TX_GP.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.tx_goodput"));
                        RX_GP.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.rx_goodput"));
                        MCS.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.bf_mcs"));
                        FA.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.false_alarms.false_alarms_s.false_alarms_s.total_fa"));
                        BB_Temp.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.baseband_temperature"));
                        RF_Temp.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_dbg_dashboard.system_dashboard_s.system_dashboard_s.dashboard_sys_and_calib.sys_and_calib_s.sys_and_calib_s.rf_temperature"));
                        PER.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_fw_dedicated_registers.fw_dedicated_registers_s.fw_dedicated_registers_s.per"));
                        // The register value is cast to Int32, so a reading at or above 2^31
                        // becomes negative.
                        RSSI.Add((Int32)phone.FTM_WIGIG_MnemonicRead("WDelegate-0", "PHY_RX.PHY_RX_OBSERVE.PHY_RX_INA_RSSI_ADC_DB.ina_rssi_adc_db"));
                        RF_GAIN.Add(phone.FTM_WIGIG_MnemonicRead("WDelegate-0", agc3));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns min, max and the mean rounded to 2 places: [3, 5, 4] gives 3, 5 and 4.0. On an
        /// empty list, min stays 999999, max 0 and avg 0.
        /// </summary>
        private void getMinMaxAvg(List<UInt32> l, out uint min, out uint max, out double avg)
        {
            min = 999999;
            max = 0;
            avg = 0;
            double sum = 0;
            foreach (uint d in l)
            {
                sum += d;
                if (d > max) max = d;
                if (d < min) min = d;
            }
            if (l.Count > 0)
            {
                avg = Math.Round(sum / l.Count, 2);
            }
        }

        /// <summary>
        /// Same as above, but samples equal to badValue are skipped and the mean divides by the
        /// kept count: [10, 0xFFFFFFFF, 20] gives min 10, max 20, avg 15. If every sample is bad,
        /// the empty-list defaults remain.
        /// </summary>
        private void getMinMaxAvg(List<UInt32> l, out uint min, out uint max, out double avg, UInt32 badValue)
        {
            min = 999999;
            max = 0;
            avg = 0;
            double sum = 0;
            int count = 0;
            foreach (uint d in l)
            {
                if (d != badValue)
                {
                    sum += d;
                    count++;
                    if (d > max) max = d;
                    if (d < min) min = d;
                }
            }
            if (count > 0)
            {
                avg = Math.Round(sum / count, 2);
            }
        }

        /// <summary>
        /// Signed version used for RSSI and SNR: [-60, -50] gives min -60, max -50, avg -55. An
        /// empty list leaves min 999999, max -99999 and avg 0.
        /// </summary>
        private void getMinMaxAvg(List<Int32> l, out int min, out int max, out double avg)
        {
            min = 999999;
            max = -99999;
            avg = 0;
            double sum = 0;
            foreach (int d in l)
            {
                sum += d;
                if (d > max) max = d;
                if (d < min) min = d;
            }
            if (l.Count > 0)
            {
                avg = Math.Round(sum / l.Count, 2);
            }
        }

        /// <summary>
        /// The index is the XIF number and the value is that XIF's bit in the RF-module bitmap: XIF
        /// 0 is 0x08, XIF 1 is 0x80, and so on for eight XIFs. GetConnectedXif and TestActiveXif
        /// map RF bits to XIFs with it, and SetActiveXif maps the other way.
        /// </summary>
        static protected readonly UInt32[] xif2RfcMap = { 8, 128, 64, 4, 2, 32, 16, 1 };

        /// <summary>
        /// Reads the connected-RF bitmap through the phone singleton. A read error is returned as
        /// e.ToString() without the debug log, and xifStatus stays null.
        /// </summary>
        [QTMTest("Get XIF connection status")]
        [QTMParameter(ArgumentName = "connectedXifCount", Description = "Count of connected XIF")]
        [QTMParameter(ArgumentName = "xifStatus", NumberOfElements = 8, Description = "XIF connection status")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool GetConnectedXif(out int connectedXifCount, out bool[] xifStatus, out string errorMsg)
        {
            connectedXifCount = 0;
            xifStatus = null;
            errorMsg = string.Empty;
            UInt32 rfcBitMap = 0;
            try
            {
                rfcBitMap = QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_MnemonicRead("WDelegate-0", "FW.g_rfc_connected_indx_vec");

                Logger.EnqueueVerboseText("Raw rfc bitmap: 0x" + rfcBitMap.ToString("x"));
            }
            catch(Exception e)
            {
                errorMsg = e.ToString();
                return false;
            }

            // Entry i is true when XIF i's RF bit is set in the bitmap. A bitmap of 0x88 gives
            // true for XIF 0 and XIF 1 and a count of 2.
            xifStatus = xif2RfcMap.Select(rfc => ((rfc & rfcBitMap) != 0x000000)).ToArray();

            connectedXifCount = xifStatus.Where(x => x).Count();

            return true;
        }

        [QTMTest("Set active XIF (WMI only)")]
        [QTMParameter(ArgumentName = "activeXif", Description = "Bitmap of connected XIFs")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool SetActiveXif(UInt32 activeXif, out string errorMsg)
        {
            errorMsg = string.Empty;

            // Each set bit i of activeXif selects xif2RfcMap[i], and the selected values are ORed
            // together. activeXif 0x3 gives 8 | 128 = 0x88, formatted as "88". Bits above bit 7
            // have no map entry and are ignored.
            string activeRfcs = xif2RfcMap.Where((rfc, xifIndex) => (activeXif & (1 << xifIndex)) != 0).Aggregate(0u, (map, rfc) => map | rfc).ToString("x");

            try
            {
                // The command string joins the device, "b", the command name and the hex module
                // map with '|'.
                QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_select_active_rf_module|0x" + activeRfcs);
            }
            catch(Exception e)
            {
                errorMsg = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a get_rf_status WMI command, reads the reply event and parses it. Returns true
        /// only when the XIFs implied by the event's active-RF field equal activeXif exactly.
        /// </summary>
        [QTMTest("Test if given XIFs are active")]
        [QTMParameter(ArgumentName = "activeXif", Description = "Bitmap of active XIFs")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool TestActiveXif(UInt32 activeXif, out string errorMsg)
        {
            errorMsg = string.Empty;
            Nullable<UInt32> activeRfc = null;
            {
                string result;
                try
                {
                    QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_WmiCommand("WDelegate-0|get_rf_status");
                    result = QMSLPhone.Phone.PhoneInstance.FTM_WIGIG_GetEvent("WDelegate-0");

                    Logger.EnqueueVerboseText("Got get_rf_status event: " + result);
                }
                catch (Exception e)
                {
                    errorMsg = e.ToString();
                    return false;
                }
                try
                {
                    // Expects name|source|params, with params as comma-separated hex fields; field
                    // 5 is the active RF module map. Every field is parsed, so a missing or
                    // non-hex field throws and is reported as a parse failure, even though only
                    // field 5 is used afterwards.
                    var eventParts = result.Split('|');
                    var eventName = eventParts[0];
                    var eventSource = eventParts[1];
                    var paramsStr = eventParts[2];
                    var paramsParts = paramsStr.Split(',');
                    var status = Convert.ToUInt32(paramsParts[0], 16);
                    var rfcModeSupporting = Convert.ToUInt32(paramsParts[1], 16);
                    var numActiveRfModules = Convert.ToUInt32(paramsParts[2], 16);
                    var activeRfModuleDevIds = paramsParts[3].Split('-').Select(x => Convert.ToUInt16(x, 16)).ToArray();
                    var oTpPower = Convert.ToUInt32(paramsParts[4], 16);
                    var activeRfcValue = Convert.ToUInt32(paramsParts[5], 16);
                    var manufacturerId = Convert.ToUInt32(paramsParts[6], 16);
                    var intOscTuningValue = paramsParts[7].Split('-').Select(x => Convert.ToUInt32(x, 16)).ToArray();
                    var rfStatusEvent = new
                    {
                        status = status,
                        rfc_mode_supporting = rfcModeSupporting,
                        num_active_rf_modules = numActiveRfModules,
                        active_rf_module_dev_ids = activeRfModuleDevIds,
                        otp_power = oTpPower,
                        active_rfc = activeRfcValue,
                        manufacturer_id = manufacturerId,
                        int_osc_tuning_value = intOscTuningValue
                    };
                    activeRfc = rfStatusEvent.active_rfc;
                }
                catch (Exception e)
                {
                    errorMsg = "Failed to parse get_rf_status event: " + e.ToString();
                    return false;
                }
            }

            if(!activeRfc.HasValue)
            {
                errorMsg = "Failed to read active Xifs";
                return false;
            }

            // Reverse of SetActiveXif: bit i is set for each XIF whose RF bit appears in
            // activeRfc, so activeRfc 0x88 gives 0x3.
            UInt32 actiaveXifMap = xif2RfcMap.Select((rfc, xifIndex) => new { rfc = rfc, xif = (UInt32)(1 << xifIndex) }).Where(x => (x.rfc & activeRfc) != 0x000000).Aggregate(0u, (map, x) => map | x.xif);

            string str = "Actually active Xifs bitmap is: 0x" + actiaveXifMap.ToString("x");

            // Exact equality is required: an extra or a missing active XIF fails, and the actual
            // bitmap is logged as an error and returned in errorMsg.
            if (actiaveXifMap != activeXif)
            {
                Logger.EnqueueErrorMsg(str);
                errorMsg = str;
                return false;
            }

            Logger.EnqueueInfoText(str);
            return true;
        }
    }
}
