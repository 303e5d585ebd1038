/*
 * Test steps that set up and tear down a WPAN 15.4 non-signaling station. One step connects the
 * tester named in an instrument config file, routes its RF port and registers the station
 * calibration file; others store VSA levels or calibration names, disconnect the tester, or fetch
 * optional CW and ARB interferer generators. Each step returns true on success; otherwise it
 * catches the exception, copies its message into errorMessage, logs it and returns false. The
 * tester and generators live in shared members, and ResourceManager lookups use the config file
 * name last assigned, which this file sets only in the tester initialization.
 */
using System;
using System.Linq;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SignalGenerator;
using System.IO;

namespace RALNOZA.CTE.WPAN_15p4TestSuite.Tests
{
    // ----------------------------------------------------------------------------------------------
    // Station Related Tests
    // ----------------------------------------------------------------------------------------------
    [QTMTestClass]
    public class Non_Signaling_SetupTests : Common
    {
        #region WPAN 15.4 Non-Sig Tests
                
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.NORMAL, Description = "Resource ID for instrument config file, default = WPAN15p4TesterNS", DefaultValue = "WPAN15p4TesterNS")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", DisplayHint = DisplayHints.FILE, Description = "Location of instrument config file, default = C:\\TALVAVAN\\WCN\\ProdTests\\ConfigFiles\\WCNTesterConfig.xml", DefaultValue = "C:\\TALVAVAN\\WCN\\ProdTests\\ConfigFiles\\WCNTesterConfig.xml")]
        [QTMParameter(ArgumentName = "CalibrationFilename", UnitOfMeasure = "NA", Description = "Station calibration file name, default location is C:\\TALVAVAN\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml", DisplayHint = DisplayHints.FILE, DefaultValue = "C:\\TALVAVAN\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml")]
        [QTMTest(Description = "Initializes and connects to WPAN 15.4 test equipment and also sets station calibration file default = C:\\TALVAVAN\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml"), ]
        public bool InitializeWPAN15p4Tester_NonSignaling(out string errorMessage, string InstrumentConfigFilename, string ResourceID, string CalibrationFilename)
        {
            // The out parameter is set first so that it is assigned on every path, including the
            // catch; it stays empty on success.
            errorMessage = "";
            try
            {   
                // The path is stored before it is checked, so InstrumentConfigFile holds the new
                // name even when the step fails because the file is missing.
                InstrumentConfigFile = InstrumentConfigFilename;
                
                // Checking here stops the step before any instrument lookup or connection is
                // attempted.
                if (!File.Exists(InstrumentConfigFile))
                {
                    throw new WPAN_15p4Exception("Instrument Config File not found  @ location: " + InstrumentConfigFile);
                }

                // The config file name and the stop callback are set before GetAnInstrument, which
                // resolves ResourceID through ResourceManager.
                ResourceManager.ConfigFileName = InstrumentConfigFile;
                ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);                
                // The "as" cast yields null when the returned instrument lacks this interface. The
                // next call then throws a NullReferenceException, and the outer catch turns it
                // into a false result.
                WPANTestBox = ResourceManager.GetAnInstrument(ResourceID, this) as IWCNTesterInterface_WPAN_15p4;
                
                WPANTestBox.ConnectToTester(false);

                // If no multiplex manager config file is set, route the RF port to SG1
                String mmFile = "";
                // GetGlobalVariable reports whether the variable exists and passes its value
                // through the out argument.
                bool mmFileInPlace = QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", out mmFile);

                String dutIndexStr = "";
                bool dutIndexExists = QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("DUT_INDEX", out dutIndexStr);
                try
                {
                    // Both checks are needed because a variable can exist with an empty value. For
                    // example, "2" calls SetDutIndex(2). A value like "x" makes Convert.ToInt32
                    // throw FormatException; the inner catch does not handle that, so the outer
                    // catch fails the whole step.
                    if (dutIndexExists && dutIndexStr.Length > 0)
                    {
                        WPANTestBox.SetDutIndex(Convert.ToInt32(dutIndexStr));
                        QTALogMgr.Log("Init dutIndex : " + dutIndexStr + " for QMSCT mode");
                    }

                    // If the variable is absent or empty, routing comes from the tester config
                    // file. Otherwise the external routing file is passed in before the mode is
                    // switched to external routing, so the file is already known when that mode is
                    // selected.
                    if (!mmFileInPlace || mmFile.Length == 0)
                    {
                        WPANTestBox.SetRFPortRouting(RFPortRouting.USE_CFG_FILE_OPTCONFIG);
                    }
                    else
                    {
                        WPANTestBox.SetExternalRoutingConfigFile(mmFile);
                        WPANTestBox.SetRFPortRouting(RFPortRouting.USE_EXTERNAL_ROUTING);
                    }

                    // The same DUT index is applied a second time, after routing has been set.
                    if (dutIndexExists && dutIndexStr.Length > 0)
                    {
                        WPANTestBox.SetDutIndex(Convert.ToInt32(dutIndexStr));
                    }
                }
                catch (System.NotImplementedException)
                {
                    // SetRFPortRouting is not implemented in display mode with external modem support
                }
                
                // The calibration file is checked only after the tester is connected. A missing
                // file returns false, and nothing here disconnects the tester.
                StationCalibrationFile = CalibrationFilename;
                // Check for station calibration file

                if (!File.Exists(StationCalibrationFile))
                {
                    throw new WPAN_15p4Exception("Station Calibration File not found  @ location: " + StationCalibrationFile);
                }

                // The name reaches QTAStationCalMgr only after the file is confirmed to exist.
                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFile;
                  
                return true;
            }
            catch (Exception e)
            {
                // Only the message is returned to the caller; the full exception goes to the
                // logger.
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Disconnects from WPAN 15.4 test equipment"), ]
        public bool DisconnectWPAN15p4Tester_NonSignaling(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This uses the WPANTestBox left by the initialization step. If that step never
                // ran or its cast failed, the resulting exception is caught and the step returns
                // false.
                WPANTestBox.DisconnectToTester();
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "triggerLeveldB", DisplayHint = DisplayHints.NORMAL, Description = "Trigger level in dB", DefaultValue = "-25", IOType = ParameterIOType.Input, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets signal Trigger Level in dB, if not set test uses default value -25 dB")]
        public bool SetVSATriggerLevel(out string errorMessage, double triggerLeveldB)
        {
            errorMessage = "";
            try
            {                
                // The value is only stored, with no range check and no instrument call. The
                // framework supplies -25 dB when the parameter is not set.
                triggerLevel = triggerLeveldB;
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "maxRFLeveldB", DisplayHint = DisplayHints.NORMAL, Description = "max expected level in dBm", DefaultValue = "12", IOType = ParameterIOType.Input, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets max input expected signal level in dB, if not set test uses default value 12 dB")]
        public bool SetMaxVSARFLevel(out string errorMessage, double maxRFLeveldB)
        {
            errorMessage = "";
            try
            {
                // The value is only stored, with no range check and no instrument call. The
                // framework supplies 12 when the parameter is not set.
                maxRfdBLevel = maxRFLeveldB;
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test sets station calibration file name")]
        [QTMParameter(ArgumentName = "CalibrationFilename", UnitOfMeasure = "NA", Description = "Station calibration file name, default location is C:\\TALVAVAN\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml", DisplayHint = DisplayHints.FILE, DefaultValue = "C:\\TALVAVAN\\WCN\\ProdTests\\StationCal\\QTA_CalDataFile.xml")]
        public bool SetStationCalibrationFile(out string errorMessage, string CalibrationFilename)
        {
            errorMessage = "";
            try
            {
                // This repeats the calibration part of the tester initialization, so the
                // calibration file can be changed without reconnecting. If the file is missing,
                // StationCalibrationFile still holds the new name while QTAStationCalMgr keeps the
                // previous one.
                StationCalibrationFile = CalibrationFilename;
                // Check for station calibration file

                if (!File.Exists(StationCalibrationFile))
                {
                    throw new WPAN_15p4Exception("Station Calibration File not found  @ location: " + StationCalibrationFile);
                }

                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFile;

                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets station calibration path name, default pathname is WPAN15p4Path")]
        [QTMParameter(ArgumentName = "WPAN15p4Pathname", DisplayHint = DisplayHints.NORMAL, Description = "WPAN15p4 path name for stational calibration file", DefaultValue = "WPAN15p4Path", IOType = ParameterIOType.Input)]
        public bool SetWPAN15p4Pathname(out string errorMessage, string WPAN15p4Pathname)
        {
            errorMessage = "";
            try
            {
                // The path name is stored as given; unlike the calibration file, it is not checked
                // for existence.
                WPAN15p4StationCalPathName = WPAN15p4Pathname;

                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }
        #endregion

        #region WPAN 15.4 C2I and Blocking Tests

        [QTMParameter(ArgumentName = "CWResourceID", DisplayHint = DisplayHints.NORMAL, Description = "Resource ID for instrument config file")]
        [QTMParameter(ArgumentName = "ARBPresent", DisplayHint = DisplayHints.CHECK, Description = "If No, ARB signal generator is not initialized", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test is initializes interfere CW and ARB signal generators required for C2I and Blocking tests")]
        [QTMParameter(ArgumentName = "ResetCW", DisplayHint = DisplayHints.CHECK, Description = "Send *RST at initialization", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "CWPresent", DisplayHint = DisplayHints.CHECK, Description = "If No, CW signal generator is not initialized", DefaultValue = "No")]
        [QTMParameter(ArgumentName = "ARBResourceID", DisplayHint = DisplayHints.NORMAL, Description = "Resource ID for instrument config file")]
        [QTMParameter(ArgumentName = "ResetARB", DisplayHint = DisplayHints.CHECK, Description = "Send *RST at initialization", DefaultValue = "No")]

        public bool Initialize_CW_ARB_SignalGenerators(out string errorMessage, string CWResourceID, bool ResetCW, bool CWPresent, string ARBResourceID, bool ResetARB, bool ARBPresent)
        {
            errorMessage = "";
            try
            {
                // Each generator is handled on its own. With both flags false, the step returns
                // true without acquiring anything.
                if (CWPresent)
                {
                    // A null result, whether the resource is not found or does not implement
                    // ISignalGenerator, raises an explicit exception with a readable message.
                    SGDevice = ResourceManager.GetAnInstrument(CWResourceID, this) as ISignalGenerator;
                    if (SGDevice != null)
                    {
                        // set to abort the test
                        ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);
                        // A reset is sent only when the device was obtained and ResetCW is set.
                        if (ResetCW) // check if reset is needed
                        {
                            SGDevice.Reset();
                        }
                    }
                    else
                    {
                        throw new WPAN_15p4Exception("Failed to initialize CW signal generator");
                    }
                }

                // If the CW generator fails, the exception is thrown before this point, so the ARB
                // generator is not fetched in that run.
                if (ARBPresent)
                {
                    // The ARB generator is fetched the same way as the CW one. A null result fails
                    // the step with its own message, and ResetARB controls whether the device is
                    // reset.
                    ARBDevice = ResourceManager.GetAnInstrument(ARBResourceID, this) as ISignalGenerator_arb;
                    if (ARBDevice != null)
                    {
                        // set to abort the test
                        ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);
                        if (ResetARB) // check if reset is needed
                        {
                            ARBDevice.Reset();
                        }
                    }
                    else
                    {
                        throw new WPAN_15p4Exception("Failed to initialize ARB signal generator");
                    }
                }
                
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                WPANQSPRLogger.LogException(e);
                return false;
            }
        }

        #endregion

    }
}
