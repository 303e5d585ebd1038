/*
 * Drives a phone in factory test mode through one shared `Phone` instance. `ConnectPhone` is the
 * single connection path, used by `Connect`, `ConnectWithWait` and `Enable_FFBM_MMOS`. `Connect`
 * and `ConnectWithWait` store the port in `COMPort`, and `Enable_FFBM_MMOS` reconnects with that
 * stored port on every call. `Enable_FFBM_MMOS` then waits for the phone's test application to
 * report idle, runs a named ON/OFF test, and waits for idle again. `EnableFTM_AP` and `Disconnect`
 * use the phone without reconnecting. Caught exceptions become a length-limited `errorMessage`
 * through `SetAndPrintExceptionError`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System.Diagnostics;

namespace RALNOZA.CTE.QSPRWCNUtility
{
    namespace FFBM_MMOS
    {
        class FFBM_MMOS
        {
            protected string errorWindowName = "Error";
            /// <summary>
            /// Static, so every instance of this class works on the same phone object;
            /// `Enable_FFBM_MMOS` reassigns it from `Phone.PhoneInstance` before use.
            /// </summary>
            private static Phone phone = Phone.PhoneInstance;
            /// <summary>
            /// Passed to `ConnectToServer`; `ConnectPhone` always chooses
            /// `QLIB_TARGET_TYPE_MSM_MDM`.
            /// </summary>
            public enum PhoneTargetType
            {
                QLIB_TARGET_TYPE_MSM_MDM = 0,
                QLIB_TARGET_TYPE_APQ = 1,
                QLIB_TARGET_TYPE_MAX_INVALID = 2
            };
            /// <summary>
            /// Selects the test-name prefix in `Enable_FFBM_MMOS`: WLAN, BT or FM, followed by
            /// `_FTM_ON` or `_FTM_OFF`.
            /// </summary>
            public enum ConnectivityMode
            {
                WLAN = 0,
                BT = 1,
                FM = 2
            };
            /// <summary>
            /// Cast to byte and passed to `FTM_AP_Utility`, so these numeric values are what the
            /// phone receives.
            /// </summary>
            public enum FTMUtilityOptions
            {
                AUTOSTART = 0,
                WLAN = 1,
                BT = 2,
                CHARGER = 3,
                NFC = 4
            }

            const string dbgwindowName = "FFBM_MMOS";
            /// <summary>
            /// Last port given to `Connect` or `ConnectWithWait`; `Enable_FFBM_MMOS` reconnects
            /// with it, so it stays "AUTO" if neither was called first.
            /// </summary>
            string COMPort = "AUTO";
            /// <summary>
            /// Milliseconds `Disconnect` sleeps after `DisconnectAllServers` before returning.
            /// </summary>
            const int phoneDisconnectDelay = 2000;

            //Below it the time in millisec to wait for the process to start on the Phone, internally it would wait for status to be idle on the Phone
            const int phoneBootUpDelay = 1000;
            private PhoneTargetType mtargetType;

            private Dictionary<string, string> optionalConfigureInfoList;
            public Dictionary<string, string> OptionalConfigureInfoList
            {
                get { return optionalConfigureInfoList; }
                set { optionalConfigureInfoList = value; }
            }

            #region Test Method

            #region connect

            /// <summary>
            /// Test method to connect to Phone
            /// </summary>
            /// <param name="comport">Port number or "AUTO" if auto discovery</param>
            /// <param name="errorMessage">error message</param>
            /// <returns>true if passed, false if not</returns>
            /// <remarks><para>Connects to Phone</para>
            /// </remarks>
            /// <example>
            /// <code>bool passFail (TestResult.Pass (or Test.Fail)) = FFBM_MMOS.Connect("COM2");</code>
            /// </example>
            [QTMTest]
            [QTMParameter(ArgumentName = "comport", Description = "COM port number to use", IOType = ParameterIOType.Input, DefaultValue = "AUTO")]
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            public bool Connect(String comport, out string errorMessage)
            {
                errorMessage = "";
                // Kept so that a later `Enable_FFBM_MMOS` reconnects to the same port.
                COMPort = comport;
                try
                {
                    // `ConnectPhone` catches its own exceptions, so a false result comes back
                    // either with a filled `errorMessage` (exception) or with an empty one (phone
                    // simply not connected).
                    return ConnectPhone(COMPort, out errorMessage);
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Connect()");
                    return false;
                }
            }
            #endregion connect

            #region connectWithWait

            /// <summary>
            /// Test method to connect to Phone with waits
            /// </summary>
            /// <param name="comport">Port number or "AUTO" if auto discovery</param>
            /// <param name="connectTimeout">timeout</param>
            /// <param name="errorMessage">error message</param>
            /// <returns>true if passed, false if not</returns>
            /// <remarks><para>Connects to Phone with waits</para>
            /// </remarks>
            /// <example>
            /// <code>bool passFail (TestResult.Pass (or Test.Fail)) = FFBM_MMOS.ConnectWithWait("COM2",30000);</code>
            /// </example>
            [QTMTest]
            [QTMParameter(ArgumentName = "comport", Description = "COM port number to use", IOType = ParameterIOType.Input, DefaultValue = "AUTO")]
            [QTMParameter(ArgumentName = "connectTimeout", Description = "Timeout in mill seconds", IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "Milli seconds")]
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            public bool ConnectWithWait(String comport, int connectTimeout, out string errorMessage)
            {
                errorMessage = "";
                COMPort = comport;
                try
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    // A `connectTimeout` of zero or less means a single connection attempt with no
                    // retry.
                    if (connectTimeout > 0)
                    {
                        // Attempts run back to back with no extra sleep, but each one already
                        // sleeps `phoneBootUpDelay` (1000 ms). A 30000 ms timeout therefore allows
                        // about 30 tries, and the last try may start just before the limit and end
                        // after it.
                        while (sw.ElapsedMilliseconds <= connectTimeout)
                        {
                            if (ConnectPhone(COMPort, out errorMessage))
                            {
                                sw.Stop();
                                return true;
                            }
                        }
                        sw.Stop();
                        // On timeout `errorMessage` holds the result of the last attempt only,
                        // which can be empty.
                        return false;
                    }
                    else
                    {
                        return ConnectPhone(COMPort, out errorMessage);
                    }
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Connect()");
                    return false;
                }
            }
            #endregion connectWithWait

            #region enableFTM
            /// <summary>
            /// Test method to enable FTM
            /// </summary>
            /// <param name="connectivityMode">connectivity mode</param>
            /// <param name="onOff">on or off</param>
            /// <param name="maxIdleTimeoutms">max time in ms to wait for idle status</param>
            /// <param name="sequenceFilename">sequence file name, empty for the default on the Phone</param>
            /// <param name="errorMessage">error message</param>
            /// <returns>true if passed, false if not</returns>
            /// <remarks><para>Enables FTM on Phone</para>
            /// </remarks>
            /// <example>
            /// <code>bool passFail (TestResult.Pass (or Test.Fail)) = FFBM_MMOS.Enable_FFBM_MMOS(ConnectivityMode.BT, true, 10000, "", out errorMessage);</code>
            /// </example>
            [QTMTest]
            [QTMParameter(ArgumentName = "connectivityMode", Description = "Connectivity Mode", DefaultValue = "BT", IOType = ParameterIOType.Input)]
            [QTMParameter(ArgumentName = "onOff", Description = "Turn on or off FTM", DefaultValue = "True", IOType = ParameterIOType.Input)]
            [QTMParameter(ArgumentName = "maxIdleTimeoutms", Description = "Max timeout to check if status is idle to execute the command", DefaultValue = "10000", IOType = ParameterIOType.Input)]
            [QTMParameter(ArgumentName = "sequenceFilename", Description = "Empty string = Sequence filename default on Phone, to update provide a sequence file name ", DefaultValue = "", IOType = ParameterIOType.Input)]
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            public bool Enable_FFBM_MMOS(ConnectivityMode connectivityMode, bool onOff, int maxIdleTimeoutms, string sequenceFilename, out string errorMessage)
            {
                String testName = null;
                // Passed unchanged as the wait argument of `FTM_AP_Execute_Single_Test_WithWait`.
                UInt16 timeOut = 10;
                UInt16 err = 0;                          // Error status of the phone - UInt16
                UInt32 WLAN_err = 0;                     // FM - measure err status
                UInt32 FMErrCode = 0;                    // FM - test err status
                byte FM_MeasureRfConfigStatus = 0;       // FM - measure status
                byte testStatus = 0;                     // Test status
                String testMode = null;
                ushort appId = 0;                        // Default application id
                int maxIdleLoop;
                // One poll interval of the idle check; together with `maxIdleTimeoutms` it sets
                // the poll count.
                int idleWaitTime = phoneBootUpDelay;     // If status is not idle, then loop idleWaitTime*maxIdleLoop ms to check  if test status is idle else fail before executing the test

                errorMessage = "";
                try
                {
                    phone = Phone.PhoneInstance;
                    // Reconnects on every call using `COMPort`, so `Connect` need not run first
                    // unless a port other than AUTO is wanted.
                    if (!ConnectPhone(COMPort, out errorMessage))
                    {
                        throw new PhoneException("Phone is not connected");
                    }
                    // An empty or null name keeps the phone's default sequence; otherwise `appId`
                    // filled here is the one the test later runs under.
                    if (!string.IsNullOrEmpty(sequenceFilename))
                    {
                        phone.FTM_AP_SelectSequence(sequenceFilename, ref err, ref appId);
                    }
                    if (connectivityMode == ConnectivityMode.WLAN)
                    {
                        testMode = "WLAN";
                    }
                    else if (connectivityMode == ConnectivityMode.BT)
                    {
                        testMode = "BT";
                    }
                    else if (connectivityMode == ConnectivityMode.FM)
                    {
                        testMode = "FM";
                    }
                    // Example: BT with `onOff` true gives the test name "BT_FTM_ON".
                    if (onOff)
                    {
                        testName = testMode + "_FTM_ON";
                    }
                    else
                    {
                        testName = testMode + "_FTM_OFF";
                    }
                    // Integer division: 10000 / 1000 gives 10 polls and 2500 gives 2. Below 1000
                    // the result is 0, so both idle loops are skipped and the test runs without
                    // any status check.
                    maxIdleLoop = maxIdleTimeoutms / idleWaitTime;
                    // A `testStatus` of 0 means idle and ends the wait. Otherwise it sleeps, and
                    // after the last of `maxIdleLoop` sleeps it throws, so the test is never
                    // executed while the phone is busy.
                    for (int i = 0; i < maxIdleLoop; i++)
                    {
                        phone.FTM_AP_TEST_APP_STATUS(ref err, ref testStatus, ref FMErrCode);
                        if (testStatus == 0)
                        {
                            break;
                        }
                        Thread.Sleep(idleWaitTime);
                        if(i == (maxIdleLoop-1))
                            throw new Exception("Command execution failed, status not idle");
                    }
                    // `WLAN_err` and `FM_MeasureRfConfigStatus` are filled by the phone; only
                    // `WLAN_err` is checked below.
                    phone.FTM_AP_Execute_Single_Test_WithWait(testName, ref appId, timeOut, ref WLAN_err, ref FM_MeasureRfConfigStatus);
                    // `err` here was last written by the status poll (or by the sequence selection
                    // if no poll ran), so success needs both that and the test's own error to be
                    // zero.
                    if (err == 0 && WLAN_err == 0)
                    {
                        // Waits for the test application to return to idle after the test, with
                        // the same poll count and timeout rule as before the test.
                        for (int i = 0; i < maxIdleLoop; i++)
                        {
                            phone.FTM_AP_TEST_APP_STATUS(ref err, ref testStatus, ref FMErrCode);
                            if (testStatus == 0)
                            {
                                break;
                            }
                            Thread.Sleep(idleWaitTime);
                            if (i == (maxIdleLoop - 1))
                                throw new Exception("Command execution failed, status not idle");
                        }
                        // Reached once idle is seen, or straight away when `maxIdleLoop` is 0.
                        return true;
                    }
                    else
                    {

                        // This failure path leaves `errorMessage` as `ConnectPhone` set it,
                        // normally empty; the reason goes only to the debug window.
                        LogMessage("FTM_AP_Execute_Single_Test_WithWait fails.");                       
                        return false;
                    }
                }

                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Enable_FFBM_MMOS()");
                    return false;
                }
            }
            #endregion enableFTM

            #region disconnect
            /// <summary>
            /// Test method to disconnect FTM
            /// </summary>
            /// <param name="errorMessage">error message</param>
            /// <returns>true if passed, false if not</returns>
            /// <remarks><para>Disconnect Servers on Phone</para>
            /// </remarks>
            /// <example>
            /// <code>bool passFail (TestResult.Pass (or Test.Fail)) = FFBM_MMOS.Disconnect();</code>
            /// </example>
            [QTMTest]
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            public bool Disconnect(out string errorMessage)
            {
                errorMessage = "";
                try
                {
                    phone.DisconnectAllServers();
                    // Sleeps 2000 ms after `DisconnectAllServers` before reporting success.
                    Thread.Sleep(phoneDisconnectDelay);
                    return true;
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Disconnect()");
                    return false;
                }
            }
            #endregion

            /// <summary>
            /// Sends the option byte with 1 for on and 0 for off, using whatever connection already
            /// exists. Success is only a zero `err`; exceptions are written to the Error window and
            /// turned into false.
            /// </summary>
            [QTMTest(Description = "This test enables FTM for BT, WLAN and other techs")]
            public bool EnableFTM_AP(FTMUtilityOptions FTMOptions, bool onOff)
            {
                try
                {
                    UInt16 err = 0;                          // Error status of the phone - UInt16
                    if (onOff)
                    {
                        phone.FTM_AP_Utility(ref err, (byte)FTMOptions, 1);
                    }
                    else
                    {
                        phone.FTM_AP_Utility(ref err, (byte)FTMOptions, 0);
                    }
                    return err == 0;
                }
                catch (Exception ex)
                {
                    DebugMessage.Write("Error", ex.Message);
                    return false;
                }
            }

            #endregion Test Method

            #region utility methods

            /// <summary>
            /// Puts the phone in library mode, connects on the given port or by auto discovery,
            /// waits `phoneBootUpDelay` (1000 ms), then returns `IsPhoneConnected`. Any exception
            /// is caught and turned into false with `errorMessage` set.
            /// </summary>
            [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
            private bool ConnectPhone(String comport, out string errorMessage)
            {
                errorMessage = "";
                try
                {
                    PhoneTargetType targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;

                    //LibraryMode = true/false => Library/Legacy mode
                    bool LibraryMode = true;

                    this.mtargetType = targetType;

                    if (LibraryMode)
                    {
                        // `LibraryMode` is fixed to true, so q2k mode is set again on every
                        // connect.
                        phone.SetLibraryMode(LibraryModeEnum.q2k);
                    }

                    //Now Connect the phone


                    if (comport.ToUpper() == "AUTO")
                    {
                        phone.ConnectToServer(65535, targetType);
                    }
                    else
                    {
                        phone.ConnectToServer(Int32.Parse(comport), targetType);
                    }

                    // Gives the connection time to come up before the state is read; every connect
                    // attempt costs at least this second.
                    Thread.Sleep(phoneBootUpDelay);

                    // Check if the phone is connected
                    bool phoneIsConnected = phone.IsPhoneConnected();
                    return phoneIsConnected;
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "ConnectPhone()");
                    return false;
                }
            }


            private void LogMessage(string msg)
            {
                DebugMessage.Write(dbgwindowName, msg);
            }
            /// <summary>
            /// Builds a three-line text of caller name, exception source and message, then hands it
            /// to `SetAndPrintError`.
            /// </summary>
            protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, String callerName)
            {
                String message = callerName + " threw an exception.\r\n";
                message += "Source: " + ex.Source + "\r\n";
                message += "Message: " + ex.Message + "\r\n";
                SetAndPrintError(out errorMessageParameter, message);
            }

            /// <summary>
            /// The debug window always gets the full text, before any truncation.
            /// </summary>
            protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
            {
                //print debug message
                DebugMessage.Write(errorWindowName, errorMessage);

                //make sure error message conforms to maximum size allowed
                if (errorMessage.Length > 255)
                {
                    // Text over 255 characters is cut to its first 240 and " (Truncated)" (11
                    // characters) is added, so the stored message is at most 251 characters.
                    errorMessage = errorMessage.Remove(240);
                    errorMessage += "(Truncated)"; //add truncated flag
                }

                //set outgoing parameter
                errorMessageParameter = errorMessage;
            }
            #endregion utility methods

        }
    }
}
