/*
 * Exposes NFC tester operations as QTM test steps: each public method takes its inputs from the
 * test sequencer, drives the inherited tester handle m_NFCTestBox, and returns true on success or
 * false after logging the exception into errorMessage, which the ErrorMessage output reports.
 * Within this class InitializeNFCTester is the only step that acquires the handle, through
 * getNFCTestBox, and connects to the tester; the other steps call m_NFCTestBox directly without
 * checking it. ConfigureNFCTester passes the test type, signal settings and sweep range on to the
 * tester. The three capture tests share one retry loop, and the calibration steps save or load a
 * calibration by file name.
 */
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib;
using RALNOZA.TILib.ResourceManager;
using System;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.NFCTester;

using RALNOZA.CTE.NFCTestSuite;

namespace RALNOZA.CYSAVO.NFCTestSuite
{
    [QTMTestClass]   // This attribute is needed for QCT to pick up the class
    class InstrumentTests : NFCTestSuiteCommon
    {
        #region Private Members
        /// <summary>
        /// Holds the text of the most recent failure; every test step resets it to an empty string
        /// on entry, and it is filled through logger.LogException(out ...) when a step throws, so
        /// after a passing step it is empty.
        /// </summary>
        private string errorMessage;
        #endregion

        /// <summary>
        /// Output parameter that surfaces errorMessage to the sequencer; the setter writes the same
        /// field the test steps use.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output, Description = "Error Message")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "NFCTesterResourceID", Description = "NFC Tester ResourceID", UnitOfMeasure = "", DefaultValue = "NFCTester")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "testerConfigFileName", Description = "NFC Tester Config File name including path", UnitOfMeasure = "", DefaultValue = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\NFCTesterConfig.xml", DisplayHint = DisplayHints.FILE)]
        [QTMTest(Description = "Initialize and connect to NFCTester")]
        public bool InitializeNFCTester(string testerConfigFileName, string NFCTesterResourceID)
        {
            // The steps run in a fixed order and stop at the first exception: the path and
            // resource ID are stored before getNFCTestBox, which reads those fields, and the
            // tester is connected before its version is queried and before InitializeTester runs.
            try
            {
                errorMessage = "";
                // getNFCTestBox sets ResourceManager.ConfigFileName again from
                // m_NFCTesterConfigFile, so both assignments name the same file.
                ResourceManager.ConfigFileName = testerConfigFileName;
                m_NFCTesterConfigFile = testerConfigFileName;
                m_NFCTesterResourceID = NFCTesterResourceID;
                // Passing true forces a fresh lookup even when a handle already exists, so running
                // this step again picks up a changed resource ID or config file.
                getNFCTestBox(true);
                m_NFCTestBox.ConnectToTester(false);
                logger.LogMessage(m_NFCTestBox.GetTesterVersion());
                m_NFCTestBox.InitializeTester();
            }
            catch (Exception e)
            {
                // Any failure ends initialization with false and leaves the message in
                // errorMessage; if getNFCTestBox threw, m_NFCTestBox is null and later steps fail
                // inside their own catch blocks.
                logger.LogException(out errorMessage, e);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Sends every argument to the tester in one ConfigureTester call, whatever test type is
        /// selected; no argument is dropped or checked here.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "SelectTestType", Description = "Select the test type to configure the tester to - initiator, target or frequency sweep test", UnitOfMeasure = "", DefaultValue = "3")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "NfcType", Description = "Selects the NFC technology type to test - A,B or F", UnitOfMeasure = "", DefaultValue = "1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "ResonatorType", Description = "Select Resonator Frequency for the NFC Tester", UnitOfMeasure = "", DefaultValue = "2")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "CaptureLength", Description = "Capture length", UnitOfMeasure = "s", DefaultValue = "0.1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "DataRate", Description = "Set the NFC Data Rate on the tester", UnitOfMeasure = "", DefaultValue = "1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "ModDepth", Description = "Set the modulation depth for Initiator mode on the tester", UnitOfMeasure = "%", DefaultValue = "8")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FieldStrength", Description = "Field Strength for initiator mode and frequency sweep test", UnitOfMeasure = "dBV peak to peak", DefaultValue = "6")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStart", Description = "Start frequency for Frequency Sweep test", UnitOfMeasure = "MHz", DefaultValue = "10")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStop", Description = "Stop frequency for Frequency Sweep test", UnitOfMeasure = "MHz", DefaultValue = "20")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStep", Description = "Step frequency for Frequency Sweep test", UnitOfMeasure = "MHz", DefaultValue = "0.01")]
        [QTMTest(Description = "Configure the NFC Tester according to the test type selected. To be called prior to calling any other NFC paramteric test. Will set up IQNFC as an initiator(target tests) or target(initiator tests) depending on the test selected. All specified parameters will be updated on the NFC tester, but only some may apply for the test type selected.")]
        public bool ConfigureNFCTester(NFC_TEST_TYPE_ENUM SelectTestType,
                                        NFC_PROTOCOL_ENUM NfcType,
                                        NFC_RESONATOR_ENUM ResonatorType,
                                        double CaptureLength,
                                        NFC_DATA_RATE_ENUM DataRate,
                                        NFC_TRANSCEIVER_MOD_DEPTH_ENUM ModDepth,
                                        double FieldStrength,
                                        double FreqStart,
                                        double FreqStop,
                                        double FreqStep)
        {
            errorMessage = "";
            try
            {
                // FreqStart, FreqStop and FreqStep are multiplied by 1e6 to turn MHz into Hz; with
                // the defaults 10, 20 and 0.01 MHz the tester receives 10,000,000, 20,000,000 and
                // 10,000 Hz. CaptureLength, FieldStrength and the enum values pass unchanged.
                m_NFCTestBox.ConfigureTester(SelectTestType, NfcType, ResonatorType, CaptureLength, DataRate,
                                            ModDepth, FieldStrength, FreqStart * 1e6, FreqStop * 1e6, FreqStep * 1e6);
            }
            catch (Exception e)
            {
                logger.LogException(out errorMessage, e);
                // A rejected configuration returns false at once; unlike the capture tests,
                // nothing is retried.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the target capture up to RetryCount + 1 times and returns true on the first attempt
        /// that does not throw; the measured values come straight from TargetTest through the out
        /// parameters.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "NfcType", Description = "Selects the NFC technology type to test - A,B or F", UnitOfMeasure = "", DefaultValue = "1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "RetryCount", Description = "Number of retries if test fails", UnitOfMeasure = "", DefaultValue = "3")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Load_Modulation", Description = "Measured load modulation amplitude from the target", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "mA/m", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Meas_DataRate", Description = "Measured NFC Data Rate", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "kbps", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Frame_Delay_Time", Description = "Measured Frame Delay Time for the target response", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "SubCarrierFrequency", Description = "Measured sub carrier frequency for the load modulated response", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "kHz", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Mod_Index", Description = "Mod Index for Type B/F and Active F P2P", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Mod_Depth", Description = "Mod Index for Type A and Active A P2P", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Volt_Peak_to_Peak", Description = "Measured Field Strength amplitude peak to peak", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "mA/m", DefaultValue = "-99")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Bits", Description = "Decoded Bit string", DefaultValue = "")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "CRC", Description = "CRC Pass or fail result", DefaultValue = "False")]
        [QTMTest(Description = "Performs a capture and tries to decode the response from the target (target tx test)")]
        public bool NFCTargetTest(NFC_PROTOCOL_ENUM NfcType, int RetryCount,
                                            out double Meas_DataRate, out double Frame_Delay_Time, out double Load_Modulation,
                                            out double Mod_Index, out double Mod_Depth, out double Volt_Peak_to_Peak,
                                            out double SubCarrierFrequency, out string Bits, out bool CRC)
        {
            // The -999 sentinel fills every numeric output so each out parameter is assigned on
            // every path, including a negative RetryCount for which the loop never runs.
            Meas_DataRate = Frame_Delay_Time = Load_Modulation = Mod_Index = Mod_Depth = Volt_Peak_to_Peak = SubCarrierFrequency = -999;
            errorMessage = "";

            Bits = "";
            int i = 0;
            CRC = false;
            Bits = "";
            i = 0;
            // The bound is inclusive, so RetryCount counts retries after the first try: RetryCount
            // = 3 gives attempts i = 0, 1, 2 and 3, four in all, and RetryCount = 0 gives a single
            // attempt.
            for (; i <= RetryCount; i++)
            {
                try
                {
                    // Called before every attempt, including the first, and inside the try, so any
                    // exception it raises goes to the same catch as a failed measurement.
                    CheckQTMStopOrAbort();
                    // Only attempts after the first log their number, so a pass on the first try
                    // adds no retry line.
                    if (i != 0) { logger.LogMessage(Environment.NewLine + "Retry count: " + i + Environment.NewLine); }
                    m_NFCTestBox.TargetTest(NfcType, out Meas_DataRate, out Frame_Delay_Time, out Load_Modulation,
                                            out Mod_Index, out Mod_Depth, out Volt_Peak_to_Peak, out SubCarrierFrequency, out Bits, out CRC);
                    // Clears the message left by an earlier failed attempt, so a pass after
                    // retries reports no error.
                    errorMessage = "";
                    return true;
                }
                catch (Exception e)
                {
                    logger.LogException(out errorMessage, e);
                    // Each failed attempt overwrites errorMessage, so when all attempts fail it
                    // describes only the last one.
                    continue;
                }
            }
            // Reached only when every attempt threw or no attempt ran; the outputs then hold
            // whatever was last written to them.
            return false;
        }


        /// <summary>
        /// Uses the same retry scheme as NFCTargetTest around InitiatorTest; every out parameter is
        /// returned to the sequencer whatever NfcType is chosen.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "NfcType", Description = "Selects the NFC technology type to test - A,B or F", UnitOfMeasure = "", DefaultValue = "1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "RetryCount", Description = "Number of retries if test fails", UnitOfMeasure = "", DefaultValue = "3")]
        // generic parameters for all NFC types
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Meas_FS", Description = "Measured Field Strength", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "mA/m")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Meas_DataRate", Description = "Measured Data Rate", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "kbps")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Bits", Description = "Packet Payload bits including CRC if applicable", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "string of bits")]
        // Type B and F Specific
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Mod_Index", Description = "Modulation Index", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Mod_Depth", Description = "Modulation Depth", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Carrier_Freq_Offset", Description = "Measured Carrier Frequency Offset", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "Hz")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Rise_Time", Description = "Rise time or ISO14443A T3", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Fall_Time", Description = "Fall time or ISO14443A T1-T2", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Rise_Overshoot", Description = "Pulse rise overshoot", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Rise_Undershoot", Description = "Pulse rise undershoot", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Fall_Overshoot", Description = "Pulse fall overshoot", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Fall_Undershoot", Description = "Pulse fall undershoot", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "%")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "CRC", Description = "CRC pass or fail", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "Boolean")]
        // Type A Specific
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "t4", Description = "ISO14443A T4, pulse 60% modulation rise time", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "t5", Description = "ISO14443A T5, time between pulse fall local maxima and the time passing the same value", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "t1", Description = "ISO14443A T1, pulse fall and off time", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "t2", Description = "ISO14443A T2, pulse off time", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "t3", Description = "ISO14443A T3, pulse rise time", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "us")]

        [QTMTest(Description = "Analyzes NFC Poll waveform from a DUT. (Initiator Tx test)")]
        public bool NFCInitiatorTest(NFC_PROTOCOL_ENUM NfcType, int RetryCount,
                                                out double Meas_FS, out double Meas_DataRate, out double Mod_Index, out double Mod_Depth,
                                                out double Carrier_Freq_Offset, out double Rise_Time, out double Fall_Time, out double Rise_Overshoot,
                                                out double Rise_Undershoot, out double Fall_Overshoot, out double Fall_Undershoot, out string Bits, out bool CRC,
                                                out double t1, out double t2, out double t3, out double t4, out double t5)

        {
            // Each numeric output starts at -999 and CRC at false, so all out parameters are
            // assigned before the loop, even when it makes no attempt.
            Meas_FS = Meas_DataRate = Mod_Index = Mod_Depth = Carrier_Freq_Offset = Rise_Time = -999;
            Fall_Time = Rise_Overshoot = Rise_Undershoot = Fall_Overshoot = Fall_Undershoot = t1 = t2 = t3 = t4 = t5 = -999;
            CRC = false;
            int i = 0;
            errorMessage = "";
            Bits = "";
            i = 0;
            // Makes RetryCount + 1 attempts, as in NFCTargetTest; with the default of 3 the
            // capture is tried four times.
            for (; i <= RetryCount; i++)
            {
                try
                {
                    CheckQTMStopOrAbort();
                    if (i != 0) { logger.LogMessage(Environment.NewLine + "Retry count: " + i + Environment.NewLine); }
                    m_NFCTestBox.InitiatorTest(NfcType, out Meas_FS, out Meas_DataRate, out Mod_Index, out Mod_Depth,
                                    out Carrier_Freq_Offset, out Rise_Time, out Fall_Time, out Rise_Overshoot, out Rise_Undershoot, out Fall_Overshoot, out Fall_Undershoot,
                                    out Bits, out CRC, out t1, out t2, out t3, out t4, out t5);
                    errorMessage = "";
                    return true;
                }
                catch (Exception e)
                {
                    logger.LogException(out errorMessage, e);
                    continue;
                }
            }
            // All attempts failed or none ran; errorMessage holds the text of the last exception,
            // or is empty if the loop never ran.
            return false;
        }

        /// <summary>
        /// Retries InitiatorRxTest like the other capture tests and mirrors the result in
        /// ErrorCode, whose limits of 0 to 0 make the sequencer flag any value but 0.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "NfcType", Description = "Selects the NFC technology type to test - A,B or F", UnitOfMeasure = "", DefaultValue = "1")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "RetryCount", Description = "Number of retries if test fails", UnitOfMeasure = "", DefaultValue = "3")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Poll1Bits", Description = "Decoded Bits from first poll waweform", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Poll2Bits", Description = "Decoded Bits from second poll waweform", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "ErrorCode", Description = "0 if test passed, 1 if test failed", LowerLimit = "0", UpperLimit = "0", UnitOfMeasure = "")]
        [QTMTest(Description = "Takes NFC type as input and measures parametrics of the first and second poll signal. The second poll signal from the DUT represents the tx from the DUT in reponse to the SENS_REQ sent by the target(IQNFC). Must be preceded by ConfigureTester()")]

        public bool NFCInitiatorRxTest(NFC_PROTOCOL_ENUM NfcType, int RetryCount, out string Poll1Bits, out string Poll2Bits, out int ErrorCode)
        {
            int i = 0;
            errorMessage = "";
            Poll1Bits = "";
            Poll2Bits = "";
            // Starts at 1 so every return path other than a pass reports 1, including a negative
            // RetryCount that skips the loop.
            ErrorCode = 1;
            i = 0;
            for (; i <= RetryCount; i++)
            {
                try
                {
                    CheckQTMStopOrAbort();
                    if (i != 0) { logger.LogMessage(Environment.NewLine + "Retry count: " + i + Environment.NewLine); }
                    m_NFCTestBox.InitiatorRxTest(NfcType, out Poll1Bits, out Poll2Bits);
                    errorMessage = "";
                    // Set to 0 only after InitiatorRxTest has returned without throwing.
                    ErrorCode = 0;
                    return true;
                }
                catch (Exception e)
                {
                    logger.LogException(out errorMessage, e);
                    continue;
                }
            }
            return false;
        }




        /// <summary>
        /// Runs a single calibration at field strength FS over the given frequency range and saves
        /// it under FileName; a failure is not retried.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStart", Description = "Start frequency for calibration", UnitOfMeasure = "MHz", DefaultValue = "10")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStep", Description = "Frequency step size for calibration", UnitOfMeasure = "MHz", DefaultValue = "0.01")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FreqStop", Description = "Stop Frequency for calibration", UnitOfMeasure = "MHz", DefaultValue = "20")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FS", Description = "The field strength to perform calibration at. Use the same FS for Freq Sweep test", UnitOfMeasure = "dBVp (peak to peak)", DefaultValue = "-12")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FileName", Description = "Specify the name for saving the calibration file", UnitOfMeasure = "", DefaultValue = "NFCTesterCalibration1")]
        [QTMTest(Description = "Performs IQNFC calibration(required for resonance sweep test) and saves the file with the specified file name")]
        public bool NFCTesterCalibrate(string FileName, double FS, double FreqStart, double FreqStep, double FreqStop)
        {
            errorMessage = "";
            try
            {
                // The call takes FreqStop before FreqStep, the reverse of this method's own
                // parameter order, and the frequencies are passed exactly as received.
                m_NFCTestBox.CalibrateTester(FS, FreqStart, FreqStop, FreqStep, FileName);
            }
            catch (Exception e)
            {
                logger.LogException(out errorMessage, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a saved calibration by name into the tester; a failure returns false with the
        /// message in errorMessage.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "FileName", Description = "Specify the name for the calibration file to load, no extension", UnitOfMeasure = "", DefaultValue = "NFCTesterCalibration1")]
        [QTMTest(Description = "Loads the calibration file with the specified file name")]
        public bool NFCTesterLoadCalibration(string FileName)
        {
            errorMessage = "";
            try
            {
                m_NFCTestBox.LoadCalibrationFile(FileName);
            }
            catch (Exception e)
            {
                logger.LogException(out errorMessage, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the resonance sweep on the tester and reports three of the five values
        /// PerformResonanceSweep returns: the second output as Freq, the fourth as Q and the fifth
        /// as BW_3dB.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Freq", Description = "Resonant Frequency(6db geometric mean)", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "MHz")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "Q", Description = "Q(6db geometric mean)", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "N.A")]
        [QTMParameter(IOType = ParameterIOType.Output, ArgumentName = "BW_3dB", Description = "The resonance network bandwidth calculated using 3dB points", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "kHz")]
        [QTMTest(Description = "Reports resonance parameters. The start and stop frequencies should be set by calling ConfigureTester() with Resonance Test as test type and the appropriate frequencies and level to match the calibration file")]
        public bool NFCResonanceTest(out double Freq, out double Q, out double BW_3dB)
        {
            errorMessage = "";
            // Every output and local starts at 999; Freq and Q are assigned only after the sweep
            // returns, so they keep 999 if it throws.
            double err = 999;
            double Qvalue = err;
            BW_3dB = err;
            double _q = err;
            double _freq = err;
            double _freqResonance = err;
            Q = err;
            Freq = err;
            try
            {
                m_NFCTestBox.PerformResonanceSweep(out _freqResonance, out _freq, out _q, out Qvalue, out BW_3dB);
                // Rounded to two decimals, so 13.5649 becomes 13.56; Q and BW_3dB are passed on
                // unrounded.
                Freq = Math.Round(_freq, 2);
                Q = Qvalue;
            }
            catch (Exception e)
            {
                logger.LogException(out errorMessage, e);
                return false;
            }

            return true;
        }


        #region Private Methods
        /// <summary>
        /// Gets the tester from the resource manager when forced or when no handle exists yet,
        /// using the config file and resource ID stored by InitializeNFCTester.
        /// </summary>
        private void getNFCTestBox(bool alwaysGetHandle)
        {
            if (alwaysGetHandle || m_NFCTestBox == null)
            {
                ResourceManager.ConfigFileName = m_NFCTesterConfigFile;
                // The as cast yields null both when no instrument comes back and when it does not
                // implement INFCTester_FactoryTester, so the check below covers both cases.
                m_NFCTestBox = ResourceManager.GetAnInstrument(m_NFCTesterResourceID, this) as INFCTester_FactoryTester;

                // At this point m_NFCTestBox has already been set to null; the exception reaches
                // InitializeNFCTester's catch and is reported through errorMessage.
                if (m_NFCTestBox == null) { throw new NFCException("Null ." + m_NFCTesterResourceID); }
            }
        }

        #endregion
    }
}
