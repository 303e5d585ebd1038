/*
 * Exposes 802.11ad DUT and bench-instrument steps as QTM test methods. These cover connecting to
 * the DUT; initializing the tester, spectrum analyzer, power meter, RF switch and power supply;
 * loading RF production CSV files; reading module parameters; setting, switching and measuring
 * power-supply channels; resetting the DUT; showing a message; and running a debug function. Every
 * method forwards its arguments unchanged to one WiGig_Common_Testing object held in a field and
 * returns that object's bool. The argument enums are declared on WiGig_Common_Helper. Defaults,
 * descriptions and declared limits come from QTMParameter attributes matched by name, including
 * input and output names that differ only in case. No argument is checked here.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Diagnostics;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.CTE.WiGigTestSuite
{
    /// <summary>
    /// Marked QTMTestClass. Each QTMTest method below is a single forwarding call, so all behaviour
    /// lives in WiGig_Common_Testing.
    /// </summary>
    [QTMTestClass]
    class WiGig_Common_11ad
    {
        /// <summary>
        /// One testing object is created per wrapper instance and shared by every method. If it
        /// keeps state between calls, such as instruments set up by an initialize step, later steps
        /// see that state only through this same wrapper object.
        /// </summary>
        WiGig_Common_Testing commonTestingHelper = new WiGig_Common_Testing();


        /// <summary>
        /// QTMName: ConnectDutUsingGlobalId
        /// QTM Description: Connect to Wil6210 DUT
        /// </summary>
        [QTMParameter("indexId", "0", " ", " ", "", "Index of array DUT IP's, start from 0")]
        [QTMTest]
        [QTMParameter("type", "2", " ", " ", "", "Target Type")]
        [QTMParameter("wlanDut", "Wil6210", " ", " ", "", "WCN ID")]
        [QTMParameter("resourcesId", "10.18.208.90:127.0.0.1:12348", " ", " ", "", "Array of IP Address/port for user TransportDLL or Com Port number, AUTO for auto detect COM port")]
        [QTMParameter("useQPST", "True", " ", " ", "", "Use QPST? true: yes, false: com port direct")]
        [QTMParameter("userDefinedTransportDll", "QMSL_Wigig_Transport.dll", " ", " ", "", "User Defined transport dll name; used only on Standalone configuration")]
        public bool ConnectDutUsingGlobalId(WiGig_Common_Helper.TargetType type, WiGig_Common_Helper.DutTypeId wlanDut, string[] resourcesId , bool useQPST, string userDefinedTransportDll, int indexId)
        {
            // resourcesId is an array, and indexId picks an entry, counted from 0 per its
            // description. Both go to the testing object untouched, so indexId is not checked
            // against the array length here. The call passes indexId last, matching the signature.
            return commonTestingHelper.ConnectDutUsingGlobalId(type, wlanDut, resourcesId, useQPST, userDefinedTransportDll, indexId);
        }


        /// <summary>
        /// QTMName: ConnectDutUsingDutType
        /// QTM Description: Connect to Wil6210 DUT
        /// </summary>
        [QTMTest]
        [QTMParameter("userDefinedTransportDll", "QMSL_Wigig_Transport.dll", " ", " ", "", "User Defined transport dll name; used only on Standalone configuration")]
        [QTMParameter("type", "2", " ", " ", "", "Target Type")]
        [QTMParameter("wlanDut", "Wil6210", " ", " ", "", "WCN ID")]
        [QTMParameter("resourceId", "10.18.208.90:127.0.0.1:12348", " ", " ", "", "IP Address/port for user TransportDLL or Com Port number, AUTO for auto detect COM port")]
        [QTMParameter("useQPST", "True", " ", " ", "", "Use QPST? true: yes, false: com port direct")]
        public bool ConnectDutUsingDutType(WiGig_Common_Helper.TargetType type, WiGig_Common_Helper.DutTypeId wlanDut, string resourceId, bool useQPST, string userDefinedTransportDll)
        {
            // Single-resource variant of ConnectDutUsingGlobalId: it takes one resourceId string
            // and no index, with the same type, wlanDut, useQPST and transport DLL defaults.
            return commonTestingHelper.ConnectDutUsingDutType(type, wlanDut, resourceId, useQPST, userDefinedTransportDll);
        }

        /// <summary>
        /// QTM Description: Initialize WiGig Tester
        /// </summary>
        [QTMParameter("RxStationCalPathName", "WIGIG", " ", " ", "", "RX station cal path name")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\WIGigTesterConfig.xml", " ", " ", "", "WLAN Tester Config File name including path",
            DisplayHint = DisplayHints.FILE),
        QTMParameter(@"stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\WLAN_11ad\WIGIG_CalDataFile.xml", " ", " ", "", "Station Cal File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter("WigigTesterResourceID", "WIGIGTester1", " ", " ", "", "WIGIG Tester ResourceID")]
        [QTMParameter("TxStationCalPathName", "WIGIG", " ", " ", "", "TX station cal path name")]
        [QTMParameter("digitalMultiMeterResourceId", "", " ", " ", "", "DMM for measure temperature ResourceID")]
        [QTMParameter("powerSupplyResourceId", "", " ", " ", "", "Power supply ResourceID")]        
        public bool WiGigInitializeTester(string testerConfigFileName, string stationCalFileName, string WigigTesterResourceID, string TxStationCalPathName, string RxStationCalPathName, string digitalMultiMeterResourceId, string powerSupplyResourceId)
        {
            // Takes one more argument than the 11ad suite's WigigInitializeTester,
            // powerSupplyResourceId, which is passed last. The DMM and power-supply IDs have
            // empty-string defaults. Two of the QTMParameter attributes share one bracket, which
            // is just C# attribute-list syntax.
            return commonTestingHelper.WiGigInitializeTester(testerConfigFileName, stationCalFileName, WigigTesterResourceID, TxStationCalPathName, RxStationCalPathName, digitalMultiMeterResourceId,powerSupplyResourceId);
        }
        /// <summary>
        /// QTM Description: Initialize Spectrum Anlyzer for WCN link
        /// </summary>
        [QTMParameter("pathNameCalTxIf", "Talyn-M_SIP_IF_Cable_Calibration", " ", " ", "", "Tx IF cal path")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\WIGigTesterConfig.xml", " ", " ", "", "WLAN Tester Config File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(@"stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\WLAN_11ad\WIGIG_CalDataFile.xml", " ", " ", "", "Station Cal File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(@"specAnResourceId", @"SpecAn1", " ", " ", "", "Spectrum Analyzer ResourceID")]
        public bool InitializeSpectrumAnalyzer(string testerConfigFileName, string stationCalFileName, string specAnResourceId, string pathNameCalTxIf)
        {
            // Defaults to the same config and station cal files as WiGigInitializeTester, and adds
            // the analyzer resource ID and the name of a TX IF cal path. The cal path name is
            // passed last.
            return commonTestingHelper.InitializeSpectrumAnalyzer(testerConfigFileName, stationCalFileName, specAnResourceId,pathNameCalTxIf);
        }

        /// <summary>
        /// QTM Description: Initialize Power Meter for SIP station Configuration
        /// </summary>
        [QTMParameter("pathNameCalTxIf", "PowerMeter_Cable_Calibration", " ", " ", "", "Cable cal path")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\SparrowR\PLT\RfSparrowPlatfromWIGigTesterConfig.xml", " ", " ", "", "Wigig MLT Station instruments information",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(@"stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\WLAN_11ad\SparrowR\PLT\SparrowR_PLT_CalDataFile_11ad.xml", " ", " ", "", "Wigig SparrowR PLTQTAStationCalMgrQTAStationCalMgr Station calibratoin file",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(@"powerMeterResourceId", @"PowerMeter1", " ", " ", "", "Power Meter ResourceID")]
        public bool InitializePowerMeter(string testerConfigFileName, string stationCalFileName, string powerMeterResourceId, string pathNameCalTxIf)
        {
            // The attribute and the parameter are both named powerMeterResourceId, so the
            // attribute's default and description bind to this argument.
            return commonTestingHelper.InitializePowerMeter(testerConfigFileName, stationCalFileName, powerMeterResourceId,pathNameCalTxIf);
        }

        /// <summary>
        /// Initialize RF Switch for Talyn station configuration
        /// </summary>
        /// <param name="testerConfigFileName"></param>
        /// <param name="rfSwitchResourceId"></param>
        /// <returns></returns>
        [QTMParameter("rfSwitchResourceId", @"RFSwitch1", " ", " ", "", "RF Switch ResourceID")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Wigig_WCNTesterConfig.xml", " ", " ", "", "Wigig SIP Station instruments information",
            DisplayHint = DisplayHints.FILE)]
        public bool InitializeRFSwitch(string testerConfigFileName,  string rfSwitchResourceId)
        {
            // Needs only the config file and the switch resource ID, with no station cal file. Its
            // config default differs from the one used by WiGigInitializeTester and
            // InitializeSpectrumAnalyzer.
            return commonTestingHelper.InitializeRFSwitch(testerConfigFileName, rfSwitchResourceId);
        }

        /// <summary>
        /// This test case initialize the power supply
        /// </summary>
        /// Input:testerConfigFileName
        /// Input:powerSupplyResourceId
        [QTMParameter("powerSupplyResourceId", @"PowerSupply1", " ", " ", "", "Power supply ResourceID")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Wigig_WCNTesterConfig.xml", " ", " ", "", "Instruments information",
            DisplayHint = DisplayHints.FILE)]
        public bool InitializePowerSupply(string testerConfigFileName,  string powerSupplyResourceId)
        {
            // Has the same two-argument shape and config default as InitializeRFSwitch, but for
            // the power supply. PowerSupply_SetValue, PowerSupply_OnOff and
            // PowerSupply_Measurement take channel numbers but no resource ID, so the testing
            // object decides which supply they reach.
            return commonTestingHelper.InitializePowerSupply(testerConfigFileName, powerSupplyResourceId);
        }

        /// <summary>
        /// QTMName: RF_LoadProductionFile
        /// </summary>
        [QTMParameter(ArgumentName = @"RfAntennaThTable_CSVPath", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WLAN_11ad\\Talyn A ATS PCF_Ant_TH.csv", UnitOfMeasure = "csv", Description = "Tx&Rx antenna TH")]
        [QTMTest]
        [QTMParameter(ArgumentName = @"RfConfig_CSVPath", DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Talyn A ATS production file.csv", UnitOfMeasure = "csv", Description = "Configuration file")]
        [QTMParameter(ArgumentName = @"RfSectorTable_CSVPath", DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\TalynA ATS PCF_Sectors_Tabel.csv", UnitOfMeasure = "csv", Description = "Tx & Rx configuration sector values")]
        [QTMParameter(ArgumentName = @"RfOTP_CSVPath", DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Talyn A ATS production file and Falcon.csv", UnitOfMeasure = "csv", Description = "RF OTP mapping file")]
        public bool RF_LoadProductionFile(string RfConfig_CSVPath, string RfAntennaThTable_CSVPath, string RfSectorTable_CSVPath, string RfOTP_CSVPath)
        {
            // The testing object receives the paths in signature order: config file, antenna
            // threshold table, sector table, then OTP mapping. The attribute order differs, but
            // attributes are matched by name, not by position.
            return commonTestingHelper.RF_LoadProductionFile(RfConfig_CSVPath, RfAntennaThTable_CSVPath, RfSectorTable_CSVPath, RfOTP_CSVPath);
        }


        /// <summary>
        /// this function print to csv file the what actually written to chip.
        /// 
        /// </summary>
        /// <param name="input">dictionary that we get from QMSLparser</param>
        /// <returns></returns>
        [QTMTest]
        [QTMParameter(@"input", "dict", " ", " ", "", "dictionary")]
        public bool Print_Dict_csv(string input)
        {
            // input is a plain string whose default is the text dict. What that string refers to
            // and how it is written out as CSV are left to the testing object.
            return commonTestingHelper.Print_Dict_csv(input);
        }

        /// <summary>
        /// This test verifies parameters of BB or RF
        /// </summary>
        /// <expects>BL version, firmware version OP, RF, BB, BOARD id</expects>
        [QTMParameter("typeModule", "RF", " ", " ", "", "Select type of station baseband/RF")]
        [QTMTest]
        public bool Test_Parameters(WiGig_Common_Helper.DutTypeModule typeModule, out string FW, out string BL, out string RF_STAT,
                                              out string BB_type, out string RF_type, out string FW_type, out string BRD_type)
        {
            // Unlike the 11ad suite's Test_Parameters, FW and BL come back here as strings and no
            // temperature is returned. typeModule, which defaults to RF, selects a baseband or RF
            // station per its description.
            return commonTestingHelper.Test_Parameters(typeModule, out FW, out BL, out RF_STAT, out BB_type, out RF_type, out FW_type, out BRD_type);
        }

        /// <summary>
        /// SA spectrum analyzer,  change the switch
        /// </summary>
        [QTMParameter("typeOutput", "SA", " ", " ", "", "Select SA/RFIC Spectrum Analizer or RF Module")]
        [QTMTest]
        [QTMParameter("ChannelNum", "5", " ", " ", "", "Which channel connect to output")]
        public bool Change_RF_SwitchOnly(int ChannelNum, WiGig_Common_Helper.SwitchOutputType typeOutput)
        {
            // Same call as the 11ad suite's Change_RF_SwitchOnly, but using the
            // WiGig_Common_Helper enum; ChannelNum again defaults to 5.
            return commonTestingHelper.Change_RF_SwitchOnly(ChannelNum, typeOutput);
        }

        /// <summary>
        /// QTMName: PowerSupply_measurement
        /// QTM Description: get power supply measurement voltage
        /// </summary>
        [QTMParameter(ArgumentName = @"Current", Description = @"Array of current measurement", DefaultValue = "", UnitOfMeasure = "mA")]
        [QTMParameter(ArgumentName = @"TestName", Description = @"Last name of test before measure", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMTest]
        [QTMParameter(ArgumentName = @"channels", Description = @"Array of channel that measure", DefaultValue = "1", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"nameChannels", Description = @"Array of name power supply channels name", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"testName", Description = @"Name of test before measure (null fill auto)", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"Power", Description = @"Array of power measurement", DefaultValue = "", UnitOfMeasure = "mW")]
        [QTMParameter(ArgumentName = @"NameChannels", Description = @"Array of name power supply channels name", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"Voltage", Description = "Array of voltage measurement", DefaultValue = "", UnitOfMeasure = "V")]
        public bool PowerSupply_Measurement(int[] channels, string[] nameChannels,string testName, out string TestName , out string[] NameChannels, out double[] Current, out double[] Voltage, out double[] Power)
        {
            // Inputs and outputs pair up by case: testName and nameChannels go in, while TestName
            // and NameChannels come out. These sit beside the Current, Voltage and Power arrays,
            // declared in mA, V and mW. channels defaults to 1. Whether each output array lines up
            // index by index with channels is up to the testing object.
            return commonTestingHelper.PowerSupply_Measurement(channels, nameChannels,testName,out TestName, out NameChannels, out Current, out Voltage, out Power);
        }

        /// <summary>
        /// QTMName: PowerSupply_SetValue
        /// QTM Description: Set the channel from power supply and voltage
        /// </summary>
        [QTMParameter(ArgumentName = @"currentValues", Description = @"Array of currents set", DefaultValue = "", UnitOfMeasure = "mA")]
        [QTMTest]
        [QTMParameter(ArgumentName = @"channels", Description = @"Array of channel that measure", DefaultValue = "1", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"voltageValues", Description = "Array of voltages set", DefaultValue = "", UnitOfMeasure = "V")]
        public bool PowerSupply_SetValue(int[] channels, double[] voltageValues, double[] currentValues)
        {
            // channels, voltageValues and currentValues are three arrays handed over as they are.
            // Their lengths are not compared here, so arrays of different sizes reach the testing
            // object unchanged.
            return commonTestingHelper.PowerSupply_SetValue(channels, voltageValues, currentValues);
        }

        /// <summary>
        /// QTMName: PowerSupply_OnOff
        /// QTM Description: On/Off the channel that chose
        /// </summary>
        [QTMParameter(ArgumentName = @"Channels_Off", Description = @"Array of channels off", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"NameChannels", Description = @"Array of name power supply channels name", DefaultValue = "", UnitOfMeasure = @"")]
        [QTMParameter(ArgumentName = @"Channels_On", Description = @"Array of channels on", DefaultValue = "1", UnitOfMeasure = @"")]
        [QTMTest]
        public bool PowerSupply_OnOff(int[] Channels_On,int[] Channels_Off,  string[] NameChannels)
        {
            // Channels_On defaults to 1 and Channels_Off to empty. The two channel lists and the
            // channel names are passed in that order, so swapping the first two arguments would
            // reverse which channels are switched on.
            return commonTestingHelper.PowerSupply_OnOff(Channels_On, Channels_Off, NameChannels);
        }

            /// <summary>
            /// QTMName: DutReset
            /// QTM Description: Dut reset process QMSL
            /// </summary>
            [QTMTest]
            public bool DutReset()
        {
            // Takes no arguments; the reset is carried out entirely by the testing object, and its
            // bool is returned.
            return commonTestingHelper.DutReset();
        }

        /// <summary>
        /// QTMName: ShowMassage
        /// QTM Description: Show message to pio.
        /// </summary>
        [QTMParameter(ArgumentName = @"caption", Description = @"Title of message", DefaultValue = "Warning", UnitOfMeasure = @"")]
        [QTMTest]
        [QTMParameter(ArgumentName = @"text", Description = @"Input the message to user", DefaultValue = "Please check setup before continue test", UnitOfMeasure = @"")]
        public bool ShowMeassge (string text, string caption)
        {
            // Calls ShowDialog on the testing object with text first and caption second, the same
            // order as the signature. caption defaults to Warning, and text defaults to a prompt
            // to check the setup.
            return commonTestingHelper.ShowDialog(text, caption);
        }

        /// <summary>
        /// QTMName: Test_Debug_Tool
        /// QTM Description: Test debug function 
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = @"PathLogFile", DefaultValue = @"C:\Talvavan\Log\TestLogOTP.txt", UnitOfMeasure = "txt", Description = "log file")]
        [QTMParameter(ArgumentName = @"Function", Description = @"Select the debug function", DefaultValue = @"Wr_RF_OTP_To_File")]
        public bool Test_Debug_Tool(WiGig_Common_Helper.debug_select Function, string PathLogFile)
        {
            // Function is a debug_select value with the default Wr_RF_OTP_To_File, and PathLogFile
            // names a txt log. Both are passed straight to the testing object, which decides what
            // each selected function does with that file.
            return commonTestingHelper.Test_Debug_Tool(Function,PathLogFile); 
        }
    }
}
