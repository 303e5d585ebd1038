/*
 * Drives a fingerprint sensor's factory test mode over a phone connection and exposes each step as
 * a test that the host framework can call with parameters and read outputs from. Connect gets the
 * shared phone instance, links through the server to a COM port and polls the sensor start command
 * until it succeeds; every other hardware method then relies on that shared field. Most tests
 * follow one pattern: they pass a test ID and timeout to ExecuteBuiltInTest, which starts the
 * built-in test, polls its status and returns the pass flag plus a raw result buffer, and the
 * caller decodes fixed byte offsets from that buffer into scaled outputs. Exceptions inside a test
 * are caught and reported through ErrorMsg and, in most tests, a false result. ScanImage uses the
 * same helper to fetch an image in chunks for the live preview dialog.
 */
using System;
using System.Linq;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using System.Threading;
using System.Diagnostics;

namespace SubSysFPrint
{
    /// <summary>
    /// This class contains the fingerprint sensor tests.
    /// </summary>
    [QTMTestClass]
    public class FprintTest
    {
        /// <summary>
        /// Shared connection handle used by every FTM call below. It stays null until Connect
        /// assigns it, so running a test first causes a null reference that the test's catch turns
        /// into ErrorMsg. Disconnect leaves it set, so a later Connect reuses the same instance.
        /// </summary>
        internal Phone phone = null;

