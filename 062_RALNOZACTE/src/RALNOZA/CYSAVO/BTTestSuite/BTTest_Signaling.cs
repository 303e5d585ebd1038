/*
 * Runs a Bluetooth receiver carrier-to-interference test. It selects the RF switch path, stores
 * the C/I test type and a custom ARB option in suite fields, and converts the interferer channel
 * to an ARB frequency in MHz. It then passes the search, power and packet settings to
 * ComputeInterferenceResults, which assigns the four output rates. Any exception becomes an error
 * message and a false result. In every outcome, the finally block lowers and disables the plain
 * signal generator and the ARB-modulated generator.
 */
using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using SELSATRO.Framework;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Diagnostics;
using RALNOZA.TILib.SignalGenerator;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        #region C/I Performance

        /// <summary>
        /// The attributes expose these arguments to the test framework. With SEARCH_POWER_START
        /// equal to SEARCH_POWER_STOP, as in the -70 dBm defaults, the power search reduces to a
        /// single go/no-go point.
        /// </summary>
        [QTMParameter(ArgumentName = "INTERFERER_CHANNEL", Description = "ARB Signal Generator Channel")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", UnitOfMeasure = "%", Description = "FER %", LowerLimit = "0", UpperLimit = "30", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/RCV/CA/BV-03-C [C/I Performance]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.CHECK, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE")]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", Description = "Start Test RX power from VSG, Start and Stop are sam"
                    + "e it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", Description = "Stop Test RX power from VSG, Start and Stop are same"
                    + " it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", Description = "Minimum fine number of packets required for test,if mo" +
                  "re than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CARRIER_INTERFERER_RATIO", Description = "Interferen Level, based on test type, either Si" + "gnal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", UnitOfMeasure = "%", Description = "BER %", LowerLimit = "0", UpperLimit = "0.1", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", UnitOfMeasure = "%", Description = "LPR %", LowerLimit = "0", UpperLimit = "0.15", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool GFSKC2IPerformance(
                                    out string errorMessage,
                                    int RX_CHANNEL,
                                    int TX_CHANNEL,
                                    bool DIRTY_TX,
                                    double RX_LEVEL,                                    
                                    double INTERFERER_CHANNEL,                                                                        
                                    double SEARCH_POWER_START,
                                    double SEARCH_POWER_STOP,
                                    double POWER_RESOLUTION_COARSE,
                                    double POWER_RESOLUTION,
                                    RALNOZA.TILib.WCNTester.BTPacketType PACKET_TYPE,
                                    bool HOPPING,
                                    int COARSE_NUM_PACKETS,
                                    int NUMBER_OF_PACKETS,
                                    double DEFAULT_TX_POWER,
                                    RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                                    out double BIT_ERROR_RATE,
                                    out double PACKET_ERROR_RATE,
                                    out double LOST_PACKET_RATE,
                                    out double CARRIER_INTERFERER_RATIO
            )
        {
            // An out parameter must be assigned before any return. The catch block and the cleanup
            // block may overwrite this empty value.
            errorMessage = "";

            #region Set local data

            // The clock error and the length multiplier are fixed for this test and are only
            // passed through to ComputeInterferenceResults.
            double clockError = 0;
            int testLengthMultiplier = 3;

            var bluetoothVersion = "";

            // ARB frequency in MHz
            var arbFreq = INTERFERER_CHANNEL + 2402;

            // C2IPerformance specific
            signalingrxTestType = SignalingRxTestType.C2IPerformance;
            // These are instance fields shared with ComputeInterferenceResults and read again in
            // the finally block, so setting the C/I type here is what makes cleanup switch off
            // both generators. The arbFreq computed above follows the 1 MHz channel grid: an
            // INTERFERER_CHANNEL of 10 gives 2412 MHz.
            btARBOptionType = BTARBOptionType.Custom;

            // Every output starts at -999. If an exception is thrown before
            // ComputeInterferenceResults returns, the caller sees this value instead of a measured
            // rate.
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            CARRIER_INTERFERER_RATIO = -999;

            #endregion

            // The finally block below runs on success and on failure alike, so the instruments are
            // shut down even when the measurement throws.
            try
            {

                // The switch path is set before any measurement so the signals travel the selected
                // route.
                SetRFSwitchPath(SWITCHBOX_PATH);

                // Only a real path replaces BTStationCalPathName. With NONE, whatever calibration
                // path name was already stored stays in effect.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                                
                // ComputeInterferenceResults performs the coarse and fine power search and writes
                // its results straight into this method's out parameters. COARSE_NUM_PACKETS and
                // POWER_RESOLUTION_COARSE drive the coarse pass, while NUMBER_OF_PACKETS and
                // POWER_RESOLUTION drive the fine pass.
                ComputeInterferenceResults(signalingrxTestType, btARBOptionType, PACKET_TYPE, bluetoothVersion, testLengthMultiplier,
                                             RX_CHANNEL,
                                             TX_CHANNEL,
                                             SEARCH_POWER_START,
                                             SEARCH_POWER_STOP,
                                             POWER_RESOLUTION,
                                             POWER_RESOLUTION_COARSE,
                                             arbFreq,
                                             clockError,
                                             DIRTY_TX,
                                             RX_LEVEL,
                                             HOPPING,
                                             DEFAULT_TX_POWER,
                                             COARSE_NUM_PACKETS, NUMBER_OF_PACKETS,
                                             out BIT_ERROR_RATE, out PACKET_ERROR_RATE,
                                             out LOST_PACKET_RATE, out CARRIER_INTERFERER_RATIO
                                             );

                // True means the sequence ran without an exception. It does not mean the rates
                // fall inside the limits declared in the attributes.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged under the current test name and copied into
                // errorMessage. The output rates then keep their -999 values.
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // A nested try keeps a failure during cleanup from escaping the finally block. A
                // cleanup exception is recorded in errorMessage but does not change the value
                // already being returned.
                try
                {
                    //for all C2I Performance tests
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        // The amplitude is first dropped to the turn-off level and the RF output
                        // is then disabled, so the generator is never left transmitting at test
                        // power.
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }

                    //for all C2I Performance tests using ARB channel
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        ((ISignalGenerator)SGModDevice).SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        // ARB playback stops after the amplitude is lowered and before the RF
                        // output is disabled. SGModDevice is cast to ISignalGenerator for the
                        // amplitude and output calls, while the ARB call is made on SGModDevice
                        // directly.
                        SGModDevice.DMOD_EnableARB(false);
                        ((ISignalGenerator)SGModDevice).EnableRFOutput(false);
                    }
                }
                catch (Exception ex)
                {
                    // Only the most recent cleanup error survives in errorMessage. It replaces any
                    // message set by the catch block above.
                    SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
            }
        }
        #endregion
    }
}
