/*
 * Exposes production test steps for an 802.11ad device as QTM test methods, each of which hands
 * its arguments unchanged to one Common_Helper object held in a field and returns that helper's
 * bool result. Its out values are whatever the helper writes into them. QTMParameter attributes on
 * each method give a default, a description or declared limits for an input or an out value,
 * matched to it by name. None of the methods check their inputs or outputs themselves. If the
 * helper keeps state between calls, for example from the connect and initialize steps, later calls
 * see that state only when they go through the same wrapper object.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    /// <summary>
    /// Holds no logic beyond the helper field; every public method is a one-line pass-through, so
    /// any change in behaviour has to be made in Common_Helper, not here.
    /// </summary>
    class Common_11ad
    {
        /// <summary>
        /// Created once per Common_11ad object and used by every method below, so all calls on one
        /// wrapper reach the same helper instance; a second wrapper object gets a separate helper.
        /// </summary>
        Common_Helper commonHelper = new Common_Helper();


        /// <summary>
        /// QTMName: ConnectDutUsingDutType
        /// QTM Description: Connect to Wil6210 DUT
        /// </summary>
        [QTMParameter("resourceId", "10.18.134.119:12347", " ", " ", "", "IP Address/port for user TransportDLL or Com Port number, AUTO for auto detect COM port")]
        [QTMParameter("userDefinedTransportDll", "QMSL_Wigig_Transport.dll", " ", " ", "", "User Defined transport dll name; used only on Standalone configuration")]
        [QTMTest]
        [QTMParameter("type", "2", " ", " ", "", "Target Type")]
        [QTMParameter("wlanDut", "Wil6210", " ", " ", "", "WCN ID")]
        [QTMParameter("useQPST", "True", " ", " ", "", "Use QPST? true: yes, false: com port direct")]
        public bool ConnectDutUsingDutType(Common_Helper.TargetType type, Common_Helper.DutTypeId wlanDut, string resourceId, bool useQPST, string userDefinedTransportDll)
        {
            // Arguments go through in signature order; type and wlanDut are Common_Helper enums
            // whose attribute defaults are given as the strings 2 and Wil6210. Per its
            // description, resourceId is a host and port, a COM port number or AUTO, and useQPST
            // chooses between QPST and a direct COM port.
            return commonHelper.ConnectDutUsingDutType(type, wlanDut, resourceId, useQPST, userDefinedTransportDll);
        }



        /// <summary>
        /// QTM Description: Initialize WLAN 802.11ad Tester
        /// </summary>
        [QTMParameter("RxStationCalPathName", "WIGIG", " ", " ", "", "RX station cal path name")]
        [QTMParameter("digitalMultiMeterResourceId", "DMM1", " ", " ", "", "DMM for measure temperature ResourceID")]
        [QTMTest]
        [QTMParameter(@"testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WIGIGTesterConfig.xml", " ", " ", "", "WLAN Tester Config File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter(@"stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\WIGIG_CalDataFile.xml", " ", " ", "", "Station Cal File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter("WigigTesterResourceID", "WIGIGTester", " ", " ", "", "WIGIG Tester ResourceID")]
        [QTMParameter("TxStationCalPathName", "WIGIG", " ", " ", "", "TX station cal path name")]
        public bool WigigInitializeTester(string testerConfigFileName, string stationCalFileName, string WigigTesterResourceID, string TxStationCalPathName, string RxStationCalPathName, string digitalMultiMeterResourceId)
        {
            // Forwards the config and station cal file paths, the tester resource ID, the TX and
            // RX station cal path names and the DMM resource ID, all in signature order. Only the
            // two file-path attributes carry DisplayHints.FILE.
            return commonHelper.WigigInitializeTester(testerConfigFileName, stationCalFileName, WigigTesterResourceID, TxStationCalPathName, RxStationCalPathName, digitalMultiMeterResourceId);
        }

        /// <summary>
        /// selecting what source in box 60223
        /// </summary>
        [QTMParameter("sourceType", "IF", " ", " ", "", "Select the source from output type 11ad box or DUT")]
        [QTMParameter("senseType", "RF", " ", " ", "", "Select the sense from input type 11ad box or DUT")]
        [QTMTest]
        public bool Box11ad_SourceSense_Configuration(Common_Helper.SenseSourceType sourceType, Common_Helper.SenseSourceType senseType)
        {
            // Both arguments use the same SenseSourceType enum. The attribute defaults differ: IF
            // for the source and RF for the sense.
            return commonHelper.Box11ad_SourceSense_Configuration(sourceType, senseType);
        }

        /// <summary>
        /// maximum 8 sources
        /// </summary>
        [QTMParameter("ChannelNum", "1", " ", " ", "", "Which channel connect to output")]
        [QTMParameter(ArgumentName = "selectIF", Description = "Which Xif working and switch select", LowerLimit = "1", UpperLimit = "8")]
        [QTMTest]
        [QTMParameter("typeOutput", "SA", " ", " ", "", "Select SA/RFIC Spectrum Analizer or RF Module")]
        public bool Change_RF_Switch_And_XIF(int ChannelNum, Common_Helper.SwitchOutputType typeOutput, out uint selectIF)
        {
            // selectIF is an out value set only by the helper. Its attribute declares limits of 1
            // to 8, matching the summary's eight sources, but nothing here checks it. ChannelNum
            // defaults to 1 here, whereas Change_RF_SwitchOnly defaults it to 5.
            return commonHelper.Change_RF_Switch_And_XIF(ChannelNum, typeOutput, out selectIF);
        }

        /// <summary>
        /// Change RF switch
        /// </summary>
        [QTMParameter("typeOutput", "SA", " ", " ", "", "Select SA/RFIC Spectrum Analizer or RF Module")]
        [QTMTest]
        [QTMParameter("ChannelNum", "5", " ", " ", "", "Which channel connect to output")]
        public bool Change_RF_SwitchOnly(int ChannelNum, Common_Helper.SwitchOutputType typeOutput)
        {
            // Makes the same switch request as Change_RF_Switch_And_XIF, but without the XIF
            // selection and its out value.
            return  commonHelper.Change_RF_SwitchOnly(ChannelNum, typeOutput);
        }

        /// <summary>
        /// This test verifies parameters of RF
        /// </summary>        
        /// <expects>Verify temperature value, is RF ready for cal, RF STATUS is okay</expects>
        [QTMParameter(ArgumentName = "RF_Temperature", Description = "Read temperature from RF chip", LowerLimit = "10", UpperLimit = "75", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "RF_Status", Description = "Status of RF connected", LowerLimit = "", UpperLimit = "")]
        [QTMTest]
        public bool RFIC_Connectivty(out string RF_Status, out double RF_Temperature)
        {
            // RF_Temperature is declared with limits of 10 to 75 ºC, while RF_Status has empty
            // limits. The returned bool is the helper's own result and is separate from any
            // comparison against these limits.
            return commonHelper.RFIC_Connectivty(out RF_Status, out RF_Temperature);
        }

        /// <summary>
        /// This test verifies parameters of BB
        /// </summary>        
        /// <expects>BL version, BB temperature sensor, firmware version OP, RF, BB, BOARD id</expects>
        [QTMParameter(ArgumentName = "BL", Description = "BootLoader version", LowerLimit = "7253", UpperLimit = "7253")]
        [QTMParameter(ArgumentName = "BBtemperature", Description = "Temperature of BB", LowerLimit = "10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "BBCode", Description = "RAW Temperature DATA as read from sensor")]
        [QTMParameter(ArgumentName = "FW", Description = "Firmware version", LowerLimit = "200", UpperLimit = "200")]
        [QTMTest]
        [QTMParameter(ArgumentName = "RF_STAT", Description = "is RF OK?", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "BB_type", Description = "BB type", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "RF_type", Description = "RF type", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "FW_type", Description = "Operational or WMI only", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "BRD_type", Description = "Board Type", LowerLimit = "", UpperLimit = "")]
        public bool Test_Parameters(out uint FW, out uint BL, out string RF_STAT,
                                    out string BB_type, out string RF_type, out string FW_type, out string BRD_type,
                                    out double BBtemperature, out string BBCode)
        {
            // Nine out values are passed in a fixed order. BL has limits of 7253 to 7253 and FW
            // has 200 to 200, so each declared range admits exactly one value. BBtemperature
            // allows 10 to 70 ºC, and BBCode, the raw sensor reading, has no limits.
            return commonHelper.Test_Parameters(out FW, out BL, out RF_STAT, out BB_type, out RF_type, out FW_type, out BRD_type, out BBtemperature, out BBCode);
        }

        /// <summary>
        /// QTMName: GPIOs_Test
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = @"GPIOs", Description = @"Check functionality of some GPIOs. Make sure you have HW setup to this test", LowerLimit = @"1", UpperLimit = "1", UnitOfMeasure = "")]
        public bool GPIOs_Test(out uint GPIOs)
        {
            // GPIOs is declared with limits of 1 to 1, so the value 1 is the only one inside its
            // declared range.
            return commonHelper.GPIOs_Test(out GPIOs);
        }

        /// <summary>
        /// QTMName: Write_MacAddress
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = @"MAC_Address", Description = @"MAC address of BB", LowerLimit = @"0x04CE14000000", UpperLimit = @"0x04CE14FFFFFF")]
        public bool Write_MacAddress(out string MAC_Address)
        {
            // Takes no input; the MAC string comes back from the helper. The declared limits share
            // their top three bytes and differ only in the low 24 bits, which gives a span of
            // 16,777,216 values.
            return commonHelper.Write_MacAddress(out MAC_Address);
        }

        /// <summary>
        /// QTMName: Write_MacAddress_CMD
        /// </summary>
        [QTMParameter(ArgumentName = @"MAC_Address", Description = @"MAC address of BB", LowerLimit = @"0x04CE14000000", UpperLimit = @"0x04CE14FFFFFF")]
        [QTMTest]
        public bool Write_MacAddress_CMD(out string MAC_Address)
        {
            // Has the same signature and limits as Write_MacAddress; the only difference on this
            // side is that it calls the helper's Write_MacAddress_CMD.
            return commonHelper.Write_MacAddress_CMD(out MAC_Address);
        }

        /// <summary>
        /// QTMName: Read_MacAddress
        /// </summary>
        [QTMParameter(ArgumentName = @"MAC_Address", Description = @"MAC address from BB", LowerLimit = @"0x04CE14000000", UpperLimit = @"0x04CE14FFFFFF")]
        [QTMTest]
        public bool Read_MacAddress(out string MAC_Address)
        {
            // Uses the same declared MAC limits as both write steps and takes no input.
            return commonHelper.Read_MacAddress(out MAC_Address);
        }

        /// <summary>
        /// QTMName: Wiburn_TemperatureCalibration
        /// </summary>
        [QTMParameter(ArgumentName = @"Ambient_Temperature", Description = @"The temperature on ambient when calibration chip", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMTest]
        [QTMParameter(@"nameBatchFileRunWiburnFlash", @"C:\Talvavan\WCN\ProdTests\Scripts\WLAN_11ad\Tools_For_Sparrow_D0\RunWiburnFlash.bat", " ", " ", "", "write the name and path of batch file that run wiburn to update flash data")]
        [QTMParameter(@"tempCalType", @"BB_Amb", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter(ArgumentName = @"BB_Chip_Temperature", Description = @"The temperature on BB chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = @"RF_Chip_Temperature", Description = @"The temperature on RF chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = @"Verify", Description = @"Verify burn data to flash/OTP", LowerLimit = "1", UpperLimit = "1", UnitOfMeasure = "")]
        public bool Wiburn_TemperatureCalibration(string nameBatchFileRunWiburnFlash, Common_Helper.TempCalType tempCalType, out double Ambient_Temperature, out double BB_Chip_Temperature, out double RF_Chip_Temperature, out int Verify)
        {
            // The batch file path and the calibration type go in, defaulting to BB_Amb; three
            // temperatures and Verify come out. All three temperatures share declared limits of
            // -10 to 70 ºC, and Verify is declared as 1 to 1.
            return commonHelper.Wiburn_TemperatureCalibration(nameBatchFileRunWiburnFlash, tempCalType, out Ambient_Temperature, out BB_Chip_Temperature, out RF_Chip_Temperature,out Verify);
        }

        /// <summary>
        /// QTMName: Wiburn_TemperatureCalibration_CMD
        /// </summary>
        [QTMParameter(ArgumentName = @"Ambient_Temperature", Description = @"The temperature on ambient when calibration chip", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMTest]
        [QTMParameter(@"nameBatchFileRunWiburnFlash", @"C:\Talvavan\WCN\ProdTests\Scripts\WLAN_11ad\Tools_For_Sparrow_D0\RunWiburnFlash.bat", " ", " ", "", "write the name and path of batch file that run wiburn to update flash data")]
        [QTMParameter(@"tempCalType", @"BB_Amb", " ", " ", "", "What kind of temperature calibration")]
        [QTMParameter(ArgumentName = @"BB_Chip_Temperature", Description = @"The temperature on BB chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = @"RF_Chip_Temperature", Description = @"The temperature on RF chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = @"Verify", Description = @"Verify burn data to flash/OTP", LowerLimit = "1", UpperLimit = "1", UnitOfMeasure = "")]
        public bool Wiburn_TemperatureCalibration_CMD(string nameBatchFileRunWiburnFlash, Common_Helper.TempCalType tempCalType, out double Ambient_Temperature, out double BB_Chip_Temperature, out double RF_Chip_Temperature, out int Verify)
        {
            // Mirrors Wiburn_TemperatureCalibration in its signature, defaults and limits; only
            // the helper method it calls differs.
            return commonHelper.Wiburn_TemperatureCalibration_CMD(nameBatchFileRunWiburnFlash, tempCalType, out Ambient_Temperature, out BB_Chip_Temperature, out RF_Chip_Temperature,out Verify);
        }

        /// <summary>
        /// Disconnect from the DUT
        /// </summary>
        [QTMTest]
        public bool Disconnect()
        {
            // Takes no arguments and returns the helper's bool; what gets disconnected is decided
            // inside the helper.
            return commonHelper.Disconnect();
        }
    }
}