        /// <summary>
        /// Runs an external program and blocks until it exits, with no timeout. The exit code is
        /// not inspected, so true only means the process was started and waited on. An exception
        /// from starting it, for example for an unknown path, is caught and returned as false with
        /// its message.
        /// </summary>
        [QTMTest]
        public bool ExecuteCmd(string path, string arguments, out string errorMsg)
        {
            errorMsg = "";

            try
            {
                Process p = Process.Start(path, arguments);
                p.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Opens the server-mode link and waits until the sensor's factory test mode accepts its
        /// start command. A comPort of -1 is mapped to the auto-detect value before connecting, and
        /// the port actually chosen is read back only for logging. Any exception, including the
        /// poll timeout, is caught and reported as "ConnectPhone failed: ..." with a false result.
        /// </summary>
        [QTMParameter("comPort", "-1",
            Description = "QPST COM port of device. Use -1 for auto detect", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("errorMsg", "",
            Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("timeout", "30",
            Description = "Timeout for response from Fingerprint FTM", UnitOfMeasure = "s", DisplayHint = DisplayHints.NORMAL)]
        public bool Connect(int comPort, double timeout, out string errorMsg)
        {
            errorMsg = "";

            
            // TimeSpan ticks are 100 ns, so seconds are multiplied by 10,000,000; the default 30 s
            // becomes 300,000,000 ticks and a fractional 0.5 s becomes 5,000,000 ticks.
            TimeSpan timeoutSpan = new TimeSpan((long)(timeout * 10000000));

            try
            {
                // The instance is fetched only once, so a Connect after a Disconnect reuses the
                // same object.
                if (phone == null)
                {
                    phone = Phone.PhoneInstance;
                }

                if (comPort == -1)
                {
                    comPort = 65535; // use 0xFFFF for auto detect
                    // This line prints 65535, the auto-detect request; the port actually found is
                    // logged after ConnectToServer returns.
                    DebugMessage.Write("Log", "COM Port auto detected. Connecting to ComPort " + comPort);

                }
                // Server mode is selected before ConnectToServer is called.
                phone.SetLibraryMode(LibraryModeEnum.ServerMode);
                phone.ConnectToServer(comPort);

                
                uint devicePort = phone.GetPhoneComPort();
                DebugMessage.Write("Log", "Connected to device at COM" + devicePort);

                
                ushort ftmStatus;
                DateTime startTime = DateTime.Now;

                // poll until FTM is activated and commands are accepted
                do
                {
                    // A start command that throws is treated like a failed status, so the loop
                    // retries instead of aborting on the first error.
                    try
                    {
                        phone.FTM_SECURITY_ID_SENSOR_START(out ftmStatus);
                    }
                    catch (Exception ex)
                    {
                        DebugMessage.Write("Log", "Start command failed (" + ex.Message + ") Command will be resent until timeout is reached");
                        ftmStatus = (ushort)FTMStatus.FAILED;
                    }

                    // The deadline is checked only after a failed attempt, so a success on the
                    // last try still counts. With the 100 ms sleep, a 30 s timeout allows at most
                    // about 300 attempts.
                    if (ftmStatus != 0)
                    {
                        if (DateTime.Now - startTime > timeoutSpan)
                        {
                            throw new Exception("Timeout waiting for response from FTM");
                        }

                        Thread.Sleep(100);
                    }

                } while (ftmStatus != 0);

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = "ConnectPhone failed: " + ex.Message;
                DebugMessage.Write("Error", errorMsg);
                return false;
            }
        }

        /// <summary>
        /// Disconnects only when a phone instance exists and reports a connection. If Connect never
        /// ran, nothing happens and the result is still true. Only an exception from the library
        /// gives false.
        /// </summary>
        [QTMParameter("errorMsg", "",
            Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool Disconnect(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (phone != null)
                    if (phone.IsPhoneConnected())
                    {
                        phone.DisconnectServer();
                    }
                    else
                    {
                        DebugMessage.Write("Log", "No phone connected");
                    }

            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the built-in reset test. It returns true in every case, including a failed test or
        /// an exception. The pass or fail outcome is visible only in the log, and an exception
        /// message only in ErrorMsg.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("timeout", "10",
            Description = "Timeout for response from Fingerprint FTM", UnitOfMeasure = "s", DisplayHint = DisplayHints.NORMAL)]
        public bool Reset(double timeout, out string ErrorMsg)
        {
            DateTime startTime = DateTime.Now;
            ErrorMsg = "";
            byte[] testResultData;
            TestID testID = TestID.RESET;
            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");

                // Nothing in the result buffer is decoded here, so the logged value string stays
                // empty.
                bool testResult = ExecuteBuiltInTest(TestID.RESET, timeout, out testResultData);
                string stringVal = "";
                
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                // The "s\.fff" TimeSpan format prints the seconds component and milliseconds, for
                // example 2.345 for a run of 2345 ms.
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                
              
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
            }
            return true;
        }

        
        /// <summary>
        /// Writes one 16-bit test parameter to the sensor: Parameter is sent as its ushort enum
        /// value and Value as two bytes. The status starts at FAILED, and any nonzero status from
        /// the sensor is turned into an exception, logged and returned as false.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        
        [QTMParameter("Parameter", "",
            Description = "Paramater to be set", DisplayHint = DisplayHints.NORMAL, DefaultValue = "-1")]
        [QTMParameter("Value", "",
            "New value for test parameter", DisplayHint = DisplayHints.NORMAL, DefaultValue = "10")]
        public bool SetTestParameter(TestParameterID Parameter, ushort Value, out string ErrorMsg)
        {

            ErrorMsg = "";
            ushort ftmStatus = (ushort)FTMStatus.FAILED;

            try
            {
                // BitConverter uses host byte order; on a little-endian host a Value of 10 becomes
                // the bytes 0x0A, 0x00.
                byte[] valueBytes = BitConverter.GetBytes(Value);
                phone.FTM_SECURITY_ID_SENSOR_SET_TEST_PARAMETER(out ftmStatus, (ushort)Parameter, valueBytes);
                if (ftmStatus != 0)
                {
                    throw new Exception("FTM returned error " + ftmStatus);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                DebugMessage.Write("Log", "Error : " + ex.Message);
                return false;
            }
        }

        
        /// <summary>
        /// Runs the digital test with a fixed 1 second timeout and reads two unsigned 32-bit fields
        /// from the result: bytes 0-3 give the chip ID in hex and bytes 4-7 the decimal serial
        /// number. A result shorter than 8 bytes makes BitConverter throw, which lands in the catch
        /// and returns false. Otherwise the sensor's pass flag is returned.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("SerialNumber", "",
            Description = "Serial number of ASIC", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("ChipID", "",
            Description = "Chip ID of ASIC", DisplayHint = DisplayHints.NORMAL)]
        public bool DigitalTest(out String ErrorMsg, out String ChipID, out String SerialNumber)
        {
            DateTime startTime = DateTime.Now;
            ErrorMsg = "";
            bool testResult = false;
            byte[] testResultData;
            TestID testID = TestID.DIGITAL_TEST;
            ChipID = "";
            SerialNumber = "";

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");

                testResult = ExecuteBuiltInTest(TestID.DIGITAL_TEST, 1, out testResultData);
                // On a little-endian host the bytes 78 56 34 12 give "0x12345678". The "X" format
                // uses uppercase digits and drops leading zeros, so a value of 0x0000ABCD shows as
                // "0xABCD".
                ChipID = "0x" + BitConverter.ToUInt32(testResultData, 0).ToString("X");
                // The serial is printed in decimal, so the bytes 01 00 00 00 give "1".
                SerialNumber = System.BitConverter.ToUInt32(testResultData, 4).ToString();
                string stringVal = String.Format("ChipID = {0} Serialnumber = {1}", ChipID, SerialNumber);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return     testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
            
        }  

        /// <summary>
        /// Runs the TFT test and decodes five unsigned 16-bit values, each divided by 1000: DBias
        /// at offset 0, then Median, StdDev, Q5 and Q95 at offsets 2, 4, 6 and 8. The buffer must
        /// hold at least 10 bytes; a shorter one throws inside the try and gives false. Outputs are
        /// zeroed first, so they read 0 if the call throws before decoding.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("DBias", "",
            Description = "DBias voltage used", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q5", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q95", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Median", "",
            Description = "Median Pixel Voltage", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("StdDev", "",
            Description = "Standard deviation of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "30",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        public bool TFTTest(out String ErrorMsg, out double DBias, out double Q5, out double Q95, out double Median, out double StdDev, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.TFT_TEST;
            ErrorMsg = "";
            DBias = 0;
            Median = 0;
            StdDev = 0;
            Q5 = 0;
            Q95 = 0;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                
                testResult = ExecuteBuiltInTest(TestID.TFT_TEST, Timeout, out testResultData);
                // Example: a raw value of 1500 becomes 1.5. The largest raw value, 65535, gives
                // 65.535, and results are never negative.
                DBias = BitConverter.ToUInt16(testResultData, 0) / 1000.0;
                Median = BitConverter.ToUInt16(testResultData, 2) / 1000.0;
                StdDev = BitConverter.ToUInt16(testResultData, 4) / 1000.0;
                Q5 = BitConverter.ToUInt16(testResultData, 6) / 1000.0;
                Q95 = BitConverter.ToUInt16(testResultData, 8) / 1000.0;
                string stringVal = String.Format("DBIAS = {0}, Median = {1}, StdDev = {2}, Q5 = {3}, Q95 = {4}", DBias, Median, StdDev, Q5, Q95);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;                
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }

            }
        
        /// <summary>
        /// Uses the same decoding as TFTTest, with RBias at offset 0 and the four statistics at
        /// offsets 2 to 8. Each raw unsigned 16-bit value is divided by 1000, and at least 10
        /// result bytes are needed.
        /// </summary>
        [QTMTest]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("RBias", "",
            Description = "RBias voltage used", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q5", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q95", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Median", "",
            Description = "Median Pixel Voltage", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("StdDev", "",
            Description = "Standard deviation of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "30",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        public bool RxTest(out String ErrorMsg, out double RBias, out double Q5, out double Q95, out double Median, out double StdDev, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            ErrorMsg = "";
            TestID testID = TestID.RX_TEST;
            RBias = 0;
            Median = 0;
            StdDev = 0;
            Q5 = 0;
            Q95 = 0;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");

                testResult = ExecuteBuiltInTest(TestID.RX_TEST, Timeout, out testResultData);
                RBias = BitConverter.ToUInt16(testResultData, 0) / 1000.0;
                Median = BitConverter.ToUInt16(testResultData, 2) / 1000.0;
                StdDev = BitConverter.ToUInt16(testResultData, 4) / 1000.0;
                Q5 = BitConverter.ToUInt16(testResultData, 6) / 1000.0;
                Q95 = BitConverter.ToUInt16(testResultData, 8) / 1000.0;
                string stringVal = String.Format("RBIAS = {0}, Median = {1}, StdDev = {2}, Q5 = {3}, Q95 = {4}", RBias, Median, StdDev, Q5, Q95);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// There is no bias value here, so Median, StdDev, Q5 and Q95 sit at offsets 0, 2, 4 and 6,
        /// each divided by 1000. At least 8 result bytes are required.
        /// </summary>
        [QTMTest]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q5", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Q95", "",
            Description = "Quantile 5 of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Median", "",
            Description = "Median Pixel Voltage", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("StdDev", "",
            Description = "Standard deviation of pixel voltages", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "30",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        public bool TxTest( out String ErrorMsg, out double Q5, out double Q95, out double Median, out double StdDev, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.TX_TEST;
            ErrorMsg = "";
            Median = 0;
            StdDev = 0;
            Q5 = 0;
            Q95 = 0;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");

                testResult = ExecuteBuiltInTest(TestID.TX_TEST, Timeout, out testResultData);
                // These offsets are two bytes lower than in TFTTest and RxTest because there is no
                // leading bias field; a raw 0x03E8 (1000) becomes 1.0.
                Median = BitConverter.ToUInt16(testResultData, 0) / 1000.0; 
                StdDev = BitConverter.ToUInt16(testResultData, 2) / 1000.0; 
                Q5 = BitConverter.ToUInt16(testResultData, 4) / 1000.0; 
                Q95 = BitConverter.ToUInt16(testResultData, 6) / 1000.0;
                string stringVal = String.Format("Median = {0}, StdDev = {1}, Q5 = {2}, Q95 = {3}", Median, StdDev, Q5, Q95);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
           
        }

        /// <summary>
        /// Runs the background estimation test and reports only the pass flag; its result buffer is
        /// not decoded.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "60",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool BGEstimation(out String ErrorMsg, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.BG_ESTIMATION;
            ErrorMsg = "";
            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.BG_ESTIMATION, Timeout, out testResultData);
                string stringVal = "";
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Reads SNR from the first two result bytes as an unsigned 16-bit value divided by 1000,
        /// so a raw 12500 gives 12.5. A result shorter than 2 bytes throws and gives false.
        /// </summary>
        [QTMParameter("SNR", "",
            "Signal over Noise Ratio (SNR)", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "60",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        public bool ImageQualityTest(out String ErrorMsg, out double SNR, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.IMAGE_QUALITY_TEST;
            ErrorMsg = "";
            SNR = 0;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.IMAGE_QUALITY_TEST, Timeout, out testResultData);
                SNR = BitConverter.ToUInt16(testResultData, 0) / 1000.0; ;
                string stringVal = String.Format("SNR = {0}", SNR);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Decodes the first four result bytes as a signed 32-bit integer divided by 10000, so
        /// negative phases are possible: a raw -12345 gives -1.2345. phase starts as NaN, so if the
        /// call throws before decoding, the output stays NaN rather than 0.
        /// </summary>
        [QTMTest]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]        
        [QTMParameter("Phase", "",
            "Residual phase in rad", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Timeout", "60",
            Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        public bool PsfPhaseTest(out String ErrorMsg, out double phase, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.PSF_PHASE_TEST;
            ErrorMsg = "";
            phase = double.NaN;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.PSF_PHASE_TEST, Timeout, out testResultData);
                int phaseInt = BitConverter.ToInt32(testResultData, 0);
                phase = phaseInt / 10000.0;
                string stringVal = String.Format("Phase = {0}", phase);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Only the pass flag matters here; the result buffer is ignored and no value line is
        /// logged.
        /// </summary>
        [QTMParameter("Timeout", "60",
        Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool BoostRegulationTest(out String ErrorMsg, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.BOOST_REGULATION_TEST;
            ErrorMsg = "";

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.BOOST_REGULATION_TEST, Timeout, out testResultData);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the sensor ID from manufacturing data, 64 bytes starting at offset 100, instead of
        /// running a built-in test, so there is no timeout or polling. A nonzero FTM status becomes
        /// an exception and a false result; otherwise the bytes are turned into ASCII text.
        /// </summary>
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("SensorID", "",
            Description = "Sensor ID", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool ReadSensorID(out String ErrorMsg, out String SensorID)
        {
            ushort ftmStatus;
            ushort bufferOffset = 100;
            ushort bufferSize = 64;
            ushort bytesRead = 0;
            SensorID = "";
            ErrorMsg = "";
            try
            {
                DebugMessage.Write("Log", "Read sensor ID from eeprom");
                byte[] buffer;
                phone.FTM_SECURITY_ID_SENSOR_READ_MFG_DATA(out ftmStatus, bufferOffset, bufferSize, ref bytesRead, out buffer);
                if (ftmStatus != 0)
                {
                    DebugMessage.Write("Log", "FTM returned error " + ftmStatus);
                    throw new Exception("FTM returned error " + ftmStatus);
                }

                // convert buffer to string
                int arrayLength = Array.IndexOf(buffer, (byte)0);
                // The text ends at the first zero byte, or covers the whole buffer if there is
                // none: 'A','B','1','2',0,... gives "AB12". ASCII decoding turns bytes above 127
                // into '?'.
                if (arrayLength == -1) arrayLength = buffer.Length;
                SensorID = Encoding.ASCII.GetString(buffer, 0, arrayLength);
                return true;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1}", "ReadSensorID", ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the PSF calibration and derives three values. Phase comes from an unsigned 32-bit
        /// count at offset 0, where 256 counts make one full turn, and the initial delay from
        /// offset 4 divided by 2^14. combined_phase is read from offset 8 when the buffer has at
        /// least 12 bytes; otherwise it is computed from the other two.
        /// </summary>
        [QTMTest]
        [QTMParameter("Timeout", "30",
       Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]        
        [QTMParameter("Phase", "",
            Description = "PSF Phase", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("Delay", "",
            "PSF Initial Delay", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("combined_phase", "",
            "Cosinus of combined phase as absolute value", DisplayHint = DisplayHints.NORMAL)]
        public bool PsfPhaseCalibration(out String ErrorMsg, out double Phase, out double initialDelay, out double combined_phase, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.PSF_CALIBRATION;
            ErrorMsg = "";
            Phase = 0;
            initialDelay = 0;
            combined_phase = 0;

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.PSF_CALIBRATION, Timeout, out testResultData);
                uint testPhase = BitConverter.ToUInt32(testResultData, 0);
                uint testDelay = BitConverter.ToUInt32(testResultData, 4);
                // Example: a raw phase of 64 gives 64/256·2π = π/2 ≈ 1.5708 rad, and 256 gives 2π.
                Phase = testPhase / 256.0 * 2 * Math.PI;
                // The delay is a fixed-point count with 14 fractional bits: a raw 16384 gives 1.0
                // and a raw 8192 gives 0.5.
                initialDelay = testDelay / Math.Pow(2, 14);
                if (testResultData.Length >= 12)
                {
                    uint testcombinedPhase = BitConverter.ToUInt32(testResultData, 8);
                    // Scaled by 10000, so a raw 7071 gives 0.7071.
                    combined_phase = testcombinedPhase / 10000.0;
                }
                else
                { // Backward compability for firmware up to build 00053
                    // Example: delay 0.5 and phase 0 give |cos(8π)| = 1, while delay 0 and phase
                    // π/2 give about 0.
                    combined_phase = Math.Abs(Math.Cos(16 * Math.PI * initialDelay + Phase));
                
                }
                
                                
                // Only phase and delay are logged; combined_phase is returned only as an output.
                string stringVal = String.Format("PHASE = {0} INITIAL DELAY = {1}", Phase, initialDelay);
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
            
        }

        /// <summary>
        /// Runs the temperature test with a default timeout of 5 s and reports only the pass flag;
        /// no result bytes are decoded.
        /// </summary>
        [QTMTest]
        [QTMParameter("Timeout", "5",
        Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        public bool TemperatureTest( out String ErrorMsg, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.TEMPERATURE_TEST;
            ErrorMsg = "";

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.TEMPERATURE_TEST, Timeout, out testResultData);
                string stringVal = "";
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the auto-inspection test with a default timeout of 30 s and reports only the pass
        /// flag; no result bytes are decoded.
        /// </summary>
        [QTMParameter("Timeout", "30",
        Description = "Timeout in seconds", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ErrorMsg", "",
        Description = "Error message", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool AutoInspectionTest( out String ErrorMsg, double Timeout)
        {
            DateTime startTime = DateTime.Now;
            byte[] testResultData;
            bool testResult = false;
            TestID testID = TestID.AUTO_INSPECTION;
            ErrorMsg = "";

            try
            {
                DebugMessage.Write("Log", testID.ToString() + " : START");
                testResult = ExecuteBuiltInTest(TestID.AUTO_INSPECTION, Timeout, out testResultData);
                string stringVal = "";
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, stringVal));
                DebugMessage.Write("Log", String.Format("{0} : {1} ", testID, (testResult) ? "PASS" : "FAIL"));
                DebugMessage.Write("Log", String.Format("{0} : {1:s\\.fff}s ", testID, (DateTime.Now - startTime)));
                return testResult;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Log", String.Format("{0} : ERROR {1} ", testID, ex.Message));
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Opens the preview dialog modally and blocks until it closes. The dialog gets this
        /// instance and the raw-mode flag before it is shown, and the method returns true only when
        /// the dialog closes with OK.
        /// </summary>
        [QTMTest]
        [QTMParameter("RawMode", "",
            Description = "Selects the raw mode", DisplayHint = DisplayHints.NORMAL)]
        public bool LivePreview(bool RawMode)
        {
            ScanPreview form = new ScanPreview();
            form.testclass = this;
            form.RawMode = RawMode;
            form.ShowDialog();
            return form.DialogResult == System.Windows.Forms.DialogResult.OK;
        }
        
        // Private helpers

        bool ExecuteBuiltInTest(TestID testID, double timeout, out byte[] testResultData)
        {
            // Starts the built-in test with the given ID, polls until it leaves the executing
            // state, and returns the sensor's pass flag with a copy of the result bytes. A
            // rejected start, a failed final status or a timeout throws, and the calling test
            // catches it.
            ushort ftmStatus;
            FTMStatus status;
            // The deadline is absolute, so a 1 s timeout with 100 ms sleeps allows about ten
            // status reads after the first.
            DateTime timeoutTime = DateTime.Now.AddSeconds(timeout);
            bool testResult = false;
            TestStatus ExecStatus = TestStatus.EXECUTING_TEST;
            byte[] buffer;

            // start test execution
            phone.FTM_SECURITY_ID_SENSOR_EXEC(out ftmStatus, (byte)testID);
            // A rejected start throws immediately, before any polling.
            status = (FTMStatus)ftmStatus;
            if (status != FTMStatus.SUCCESS)
            {
                throw new Exception("FTM EXEC failed with status " + status);
            }

            // poll for completion
            byte result;
            ushort reserved, bufferSize;
            byte testPassed;
            ushort bytesRead;
            // Each status read asks for up to 2048 result bytes, and bytesRead tells how many are
            // valid.
            bufferSize = 2048;
            do
            {
                phone.FTM_SECURITY_ID_SENSOR_READ_EXEC_STATUS(out ftmStatus, out result, out reserved, out testPassed, out bytesRead, bufferSize, out buffer);

                ExecStatus = (TestStatus)result;

                // Any state other than EXECUTING_TEST ends the loop; the pass flag then decides
                // the outcome.
                if (ExecStatus == TestStatus.EXECUTING_TEST)
                {
                    if (DateTime.Now > timeoutTime)
                    {
                        throw new Exception("Timeout reached waiting for command to complete");
                    }
                    else
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            while (ExecStatus == TestStatus.EXECUTING_TEST);


            // Only the status from the final read is checked; statuses from reads that still
            // reported EXECUTING_TEST are discarded.
            status = (FTMStatus)ftmStatus;
            if (status != FTMStatus.SUCCESS)
            {
                throw new Exception("FTM Command failed with status " + status);
            }

            testResult = (testPassed != 0);
            // Only the first bytesRead bytes are copied, so decoders see exactly the reported
            // result length; TFTTest, for example, needs at least 10.
            testResultData = new byte[bytesRead];
            Array.Copy(buffer, testResultData, testResultData.Length);

            return testResult;
        }

        /// <summary>
        /// Runs the scan-image test, whose result starts with a 16-byte header, then pulls the
        /// pixel data through separate read calls. The header holds width, height, total image size
        /// in bytes and a pixel-format code, each an unsigned 32-bit value. Throws when the scan
        /// test reports a failure or the format code is unknown.
        /// </summary>
        internal pgm_image ScanImage(double timeout)
        {
            byte[] buffer;
            bool ok;
            int width, height, imageSize, bytesPerPixel;
            byte[] imageData;
            uint ReadOffset = 0;
            uint bytesToRead;
            uint maximumBytesToRead = 2048;

            ok = ExecuteBuiltInTest(TestID.SCAN_IMAGE, timeout, out buffer);
            if (!ok) throw new Exception("Scan image failed");

            width = (int)BitConverter.ToUInt32(buffer, 0);
            height = (int)BitConverter.ToUInt32(buffer, 4);
            imageSize = (int)BitConverter.ToUInt32(buffer, 8);
            bytesPerPixel = (int)BitConverter.ToUInt32(buffer, 12);
            imageData = new byte[imageSize];

            // This counter tracks the bytes still to request, while ReadOffset advances by the
            // bytes the sensor actually returned. For a 5000-byte image the requests are 2048,
            // 2048 and 904.
            uint BytesToRead = (uint)imageSize;

            while (BytesToRead > 0)
            {
                bytesToRead = System.Math.Min(BytesToRead, maximumBytesToRead);
                BytesToRead -= bytesToRead;
                ushort ftmStatus;
                byte[] _imageData;
                uint ActualPhotoSizeInBytes;
                phone.FTM_SECURITY_ID_SENSOR_READ_IMAGE(out ftmStatus, ReadOffset, bytesToRead, out ActualPhotoSizeInBytes, out _imageData);
                // Each chunk is copied to the current offset in the full image buffer.
                Array.Copy(_imageData, 0, imageData, (long)ReadOffset, (long)ActualPhotoSizeInBytes);
                ReadOffset += ActualPhotoSizeInBytes;
            }

            pgm_image image;
            // Code 0 selects the 8-bit image type and code 1 the 16-bit one; any other code
            // throws.
            switch (bytesPerPixel)
            {
                case 0: image = new pgm8bpp(width, height, imageData); break;
                case 1: image = new pgm16bpp(width, height, imageData); break;
                default:
                    throw new Exception("Image format not supported");
            }

            return image;
        }


    }
}
