/*
 * Drives switches 1 to 8 of an RF switch box for a test framework. InitializeRFSwitchBox looks the
 * instrument up through the resource manager and connects to it, and the SetPath methods then
 * route the signal by setting switch positions. Every SetPath method first calls ResetPaths to put
 * all eight switches into a known default state, then changes only the switches its route needs,
 * so any switch it leaves alone keeps its default. The switch handle is a static field shared by
 * all instances, so initialization must succeed before any path call. Each public method reports
 * through a bool return and an out error message; exceptions are caught and turned into text,
 * possibly truncated, by the two error helpers.
 */
namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    using RALNOZA.QTMDotNetKernelInterface;

    using RALNOZA.TILib.ResourceManager;
    using RALNOZA.TILib.RFSwitch;

    [QTMTestClass]
    class RFSwitchBox
    {
        const int switchDelay = 300;
        const int pathDelay = 1000;

        /// <summary>
        /// Static, so one switch box handle is shared by every instance of this class. It is null
        /// until InitializeRFSwitchBox assigns it. A path method called before that throws a null
        /// reference, which its catch turns into a false result.
        /// </summary>
        protected static IRFSwitch IRFSwitchBox;


        /// <summary>
        /// Optional settings read by GetConfigOptionString. It has no initializer and is assigned
        /// only through the OptionalConfigureInfoList property.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;

        #region Function: InitializeRFSwitchBox
        ///<summary>
        ///This function initializes the RF switch box based on instrument config file and resource ID
        /// </summary>
        /// <param name="InstrumentConfigurationFile">Instrument config file</param>
        /// <param name="ResourceID">RF switch box resource ID listed in instrument config file</param>
        /// <param name="errorMessage">error message from test</param>
        /// <returns>true/false, true=success, false=failure</returns>
        [QTMTest(Description = "This function initializes the RF switch box based on instrument config file and resource ID")]
        [QTMParameter(ArgumentName = "InstrumentConfigurationFile", IOType = ParameterIOType.Input,
            DefaultValue = @"0", Description = "Instrument config file", DisplayHint = DisplayHints.FILE, UnitOfMeasure = @"NA")]
        [QTMParameter(ArgumentName = "ResourceIDSwitchBox", IOType = ParameterIOType.Input,
            DefaultValue = @"0", Description = "RF switch box resource ID listed in instrument config file", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = @"NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]

        public bool InitializeRFSwitchBox(out string errorMessage, string InstrumentConfigurationFile, string ResourceID)
        {

            // The out parameter must be assigned on every path. On success it stays empty, and
            // only a failure overwrites it.
            errorMessage = "";

            // The configuration file name is assigned first, before the lookup by resource ID. The
            // 'as' cast yields null when the returned instrument is not an IRFSwitch;
            // ConnectToSwitch then throws and control lands in the catch.
            try
            {
                // Set the Instrument Configuration File based on the passed in parameter
                ResourceManager.ConfigFileName = InstrumentConfigurationFile;

                // Get an RF switch box corresponding to passed in resource ID
                IRFSwitchBox = ResourceManager.GetAnInstrument(ResourceID, this) as IRFSwitch;

                // Connect to the RF switch box
                IRFSwitchBox.ConnectToSwitch();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure becomes a false return with the message labelled
                // InitializeRFSwitchBox(). IRFSwitchBox keeps whatever the failed step left in it:
                // its previous value if the lookup threw, null if the cast failed, or an
                // unconnected handle if ConnectToSwitch threw.
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeRFSwitchBox()");
                return false;
            }
        }
        #endregion

        #region Function: ResetPaths
        ///<summary>
        ///This function reset all switches to default positions
        /// </summary>
        /// <param name="errorMessage">error message from test</param>
        /// <returns>true/false, true=success, false=failure</returns>
        [QTMTest(Description = "This function reset all switches to default positions")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool ResetPaths(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                // The defaults are 1:P1, 2:P2, 3:P2, 4:P1, 5:P2, 6:P1, 7:P1, 8:P2, and every
                // SetPath method relies on them for the switches it does not set itself. Switches
                // are written one at a time, so an exception partway through leaves the earlier
                // switches moved and the later ones unchanged.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_6, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_8, (int)IRFSwitch.SwitchPos.Position_2);
     
	 			return true;
            }
            catch (Exception ex)
            {
                // A failure here also fails every SetPath method, each of which passes this
                // message on unchanged.
                SetAndPrintExceptionError(out errorMessage, ex, "ResetPaths()");
                return false;
            }
        }
        #endregion

        #region Function: SetPath for Station Calibration only

        #region Test Function: SetPath_SGARB_DUT
        ///<summary>
        ///This test sets the path from SG ARB to DUT
        /// </summary>
        /// <param name="errorMessage">error message from test</param>
        /// <returns>true/false, true=success, false=failure</returns>
        [QTMTest(Description = "This test sets the path from SG ARB to DUT, used for station calibration only")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_SGARB_DUT(out string errorMessage)
        {
            errorMessage = "";

			try
			{
                // Resetting first means the final switch state never depends on which path was set
                // before. If the reset fails, its own message, labelled ResetPaths(), is what the
                // caller receives.
                if (!ResetPaths(out errorMessage))
                    return false;
                // Only switch 1 differs from the reset state, moving from P1 to P2; switches 2 to
                // 8 keep their defaults.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_2);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_SGARB_DUT()");
                return false;
            }
        }
        #endregion
        #endregion

        #region Function: SetPath_DUT_Attenuated
        ///<summary>
        ///This test sets the path from signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">error message from test</param>
        /// <returns>true/false, true=success, false=failure</returns>
        [QTMTest(Description = "This test sets the path from signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Attenuated(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                // Same reset-then-set pattern: the reset state is the base, and only the writes
                // below change it.
                if (!ResetPaths(out errorMessage))
                    return false;

                // Relative to the reset state, this moves switch 1 to P2, switch 5 to P1 and
                // switch 7 to P2. Switch 4 is written as P1, which it already has, and switches 2,
                // 3, 6 and 8 keep their reset positions.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_2);

                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);

			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_2);
			 			
				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_DCoupler()");
                return false;
            }
        }
           #endregion


        #region Function: SetPath_DUT_Attenuated NS (None Signaling Mode)
        ///<summary>
        ///This test sets the path from non signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">error message from test</param>
        /// <returns>true/false, true=success, false=failure</returns>
        [QTMTest(Description = "This test sets the path from non signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Attenuated_NS(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;

                // Same as SetPath_DUT_Attenuated except that switch 7 is written as P1, its
                // default, instead of P2. Switch 7 is the only difference between each signaling
                // path and its NS variant in this class.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);
			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_1);
			 			
				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_DCoupler()");
                return false;
            }
        }
        #endregion		
		

        #region Function: SetPath_DUT_Direct
        ///<summary>
        ///This test sets direct path from signaling tester to DUT
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets direct path from signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Direct(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;
                
                // After the reset, the effective changes are switch 3 to P1, switch 4 to P2,
                // switch 5 to P1 and switch 7 to P2. Switches 1 and 2 are rewritten with their
                // default values, and switches 6 and 8 stay at P1 and P2.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_2);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_Direct()");
                return false;
            }
        }
        #endregion

        #region Function: SetPath_DUT_Direct_NS
        ///<summary>
        ///This test sets direct path from non signaling tester to DUT
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets direct path from non signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Direct_NS(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;


                // Differs from SetPath_DUT_Direct only in switch 7, which is written as P1, so
                // switch 7 keeps its reset position.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_1);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_Direct()");
                return false;
            }
        }
        #endregion

        #region Function: SetPath_DUT_Amplified
        ///<summary>
        ///This test sets amplified path from signaling tester to DUT
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets amplified path from signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Amplified(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;
                
                // Compared with SetPath_DUT_Direct, switches 2 and 3 swap roles: switch 2 goes to
                // P1 and switch 3 stays at P2. Switches 4, 5 and 7 are set as in the direct path
                // (P2, P1, P2).
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_1);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_2);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_2);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_AMPLIFIED()");
                return false;
            }
        }
         #endregion

        #region Function: SetPath_DUT_Amplified_NS
        ///<summary>
        ///This test sets amplified path from none signaling tester to DUT
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets amplified path from none signaling tester to DUT")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_Amplified_NS(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;

                // Same as SetPath_DUT_Amplified, except that switch 7 is left at P1.
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_1);
                IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_7, (int)IRFSwitch.SwitchPos.Position_1);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_AMPLIFIED()");
                return false;
            }
        }
        #endregion

 
        #region Function: SetPath_DUT_SpecAN_Direct
        ///<summary>
        ///This test sets the path from DUT to spectrum analyzer
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets the path from DUT to spectrum analyzer")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_SpecAN_Direct(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;
                
			 	// Of the seven switches written, only switch 3 (to P1) and switch 4 (to P2)
			 	// actually differ from the reset state. Switch 7 is not written and stays at P1.
			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_2);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_1);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_6, (int)IRFSwitch.SwitchPos.Position_1);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_8, (int)IRFSwitch.SwitchPos.Position_2);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_SpecAN_Direct()");
                return false;
            }
        }
        #endregion

        #region Function: SetPath_DUT_SpecAN_AMPLIFIED
        ///<summary>
        ///This test sets amplified path from DUT to spectrum analyzer
        ///<param name="errorMessage">error message from test</param>
        ///<returns>true/false, true=success, false=failure</returns>
        ///</summary>
        [QTMTest(Description = "This test sets amplified path from DUT to spectrum analyzer")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
            DefaultValue = "", Description = "error message from test")]
        public bool SetPath_DUT_SpecAN_AMPLIFIED(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (!ResetPaths(out errorMessage))
                    return false;
                
			 	// Differs from SetPath_DUT_SpecAN_Direct in switches 6 and 8, which are set to P2
			 	// and P1, the reverse of their defaults. Switches 3 and 4 change as in the direct
			 	// path, and switch 7 stays at P1.
			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_1, (int)IRFSwitch.SwitchPos.Position_1);
			 	IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_2, (int)IRFSwitch.SwitchPos.Position_2);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_3, (int)IRFSwitch.SwitchPos.Position_1);
	 			IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_4, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_5, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_6, (int)IRFSwitch.SwitchPos.Position_2);
				IRFSwitchBox.SetSwitchPosition((int)IRFSwitch.SwitchN.Switch_8, (int)IRFSwitch.SwitchPos.Position_1);

				return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_DUT_SpecAN_AMPLIFIED()");
                return false;
            }
        }
        #endregion
     

        #region Misc Function
        #region Function: SetAndPrintExceptionError
        /// <summary>
        /// Formats an exception as three CRLF-terminated lines, for example "ResetPaths() threw an
        /// exception.", "Source: ..." and "Message: ...". A null Source concatenates as empty text.
        /// The result is handed to SetAndPrintError, which assigns the out parameter.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {

            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, errorMessage);
        }
       #endregion

        #region Function: SetAndPrintError
        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {

            // The full text is written to the window named by errorWindowName before any
            // truncation, so only the returned copy is shortened.
            DebugMessage.Write(errorWindowName, errorMessage);

            // Messages over 255 characters are cut to their first 240 and get "(Truncated)" (11
            // characters) appended. For example, a 300-character message becomes 240 + 11 = 251
            // characters. A message of 255 characters or fewer passes through unchanged.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove((255 - 15));
                errorMessage += "(Truncated)";
            }


            errorMessageParameter = errorMessage;

        }
        #endregion

        #region Function GetConfigOptionString
        /// <summary>
        /// Returns null rather than throwing when the key is absent. OptionalConfigureInfoList must
        /// be assigned before this is called, since the field has no default and is read without a
        /// null check. optionName must also be non-null, because Dictionary.ContainsKey rejects
        /// null keys.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string returnValue = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                returnValue = OptionalConfigureInfoList[optionName];
            }
            return returnValue;
        }
        #endregion

        #region Property: OptionalConfigureInfoList
        /// <summary>
        /// Plain wrapper over the private field that stores the reference, so the class and the
        /// caller share the same dictionary.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            set { this.optionalConfigureInfoList = value; }
            get { return this.optionalConfigureInfoList; }
        }
        #endregion

        /// <summary>
        /// Window name passed to DebugMessage.Write for every error. As a protected instance field,
        /// it can be reassigned per instance.
        /// </summary>
        protected string errorWindowName = "Error";
    }
    #endregion
}
