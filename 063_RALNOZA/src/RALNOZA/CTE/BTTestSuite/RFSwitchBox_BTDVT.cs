using System;
using System.Collections.Generic;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.QTMDotNetKernelInterface;


namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Test steps that route RF signals through an eight-switch box, where switches 1 to 8 are each
    /// set to position 1 or 2. Every path method first resets all switches to a known default. It
    /// then overrides only the switches that differ, so any switch a path does not name keeps its
    /// reset position.
    /// </summary>
    [QTMTestClass]
    class RFSwitchBox_BTDVT
    {
        /// <summary>
        /// This variable represents a timeout length for switching. Can be used for any of the functions that need it
        /// </summary>
        private const Int32 switchDelay = 300;

        /// <summary>
        /// This variable represents a timeout length for setting up paths
        /// </summary>
        private const Int32 pathDelay = 1000;

        /// <summary>
        /// This field is static, so every instance of this class shares the one switch box opened
        /// by InitializeRFSwitchBox. Every path method dereferences it, so calling one before a
        /// successful initialize throws and reports failure through errorMessage.
        /// </summary>
        protected static RALNOZA.TILib.RFSwitch.IRFSwitch IRFSwitchBox;
        protected String errorWindowName = "Error";

        /// <summary>
        /// This field stays null unless a caller sets OptionalConfigureInfoList, and
        /// GetConfigOptionString reads through it without a null check.
        /// </summary>
        private Dictionary<String, String> optionalConfigureInfoList;

        /// <summary>
        /// This function initializes the RF switch box based on instrument config file and resource ID
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <param name="InstrumentConfigurationFile">Instrument config file</param>
        /// <param name="ResourceID">RF switch box resource ID listed in instrument config file</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This function initializes the RF switch box based on instrument config file and resource ID")]
        [QTMParameter(
            ArgumentName = "ResourceIDSwitchBox",
            DisplayHint = DisplayHints.DH_NA,
            Description = "RF switch box resource ID listed in instrument config file",
            DefaultValue = "0",
            IOType = ParameterIOType.QTM_IN,
            UnitOfMeasure = "NA")]
        [QTMParameter(
            ArgumentName = "InstrumentConfigurationFile",
            DisplayHint = DisplayHints.DH_FILENAME_WITH_BROWSE_OPENFILE,
            Description = "Instrument config file",
            DefaultValue = "0",
            IOType = ParameterIOType.QTM_IN,
            UnitOfMeasure = "NA")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean InitializeRFSwitchBox(out string errorMessage, string InstrumentConfigurationFile, string ResourceID)
        {
            // Out parameters must be assigned on every path, so the message starts empty and stays
            // empty on success.
            errorMessage = "";
            try
            {
                // The resource manager reads its config file name from a shared setting, so that
                // setting must be assigned before GetAnInstrument looks up ResourceID.
                ResourceManager.ConfigFileName = InstrumentConfigurationFile;
                // If the resource is not an IRFSwitch, the as-cast yields null and the next call
                // throws. That exception is caught and reported like any other failure.
                IRFSwitchBox = ResourceManager.GetAnInstrument(ResourceID, this) as IRFSwitch;
                IRFSwitchBox.ConnectToSwitch();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeRFSwitchBox()");
                return false;
            }
        }

        /// <summary>
        /// This function reset all switches to default positions
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This function reset all switches to default positions")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean ResetPaths(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // These are the default positions that every path method starts from. Changing one
                // here also changes every path that does not set that switch itself.
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 2);
                IRFSwitchBox.SetSwitchPosition(6, 1);
                IRFSwitchBox.SetSwitchPosition(7, 1);
                IRFSwitchBox.SetSwitchPosition(8, 2);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ResetPaths()");
                return false;
            }
        }

        /// <summary>
        /// This test sets the path from SG ARB to DUT, used for station calibration only
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets the path from SG ARB to DUT, used for station calibration only")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_SGARB_DUT(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // A failed reset fails the route before any switch below is set.
                if (!ResetPaths(out errorMessage))
                    return false;
                // Switch 1 at position 2 is the only difference from the reset state for this
                // path.
                IRFSwitchBox.SetSwitchPosition(1, 2);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_SGARB_DUT()");
                return false;
            }
        }

        /// <summary>
        /// This test sets the path from BT signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets the path from BT signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Attenuated(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // The attenuated signaling and non-signaling paths differ only in switch 7, which
                // is 2 here and 1 in the _NS variant.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 2);
                return true;
            }
            catch (Exception ex)
            {
                // The caller name passed here does not match this method's name, so error text
                // from this path shows that other name.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_DCoupler()");
                return false;
            }
        }

        /// <summary>
        /// This test sets the path from BT non signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets the path from BT non signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Attenuated_NS(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This path is the same as SetPath_BT_DUT_Attenuated except that switch 7 is 1.
                // Switch 7 already defaults to 1 after reset, so setting it here only restates the
                // default.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 1);
                return true;
            }
            catch (Exception ex)
            {
                // This path reports the same caller name as the signaling variant, so its errors
                // cannot be told apart by that text.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_DCoupler()");
                return false;
            }
        }

        /// <summary>
        /// This test sets direct path from BT signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets direct path from BT signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Direct(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Switches 1 and 2 are set here to their reset values. They are repeated so that
                // the whole path is listed in one place.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                // On the direct path, switches 3 and 4 both move away from their reset positions.
                // The amplified paths instead move switch 2 to 1 and keep switch 3 at 2.
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 2);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_Direct()");
                return false;
            }
        }

        /// <summary>
        /// This test sets direct path from BT non signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets direct path from BT non signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Direct_NS(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This is the same route as SetPath_BT_DUT_Direct except that switch 7 is 1,
                // matching the signaling/non-signaling split used by the attenuated pair.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 1);
                return true;
            }
            catch (Exception ex)
            {
                // The caller name here is the signaling variant's name, so errors from both direct
                // paths read the same.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_Direct()");
                return false;
            }
        }

        /// <summary>
        /// This test sets amplified path from BT signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets amplified path from BT signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Amplified(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // The amplified path differs from the direct path in switches 2 and 3, which are 2
                // to 1 and 1 to 2 respectively.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 1);
                IRFSwitchBox.SetSwitchPosition(3, 2);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 2);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_AMPLIFIED()");
                return false;
            }
        }



        /// <summary>
        /// This test sets amplified path from BT none signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets amplified path from BT none signaling tester to DUT")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_BT_DUT_Amplified_NS(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 1);
                IRFSwitchBox.SetSwitchPosition(3, 2);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 1);
                return true;
            }
            catch (Exception ex)
            {
                // The caller name is shared with the signaling amplified path.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_AMPLIFIED()");
                return false;
            }
        }





        /// <summary>
        /// This test sets the path from DUT to spectrum analyzer
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets the path from DUT to spectrum analyzer")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_DUT_SpecAN_Direct(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // The analyser paths share switches 1 to 5 with the direct BT path except for
                // switch 5, which stays at 2 here. Switches 6 and 8 then select the analyser
                // branch.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                // This restates the reset value of switch 5, which the BT-to-DUT paths set to 1.
                IRFSwitchBox.SetSwitchPosition(5, 2);
                IRFSwitchBox.SetSwitchPosition(6, 1);
                IRFSwitchBox.SetSwitchPosition(8, 2);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_SpecAN_Direct()");
                return false;
            }
        }

        /// <summary>
        /// This test sets amplified path from DUT to spectrum analyzer
        /// </summary>
        /// <param name="errorMessage">Error message from test</param>
        /// <returns></returns>
        /// 
        [QTMTest(Description = "This test sets amplified path from DUT to spectrum analyzer")]
        [QTMParameter(
            ArgumentName = "errorMessage",
            DisplayHint = DisplayHints.DH_NA,
            Description = "error message from test",
            DefaultValue = "",
            IOType = ParameterIOType.QTM_OUT)]
        public Boolean SetPath_DUT_SpecAN_AMPLIFIED(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // This is the same as the direct analyser path except that switches 6 and 8 are
                // swapped, with 6 at 2 and 8 at 1.
                if (!ResetPaths(out errorMessage))
                    return false;
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 2);
                IRFSwitchBox.SetSwitchPosition(6, 2);
                IRFSwitchBox.SetSwitchPosition(8, 1);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_SpecAN_AMPLIFIED()");
                return false;
            }
        }



        /// <summary>
        /// This function sets the error message and shows an exception error
        /// </summary>
        /// <param name="errorMessageParameter">Error message generated from errors</param>
        /// <param name="ex">System exception</param>
        /// <param name="callerName">Name of the function calling this one</param>
        /// 
        protected void SetAndPrintExceptionError(out String errorMessageParameter, Exception ex, String callerName)
        {
            // Lines end with CRLF so that the text is built in the same form that SetAndPrintError
            // writes to the error window.
            String errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, errorMessage);
        }

        /// <summary>
        /// This function sets the error return message and prints it
        /// </summary>
        /// <param name="errorMessageParameter">Error message generated from errors</param>
        /// <param name="errorMessage">Message of error</param>
        /// 
        protected void SetAndPrintError(out String errorMessageParameter, String errorMessage)
        {
            // The full message goes to the debug window before any truncation, so that window
            // keeps the untruncated text.
            DebugMessage.Write(errorWindowName, errorMessage);

            // A message longer than 255 characters is cut to its first 240 characters plus the
            // 11-character "(Truncated)" marker. For example, 300 characters become 251.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            errorMessageParameter = errorMessage;
        }

        /// <summary>
        /// Gets an option from the optional config info
        /// </summary>
        /// <param name="optionName"></param>
        /// <returns></returns>
        protected String GetConfigOptionString(String optionName)
        {
            String value = null;

            // A missing key gives null rather than throwing, so callers must handle a null option
            // value.
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                value = OptionalConfigureInfoList[optionName];
            }

            return value;
        }

        /// <summary>
        /// An optional dictionary that contains configuration keys/values
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return optionalConfigureInfoList;
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }

        
    }
}
