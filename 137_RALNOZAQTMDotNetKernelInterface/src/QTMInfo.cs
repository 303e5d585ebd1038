using System;
using System.Collections;
using System.Collections.Generic;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// Class for holding information about the QTM
    /// </summary>
    public class QTMInfo
    {
        //Define a static default double value that the API xxxLL, xxxUL calls will return when the 
        //minimum/maximum value has not been defined
        //The user can test against this value and if it is returned shown the value as NONE or N/A on
        //the GUI
        private static double DEFAULT_VALUE = -99999;

        /// <summary>
        /// Holds the rows read by LoadParamInfoFromCSV and is shared by all callers.
        /// SetCurrentTestName refuses to run while it has no rows.
        /// </summary>
        private static List<string[]> parsedData = new List<string[]>();

        /// <summary>
        /// Every member is static, so the class is never instantiated.
        /// </summary>
        private QTMInfo() { }

        /// <summary>
        /// Event declaration for QTM messages. This event is raised when the
        /// toQTM messages are sent to QTM from the DLL. The Sender is typically
        /// the DLL so the handler should cast the sender to be of type RALNOZA.QTMDotNetKernelInterface.TestRunnerAssemblyData
        /// The event handler can return a boolean value, true if processed by the application
        /// otherwise false
        /// </summary>
        //ToQTMMessageDelegate must match the method signature of the receiver
        public static event ToQTMMessageDelegate toQTMMessageReceived;

        /// <summary>
        /// Execute the toQTMMessage handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static object OnToQTMMessage(object sender, QTMMessageEventsArg e)
        {
            // Any exception from a handler is swallowed and the method returns false, so a failing
            // handler looks the same as an unhandled message.
            try
            {
                // With several subscribers, only the last handler's return value reaches the
                // sender.
                if (toQTMMessageReceived != null)
                {
                    return toQTMMessageReceived(sender, e);
                }
            }
            catch { }

            // Reached when nobody has subscribed or a handler threw. The result is a boxed false,
            // not null.
            return false;
        }

        /// <summary>
        /// Event declaration for events raised from QTM when a QTMMsg's are sent to the Testrunner assembly code from the
        /// QTM.
        /// The handler for this event must have the signature of the delegate FromQTMMessageDelegate
        /// </summary>
        //fromQTMMessageReceived must match the method signature of the receiver
        public static event FromQTMMessageDelegate fromQTMMessageReceived;

        /// <summary>
        /// OnMsgFromQTM
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="message"></param>
        public static void OnMsgFromQTM(TestMsgType msgType, MsgData message)
        {
            // Exceptions from handlers are discarded here. In a multicast invocation, a throwing
            // handler also stops the handlers after it from running.
            try
            {
                if (fromQTMMessageReceived != null)
                {
                    fromQTMMessageReceived(msgType, message);
                }
            }
            catch { }

            return;
        }

        public static string CurrentTestName
        {
            get
            {
                // Unlike GetCurrentTestDetailsMsg there is no null fallback here, so this relies
                // on SetCurrentTestName having stored the test details first.
                object gvar;
                GlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out gvar);
                return ((MsgData)gvar).TestFullPath;
            }
        }

        public static string CurrentLoopDetails
        {
            get
            {
                // Same precondition as CurrentTestName: the test details must already be stored.
                object gvar;
                GlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out gvar);
                return ((MsgData)gvar).LoopDetails;
            }
        }

        /// <summary>
        /// Sets the errorcode in the current test under test - errorcode is set in the dll interface not to QTM
        /// </summary>
        /// <param name="errorCode"></param>
        public static void SetErrorCode(string errorCode)
        {
            // The error code goes through GlobalVariable, not through ResultDetails.ErrCode, which
            // SetCurrentErrorCode writes.
            GlobalVariable.SetErrorCode(errorCode);
        }

        /// <summary>
        /// Gets the errorcode for use in the test
        /// </summary>
        /// <returns></returns>
        public static string GetErrorCode()
        {
            return GlobalVariable.GetErrorCode();
        }

        /// <summary>
        /// Gets the errorcode in the current test under test - returns the current errorcode in the dll interface hence does not
        /// reflect the errorcode  that will be reported to the QTM / GUI when a test ends
        /// </summary>
        public static string CurrentTestErrorCode
        {
            get
            {
                // Same precondition as CurrentTestName: the test details must already be stored.
                object gvar;
                GlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out gvar);
                return ((MsgData)gvar).ErrorCode;
            }
        }


        /// <summary>
        /// Gets a Hashtable of all the parameters (can be empty if no parameters are connected)that are connected to a test
        /// Returns strings for values - test designer needs to convert them if required to other types
        /// </summary>
        public static Hashtable ParamList
        {
            get
            {
                object gvar;
                // Created outside the try, so any failure returns the entries gathered so far,
                // possibly none, instead of an exception. Failures include no stored details,
                // ParamResult not being an ArrayList, or an element not being a ParamValue.
                Hashtable htParams = new Hashtable();

                try
                {
                    // A new table is built on every read, so each ParamLL, ParamUL and ParamUOM
                    // call rebuilds it from the stored details.
                    GlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out gvar);
                    MsgData msgData = (MsgData)gvar;
                    ArrayList paramResults = (ArrayList)msgData.ParamResult;
                    foreach (ParamValue param in paramResults)
                    {
                        // Indexer assignment is used rather than Add, so a repeated ParamName does
                        // not throw and the later entry wins.
                        htParams[param.ParamName] = param;
                    }
                }
                catch { return htParams; }

                return htParams;
            }
        }

        /// <summary>
        /// Loads the parameter info from a CSV file, is typically called in the main entrypoint function
        /// </summary>
        /// <param name="fullCSVFileName"></param>
        /// <returns></returns>
        public static void LoadParamInfoFromCSV(string fullCSVFileName)
        {
            try
            {
                // parsedData is only replaced when parsing succeeds, so on failure the previously
                // loaded rows stay in use. Only the original message is carried into the new
                // exception.
                parsedData = ExternalInfo.parseCSV(fullCSVFileName);
            }
            catch (Exception e)
            {
                throw new Exception("LoadParamInfoFromCSV failed " + e.Message);
            }
        }

        /// <summary>
        /// Sets the current test name and the usertestname under test, also sets the details of parameters if
        /// the parameter info in the CSV file has been loaded
        /// </summary>
        /// <param name="testName"></param>
        /// <param name="userDefinedTestName"></param>
        public static void SetCurrentTestName(string testName, string userDefinedTestName)
        {
            try
            {
                // An empty result from a successful load also fails this check.
                if (parsedData.Count > 0)
                {
                    MsgData msgData = ExternalInfo.GenerateMsgData(testName, userDefinedTestName, parsedData);
                    GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", msgData);
                }
                else
                {
                    // The catch below rewraps this, so callers see "SetCurrentTestName failed,
                    // Please call the LoadParamInfoFromCSV method...". Exceptions from
                    // GenerateMsgData get the same prefix.
                    throw new Exception("Please call the LoadParamInfoFromCSV method to load the param info first");
                }
            }
            catch (Exception e)
            {
                throw new Exception("SetCurrentTestName failed, " + e.Message);
            }
        }



        #region Current Test Accessor Functions
        /// <summary>
        /// Falls back to a fresh MsgData when nothing is stored. The setters below then store that
        /// object under "CurrentTestDetails".
        /// </summary>
        private static MsgData GetCurrentTestDetailsMsg()
        {
            object gvar;
            GlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out gvar);
            if (gvar != null)
            {
                return (MsgData)gvar;
            }

            return new MsgData();
        }

        private static bool SetCurrentTestDetailsMsg(MsgData msgData)
        {
            return GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", msgData);
        }

        /// <summary>
        /// Gets the current test resultdetails
        /// </summary>
        /// <returns></returns>
        public static TestResultDetails GetCurrentTestDetails()
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            return currentTestMsg.ResultDetails;
        }

        /// <summary>
        /// Replaces the current test resultdetails with the provided one
        /// </summary>
        /// <param name="resultDetails"></param>
        public static void SetCurrentTestDetails(TestResultDetails resultDetails)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails = resultDetails;
            // The details are written back after every change, so the update does not depend on
            // whether the object read is the stored instance.
            SetCurrentTestDetailsMsg(currentTestMsg);
        }

        /// <summary>
        /// Sets the log file path on the current test data
        /// </summary>
        /// <param name="logPath"></param>
        public static void SetCurrentLogPath(string logPath)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails.LogFilePath = logPath;
            SetCurrentTestDetailsMsg(currentTestMsg);
        }


        /// <summary>
        /// Sets the comments field in result details under test
        /// </summary>
        /// <param name="comments"></param>
        public static void SetCurrentComments(string comments)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails.Comments = comments;
            SetCurrentTestDetailsMsg(currentTestMsg);
        }

        /// <summary>
        /// Sets the errorcode and description in the current test under test - NOTE : This
        /// will not set the testresult status to fail, errorcode is for user use only
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorDescription"></param>
        public static void SetCurrentErrorCode(string errorCode, string errorDescription)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails.ErrCode = errorCode;
            currentTestMsg.ResultDetails.ErrDescription = errorDescription;
            SetCurrentTestDetailsMsg(currentTestMsg);
        }


        /// <summary>
        /// Sets the warning in the current test and updates QTM's copy. Warnings
        /// should be consise
        /// </summary>
        /// <param name="warning"></param>
        public static void SetCurrentWarning(string warning)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails.Warning = warning;
            SetCurrentTestDetailsMsg(currentTestMsg);
        }

        /// <summary>
        /// Sets the IR ID in the current test details object
        /// </summary>
        /// <param name="IRID"></param>
        public static void SetCurrentIR(string IRID)
        {
            MsgData currentTestMsg = GetCurrentTestDetailsMsg();
            currentTestMsg.ResultDetails.IRID = IRID;
            SetCurrentTestDetailsMsg(currentTestMsg);
        }
        #endregion

        #region Parameter Methods

        /// <summary>
        /// Gets the lower limit of a parameter attached to a test as a double
        /// Throws ArgumentException if the parameter is not attached to the current test
        /// DEFAULT_VALUE will be returned if the parameter is attached to the current test but its 
        /// lower limit is not defined in the plan
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static double ParamLL(string paramName)
        {
            // Index 0 is the first lower limit of the parameter.
            return ParamLL(paramName, 0);
        }

        /// <summary>
        /// Gets the nth lower limit of a parameter attached to a test as a double
        /// Throws ArgumentException if the parameter is not attached to the current test
        /// DEFAULT_VALUE will be returned if the parameter is attached to the current test but its 
        /// nth lower limit is not defined in the plan
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static double ParamLL(string paramName, int index)
        {
            // ParamList never throws, so missing test details surface here as the
            // ArgumentException below.
            Hashtable htParams = ParamList;
            if (htParams.ContainsKey(paramName))
            {
                ParamValue param = (ParamValue)htParams[paramName];
                double value;
                // Null, empty or non-numeric limit text fails TryParse, which uses the current
                // culture. For example, "2.5" gives 2.5 and "" gives DEFAULT_VALUE (-99999). An
                // index past the stored limits is not caught here.
                if (Double.TryParse((string)param.LL[index], out value))
                {
                    return value;
                }
            }
            else
            {
                throw new ArgumentException(paramName + " is not a parameter. ParamLL call failed. ");
            }


            // Only reached for a known parameter whose limit did not parse. A real limit of -99999
            // cannot be told apart from this.
            return DEFAULT_VALUE;
        }


        /// <summary>
        /// Gets the upper limit of a parameter attached to a test as a double
        /// Throws ArgumentException if the parameter is not attached to the current test
        /// DEFAULT_VALUE will be returned if the parameter is attached to the current test but its 
        /// upper limit is not defined in the plan
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static double ParamUL(string paramName)
        {
            return ParamUL(paramName, 0);
        }


        /// <summary>
        /// Gets the nth  upper limit of a parameter attached to a test as a double
        /// Throws ArgumentException if the parameter is not attached to the current test
        /// DEFAULT_VALUE will be returned if the parameter is attached to the current test but its 
        /// nth upper limit is not defined in the plan
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static double ParamUL(string paramName, int index)
        {
            Hashtable htParams = ParamList;
            if (htParams.ContainsKey(paramName))
            {
                ParamValue param = (ParamValue)htParams[paramName];
                double value;
                // Same parsing rules as ParamLL: unparseable text gives DEFAULT_VALUE.
                if (Double.TryParse((string)param.UL[index], out value))
                {
                    return value;
                }
            }
            else
            {
                throw new ArgumentException(paramName + " is not a parameter. ParamUL call failed. ");
            }


            return DEFAULT_VALUE;

        }


        /// <summary>
        /// Gets the unit of measure of a parameter attached to a test as a string
        /// Throws ArgumentException if the parameter is not attached to the current test
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static string ParamUOM(string paramName)
        {
            Hashtable htParams = ParamList;
            if (htParams.ContainsKey(paramName))
            {
                ParamValue param = (ParamValue)htParams[paramName];
                // The unit is returned as stored, with no default substituted.
                return param.Unit;
            }
            else
            {
                throw new ArgumentException(paramName + " is not a parameter. ParamUOM call failed. ");
            }
        }

        #endregion


        /// <summary>
        /// Gets whether QTM has sent a QSPR_STOP globalvariable to the testdiagram
        /// which has been copied into the DLL - this signals that a stop has been commanded by the user
        /// once the current set of tests are complete (or unit fails)
        /// </summary>
        /// <returns></returns>
        public static bool CheckForStopMsg
        {
            get
            {
                bool bStopMsg = false;
                string msg;

                // An unset variable counts as no stop request.
                if (GlobalVariable.GetGlobalVariable("QSPR_STOP", out msg))
                {
                    try
                    {
                        // Convert.ToBoolean accepts only "True" or "False", in any case and with
                        // surrounding spaces. Text such as "1" throws and is treated as false.
                        bStopMsg = Convert.ToBoolean(msg);
                    }
                    catch
                    {

                    }

                }

                return bStopMsg;
            }
        }


        /// <summary>
        /// Gets whether QTM has sent a QSPR_ABORT globalvariable to the testdiagram
        /// which has been copied into the DLL - this signals that an abort has been commanded by the user
        /// once the current set of tests are complete (or unit fails) - in this case remainder of the diagram is skipped.
        /// </summary>
        /// <returns></returns>
        public static bool CheckForAbortMsg
        {
            get
            {
                bool bAbortMsg = false;
                string msg;

                // Same parsing as CheckForStopMsg: absent or non-boolean text counts as no abort.
                if (GlobalVariable.GetGlobalVariable("QSPR_ABORT", out msg))
                {
                    try
                    {
                        bAbortMsg = Convert.ToBoolean(msg);
                    }
                    catch
                    {

                    }

                }

                return bAbortMsg;
            }
        }


        /// <summary>
        /// Gets whether QTM has sent either of  QSPR_STOP or QSPR_ABORT globalvariable to the testdiagram
        /// which has been copied into the DLL - this signals that an stop or abort has been commanded by the user
        /// once the current set of tests are complete (or unit fails) - in the latter case remainder of the diagram is skipped.
        /// </summary>
        /// <returns></returns>
        public static bool CheckForAnyStopAbortMsg
        {
            // Short-circuits, so the abort variable is not read when a stop is already set.
            get { return (CheckForStopMsg || CheckForAbortMsg); }
        }

        #region System GlobalVars
        /// <summary>
        /// Gets the SN gvar set by QTM before test is run
        /// </summary>
        /// <returns></returns>
        public static string SN
        {
            get
            {
                // The call always assigns the out argument, so this "" initializer never reaches
                // the caller. The result for a missing variable is whatever GetGlobalVariable
                // writes, and its bool result is not checked.
                string value = "";
                GlobalVariable.GetGlobalVariable("SN", out value);
                return value;
            }
        }

        /// <summary>
        /// Gets the MCN gvar set by QTM before test is run
        /// </summary>
        /// <returns></returns>
        public static string MCN
        {
            get
            {
                string value = "";
                // Same as SN: the returned text is whatever GetGlobalVariable writes to the out
                // argument.
                GlobalVariable.GetGlobalVariable("MCN", out value);
                return value;
            }
        }

        /// <summary>
        /// Gets the TESTERID gvar set by QTM before test is started
        /// </summary>
        /// <returns></returns>
        public static string TESTERID
        {
            get
            {
                string value = "";
                // Same as SN: the returned text is whatever GetGlobalVariable writes to the out
                // argument.
                GlobalVariable.GetGlobalVariable("TESTERID", out value);
                return value;
            }
        }

        /// <summary>
        /// Gets the WORKSTATION gvar set by QTM before test is started
        /// </summary>
        /// <returns></returns>
        public static string WORKSTATION
        {
            get
            {
                string value = "";
                // Same as SN: the returned text is whatever GetGlobalVariable writes to the out
                // argument.
                GlobalVariable.GetGlobalVariable("WORKSTATION", out value);
                return value;
            }
        }



        #endregion
    }

}
