/*
 * Sets switches 1 to 8 on an IRFSwitch box to select fixed RF routes between the test instruments
 * and the DUT. InitializeRFSwitchBox must run first: it loads the instrument from a configuration
 * file and stores it in a static field that every other method reads. Each public test method
 * reports through a bool and an out error message. Each one resets all switches to their defaults
 * and then writes only the positions its route needs. The protected SetRFSwitchPath picks a route
 * from an enum, skips switching when the box already matches, and throws instead of returning
 * false, while error text is logged in full and shortened for the out parameter.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{ 
    /// <summary>
    /// RF switch box class for BT DVT
    /// </summary>
    [QSPRTestInternal]
    [QTMTestClass]
    public class RFSwitchBox_BTDVT 
    {
        /// <summary>
        /// Passed as the message type to DebugMessage.Write in SetAndPrintError, so every error
        /// this class logs goes out under this one type.
        /// </summary>
        protected string k = "Error"; // Debug Message Type

        private const int switchDelay = 300; // ms for quality insturment switch time
        private const int pathDelay = 1000;  // ms for path set time

        /// <summary>
        /// Static, so one switch box is shared by every instance of this class and by every route
        /// method. InitializeRFSwitchBox assigns it, and all other methods treat null as "not
        /// initialized". Being public and static, any code can replace it and change which box
        /// later calls drive.
        /// </summary>
        public static IRFSwitch IRFSwitchBox = null;   

        #region Enums

        /// <summary>
        /// Selects a route for SetRFSwitchPath, where each member except NONE has its own case.
        /// NONE matches no case, so it changes no switch and is allowed even when the box is not
        /// initialized. Each _NS member differs from its partner only in switch 7 being 1 instead
        /// of 2.
        /// </summary>
        public enum BTPathType { 
            BT_DUT_Amplified,
            BT_DUT_Amplified_NS,
            BT_DUT_Attenuated,
            BT_DUT_Attenuated_NS,
            BT_DUT_Direct, 
            BT_DUT_Direct_NS, 
            BT_DUT_SpecAN_Direct,
            BT_DUT_SpecAN_Amplified,
            NONE 
        };

        #endregion //Enums

        #region Tests

        /// <summary>
        /// Initializes the RF Switch Box
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <param name="InstrumentConfigurationFile">Pointer to the instrument configuration file</param>
        ///<param name="ResourceID">The resource id within the configuration file</param>        
        [QTMTest(Description = "This function initializes the RF switch box based on instrument config file and resource ID")]
        public bool InitializeRFSwitchBox
        (
          [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)] 
          out string errorMessage,
          [QTMParameter(ArgumentName = "InstrumentConfigurationFile", DisplayHint = DisplayHints.FILE, Description = "Instrument config file", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
          string InstrumentConfigurationFile,
          [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.NORMAL, Description = "RF switch box resource ID listed in instrument config file", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
          string ResourceID
        )
        {
            // Cleared first so a successful call always hands back an empty message.
            errorMessage = "";
            try
            {
                // Assigned before the lookup on the next line, which is given only the resource
                // ID.
                ResourceManager.ConfigFileName = InstrumentConfigurationFile;
                // The as cast yields null when the returned instrument does not implement
                // IRFSwitch. ConnectToSwitch then throws a NullReferenceException, which the catch
                // turns into a false result while the field stays null, so later route calls
                // report "not initialized".
                IRFSwitchBox = ResourceManager.GetAnInstrument(ResourceID, this) as IRFSwitch;
                // If this call throws, the field has already been assigned. The null checks in the
                // route methods then pass, so the false result returned here is the only sign the
                // connection failed.
                IRFSwitchBox.ConnectToSwitch();

                // No switch position is set here, so the box stays wherever it was until
                // ResetPaths or a route method runs.
                return true;
            }
            catch (Exception ex)
            {
                // The exception text, tagged with this label, goes to the debug log and back
                // through errorMessage, shortened if it exceeds 255 characters.
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeRFSwitchBox()");
                return false;
            }
        }

        /// <summary>
        /// Resets all paths to the default setting (be sure to add a delay afterwards to allow the paths to finish changing)
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This function reset all switches to default positions")]
        public bool ResetPaths
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                // Guard repeated in every public route method. Without it the first
                // SetSwitchPosition would throw a NullReferenceException, and the catch would
                // report that instead of this explicit message.
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                // Defaults for switches 1 to 8 are 1, 2, 2, 1, 2, 1, 1, 2. ResetSwitchPath writes
                // the same values, and every SetPath method starts from them, so switches a route
                // does not write keep these positions. Each call goes straight to the box with no
                // wait between switches.
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 2);
                IRFSwitchBox.SetSwitchPosition(6, 1);
                IRFSwitchBox.SetSwitchPosition(7, 1);
                IRFSwitchBox.SetSwitchPosition(8, 2);

                // Returns as soon as the last command is sent; nothing here waits for the switches
                // to settle.
                return true;
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the earlier switches already moved and the
                // later ones unchanged, so the box can be in a mixed state when this returns
                // false.
                SetAndPrintExceptionError(out errorMessage, ex, "ResetPaths()");

                return false;
            }
        }


        /// <summary>
        /// This test sets the path from SG ARB to DUT, used for station calibration only
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets the path from SG ARB to DUT, used for station calibration only")]
        public bool SetPath_SGARB_DUT
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                // Starts from the defaults, so this route differs from reset only in switch 1. A failed
                // reset fails the route.
                if (!ResetPaths(out errorMessage))
                    return false;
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
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets the path from BT signaling tester to DUT")]
        public bool SetPath_BT_DUT_Attenuated
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                // ResetPaths overwrites errorMessage, so on failure the message labelled
                // ResetPaths() is what this method returns. Its own null check cannot fail here
                // because the guard above already passed, so only an exception from the box leads
                // to this branch.
                if (!ResetPaths(out errorMessage))
                    return false;

                // From the defaults, this moves switch 1 to 2, switch 5 to 1 and switch 7 to 2.
                // Switch 4 is rewritten with the value reset already gave it, and switches 2, 3, 6
                // and 8 keep their defaults.
                IRFSwitchBox.SetSwitchPosition(1, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 2);

                return true;
            }
            catch (Exception ex)
            {
                // This label appears in the logged and returned message.
                // SetPath_BT_DUT_Attenuated_NS passes the same one, so failures of both routes
                // read alike in the log.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_DCoupler()");

                return false;
            }
        }
       


        /// <summary>
        /// This test sets the path from BT non signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets the path from BT non signaling tester to DUT")]
        public bool SetPath_BT_DUT_Attenuated_NS
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                if (!ResetPaths(out errorMessage))
                    return false;

                IRFSwitchBox.SetSwitchPosition(1, 2);
                IRFSwitchBox.SetSwitchPosition(4, 1);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                // This is the only difference from SetPath_BT_DUT_Attenuated: switch 7 is
                // rewritten with its default 1 instead of moving to 2.
                IRFSwitchBox.SetSwitchPosition(7, 1);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_DCoupler()");

                return false;
            }
        }

        /// <summary>
        /// This test sets direct path from BT signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets direct path from BT signaling tester to DUT")]
        public bool SetPath_BT_DUT_Direct
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                if (!ResetPaths(out errorMessage))
                    return false;

                // Switches 1 and 2 are rewritten with their defaults; the real changes from reset
                // are switch 3 to 1, 4 to 2, 5 to 1 and 7 to 2. Against SetPath_BT_DUT_Amplified,
                // only switches 2 and 3 differ (2 and 1 here versus 1 and 2 there).
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                IRFSwitchBox.SetSwitchPosition(7, 2);

                return true;
            }
            catch (Exception ex)
            {
                // SetPath_BT_DUT_Direct_NS passes this same label, so its failures are logged as
                // this route's.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_Direct()");

                return false;
            }
        }

     
        /// <summary>
        /// This test sets direct path from BT non signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets direct path from BT non signaling tester to DUT")]
        public bool SetPath_BT_DUT_Direct_NS
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                if (!ResetPaths(out errorMessage))
                    return false;

                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                // Same as the signaling direct route except switch 7, which stays at its default
                // 1.
                IRFSwitchBox.SetSwitchPosition(7, 1);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_Direct()");

                return false;
            }
        }

        /// <summary>
        /// This test sets amplified path from BT signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets amplified path from BT signaling tester to DUT")]
        public bool SetPath_BT_DUT_Amplified
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized. Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }
          
                if (!ResetPaths(out errorMessage))
                    return false;

                // Compared with the defaults, switch 2 moves to 1, switch 4 to 2, switch 5 to 1
                // and switch 7 to 2. Switches 1 and 3 are rewritten unchanged.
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
                // SetPath_BT_DUT_Amplified_NS passes this same label.
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_AMPLIFIED()");

                return false;
            }
        }

        /// <summary>
        /// This test sets amplified path from BT none signaling tester to DUT
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets amplified path from BT none signaling tester to DUT")]
        public bool SetPath_BT_DUT_Amplified_NS
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized, Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                if (!ResetPaths(out errorMessage))
                    return false;

                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 1);
                IRFSwitchBox.SetSwitchPosition(3, 2);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 1);
                // Switch 7 at 1 is the only difference from SetPath_BT_DUT_Amplified, whose error
                // label this method also uses.
                IRFSwitchBox.SetSwitchPosition(7, 1);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetPath_BT_DUT_AMPLIFIED()");

                return false;
            }
        }


        /// <summary>
        /// This test sets the path from DUT to spectrum analyzer
        /// </summary>
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets the path from DUT to spectrum analyzer")]
        public bool SetPath_DUT_SpecAN_Direct
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized, Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

                if (!ResetPaths(out errorMessage))
                    return false;
                
                // Against the defaults only switch 3 (to 1) and switch 4 (to 2) actually move; the
                // other writes repeat default values. Switch 7 is not written and stays at 1 from
                // the reset.
                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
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
        /// <param name="errorMessage">Error message returned</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets amplified path from DUT to spectrum analyzer")]
        public bool SetPath_DUT_SpecAN_AMPLIFIED
        (
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            out string errorMessage
        )
        {
            errorMessage = "";
            try
            {
                if (IRFSwitchBox == null)
                {
                    SetAndPrintError(out errorMessage, "RF Switch box was not initialized, Please run [InitializeRFSwitchBox for Initialize RF Switch Box]");

                    return false;
                }

               
                if (!ResetPaths(out errorMessage))
                    return false;

                IRFSwitchBox.SetSwitchPosition(1, 1);
                IRFSwitchBox.SetSwitchPosition(2, 2);
                IRFSwitchBox.SetSwitchPosition(3, 1);
                IRFSwitchBox.SetSwitchPosition(4, 2);
                IRFSwitchBox.SetSwitchPosition(5, 2);
                // Differs from SetPath_DUT_SpecAN_Direct only in switches 6 and 8, which move away
                // from their defaults here (6 to 2, 8 to 1).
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


        #region Logic

        /// <summary>
        /// Sets the RF switch path based on the requested path type
        /// </summary>
        /// <param name="pathType">The path type</param>
        protected void SetRFSwitchPath(BTPathType pathType)
        {
            // Lets NONE through even with no box, since NONE reaches no case below and never
            // touches IRFSwitchBox. Any other value with a null box throws. Unlike the public
            // methods, this one reports failure by exception to its caller.
            if (IRFSwitchBox == null && pathType != BTPathType.NONE)
            {
                throw (new Exception("RF Switch box was not initialized, Please run [InitializeRFSwitchBox for Initialize RF Switch Box]"));
            }
            
            // Values with no case, including NONE, leave the switch untouched and the method
            // returns without changing any switch.
            switch (pathType)
            {
                case BTPathType.BT_DUT_Amplified:

                    // Reads current positions and re-routes only on a mismatch, so asking for the
                    // route already set sends no set commands. The && chain stops reading at the
                    // first switch that differs. Switches 6 and 8 are not compared. Example: with
                    // the box on BT_DUT_Direct, switch 2 reads 2, not 1, so the reset and all six
                    // writes run.
                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 1 && IRFSwitchBox.GetSwitchPosition(3) == 2 && IRFSwitchBox.GetSwitchPosition(4) == 2 
                           && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 2))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 1);
                        IRFSwitchBox.SetSwitchPosition(3, 2);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 2);                        
                    }
                    break;

                case BTPathType.BT_DUT_Amplified_NS:

                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 1 && IRFSwitchBox.GetSwitchPosition(3) == 2 && IRFSwitchBox.GetSwitchPosition(4) == 2
                           && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 1))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 1);
                        IRFSwitchBox.SetSwitchPosition(3, 2);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 1);
                    }
                    break;
                 
                case BTPathType.BT_DUT_Attenuated:

                    // Only switches 1, 4, 5 and 7 are compared, so any positions of switches 2, 3,
                    // 6 and 8 count as already on this route. Example: switches 1=2, 4=1, 5=1, 7=2
                    // with switch 3 at 1 still matches, and nothing is reset.
                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 2 && IRFSwitchBox.GetSwitchPosition(4) == 1 && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 2))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 2);
                        IRFSwitchBox.SetSwitchPosition(4, 1);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 2);
                    }
                    break;

                case BTPathType.BT_DUT_Attenuated_NS:

                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 2 && IRFSwitchBox.GetSwitchPosition(4) == 1 && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 1))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 2);
                        IRFSwitchBox.SetSwitchPosition(4, 1);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 1);
                    }
                    break;

                case BTPathType.BT_DUT_Direct:

                    // The two direct routes differ only in switch 7. Moving between them fails
                    // this check on that one switch, yet still runs a full reset and all six
                    // writes.
                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 2 && IRFSwitchBox.GetSwitchPosition(3) == 1 && IRFSwitchBox.GetSwitchPosition(4) == 2 
                           && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 2))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 2);
                        IRFSwitchBox.SetSwitchPosition(3, 1);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 2);
                    }
                    break;
                   
                case BTPathType.BT_DUT_Direct_NS:

                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 2 && IRFSwitchBox.GetSwitchPosition(3) == 1 && IRFSwitchBox.GetSwitchPosition(4) == 2
                           && IRFSwitchBox.GetSwitchPosition(5) == 1 && IRFSwitchBox.GetSwitchPosition(7) == 1))
                    {   
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 2);
                        IRFSwitchBox.SetSwitchPosition(3, 1);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 1);
                        IRFSwitchBox.SetSwitchPosition(7, 1);
                    }
                    break;

                case BTPathType.BT_DUT_SpecAN_Amplified:

                    // The spectrum analyzer routes compare switches 6 and 8 instead of 7. Their
                    // writes leave switch 7 at the default 1 set by ResetSwitchPath.
                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 2 && IRFSwitchBox.GetSwitchPosition(3) == 1 && IRFSwitchBox.GetSwitchPosition(4) == 2
                           && IRFSwitchBox.GetSwitchPosition(5) == 2 && IRFSwitchBox.GetSwitchPosition(6) == 2 && IRFSwitchBox.GetSwitchPosition(8) == 1))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 2);
                        IRFSwitchBox.SetSwitchPosition(3, 1);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 2);
                        IRFSwitchBox.SetSwitchPosition(6, 2);
                        IRFSwitchBox.SetSwitchPosition(8, 1);
                    }
                    break;

                case BTPathType.BT_DUT_SpecAN_Direct:

                    if (!(IRFSwitchBox.GetSwitchPosition(1) == 1 && IRFSwitchBox.GetSwitchPosition(2) == 2 && IRFSwitchBox.GetSwitchPosition(3) == 1 && IRFSwitchBox.GetSwitchPosition(4) == 2
                           && IRFSwitchBox.GetSwitchPosition(5) == 2 && IRFSwitchBox.GetSwitchPosition(6) == 1 && IRFSwitchBox.GetSwitchPosition(8) == 2))
                    {
                        // Disconnect switches
                        ResetSwitchPath();

                        IRFSwitchBox.SetSwitchPosition(1, 1);
                        IRFSwitchBox.SetSwitchPosition(2, 2);
                        IRFSwitchBox.SetSwitchPosition(3, 1);
                        IRFSwitchBox.SetSwitchPosition(4, 2);
                        IRFSwitchBox.SetSwitchPosition(5, 2);
                        IRFSwitchBox.SetSwitchPosition(6, 1);
                        IRFSwitchBox.SetSwitchPosition(8, 2);
                    }
                    break;
            }
            
            // At most two passes over the switches happen (reset, then route), with no wait for
            // settling. Any exception from the box propagates to the caller.
            return;
        }

        /// <summary>
        /// Writes the same default positions as ResetPaths, but throws on a null box and lets box
        /// exceptions propagate instead of returning false with a message. This matches
        /// SetRFSwitchPath, which relies on exceptions.
        /// </summary>
        protected void ResetSwitchPath()
        {
              if (IRFSwitchBox == null)
            {
                throw (new Exception("RF Switch box was not initialized, Please run [InitializeRFSwitchBox for Initialize RF Switch Box]"));
            }

              IRFSwitchBox.SetSwitchPosition(1, 1);
              IRFSwitchBox.SetSwitchPosition(2, 2);
              IRFSwitchBox.SetSwitchPosition(3, 2);
              IRFSwitchBox.SetSwitchPosition(4, 1);
              IRFSwitchBox.SetSwitchPosition(5, 2);
              IRFSwitchBox.SetSwitchPosition(6, 1);
              IRFSwitchBox.SetSwitchPosition(7, 1);
              IRFSwitchBox.SetSwitchPosition(8, 2);
        }
        #endregion

        #region Error handling

        /// <summary>
        /// Builds a message of the caller label, ex.Source and ex.Message on separate
        /// CRLF-terminated lines. The stack trace and inner exceptions are not included.
        /// </summary>
        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, String callerName)
        {
            String errorMessage = callerName + " threw an exception.\r\n";

            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            // The whole text is passed on, so it is logged in full and only the out copy may be
            // shortened.
            SetAndPrintError(out errorMessageParameter, errorMessage);
        }

        protected void SetAndPrintError(out string errorMessageParameter, String errorMessage)
        {
            // Logged before truncation, so the debug log holds the full text even when the
            // returned copy is cut.
            DebugMessage.Write(k, errorMessage);

            // out message length must be less than 255
            if (errorMessage.Length > 255)
            {
                // Remove(240) keeps the first 240 characters, and the 11-character "(Truncated)"
                // suffix brings the result to 251, under 255. A 300-character message therefore
                // comes back as 251 characters, while one of exactly 255 is returned unchanged.
                errorMessage = errorMessage.Remove(255 - 15);
                errorMessage += "(Truncated)";
            }

            errorMessageParameter = errorMessage;            
        }

        #endregion

        #region Optional Parameters

        /// <summary>
        /// Returns the value stored under optionName, or null when the key is absent. The lookup
        /// needs OptionalConfigureInfoList assigned through its setter first; this class never
        /// creates the dictionary, so calling this while it is unset throws a
        /// NullReferenceException.
        /// </summary>
        protected String GetConfigOptionString(String optionName)
        {
            String stringValue = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName) == true)
            {
                
                stringValue = OptionalConfigureInfoList[optionName];
            }

            return stringValue;
        }

        /// <summary>
        /// Starts null and holds whatever dictionary the setter receives. The reference is stored
        /// as is, so changes the caller later makes to that dictionary are seen by
        /// GetConfigOptionString.
        /// </summary>
        Dictionary<string, string> optionalConfigureInfoList;
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        #endregion
        #endregion
    }
}
