/*
 * Exposes operations on an NFC device under test as test steps for a test harness. Each step
 * returns a bool and reports failure through an errorMessage out parameter instead of throwing.
 * Control starts with NFCDUT_SetConfigFile, which parses the config file into the shared
 * nfcConfigFileHandle. NFCDUT_Instantiate then picks a DUT class from the config's ConnectionType,
 * creates it by reflection from the DLL named in the config, and stores it in the shared
 * dutInterface along with the config's optional key/value items. DUT_InitFramework or its Golden
 * DUT variant copies connection settings from those items into shared string fields, and the
 * remaining steps forward to the matching method on dutInterface. Most steps return false without
 * calling the device while dutInterface is null, and NFCDUT_Shutdown clears it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernelInterface;



using RALNOZA.CTE.NFCTestSuite;
using RALNOZA.CYSAVO.NFCTestSuite;

namespace QC.CYSAVO.NFCTestSuite
{
    /// <summary>
    /// Test class whose public methods are the harness steps. They share state only through fields
    /// and helpers from NFCTestSuiteCommon (dutInterface, nfcConfigFileHandle,
    /// OptionalConfigureInfoList, the connection strings, logger), so a later step sees only what
    /// earlier steps stored there.
    /// </summary>
    [QTMTestClass]
    class QSPR_DUTControl : NFCTestSuiteCommon
    {
        /// <summary>
        /// First step in the sequence. It records the path in NFCConfigFile before validating it,
        /// so that field holds the new name even when the file is missing. On failure
        /// nfcConfigFileHandle keeps whatever it held before, and the step returns false with
        /// errorMessage filled by the logger.
        /// </summary>
        [QTMTest(Description = "This test loads the NFC config file which has DUT information")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NFCDUTConfigFilename", DisplayHint=DisplayHints.FILE, IOType = ParameterIOType.Input, Description = "NFC config file name and location")]
        public bool NFCDUT_SetConfigFile([System.Runtime.InteropServices.Out] out string errorMessage, string NFCDUTConfigFilename)
        {
            NFCConfigFile = NFCDUTConfigFilename;//storing in the common location to access it in other functions
            errorMessage = "";
            try
            {
                // Checking existence up front reports a wrong path with the exact location that
                // was tried.
                if (!File.Exists(NFCConfigFile))
                {
                    throw new NFCException("NFC Config File not found  @ location: " + NFCConfigFile);
                }

                // The parsed handle supplies DUTInterfaceDLL and DUTOptionalItems, which
                // NFCDUT_Instantiate reads. The log line shows the class and DLL names the parser
                // found.
                nfcConfigFileHandle = new NFCConfigFileParsing(NFCConfigFile);
                logger.LogMessage("\nClass name: " + nfcConfigFileHandle.DUTClassName + "\nDLL name and location : " + nfcConfigFileHandle.DUTInterfaceDLL);
                return true;
            }
            catch (Exception ex)
            {
               // Every catch in this class follows the same contract: the exception is logged,
               // LogException fills errorMessage, and the step returns false rather than
               // rethrowing.
               logger.LogException(out errorMessage, ex);
               return false;
            }
        }

        /// <summary>
        /// Opens the connection to the device and returns its software version string. Unlike most
        /// steps it does not test dutInterface for null first. If NFCDUT_Instantiate has not stored
        /// an instance, the resulting exception is caught like any other, and the step returns
        /// false with a message.
        /// </summary>
        [QTMParameter(ArgumentName = "SWVersion", DisplayHint = DisplayHints.NORMAL, Description = "SW version", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test makes connection to device under test. Get the SW version from the device", ErrorCode = "0")]
        public bool NFCDUT_Connect([System.Runtime.InteropServices.Out] out string errorMessage, out string SWVersion)
        {
            errorMessage = "";
            // Starts empty so the output has a defined value if Connect throws before writing it.
            SWVersion = "";
            try
            {
                // Connect writes the version straight into the SWVersion output. The step reaches
                // the final return true only if this call returns without throwing.
                dutInterface.Connect(out SWVersion);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Connects both the device under test and the Golden DUT in one call, returning a port
        /// number and a software version for each. Like NFCDUT_Connect, it has no null guard on
        /// dutInterface.
        /// </summary>
        [QTMParameter(ArgumentName = "DUTSWVersion", DisplayHint = DisplayHints.NORMAL, Description = "Software version of the DUT", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test makes connection to device under test. Get the SW version from the device", ErrorCode = "0")]
        [QTMParameter(ArgumentName = "DUTComPort", DisplayHint = DisplayHints.NORMAL, Description = "The comport on which the DUT is connected", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "GoldenDUT_ComPort", DisplayHint = DisplayHints.NORMAL, Description = "The comport on which the Golden DUT is connected", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "GoldenDUT_SWVersion", DisplayHint = DisplayHints.NORMAL, Description = "Software version of the Golden DUT", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_Connect_GoldenDUT([System.Runtime.InteropServices.Out] out int DUTComPort, out string DUTSWVersion, [System.Runtime.InteropServices.Out] out int GoldenDUT_ComPort, out string GoldenDUT_SWVersion, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            DUTSWVersion = "";
            GoldenDUT_SWVersion = "";
            // 99 marks the two port outputs as unset. These values and the empty version strings
            // are what the caller sees if the call fails before assigning them.
            DUTComPort = 99;
            GoldenDUT_ComPort = 99;
            try
            {
                // All four outputs are passed straight through, so the device layer writes them
                // directly.
                dutInterface.Connect_GoldenDUTVersion(out DUTComPort, out DUTSWVersion, out GoldenDUT_ComPort, out GoldenDUT_SWVersion);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Closes the connection but leaves dutInterface in place, so NFCDUT_Connect can run again
        /// without re-instantiating. Only NFCDUT_Shutdown clears the reference.
        /// </summary>
        [QTMTest(Description = "This function disconnects the DUT ")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_Disconnect([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This null guard recurs in most steps below. It logs a hint and returns false
                // without touching errorMessage, so the caller gets false with an empty message
                // and the reason appears only in the log.
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.Disconnect();
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Runs the top-level script. The file, the working directory and the chosen I2C API value
        /// are forwarded together.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "the full jallanor file path with extension", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "workingDirectory", DisplayHint = DisplayHints.FILE, Description = "directory path that has the jallanor script file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test runs the top level JALLANOR script to initialize the development board. Only applicable for EVK based DUT type.")]
        [QTMParameter(ArgumentName = "TopLevelI2C_API", DisplayHint = DisplayHints.NORMAL, Description = "Select which API should be used to open the port with for top level script", DefaultValue = "2", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_RunTopLevelScript(string filename, string workingDirectory, TopLevelI2C_API_ENUM TopLevelI2C_API, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                // The enum value (attribute default 2) and both paths go to the device layer
                // unchanged; nothing here validates them.
                dutInterface.RunTopLevelScript(filename, workingDirectory, TopLevelI2C_API);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a script with a timeout. timeoutMs is passed straight through; the parameter
        /// description says a value of 0 runs the script without waiting.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "the full jallanor file path with extension", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "workingDirectory", DisplayHint = DisplayHints.FILE, Description = "directory path that has the jallanor file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "timeoutMs", DisplayHint = DisplayHints.NORMAL, Description = "Select the timeout in ms. If set to 0, script will be run async ", DefaultValue = "3000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test Runs JALLANOR script. NFC port is assumed to be open(NFCDUT_Connect() is run) ", ErrorCode = "0")]
        public bool NFCDUT_RunScript(string filename, string workingDirectory, int timeoutMs, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                // Neither the file's existence nor the timeout range is checked here.
                dutInterface.RunScript(filename, workingDirectory, timeoutMs);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same shape as NFCDUT_RunScript but with no timeout argument. NFCDUT_StopScript is the
        /// step described as stopping a previously run script.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "the full jallanor file path with extension", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "workingDirectory", DisplayHint = DisplayHints.FILE, Description = "directory path that has the jallanor file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test runs JALLANOR script asynchronously(will not wait for the script to finish before exiting). NFC port is assumed to be open(NFCDUT_Connect() is run) ", ErrorCode = "0")]
        public bool NFCDUT_RunScriptAsync(string filename, string workingDirectory, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.RunScriptAsync(filename, workingDirectory);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops the running script through dutInterface, with the usual null guard and catch.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Stops previously run script", ErrorCode = "0")]
        public bool NFCDUT_StopScript([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.StopScript();
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs self-calibration. It returns the measured offset in hex and decimal form plus four
        /// frequencies in MHz. EnableEquipBasedVerification is forwarded as is; the parameter
        /// description states that 0 skips the frequency measurements.
        /// </summary>
        [QTMParameter(ArgumentName = "offset_hex", DisplayHint = DisplayHints.NORMAL, Description = "Measured Offset value by Self Cal. Hex String", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "Hex String")]
        [QTMParameter(ArgumentName = "offset_decimal", DisplayHint = DisplayHints.NORMAL, Description = "Measured Offset value by Self Cal. int, Decimal representation", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "Hex String")]
        [QTMParameter(ArgumentName = "uncalibratedListenFreq", DisplayHint = DisplayHints.NORMAL, Description = "Measured listen mode frequency before applying the measured offset", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "calibratedListenFreq", DisplayHint = DisplayHints.NORMAL, Description = "Measured listen mode frequency after applying the measured offset", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "calibratedInitiatorFreq", DisplayHint = DisplayHints.NORMAL, Description = "Measured initiator mode frequency after applying the measured offset", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "EnableEquipBasedVerification", DisplayHint = DisplayHints.NORMAL, Description = "Enable or disable verification using NFC Test equipment. If set to 0, SelfCal will be run but the frequencies wont be measured", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "uncalibratedInitiatorFreq", DisplayHint = DisplayHints.NORMAL, Description = "Measured initiator mode frequency before applying the measured offset", DefaultValue = "-99", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = (DisplayHints.NORMAL), Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test runs te self cal routine and optionally measures the listen and initiator frequencies before and after applying the measured cap code offset")]
        public bool NFCDUT_RunSelfCal(int EnableEquipBasedVerification, out string offset_hex, out int offset_decimal,
            out double uncalibratedListenFreq, out double calibratedListenFreq, out double uncalibratedInitiatorFreq,
            out double calibratedInitiatorFreq, out string errorMessage)
        {
            errorMessage = "";
            // Each output is preset to 99 (the hex string to "99") so it has a defined value if
            // the call throws before writing it.
            uncalibratedListenFreq = 99;
            calibratedListenFreq = 99;
            uncalibratedInitiatorFreq = 99;
            calibratedInitiatorFreq = 99;
            offset_hex = "99";
            offset_decimal = 99;
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                // All six outputs are passed straight through, so they carry the values RunSelfCal
                // writes.
                dutInterface.RunSelfCal(EnableEquipBasedVerification, out offset_hex, out offset_decimal,
                    out uncalibratedListenFreq, out calibratedListenFreq, out uncalibratedInitiatorFreq,
                    out calibratedInitiatorFreq);
                // Returning inside the try means true is reported only when RunSelfCal completes
                // without throwing.
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }          
        }


        /// <summary>
        /// Makes the device under test the active device; it is the counterpart of
        /// NFCDUT_ActivateGoldenDUT.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Makes the DUT the active device")]
        public bool NFCDUT_ActivateDUT([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.ActivateDUT();
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the Golden DUT the active device. It has the same guard and error handling as
        /// NFCDUT_ActivateDUT.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Makes the Golden DUT the active device")]
        public bool NFCDUT_ActivateGoldenDUT([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.ActivateGoldenDUT();
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads a patch file given by its full path with extension. The path is passed unchanged
        /// and is not checked here.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "Full path wih extension for the .out file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test uploads the patch to the SoC based DUT. The patch is JALLANOR based")]
        public bool NFCDUT_PatchFirmwareUsingPatchFile(string filename, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.PatchFirmwareUsingPatchFile(filename);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Sends the reset followed by the init command through dutInterface in a single call.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Sends a CoreReset followed by a CoreInit command")]
        public bool NFCDUT_CoreResetAndInit([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.CoreResetAndInit();
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the device in poll or listen mode for one NFC technology. The test type and
        /// technology are forwarded in that order, whatever the order of the attributes above.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Sets up the DUT either in initiator(POLL) or target(LISTEN) mode")]
        [QTMParameter(ArgumentName = "SelectNFCTech", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select the NFC Technology type", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SelectTestType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select the test type", DefaultValue = "", IOType = ParameterIOType.Input)]
        public bool NFCDUT_ConfigureDUT(RALNOZA.TILib.NFCTester.NFC_TEST_TYPE_ENUM SelectTestType, NfcTechnology SelectNFCTech, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.ConfigureDUT(SelectTestType, SelectNFCTech);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Retry loop that makes RetryCount + 1 attempts, so the default of 3 means up to four
        /// calls to DetectTag, each with the same timeoutMs. A negative RetryCount skips the loop
        /// entirely, and the step returns false with ErrorCode 1 and an empty errorMessage.
        /// </summary>
        [QTMParameter(ArgumentName = "RetryCount", DefaultValue="3", Description = "Number of Retries if test fails")]
        [QTMParameter(ArgumentName = "timeoutMs", DisplayHint = DisplayHints.NORMAL, Description = "Not Applicable to phone Targets. Select the timeout in ms for detecting TAG", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ErrorCode", DisplayHint = DisplayHints.NORMAL, Description = "0 if no error, 1 if any error", DefaultValue = "99", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Enables polling for the selected NFC Type and waits for timeoutMs to detect the tag")]
        [QTMParameter(ArgumentName = "SelectNFCTech", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select the NFC Technology type", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test 0 = Command executed successfully 1 = NCI command-response fail 2 = no NCI NTF packets (of any kind) were received 3 = no RF_INTF_ACTIVATED_NTF packets were received", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_DetectTAG(NfcTechnology SelectNFCTech, int timeoutMs, int RetryCount, [System.Runtime.InteropServices.Out] out string errorMessage, out int ErrorCode)
        {
            errorMessage = "";
            // ErrorCode starts at 1 and becomes 0 only when an attempt succeeds, matching the 0/1
            // meaning given in the attribute.
            ErrorCode = 1;
            for (int i = 0; i <= RetryCount; i++)
            {
                try
                {
                    // Checked at the start of each attempt and inside the try, so anything it
                    // throws is logged by the catch below in the same way as a failed detection.
                    CheckQTMStopOrAbort();
                    if (i != 0)
                    {
                        logger.LogMessage(Environment.NewLine + "Retry count: " + i + Environment.NewLine);
                    }
                    if (dutInterface == null)
                    {
                        logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                        return false;
                    }
                    // Every attempt uses the same timeout; retries neither lengthen nor shorten
                    // it.
                    dutInterface.DetectTag(SelectNFCTech, timeoutMs);
                    // Clears the message a previous failed attempt left behind, so success on a
                    // retry reports no error.
                    errorMessage = "";
                    ErrorCode = 0;
                    return true;
                }
                catch (Exception ex)
                {
                    logger.LogException(out errorMessage, ex);
                    // A failure moves on to the next attempt. After the last attempt, errorMessage
                    // holds the message from the final exception.
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Same retry shape as NFCDUT_DetectTAG, with no technology argument. For example,
        /// RetryCount 2 runs attempts i = 0, 1 and 2, logging "Retry count: 1" and "Retry count: 2"
        /// before the second and third.
        /// </summary>
        [QTMParameter(ArgumentName = "RetryCount", DefaultValue = "3", Description = "Number of Retries if test fails")]
        [QTMParameter(ArgumentName = "timeoutMs", DisplayHint = DisplayHints.NORMAL, Description = "Not Applicable to phone Targets. Select the timeout in ms for detecting TAG", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Will return true if an NFC field is detected")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test for MTP0 = Command executed successfully 1 = NCI command-response failed 2 = no NCI NTF packets (of any kind) were received 3 = no RF_FIELD_INFO_NTF packets were received 4 = RF_FIELD_INFO_NTF packet(s) were received, but the payload indicated that a field was not detected", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ErrorCode", DisplayHint = DisplayHints.NORMAL, Description = "0 if no error, 1 if any error", DefaultValue = "99", IOType = ParameterIOType.Output)]
        public bool NFCDUT_DetectField([System.Runtime.InteropServices.Out] out string errorMessage, int timeoutMs, int RetryCount, [System.Runtime.InteropServices.Out] out int ErrorCode)
        {
            errorMessage = "";
            ErrorCode = 1;
            for (int i = 0; i <= RetryCount; i++)
            {
                try
                {
                    CheckQTMStopOrAbort();
                    if (i != 0)
                    {
                        logger.LogMessage(Environment.NewLine + "Retry count: " + i + Environment.NewLine);
                    }
                    if (dutInterface == null)
                    {
                        logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                        return false;
                    }
                    // Each attempt passes the same timeoutMs. Success is any return without an
                    // exception.
                    dutInterface.DetectField(timeoutMs);
                    errorMessage = "";
                    ErrorCode = 0;
                    return true;
                }
                catch (Exception ex)
                {
                    logger.LogException(out errorMessage, ex);
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Shuts down the device's APIs and then drops the reference. Afterwards every guarded step
        /// returns false until NFCDUT_Instantiate creates a new instance.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Shuts down the API's")]
        public bool NFCDUT_Shutdown([System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.Shutdown();
                // The reference is cleared only after Shutdown returns. If Shutdown throws, the
                // catch runs first and the old instance stays in dutInterface.
                dutInterface = null;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the DUT implementation from the config's ConnectionType and creates it by
        /// reflection from the DLL path in the config. It needs NFCDUT_SetConfigFile to have filled
        /// nfcConfigFileHandle. On success it sets dutInterface, dutType and
        /// OptionalConfigureInfoList, and returns the chosen class name in DUTInterface.
        /// </summary>
        [QTMTest(Description = "This uses dot net reflections to load DUT dll at run timebased on the information provided in config file")]
        [QTMParameter(ArgumentName = "DUTInterface", DisplayHint = DisplayHints.NORMAL, Description = "DUT interface from DUT config file", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_Instantiate([System.Runtime.InteropServices.Out] out string DUTInterface, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            DUTInterface = "";
            try
            {
                // The optional items are the key/value pairs from the config file. Both
                // ConnectionType here and the connection settings later read by DUT_InitFramework
                // come from this dictionary.
                Dictionary<String, String> OptionalInfo = nfcConfigFileHandle.DUTOptionalItems;
                string class_name = "";

                string connectionType = "";
                // A missing key is an error rather than a default, because the class to load
                // depends on it.
                if (!OptionalInfo.TryGetValue("ConnectionType", out connectionType))

                {
                    throw new NFCException("Failed to get Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
                }

                // The comparison is case-insensitive through ToUpper, so "diag", "Diag" and "DIAG"
                // all select the same class. DIAG and SERIAL are the only values that lead to a
                // class name.
                if (connectionType.ToUpper() == "DIAG")
                {
                    // Both class names are fixed here, not read from the config. In this class,
                    // DUTClassName from the config appears only in log and error text.
                    class_name = "RALNOZA.CTE.NFCTestSuite.NFCDUT_MTP";
                }
                else if (connectionType.ToUpper() == "SERIAL")
                {
                    class_name = "RALNOZA.CTE.NFCTestSuite.NFCDUT_SoC";
                }
                else if (connectionType.ToUpper() == "USB")
                {
                    // USB is recognized but rejected with its own message before any assembly is
                    // loaded.
                    throw new NFCException("USB CURRENTLY NOT SUPPORTED. ONLY SERIAL INTERFACE TO EVK SUPPORTED");
                }
                else
                {
                    throw new NFCException("Failed to get valid Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
                }



                if (nfcConfigFileHandle != null)
                {
                    // Cleared before loading so that no earlier instance remains in dutInterface
                    // if the load throws or no matching type is found.
                    dutInterface = null;


                    Assembly MyAssembly;
                    MyAssembly = Assembly.LoadFrom(nfcConfigFileHandle.DUTInterfaceDLL);
                    // KeepAlive marks the assembly reference as reachable up to this point for the
                    // garbage collector.
                    GC.KeepAlive(MyAssembly);


                    // GetTypes lists every type in the assembly. If some types cannot be loaded it
                    // throws, and that exception reaches the catch below like any other.
                    Type[] MyTypes = MyAssembly.GetTypes();
                    bool classFound = false;
                    dutType = null;
                    foreach (Type MyType in MyTypes)
                    {
                        // The match is on the exact, case-sensitive full name including the
                        // namespace. The first match wins and the loop stops.
                        if (MyType.FullName == class_name)
                        {
                            DUTInterface = class_name;
                            dutType = MyType;
                            // CreateInstance uses the type's public parameterless constructor. The
                            // cast to INFCDUT throws if the loaded type does not implement it,
                            // which also ends in the catch.
                            dutInterface = (INFCDUT)Activator.CreateInstance(dutType);//passing MyType as a parameter to CreateInstance
                            classFound = true;
                            break;
                        }
                    }
                    // Applies the same KeepAlive marking to the created instance.
                    GC.KeepAlive(dutInterface);

                    if (classFound == true)
                    {
                        // The optional items are stored only after a class was created, so
                        // DUT_InitFramework reads the items that came with the loaded DUT.
                        OptionalConfigureInfoList = nfcConfigFileHandle.DUTOptionalItems;
                    }
                    else
                    {
                        // Reached when the DLL contains no type whose full name matches the chosen
                        // class name.
                        throw new NFCException("Failed to find the DUT class name :" + nfcConfigFileHandle.DUTClassName + " in DLL  : " + nfcConfigFileHandle.DUTInterfaceDLL);
                    }

                }
                else
                {
                    throw new NFCException("Initialize NFC config file");
                }
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Copies connection settings from OptionalConfigureInfoList into shared string fields
        /// according to ConnectionType, then calls InitTestFramework on dutInterface with the two
        /// paths. It relies on NFCDUT_Instantiate having stored both the dictionary and
        /// dutInterface. Neither is checked here, so without them the step fails through the catch.
        /// </summary>
        [QTMTest(Description = "Initialize and startup API's, loggers etc. Initialize Connection details read from config file")]
        [QTMParameter(ArgumentName = "firmwarePatchDirectory", DisplayHint = DisplayHints.FILE, Description = "Directory path that contains Firmware Patch", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "jallanorInstallPath", DisplayHint = DisplayHints.FILE, Description = "Folder path where jallanor is installed", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = (DisplayHints.NORMAL), Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool DUT_InitFramework(string jallanorInstallPath, string firmwarePatchDirectory, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                connectionTypeString = "";
                // TryGetValue sets the out string to null when the key is absent, which
                // IsNullOrEmpty then treats like an empty value.
                OptionalConfigureInfoList.TryGetValue("ConnectionType", out connectionTypeString);
                if (string.IsNullOrEmpty(connectionTypeString))
                {
                    // ConnectionType is read again here rather than reusing the choice made in
                    // NFCDUT_Instantiate, and the value is kept in the shared connectionTypeString
                    // field.
                    throw new NFCException("Cannot find ConnectionType field in the config file");
                }
                if (connectionTypeString.ToUpper() == "DIAG")
                {
                    // DIAG settings mostly fall back to defaults with a log line instead of
                    // failing. Only a malformed port string throws.
                    OptionalConfigureInfoList.TryGetValue("PhoneComport", out phoneComportString);
                    if (string.IsNullOrEmpty(phoneComportString))
                    {
                        phoneComportString = "AUTO";
                        logger.LogMessage("Cannot find PhoneComport field in the config file, setting it to AUTO search");
                    }
                    else
                    {
                        // "AUTO" in any letter case is kept as written. Any other value must be
                        // longer than three characters and loses its first three, so "COM29"
                        // becomes "29" and "COM7" becomes "7". The prefix itself is not checked,
                        // and values of three characters or fewer, such as "COM" or "29", throw.
                        if(phoneComportString.ToUpper() != "AUTO")
                            {
                                if(phoneComportString.Length > 3)
                                {
                                    phoneComportString = phoneComportString.Substring(3,(phoneComportString.Length-3));//remove the initial "COM" and pass just the comport number
                                }
                                else
                                {
                                    throw new NFCException(String.Format("Invalid comport number details {0}, example COM29", phoneComportString));
                                }

                            }

                    }

                    // Kept as a string, with "5000" used when the key is missing or empty. Nothing
                    // here parses it, so a non-numeric value passes this step unchanged.
                    OptionalConfigureInfoList.TryGetValue("PhoneAutoDetectTimeoutMs", out phoneAutoDetectTimeoutMs);
                    if (string.IsNullOrEmpty(phoneAutoDetectTimeoutMs))
                    {
                        phoneAutoDetectTimeoutMs = "5000";
                        logger.LogMessage("Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
                    }

                    // Target type, chip type and the final flag are optional in the same way. A
                    // missing or empty value gets the fixed default below plus a log message.
                    OptionalConfigureInfoList.TryGetValue("TargetType", out targetTypeString);

                    if (string.IsNullOrEmpty(targetTypeString))
                    {
                        targetTypeString = "MSM/MDM";
                        logger.LogMessage("Cannot find TargetType field in the config file, setting it to MSM/MDM");
                    }

                    OptionalConfigureInfoList.TryGetValue("NFCChipType", out NFCChipTypeString);
                    if (string.IsNullOrEmpty(NFCChipTypeString))
                    {
                        NFCChipTypeString = "QCA1990";
                        logger.LogMessage("Cannot find NFCChipTypeString field in the DUT config file, defaulting to QCA1990");
                    }

                    OptionalConfigureInfoList.TryGetValue("useQPST", out useQPSTString);
                    if (string.IsNullOrEmpty(useQPSTString))
                    {
                        useQPSTString = "YES";
                        logger.LogMessage("Cannot find useQPST field in the config file, setting it to YES");
                    }


                }
                else if (connectionTypeString.ToUpper() == "SERIAL")
                {
                    // Serial settings have no defaults. Each missing or empty key throws, and the
                    // first missing one stops the method before InitTestFramework runs.
                    comportString = "";
                    OptionalConfigureInfoList.TryGetValue("Comport", out comportString);
                    if (string.IsNullOrEmpty(comportString))
                    {
                        throw new NFCException("Cannot find Comport field in the config file");
                    }

                    baudRateString = "";
                    OptionalConfigureInfoList.TryGetValue("BaudRate", out baudRateString);
                    if (string.IsNullOrEmpty(baudRateString))
                    {
                        throw new NFCException("Cannot find BaudRate field in the config file");
                    }

                    slaveAddressString = "";
                    // The slave address for this set comes from Slave1_Address_NCI.
                    OptionalConfigureInfoList.TryGetValue("Slave1_Address_NCI", out slaveAddressString);
                    if (string.IsNullOrEmpty(slaveAddressString))
                    {
                        throw new NFCException("Cannot find Slave1_Address_NCI field in the config file");
                    }

                    // The fm fields are read from the same Comport and BaudRate keys as the fields
                    // above, so they hold identical values. Only the slave address differs:
                    // Slave0_Address_TopLevel here versus Slave1_Address_NCI above.
                    fmcomportString = "";
                    OptionalConfigureInfoList.TryGetValue("Comport", out fmcomportString);
                    if (string.IsNullOrEmpty(fmcomportString))
                    {
                        throw new NFCException("Cannot find Comport field in the config file");
                    }

                    fmbaudRateString = "";
                    OptionalConfigureInfoList.TryGetValue("BaudRate", out fmbaudRateString);
                    if (string.IsNullOrEmpty(fmbaudRateString))
                    {
                        throw new NFCException("Cannot find BaudRate field in the config file");
                    }

                    fmslaveAddressString = "";
                    OptionalConfigureInfoList.TryGetValue("Slave0_Address_TopLevel", out fmslaveAddressString);
                    if (string.IsNullOrEmpty(fmslaveAddressString))
                    {
                        throw new NFCException("Cannot find Slave0_Address_TopLevel field in the config file");
                    }

                }
                // Runs for DIAG, SERIAL and any other non-empty ConnectionType, since neither
                // branch above rejects other values. The two paths are forwarded unchanged.
                dutInterface.InitTestFramework(jallanorInstallPath, firmwarePatchDirectory);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the DIAG settings the same way as DUT_InitFramework, plus GoldenDUT_-prefixed
        /// keys for the second device, each with the same defaults and the same port rule. It only
        /// fills the shared fields: it never calls InitTestFramework, and the two path parameters
        /// are not used in its body.
        /// </summary>
        [QTMTest(Description = "Initialize phone connection variables from the read config file (Golden DUT version)")]
        [QTMParameter(ArgumentName = "firmwarePatchDirectory", DisplayHint = DisplayHints.FILE, Description = "Directory path that contains Firmware Patch. Ignored for Phone targets", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "jallanorInstallPath", DisplayHint = DisplayHints.FILE, Description = "Folder path where jallanor is installed. Ignored for Phone targets", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = (DisplayHints.NORMAL), Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool DUT_InitFramework_GoldenDUT(string jallanorInstallPath, string firmwarePatchDirectory, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                connectionTypeString = "";
                OptionalConfigureInfoList.TryGetValue("ConnectionType", out connectionTypeString);
                if (string.IsNullOrEmpty(connectionTypeString))
                {
                    throw new NFCException("Cannot find ConnectionType field in the config file");
                }
                // Only DIAG fills anything. SERIAL throws below, and any other non-empty value
                // skips both branches, so the step returns true with nothing set.
                if (connectionTypeString.ToUpper() == "DIAG")
                {
                    OptionalConfigureInfoList.TryGetValue("PhoneComport", out phoneComportString);
                    if (string.IsNullOrEmpty(phoneComportString))
                    {
                        phoneComportString = "AUTO";
                        logger.LogMessage("Cannot find PhoneComport field in the config file, setting it to AUTO search");
                    }
                    else
                    {
                        // Same port rule as DUT_InitFramework: "AUTO" in any case stays, "COM12"
                        // becomes "12", and three characters or fewer throw.
                        if(phoneComportString.ToUpper() != "AUTO")
                        {
                            if(phoneComportString.Length > 3)
                            {
                                phoneComportString = phoneComportString.Substring(3,(phoneComportString.Length-3));//remove the initial "COM" and pass just the comport number
                            }
                            else
                            {
                                throw new NFCException(String.Format("Invalid comport number details {0}, example COM29", phoneComportString));
                            }

                        }
                    }

                    OptionalConfigureInfoList.TryGetValue("PhoneAutoDetectTimeoutMs", out phoneAutoDetectTimeoutMs);
                    if (string.IsNullOrEmpty(phoneAutoDetectTimeoutMs))
                    {
                        phoneAutoDetectTimeoutMs = "5000";
                        logger.LogMessage("Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
                    }

                    OptionalConfigureInfoList.TryGetValue("TargetType", out targetTypeString);

                    if (string.IsNullOrEmpty(targetTypeString))
                    {
                        targetTypeString = "MSM/MDM";
                        logger.LogMessage("Cannot find TargetType field in the config file, setting it to MSM/MDM");
                    }

                    OptionalConfigureInfoList.TryGetValue("NFCChipType", out NFCChipTypeString);
                    if (string.IsNullOrEmpty(NFCChipTypeString))
                    {
                        NFCChipTypeString = "QCA1990";
                        logger.LogMessage("Cannot find NFCChipTypeString field in the config file, defaulting to QCA1990");
                    }

                    // The Golden DUT chip type has its own key but falls back to the same default
                    // as the main chip type.
                    OptionalConfigureInfoList.TryGetValue("GoldenDUT_NFCChipType", out GoldenDUT_NFCChipTypeString);
                    if (string.IsNullOrEmpty(GoldenDUT_NFCChipTypeString))
                    {
                        GoldenDUT_NFCChipTypeString = "QCA1990";
                        logger.LogMessage("Cannot find GoldenDUT_NFCChipTypeString field in the config file, defaulting to QCA1990");
                    }

                    OptionalConfigureInfoList.TryGetValue("useQPST", out useQPSTString);
                    if (string.IsNullOrEmpty(useQPSTString))
                    {
                        useQPSTString = "YES";
                        logger.LogMessage("Cannot find useQPST field in the config file, setting it to YES");
                    }

                    // The Golden DUT port is parsed independently, so the two devices can use
                    // different ports or both use AUTO.
                    OptionalConfigureInfoList.TryGetValue("GoldenDUT_PhoneComport", out GoldenDUT_phoneComportString);
                    if (string.IsNullOrEmpty(GoldenDUT_phoneComportString))
                    {
                        GoldenDUT_phoneComportString = "AUTO";
                        logger.LogMessage("Cannot find PhoneComport field in the config file, setting it to AUTO search");
                    }
                    else
                    {
                        if (GoldenDUT_phoneComportString.ToUpper() != "AUTO")
                        {
                            // For example "COM5" becomes "5", while "COM" alone or "5" alone
                            // throws.
                            if (GoldenDUT_phoneComportString.Length > 3)
                            {
                                GoldenDUT_phoneComportString = GoldenDUT_phoneComportString.Substring(3, (GoldenDUT_phoneComportString.Length - 3));//remove the initial "COM" and pass just the comport number
                            }
                            else
                            {
                                throw new NFCException(String.Format("Invalid comport number details {0}, example COM29", GoldenDUT_phoneComportString));
                            }

                        }
                    }

                    // These Golden DUT keys use the same defaults as the main device. The log text
                    // omits the GoldenDUT_ prefix, so these messages read the same as the main
                    // device's.
                    OptionalConfigureInfoList.TryGetValue("GoldenDUT_PhoneAutoDetectTimeoutMs", out GoldenDUT_phoneAutoDetectTimeoutMs);
                    if (string.IsNullOrEmpty(GoldenDUT_phoneAutoDetectTimeoutMs))
                    {
                        GoldenDUT_phoneAutoDetectTimeoutMs = "5000";
                        logger.LogMessage("Cannot find PhoneAutoDetectTimeoutMs field in the config file, setting it to 5000ms");
                    }

                    OptionalConfigureInfoList.TryGetValue("GoldenDUT_TargetType", out GoldenDUT_targetTypeString);

                    if (string.IsNullOrEmpty(GoldenDUT_targetTypeString))
                    {
                        GoldenDUT_targetTypeString = "MSM/MDM";
                        logger.LogMessage("Cannot find TargetType field in the config file, setting it to MSM/MDM");
                    }

                    OptionalConfigureInfoList.TryGetValue("GoldenDUT_useQPST", out GoldenDUT_useQPSTString);
                    if (string.IsNullOrEmpty(GoldenDUT_useQPSTString))
                    {
                        GoldenDUT_useQPSTString = "YES";
                        logger.LogMessage("Cannot find useQPST field in the config file, setting it to YES");
                    }

                }
                else if (connectionTypeString.ToUpper() == "SERIAL")
                {
                    // SERIAL is refused outright for Golden DUT testing, before any Golden DUT
                    // field is touched.
                    throw new NFCException("SERIAL Connection DUT Type is not supported for Golden DUT Testing");
                }
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a cap code into NVM using the given payload format. Both are strings passed
        /// unchanged, for example CapCode "C4" with the default payload "00 00 00 02 00 82 02 00".
        /// </summary>
        [QTMParameter(ArgumentName = "CapCode", DisplayHint = DisplayHints.NORMAL, Description = "Hex String CapCode, Sample: C4", DefaultValue = "00", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Set the NVM Cap Code value. PayLoadFormat provides NCI string information.Refer 80-Y0597-25 Rev. A")]
        [QTMParameter(ArgumentName = "PayloadFormat", DisplayHint = DisplayHints.NORMAL, Description = "Sample for target Rx : 00 00 00 02 00 82 02 00", DefaultValue = "00 00 00 02 00 82 02 00", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_TuneCapNVM(string PayloadFormat, string CapCode, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                // Returning inside the try means true is reported only when TuneCapNVM completes
                // without throwing.
                dutInterface.TuneCapNVM(PayloadFormat, CapCode);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the device layer for the cap code between MinCapCode and MaxCapCode whose frequency
        /// lies within Tolerance MHz of TargetTuneFreq, for example 13.56 ± 0.06 MHz over 00 to 1F
        /// with the defaults. This wrapper only forwards; the search and the ErrorCode values
        /// listed in the attribute come from dutInterface.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "IterationCount", DisplayHint = DisplayHints.NORMAL, Description = "Total number of iterations performed by the algorithm", DefaultValue = "99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ErrorCode", DisplayHint = DisplayHints.NORMAL, Description = "1 = generic error, 2 = max/min cap code reached, 3 = max iteration count of 8 reached, 4 = cap code tuning resolution reached", DefaultValue = "99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PayloadFormat", DisplayHint = DisplayHints.NORMAL, Description = "Sample for target Rx : 00 00 00 02 00 82 02 00", DefaultValue = "00 00 00 02 00 82 02 00", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Finds the Capcode corresponding to a requested target frequency")]
        [QTMParameter(ArgumentName = "TargetTuneFreq", DisplayHint = DisplayHints.NORMAL, Description = "The desired resonant frequency in MHz", DefaultValue = "13.56", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Tolerance", DisplayHint = DisplayHints.NORMAL, Description = "Tolerance in MHz for the search algorithm", DefaultValue = "0.06", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MinCapCode", DisplayHint = DisplayHints.NORMAL, Description = "Minimum allowed Cap Code, hex string", DefaultValue = "00", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxCapCode", DisplayHint = DisplayHints.NORMAL, Description = "Maximum allowed Cap Code, hex string", DefaultValue = "1F", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CapCode", DisplayHint = DisplayHints.NORMAL, Description = "Measured Cap Code corresponding to the desired resonant frequency, hex string", DefaultValue = "99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "AchievedFreq", DisplayHint = DisplayHints.NORMAL, Description = "The actual tuned frequency attained in MHz", DefaultValue = "99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "FreqError", DisplayHint = DisplayHints.NORMAL, Description = "Frequency error with the final achieved Cap Code", DefaultValue = "99", IOType = ParameterIOType.Output)]
        public bool NFCDUT_FindResonance(string PayloadFormat, double TargetTuneFreq, double Tolerance, string MinCapCode, string MaxCapCode, out string CapCode, out double AchievedFreq, out double FreqError, [System.Runtime.InteropServices.Out] out int IterationCount, [System.Runtime.InteropServices.Out] out int ErrorCode, [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            CapCode = "99";
            // ErrorCode starts at 1, the generic-error value in the attribute. The other outputs
            // start at 99 so a failure before the call writes them still leaves defined values.
            ErrorCode = 1;
            AchievedFreq = 99;
            FreqError = 99;
            IterationCount = 99;
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.FindResonance(PayloadFormat, TargetTuneFreq, Tolerance, MinCapCode, MaxCapCode, out CapCode,
                    out AchievedFreq, out FreqError, out IterationCount, out ErrorCode);
                // true means the call returned without throwing. An outcome such as reaching the
                // min or max cap code is reported through ErrorCode, not through the return value.
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the chip self test. SWP1 and SWP2 checks are switched by 0 or 1, and the RF
        /// oscillator count is judged against iRfOscLL to iRfOscUL (103936 to 140800 by default).
        /// It returns a code and a raw value for each of NFCEE, RfOsc and CarrierDet.
        /// </summary>
        [QTMParameter(ArgumentName = "ErrorCodeNFCEE", DisplayHint = DisplayHints.NORMAL, Description = "0= PASS, 1 = FAIL, 2= TIMEOUT, 3 = ERROR ", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RfOsc", DisplayHint = DisplayHints.NORMAL, Description = "RfOsc count value", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CarrierDet", DisplayHint = DisplayHints.NORMAL, Description = "Carrier Det value", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "Performs a NFC self test routine on the DUT. Applicable to 3.0 chip ver. and above")]
        [QTMParameter(ArgumentName = "CheckSWP2", DisplayHint = DisplayHints.NORMAL, Description = "Enter 0 or 1 to disable or enable SWP2 check", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "iRfOscLL", DisplayHint = DisplayHints.NORMAL, Description = "RF Oscillator Lower Limit. Default = 103936", DefaultValue = "103936", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "iRfOscUL", DisplayHint = DisplayHints.NORMAL, Description = "RF Oscillator Upper Limit. Default = 140800", DefaultValue = "140800", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CheckSWP1", DisplayHint = DisplayHints.NORMAL, Description = "Enter 0 or 1 to disable or enable SWP1 check", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ErrorCodeRfOsc", DisplayHint = DisplayHints.NORMAL, Description = "0= PASS, 1 = FAIL, 2= TIMEOUT, 3 = ERROR ", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ErrorCodeCarrierDet", DisplayHint = DisplayHints.NORMAL, Description = "0= PASS, 1 = FAIL, 2= TIMEOUT, 3 = ERROR ", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NFCEE", DisplayHint = DisplayHints.NORMAL, Description = "NFCEE value", DefaultValue = "-99", IOType = ParameterIOType.Output)]
        public bool NFCDUT_SelfTest(byte CheckSWP1, byte CheckSWP2, uint iRfOscLL, uint iRfOscUL,
            out byte ErrorCodeNFCEE, out byte ErrorCodeRfOsc, out byte ErrorCodeCarrierDet,
            out int NFCEE, out int RfOsc, out int CarrierDet,
            [System.Runtime.InteropServices.Out] out string errorMessage)
        {
            errorMessage = "";
            // The three codes start at 1, which the attribute lists as FAIL, so a call that throws
            // never reads as a pass.
            ErrorCodeNFCEE = 1;
            ErrorCodeRfOsc = 1;
            ErrorCodeCarrierDet = 1;
            NFCEE = 99;
            RfOsc = 99;
            CarrierDet = 99;
            // temp receives the result string from SelfTest. On success it is not passed back to
            // the caller.
            string temp = "";
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                // All six result outputs are passed straight through, so they hold whatever
                // SelfTest wrote.
                dutInterface.SelfTest(CheckSWP1, CheckSWP2, iRfOscLL, iRfOscUL, out ErrorCodeNFCEE, out ErrorCodeRfOsc, out ErrorCodeCarrierDet, out NFCEE, out RfOsc, out CarrierDet, out temp);                
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = temp;
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }


        /// <summary>
        /// Checks for the SWP1 connection and returns a detection flag, a result string and a
        /// detailed error code. true only means DetectSWP1 returned without throwing; whether SWP1
        /// was found must be read from SWP1Detected and ErrorCode.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test checks if the SWP1 connection is present")]
        [QTMParameter(ArgumentName = "ResultString", DisplayHint = DisplayHints.NORMAL, Description = "Test Result string", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ErrorCode", DisplayHint = DisplayHints.NORMAL, Description = "0 = NCI command sequence executed successfully, responses were as expected, SWP1 detected"
        + "1 = NCI command sequence executed but at least one response was not as expected"
        + "2 = NCI command-response failed "
        + "3 = null device handle "
        + "4 = no NCI NTF packets (of any kind) were received "
        + "5 = no NFCEE_DISCOVER_NTF packets were received "
        + "6 = NFCEE_DISCOVER_NTF packet(S) were received, but the payload indicated that a SWP1 was NOT detected "
        + "7 = NFCEE_DISCOVER_NTF packet(S) were received, but the payload was unexpected "
        , DefaultValue = "-99", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SWP1Detected", DisplayHint = DisplayHints.NORMAL, Description = "0 = SWP1 was NOT detected, 1 = SWP1 was detected 2 = SWP1 connection undetermined (unexpected NFCEE_DISCOVER_NTF payload)", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool NFCDUT_DetectSWP1([System.Runtime.InteropServices.Out] out int SWP1Detected, [System.Runtime.InteropServices.Out] out string ResultString,
            out int ErrorCode, out string errorMessage)
        {
            errorMessage = "";
            ResultString = "";
            // 99 lies outside the listed ranges for both ErrorCode (0 to 7) and SWP1Detected (0 to
            // 2), so an unset output can be told apart from a real result.
            ErrorCode = 99;
            SWP1Detected = 99;
            try
            {
                if (dutInterface == null)
                {
                    logger.LogMessage("dutInterface is null.  May be NFCDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.DetectSWP1(out SWP1Detected, out ResultString, out ErrorCode);                
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ResultString;
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Forwards the chip type ID (0 or 1 per the attribute) without a range check. There is no
        /// null guard, so calling it before NFCDUT_Instantiate fails through the catch.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets the NFC chip type")]
        [QTMParameter(ArgumentName = "ChipType", DisplayHint = DisplayHints.NORMAL, Description = "Chip Type ID: 0 for QCA1990 and 1 for NQ", IOType = ParameterIOType.Input)]
        public bool NFCDUT_SetChipType([System.Runtime.InteropServices.Out] out string errorMessage, int ChipType)
        {
            errorMessage = "";
            try
            {
                dutInterface.SetChipType(ChipType);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }

        }   
    };
}
