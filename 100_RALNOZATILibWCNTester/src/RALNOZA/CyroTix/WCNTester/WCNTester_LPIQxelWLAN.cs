/*
 * Drives a WLAN test instrument through the native IQmeasure.dll, offering signal generation (VSG)
 * and capture-plus-analysis (VSA) to the tester interfaces. A measurement call such as MeasureEVM,
 * MeasureMask, MeasurePower or MeasureSpectrum first stores the rate, the channel and the expected
 * level after path loss in fields. It then maps the rate to a mode with getWifiMode and captures
 * through acquireVSAData or acquireVSADataFreeRun. Last, it runs a per-chain analysis and reads
 * the results back with GetScalarMeasurement and GetVectorMeasurement. Each private wrapper logs
 * before and after its native call, and several of them throw on a nonzero status. ConnectToTester
 * must run first, because it sets numTestBoxes and Model, and capture and port setup depend on
 * both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.Logger;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.WCNTester;



namespace RALNOZA.CyroTix.WCNTester
{
    /// <summary>
    /// The class is an implementation of  **IWcnTester** for LitePoint IQxel WLAN instruments.
    /// </summary>
    public partial class WCNTester_LPIQxelWLAN : IInstrument, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// Hold 1 and 3, the same values that SetDsssPeakEvmMeaurementMethod writes into
        /// analysisMethod11b for the 1999 and 2007 DSSS EVM methods; that method writes the
        /// literals rather than these names.
        /// </summary>
        private const int Standard = 1;
        private const int Standard2007 = 3;
        /// <summary>
        /// Must be a constant, because every DllImport attribute at the end of the class takes it
        /// as its library argument.
        /// </summary>
        protected const string iqMeasureDllName = "IQmeasure.dll";
        /// <summary>
        /// Size in elements of the four double capture buffers, and size in bytes of the unmanaged
        /// response block in SendScpiCommandQuery; MeasureMask passes it to GetVectorMeasurement as
        /// the buffer length, which tells the native side how many points fit.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 4096;
        /// <summary>
        /// The same 4096 limit typed as uint, because LP_ScpiCommandQuery declares its max_size
        /// parameter as UInt32.
        /// </summary>
        private const uint Max_Size = 4096;
        /// <summary>
        /// Bounds VSGSentDone, whose poll counter runs in milliseconds up to 20 × 1000 = 20000.
        /// </summary>
        protected const int PER_VSG_TIMEOUT_SEC = 20;

        /// <summary>
        /// Chain 1 path loss, copied from pathLossDB[0] by each Measure call (MeasureCWFreqErr
        /// copies the selected chain's loss instead); per-chain results add their own pathLossDB
        /// entry rather than this field.
        /// </summary>
        private double wlanPathLossDb;
        /// <summary>
        /// Channel centre in MHz. The capture paths multiply it by 1e6 to get the VSA frequency in
        /// Hz (2412 becomes 2.412e9), and GetEVMTxQuality divides the frequency error by it.
        /// </summary>
        private double wlanChFreqMHz;
        /// <summary>
        /// Filled only by MeasureMask and handed out by reference from GetSpectrumTrace. Each
        /// chain's pass replaces both arrays, so after a multi-chain run they describe the last
        /// chain analysed; they are null before the first MeasureMask.
        /// </summary>
        private double[] frequencyListArray;
        private double[] spectralMaskTraceArray;
        /// <summary>
        /// Set in MeasureEVM from the channelEVM argument before the multi-stream results are read;
        /// GetEVMRMSPower uses it to choose which rxRmsPowerDb indexes are summed into each
        /// reported power.
        /// </summary>
        private bool isChannEVM = false;
        /// <summary>
        /// Set by ConnectToTester to the number of tester addresses in use, 1 to 4. While it is 0
        /// (before connecting), every capture takes the NxN branch and the public GetEVMTxQuality
        /// copies no values.
        /// </summary>
        private int numTestBoxes; //number of test boxes

        /// <summary>
        /// Level expected at the tester input: requested DUT power minus pathLossDB[0]. With 18 dBm
        /// and 2 dB of loss it is 16 dBm, and acquireVSAData then sets the VSA reference to 16 +
        /// peakToAvg.
        /// </summary>
        private double wlanPowerLevelDBm; //this is signal level dBm to send out
        /// <summary>
        /// Trigger level for triggered capture in acquireVSAData, taken from vsaTriggerLevelDB[0];
        /// free-run capture passes 0 instead.
        /// </summary>
        private double wlanVsaTriggerLevelDBm;
        /// <summary>
        /// Shared mode state. getWifiMode writes it, and MeasureCWFreqErr forces WIFI_11AC_HT20.
        /// AnalysisTypeString, TechnologyType, AnalyzeCaptureWaveform, GetEVM, GetEVMTxQuality and
        /// GetEVMRMSPower all branch on it, so it must be set for the current rate before any of
        /// them runs.
        /// </summary>
        private WLAN_MODE wifiMode;

        /// <summary>
        /// Headroom in dB that acquireVSAData adds above the expected level. getWifiMode gives 2
        /// for 11b rates and 10 for the rest, and MeasureCWFreqErr sets 0.
        /// </summary>
        private double peakToAvg; //PAPR(peak to average power ratio)
        private WLAN_RATE currentDataRate;

        /// <summary>
        /// Analysis switches passed as ints to the 11n and 11ac analyses. Only MeasureEVM changes
        /// the channel-estimate flag (1 for full-packet estimation), and later MeasureSpectrum
        /// calls reuse the value it leaves. AnalyzeCaptureWaveform overwrites the packet format for
        /// the mode before each analysis.
        /// </summary>
        private int wlanEnableAmplitudeTracking = 0;
        private int wlanEnableFullPacketChannelEst = 0;
        private int wlanpacketFormat = 0;

        private bool testerInitialized;

        /// <summary>
        /// Set true by ConnectToTester before library initialisation is attempted.
        /// </summary>
        protected bool isRxNxN = false;
        private IHWInterface hwInterface;
        /// <summary>
        /// Backing store for OptionalConfigureInfoList. GetConfigOptionString dereferences it, so
        /// it has to be assigned before ConnectToTester, port setup or any waveform lookup runs.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;

        /// <summary>
        /// Sent to LP_Analyze80211b in place of that wrapper's method_11b argument.
        /// SetDsssPeakEvmMeaurementMethod switches it between 1 and 3, and it keeps its value
        /// across measurements.
        /// </summary>
        private int analysisMethod11b = 1; //indicates if the default 11b DSSS analysis method is in use or not
        /// <summary>
        /// Rate of the most recent measurement. The analysis and result readers call GetStreamNum
        /// on it, and so does SetVSGModulation's multi-stream check, so that check uses the last
        /// measured rate rather than the rate being loaded.
        /// </summary>
        private WLAN_RATE wlanRate = WLAN_RATE.RATE_11A_12_MBPS;
        /// <summary>
        /// One spectrum row per VSA index 0 to 3, written by MeasureMask at vsaNum - 1; rows for
        /// chains not yet measured stay null.
        /// </summary>
        private double[][] spectrumTraceArray = new double [4][];
        /// <summary>
        /// Per-VSA reference levels for the capture calls. SetVsaNxN receives all four and SetVsa
        /// only slot 0, and both capture paths rewrite every slot before use.
        /// </summary>
        private double[] peakPower = new double[4];

        // RX Things...
        private double wlanTimeOfCapture = 1.0; //measure time, milliseconds unit.

        // default values: using port LEFT   
        private int[] port = { (int)IQV_PORT_ENUM.IQV_PORT_LEFT, (int)IQV_PORT_ENUM.IQV_PORT_OFF, (int)IQV_PORT_ENUM.IQV_PORT_OFF, (int)IQV_PORT_ENUM.IQV_PORT_OFF };  // which ports Tx/Rx: LEFT
        private int[] vsgPorts = { (int)IQV_PORT_ENUM.IQV_PORT_LEFT, (int)IQV_PORT_ENUM.IQV_PORT_LEFT, (int)IQV_PORT_ENUM.IQV_PORT_OFF, (int)IQV_PORT_ENUM.IQV_PORT_OFF };  // which ports Tx: LEFT

        private double triggerPreTime = 10e-06; // seconds before a trigger event that data in the input waveform segment is output.
        /// <summary>
        /// VSA frequency shift passed by both capture paths; VSGSet passes 0.0 to the generators
        /// instead of this value.
        /// </summary>
        private double dFreqShiftHz = 7.0; // Frequency shift
        /// <summary>
        /// Sampling rate in Hz for every VsaDataCapture call made by the capture paths.
        /// </summary>
        private double sampleFreqHz = 160e06; // Sample Frequency
        /// <summary>
        /// acquireVSAData passes this field, while acquireVSADataFreeRun uses its own local value
        /// 1, so changing the field affects only triggered capture.
        /// </summary>
        private int triggerType = 6; // trigger type passed to the data capture
        /// <summary>
        /// Mode string given to the 11n and 11ac analyses. ConnectToTester resets it to "nxn"
        /// whatever MIMO_CONFIG says, because it reads the config value into a local variable of
        /// the same name.
        /// </summary>
        private string mimoConfig = "nxn";
        private int wlanEnablePhaseCorr = 1;
        private int wlanEnableSymTimingCorr= 1;
        private int wlanDecodePSDU = 1;
        private int wlanfrequencyCorr = 2; // frequency tracking

        // EVM    
        //channelEVM
        private double[] evm_freqErrorPPM = new double[] { -999, -999, -999, -999 }; //Hz
        /// <summary>
        /// Per-VSA transmit-quality results at index iVSA, filled by the private GetEVMTxQuality
        /// and copied out by the public one. They are not reset between calls, so a chain skipped
        /// by a later MeasureEVM still reports its earlier value, and -999 marks a slot that was
        /// never measured.
        /// </summary>
        private double[] evm_phaseNoise= new double[] { -999, -999, -999, -999 }; //degree
        private double[] evm_clockErrPPM = new double[] { -999, -999, -999, -999 }; //ClockErrPPM
        private double[] evm_ampErrDb = new double[] { -999, -999, -999, -999 }; //db, ampErr
        private double[] evm_loLeakage = new double[] { -999, -999, -999, -999 }; //dbc, loLeakage        
        private double[] evm_phaseImbDeg = new double[] { -999, -999, -999, -999 }; //degree, phaseImb

        /// <summary>
        /// Scratch signal-order list that AnalyzeCaptureWaveform rewrites and copies into arrPtr
        /// before each analysis. arrPtr is 16 bytes of unmanaged memory (four 4-byte ints),
        /// allocated once per instance and reused for every call.
        /// </summary>
        private int[] arr = { 1, 2, 3, 4 };
        private IntPtr arrPtr = Marshal.AllocHGlobal( 4 * 4 );

        // VSA data capture buffers
        private double[] xBufReal = new double[MAX_BUFFER_SIZE];
        /// <summary>
        /// Together with xBufReal, these 4096-point buffers receive every GetVectorMeasurement
        /// result. Each caller copies out the points it needs straight away, because the next call
        /// writes over the same arrays.
        /// </summary>
        private double[] xBufImag = new double[MAX_BUFFER_SIZE];
        private double[] yBufReal = new double[MAX_BUFFER_SIZE];
        private double[] yBufImag = new double[MAX_BUFFER_SIZE];

        /// <summary>
        /// ConnectToTester replaces this default with the Model config entry, falling back to
        /// IQXEL80 when the entry is absent; VSAVSGPortConfig compares it upper-cased against
        /// "IQXEL160".
        /// </summary>
        protected string Model = "IQXEL80"; // IQXEL80 or IQXEL160

        /// <summary>
        /// Returned by GetBlockerChainMask when the configured port is neither LEFT nor RIGHT.
        /// </summary>
        ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;

        /// <summary>
        /// Does no work. HWInterface and OptionalConfigureInfoList are set through their
        /// properties, and ConnectToTester then opens the tester.
        /// </summary>
        public WCNTester_LPIQxelWLAN()
        {
            
        }

        #region IqMeasure API

        /// <summary>
        /// Reads the library version into a 1024-byte unmanaged buffer and converts it as a
        /// null-terminated ANSI string. Any exception from the allocation, the native call or the
        /// conversion is rethrown as a WCNCustomException carrying the original text.
        /// </summary>
        private string getIqMeasureVersion()
        {
            string tempVersionString;
            try
            {
                IntPtr buf = Marshal.AllocHGlobal( 1024 );
               LP_GetVersion(buf, 1024);

                tempVersionString = Marshal.PtrToStringAnsi(buf);
                Marshal.FreeHGlobal(buf);
            }
            catch( Exception err )
            {
                throw new WCNCustomException(" getTesterVersion() failed : " + err.ToString() );
            }

            return tempVersionString;
        }

        /// <summary>
        /// frees the resources which was allocated through the initialize function
        /// </summary>
        /// <returns></returns>
        private int Term()
        {
            // Unlike most wrappers here, a nonzero status from LP_Term throws, so
            // DisconnectToTester passes a failed shutdown on to its caller.
            AddDriverLog("LP_Term", string.Format("Pre-call"));
            int status = LP_Term();
            AddDriverLog("LP_Term", string.Format("Post-call,status: {0}", status));
            if (status != 0)
            {
                throw new WCNCustomException("LP_Term() failed status:" + status);
            }
            return status;
        }

        /// <summary>
        /// performs 11ac analysis.
        /// </summary>
        /// <param name="enablePhaseCorr"></param>
        /// <param name="enableSymTimingCorr"></param>
        /// <param name="enableAmplitudeTracking"></param>
        /// <param name="decodePSDU"></param>
        /// <param name="enableFullPacketChannelEst"></param>
        /// <returns></returns>
        private int Analyze80211ac( string mode = "nxn", int enablePhaseCorr= 1, int enableSymTimingCorr = 1, int enableAmplitudeTracking = 0, int decodePSDU = 0, int enableFullPacketChannelEst = 0, int  frequencyCorr = 2, string referenceFile = null, int packetFormat = 0, int numberOfPacketToAnalysis = 1, double prePowStartSec = 8.8e-06, double prePowStopSec = 1.52e-05 )
        {
            // Logs every argument, calls the native 11ac analysis and returns its status without
            // throwing; AnalyzeCaptureWaveform turns a nonzero status into a false result.
            AddDriverLog("LP_Analyze80211ac", string.Format("Pre-call,mode: {0}, enablePhaseCorr: {1}," +
            "enableSymTimingCorr: {2}, enableAmplitudeTracking: {3}, decodePSDU: {4}, enableFullPacketChannelEst: {5}, frequencyCorr: {6}, " +
            "referenceFile: {7}, packetFormat: {8}, numberOfPacketToAnalysis: {9}, prePowStartSec: {10}, prePowStopSec: {11}"
            ,mode, enablePhaseCorr, enableSymTimingCorr, enableAmplitudeTracking, decodePSDU, enableFullPacketChannelEst, frequencyCorr,
            referenceFile,packetFormat, numberOfPacketToAnalysis, prePowStartSec, prePowStopSec));

            int status = LP_Analyze80211ac(mode, enablePhaseCorr, enableSymTimingCorr, enableAmplitudeTracking, decodePSDU, enableFullPacketChannelEst, frequencyCorr,
                 referenceFile, packetFormat, numberOfPacketToAnalysis, prePowStartSec, prePowStopSec);
            
            AddDriverLog("LP_Analyze80211ac", string.Format("Post-call, status: {0}",
              status));

            return status;
        }

        /// <summary>
        /// value must point to valueSize 4-byte ints in unmanaged memory that the caller allocated.
        /// AnalyzeCaptureWaveform passes arrPtr and SetAnalysisOrder passes a fresh block, and both
        /// discard the returned status.
        /// </summary>
        private int SetAnalysisParameterIntegerArray( string measurement, string parameter, IntPtr value, int valueSize )
        {
            AddDriverLog("LP_SetAnalysisParameterIntegerArray", string.Format("Pre-call,measurement: {0}, parameter: {1}, valueSize: {2}"
                , measurement, parameter, valueSize));

            int status = LP_SetAnalysisParameterIntegerArray(measurement, parameter, value, valueSize);

            AddDriverLog("LP_SetAnalysisParameterIntegerArray", string.Format("Post-call, status: {0}", status));

            return status;
        }

        /// <summary>
        /// Sends the frequency in Hz with one level and one port per VSG (VSGSet passes four of
        /// each). A nonzero status throws with the library's error text, so VSGSet returns only
        /// after the generators accept the settings.
        /// </summary>
        private int SetVsgNxN(double rfFreqHz, double[] rfPowerLeveldBm, int[] port, double dFreqShiftHz = 0.0)
        {
            string methodName = "LP_SetVsgNxN";
            string mask = "Pre-call,frequencyMHz: {0}, signalLeveldBm: {1},vsgPort: {2}, dFreqShiftHz: {3}";

            AddDriverLog(methodName, string.Format(mask, rfFreqHz, Array2String(rfPowerLeveldBm),
                Array2String(port), dFreqShiftHz));

            int status = LP_SetVsgNxN(rfFreqHz, rfPowerLeveldBm, port, dFreqShiftHz);
            AddDriverLog("LP_SetVsgNxN", string.Format("Post-call, status: {0}", status));

            if (status != 0)
            {
                String errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_SetVsg Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                throw new WCNCustomException(errMsg);
            }

            return status;
        }

        /// <summary>
        /// Runs power analysis on the captured data for the VSA chosen by the preceding vsaNum
        /// parameter. The status is returned unchecked, and callers read the P_av and P_pk scalars
        /// only when it is 0.
        /// </summary>
        private int AnalyzePower( double T_interval = 0, double max_pow_diff_dB = 0 )
        {
            AddDriverLog("LP_AnalyzePower", string.Format("Pre-call, T_interval: {0}, max_pow_diff_dB: {1}",
                T_interval, max_pow_diff_dB));

            int status = LP_AnalyzePower(T_interval, max_pow_diff_dB);

            AddDriverLog("LP_AnalyzePower", string.Format("Post-call, status: {0}", status));

            return status;
        }

        /// <summary>
        /// calls LP_AnalyzeTechnologyFFT in IQmeasure.dll
        /// </summary>
        /// <param name="technology"></param>
        /// <param name="NFFT"></param>
        /// <param name="res_bw"></param>
        /// <param name="window_type"></param>
        /// <returns></returns>
        private int AnalyzeTechnologyFFT( int technology, double NFFT = 0, double res_bw = 100e03, string window_type = "" )
        {
            // The pre-call log records TechnologyType() and the default NFFT, resolution bandwidth
            // and window rather than the arguments. MeasureMask passes exactly those defaults, so
            // for its calls the log matches what is sent.
            AddDriverLog("LP_AnalyzeTechnologyFFT", string.Format("Pre-call, technology: {0}, NFFT: {1}, " +
                "res_bw: {2}, window_type: {3}", TechnologyType(), 0, 100e03, "null"));

            int status = LP_AnalyzeTechnologyFFT(technology, NFFT, res_bw, window_type);

            AddDriverLog("LP_AnalyzeTechnologyFFT", string.Format("Post-call,status: {0}",
               status));
            // Throws on a nonzero status, so any value returned is 0; the exception text is the
            // fixed prefix plus the library's error string.
            if (status != 0)
            {
                String errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_AnalyzeTechnologyFFT Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_AnalyzeTechnologyFFT(0) return error."
                    + errMsg);
                throw ex;
            }
            return status;
        }
       
        /// <summary>
        /// MeasureMask uses this instead of AnalyzeTechnologyFFT for modes declared at or after
        /// WIFI_MODE_AC_VHT80. It takes no technology code and, like that wrapper, throws on a
        /// nonzero status.
        /// </summary>
        private int AnalyzeVHT80TechnologyFFT( double NFFT = 0, double res_bw = 100e03, string window_type = ""  )
        {
            AddDriverLog("LP_AnalyzeVHT80TechnologyFFT", string.Format("Pre-call, NFFT: {0}, res_bw: {1}, window_type: {2}"
                , NFFT, res_bw, window_type));

            int status = LP_AnalyzeVHT80TechnologyFFT(NFFT, res_bw, window_type);

            AddDriverLog("LP_AnalyzeVHT80TechnologyFFT", string.Format("Post-call,status: {0}",
               status));

            if (status != 0)
            {
                string errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_AnalyzeVHT80TechnologyFFT Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_AnalyzeVHT80TechnologyFFT(0) return error."
                    + errMsg);
                throw ex;
            }

            return status;
        }

        /// <summary>
        /// Switches the four generators individually with 1 or 0. The capture paths call it with
        /// all zeros on multi-box setups before capturing, and a nonzero status is returned rather
        /// than thrown.
        /// </summary>
        private int EnableVsgRFNxN( int vsg1Enabled, int vsg2Enabled, int vsg3Enabled, int vsg4Enabled  )
        {
            string methodName = "LP_EnableVsgRFNxN";
            string mask = "Pre-call, vsg1Enabled: {0}, vsg2Enabled: {1}, vsg3Enabled: {2}, vsg4Enabled: {3}";
            AddDriverLog(methodName, string.Format(mask, vsg1Enabled, vsg2Enabled, vsg3Enabled, vsg4Enabled));

            int status = LP_EnableVsgRFNxN(vsg1Enabled, vsg2Enabled, vsg3Enabled, vsg4Enabled  );

            AddDriverLog("LP_EnableVsgRFNxN", string.Format("Post-call,status: {0}", status));
            return status;
        }

        /// <summary>
        /// One RF switch call for the generators: 1 turns output on, 0 turns it off. It throws on a
        /// nonzero status, so the status checks that follow it in the capture paths always see 0.
        /// </summary>
        private int EnableVsgRF(int enabled)
        {
            AddDriverLog("LP_EnableVsgRF", string.Format("Pre-call, enabled: {0}", enabled));
            int status = LP_EnableVsgRF(enabled);
            AddDriverLog("LP_EnableVsgRF", string.Format("Post-call, error: {0}", status));

            if (status != 0)
            {
                string errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_EnableVsgRF Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_EnableVsgRF(0) return error." + errMsg);
                throw ex;
            }
            return status;
        }

        /// <summary>
        /// Fills bufferReal and bufferImag with up to bufferLength points of the named vector.
        /// Callers treat the return value as the number of points written, with 0 or less meaning
        /// the vector was not available.
        /// </summary>
        private int GetVectorMeasurement( string measurement, double[] bufferReal, double[] bufferImag, int bufferLength )
        {
            AddDriverLog("LP_GetVectorMeasurement", string.Format("Pre-call, measurement: {0}, bufferLength: {1}"
                ,measurement, bufferLength));

            int status = LP_GetVectorMeasurement(measurement, bufferReal, bufferImag, bufferLength);
            AddDriverLog("LP_GetVectorMeasurement", string.Format("Post-call, return value: {0}", status));

            return status;
        }

        /// <summary>
        /// performs 11b analysis.
        /// </summary>
        /// <param name="eq_taps"></param>
        /// <param name="DCremove11b_flag"></param>
        /// <param name="method_11b">logged only; the configured 11b analysis method is used</param>
        /// <param name="prePowStartSec"></param>
        /// <param name="prePowStopSec"></param>
        /// <returns></returns>
        private int Analyze80211b(int eq_taps = 1, int DCremove11b_flag = 0, int method_11b = 1, double prePowStartSec = 8.8e-06, double prePowStopSec = 1.52e-05)
        {
            AddDriverLog("LP_Analyze80211b", string.Format("Pre-call, eq_taps: {0}, DCremove11b_flag: {1}, " +
            "method_11b: {2}, prePowStartSec: {3}, prePowStopSec: {4}", eq_taps, DCremove11b_flag, method_11b,
                prePowStartSec, prePowStopSec));

            // The log above shows the method_11b argument, but the native call receives
            // analysisMethod11b. So after SetDsssPeakEvmMeaurementMethod(Standard2007) the log
            // reads 1 while 3 is sent.
            int status = LP_Analyze80211b( eq_taps, DCremove11b_flag, analysisMethod11b, prePowStartSec, prePowStopSec );

            AddDriverLog("LP_Analyze80211b", string.Format("Post-call, status: {0}", status));

            return status;
        }

        /// <summary>
        /// With ignoreError false, a nonzero status throws. With true, the status is only returned;
        /// AnalyzeCaptureWaveform uses this for the 11ag vsaNum setting, so a rejected vsaNum there
        /// does not stop the analysis.
        /// </summary>
        private int SetAnalysisParameterInteger( string measurement, string parameter, int value, bool ignoreError = false )
        {
            AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Pre-call, measurement: {0}, parameter: {1}, value: {2}"
                ,measurement, parameter,value));

            int status = LP_SetAnalysisParameterInteger(measurement, parameter, value);

            AddDriverLog("LP_SetAnalysisParameterInteger", string.Format("Post-call, status: {0}", status));

            if (status != 0 && !ignoreError)
            {
                String errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_SetAnalysisParameterInteger Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Failed to turn off VSG, LP_SetAnalysisParameterInteger(0) return error." + errMsg);
                throw ex;
            }

            return status;
        }

        /// <summary>
        /// Configures every VSA at once. The arrays carry one reference level and one port per VSA,
        /// the trigger level and pre-trigger time apply to the capture that follows, and the status
        /// is returned for the caller to check.
        /// </summary>
        private int SetVsaNxN( double rfFreqHz, double[] rfAmplDb, int[] port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz )
        {
            string methodName = "LP_SetVsaNxN";
            string mask = "Pre-call, rfFreqHz: {0}, rfAmplDb: {1}, port: {2}, extAttenDb: {3}, triggerLevelDb: {4}. triggerPreTime: {5}, dFreqShiftHz: {6}";

            AddDriverLog(methodName, string.Format( mask, rfFreqHz, Array2String( rfAmplDb ), Array2String( port ), extAttenDb, triggerLevelDb, triggerPreTime, dFreqShiftHz ) );

            int status = LP_SetVsaNxN( rfFreqHz, rfAmplDb, port, extAttenDb, triggerLevelDb, triggerPreTime, dFreqShiftHz );

            AddDriverLog("LP_SetVsaNxN", string.Format("Post-call,status: {0}",status));
            return status;
        }

        /// <summary>
        /// Single-box form of SetVsaNxN, used when numTestBoxes is 1. It takes one level and one
        /// port and, likewise, returns the status without throwing.
        /// </summary>
        private int SetVsa( double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz )
        {
            string methodName = "LP_SetVsa";
            string mask = "Pre-call, rfFreqHz: {0}, rfAmplDb: {1}, port: {2}, extAttenDb: {3}, triggerLevelDb: {4}. triggerPreTime: {5}, dFreqShiftHz: {6}";

            AddDriverLog(methodName, string.Format( mask, rfFreqHz, rfAmplDb, port, extAttenDb, triggerLevelDb, triggerPreTime, dFreqShiftHz ) );

            int status = LP_SetVsa( rfFreqHz, rfAmplDb, port, extAttenDb, triggerLevelDb, triggerPreTime, dFreqShiftHz );

            AddDriverLog("LP_SetVsa", string.Format("Post-call,status: {0}",status));
            return status;
        }

        /// <summary>
        /// Returns the named scalar from the last analysis at the given index. No status is
        /// available, so a failed lookup yields whatever the library returns. The post-call log
        /// labels the value powerAverageDbm for every measurement name.
        /// </summary>
        private double GetScalarMeasurement( string measurment, int index )
        {
            AddDriverLog("LP_GetScalarMeasurement", string.Format("Pre-call, measurement: {0}, index: {1}"
                ,measurment, index));
            double result = LP_GetScalarMeasurement( measurment, index );
            AddDriverLog("LP_GetScalarMeasurement", string.Format("Post-call, powerAverageDbm: {0}", result));

            return result;
        }

        /// <summary>
        /// SetVSGModulation passes loadInternalWaveform 1 for paths starting with "user" and 0
        /// otherwise, while the pre-call log always shows 0 for that flag. A failure is logged as a
        /// driver exception and thrown.
        /// </summary>
        private int SetVsgModulation( string waveFile, int loadInternalWaveform)
        {

            AddDriverLog("LP_SetVsgModulation", string.Format("Pre-call, waveFile: {0}, loadInternalWaveform: {1}",
            waveFile, 0));
            int status = LP_SetVsgModulation(waveFile, loadInternalWaveform);
            AddDriverLog("LP_SetVsgModulation", string.Format("Post-call,status: {0}", status));

            if (status != 0)
            {
                string errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_SetVsgModulation Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Fail to set VSG Modulation LP_SetVsgModulation(waveFile)" + errMsg);
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "SetVSGModulation", ex));
                throw ex;
            }

            return status;
        }
        /// <summary>
        /// calls LP_VsaDataCapture
        /// </summary>
        /// <returns>the error status of the LitePoint library </returns>
        private int VsaDataCapture(double samplingTimeSecs, int triggerType, double sampleFreqHz, int ht40Mode, int nonBlockingState = 1 )
        {
            // samplingTimeSecs is in seconds while wlanTimeOfCapture is in milliseconds, so
            // callers pass wlanTimeOfCapture * 1e-3; MeasureEVM's 0.3 ms becomes 3e-4 s. A nonzero
            // status is logged as a driver exception and thrown, so any status returned is 0.
            string methodName = "LP_VsaDataCapture";
            string mask = "Pre-call, samplingTimSecs: {0}, triggerType: {1}, sampleFreqHz: {2}, ht40mode: {3}, nonBlockingState: {4}";
            AddDriverLog(methodName, string.Format(mask, samplingTimeSecs, triggerType, sampleFreqHz, ht40Mode, nonBlockingState));
            int status = LP_VsaDataCapture(samplingTimeSecs, triggerType, sampleFreqHz, ht40Mode, nonBlockingState);
            AddDriverLog("LP_VsaDataCapture", string.Format("Post-call,status: {0}", status));

            if (status != 0)
            {
                string errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_VsaDataCapture Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                WCNCustomException ex = new WCNCustomException("Fail LP_VsaDataCapture() " + errMsg);
                Log.Add(new Message(MessageType.DRIVER_EXCEPTION, "LP_VsaDataCapture", ex));
                throw ex;
            }
            return status;
        }

        #endregion



        /// <summary>
        /// Reports the last transmit-quality values in four slots initialised to -999. Only the
        /// first numTestBoxes slots are copied from the per-VSA fields, so on a two-box setup slots
        /// 2 and 3 stay -999 even if the fields hold values. The returned arrays are new copies.
        /// </summary>
        public void GetEVMTxQuality(out double[] freqErrorPPM, out double[] phaseNoise, out double[] clockErrPPM, out double[] ampImbDb, out double[] loLeakage, out double[] phaseImbDeg)
        {
            freqErrorPPM = new double[] { -999, -999, -999, -999 };
            phaseNoise = new double[] { -999, -999, -999, -999 };
            clockErrPPM = new double[] { -999, -999, -999, -999 };
            ampImbDb = new double[] { -999, -999, -999, -999 };
            loLeakage = new double[] { -999, -999, -999, -999 };
            phaseImbDeg = new double[] { -999, -999, -999, -999 };

            for (int i = 1; i <= numTestBoxes; i++)
            {
                freqErrorPPM[i - 1] = evm_freqErrorPPM[i - 1];
                phaseNoise[i - 1] = evm_phaseNoise[i - 1];
                clockErrPPM[i - 1] = evm_clockErrPPM[i - 1];
                ampImbDb[i - 1] = evm_ampErrDb[i - 1];
                loLeakage[i - 1] = evm_loLeakage[i - 1];
                phaseImbDeg[i - 1] = evm_phaseImbDeg[i - 1];
            }
        }

        /// <summary>
        /// Reports BCC on every call without querying the tester.
        /// </summary>
        public void GetSignalCodingType(out CodingType codingType)
        {
            codingType = CodingType.BCC;
        }

        public void GetSpectrumTrace(out double[][] spectrumTrace, out double[] frequencyList, out double[] spectralMaskTrace)
        {
            // Hands out the stored arrays themselves, not copies. A caller that writes into them
            // changes what later calls return, until the next MeasureMask replaces them.
            spectrumTrace = this.spectrumTraceArray;
            frequencyList = this.frequencyListArray;
            spectralMaskTrace = this.spectralMaskTraceArray;
        }

        public void MeasureEVM(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmDataMb, out double[] avgTxPower)
        {
            // Result arrays get one slot per VSA from 1 to getNumChains(chainMask), and every loop
            // below visits each of those VSAs, not only the chains set in the mask.
            int numchains = getNumChains(chainMask);

            this.wlanRate = rate;
            this.currentDataRate = rate;
            this.wlanChFreqMHz = chFreqMHz;
            // Only chain 1's path loss sets the expected level, and so the VSA reference for all
            // VSAs; per-chain losses are applied later to the reported powers.
            this.wlanPowerLevelDBm = powerLevelDBm - pathLossDB[0];
            this.wlanPathLossDb = pathLossDB[0];
            this.wlanVsaTriggerLevelDBm = vsaTriggerLevelDB[0];
            evm = new double[numchains];
            avgTxPower = new double[numchains];
            double[] avgCompEvm = new double[numchains];
            double[] evmDataRateCheck = new double[numchains];
            // -999 marks a slot whose analysis failed or did not run, and the caller receives it
            // unchanged in that case.
            for (int i = 0; i < evm.Length; i++)
            {
                evm[i] = avgTxPower[i] = evmDataRateCheck[i] = -999;
                evmDataRateCheck[i] = powerLevelDBm;
            }
            // Stays -999 when no analysis succeeds. After a successful pass it equals
            // avgCompEvm[0], the data rate read for VSA 1; that is 0 if only later VSAs were
            // analysed, because avgCompEvm starts zero-filled.
            evmDataMb = -999;

            // The channel-estimation flag is a field, so the choice made here also applies to
            // later MeasureSpectrum analyses until the next MeasureEVM.
            this.wlanEnableFullPacketChannelEst = (chEstimationMethod == ChannelEstimationOption.fullpacketEstimate ? 1 : 0);
            // Capture length in milliseconds; acquireVSAData converts it to 3e-4 s.
            wlanTimeOfCapture = .3;

            try
            {
                // getWifiMode must run before acquireVSAData, which reads peakToAvg, and before
                // any analysis, which branches on wifiMode. validateChainmask then rejects masks
                // without chain 1 on multi-box setups before capture begins.
                getWifiMode(rate, out wifiMode, out peakToAvg);
                validateChainmask((uint)chainMask);
                double[] compPowerPerChain = new double[numchains];

                // When capture returns false, the method returns normally with the -999 defaults
                // rather than throwing.
                if (acquireVSAData(rate))
                {
                    // Multi-stream rates are analysed jointly, once; single-stream rates are
                    // analysed once per VSA in the else branch.
                    if (GetStreamNum(wlanRate) > 1)
                    {
                        if (numchains > 1)
                        {
                            // Index 0 is passed, but for multi-stream rates AnalyzeCaptureWaveform
                            // ignores it and sets the signal order 1, 2, 3, 4 with useAllSignals
                            // enabled.
                            if (this.AnalyzeCaptureWaveform(0))
                            {
                                isChannEVM = Convert.ToBoolean(channelEVM);
                                for (int vsaNum = 1; vsaNum <= numchains; vsaNum++)
                                {
                                    // Reads per-VSA results from the one joint analysis at index
                                    // vsaNum - 1; avgCompEvm receives the data rate that GetEVM
                                    // reads, not an EVM value.
                                    GetEVM(vsaNum - 1, ref evm, ref avgCompEvm);
                                    evmDataMb = avgCompEvm[0];

                                    GetEVMTxQuality(vsaNum - 1);
                                }
                                //compPowerPerChain; this is the linear average of all the burst power seen during the stream analysis
                                GetEVMRMSPower(out compPowerPerChain);

                                //compute TxPower for multi-stream case by adding path loss to the rx power
                                for (int i = 0; i < numchains; i++)
                                {
                                    // Adds each chain's own loss. pathLossDB needs at least
                                    // numchains entries; otherwise the IndexOutOfRangeException is
                                    // rewrapped by the catch below. Only slots 0 and 1 of
                                    // compPowerPerChain carry combined power, and slots 2 and 3
                                    // hold GetEVMRMSPower's -999.
                                    avgTxPower[i] = compPowerPerChain[i] + pathLossDB[i];
                                }
                            }
                        }
                        else //single testbox multi-stream rates are not supported
                        {
                            throw new WCNCustomException("MeasureEVM 1testBox multi-stream rate composite EVM not supported yet for IQxel");
                        }
                    }
                    else //single stream rates
                    {
                        // Each VSA gets its own analysis of the shared capture. A failed analysis
                        // for one VSA leaves its slots at -999, and the loop goes on to the next.
                        for (int vsaNum = 1; vsaNum <= numchains; vsaNum++)
                        {
                            // Passing vsaNum puts that VSA first in the signal-order list, and the
                            // single-stream readers then take index 0.
                            if (AnalyzeCaptureWaveform(vsaNum))
                            {
                                GetEVM(vsaNum - 1, ref evm, ref avgCompEvm);
                                evmDataMb = avgCompEvm[0];

                                GetEVMTxQuality(vsaNum - 1);

                                GetEVMRMSPower(out compPowerPerChain);
                                // GetEVMRMSPower puts the single-stream power in slot 0, which is
                                // moved to this VSA's slot with its own path loss added: -20 dBm
                                // measured plus 3 dB of loss gives -17 dBm.
                                avgTxPower[vsaNum - 1] = compPowerPerChain[0] + pathLossDB[vsaNum - 1];
                            }
                        }
                    }

                }
            }
            catch (Exception err)
            {
                // Every failure, including the WCNCustomExceptions thrown above, is rewrapped, so
                // the message nests the full text of the original exception.
                throw new WCNCustomException(" MeasureEVM() failed : " + err.ToString());

            }
        }

        /// <summary>
        /// Measures the spectral mask for each chain.
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="chFreqMHz"></param>
        /// <param name="powerLevelDBm"></param>
        /// <param name="chainMask"></param>
        /// <param name="pathLossDB"></param>
        /// <param name="vsaTriggerLevelDB"></param>
        /// <param name="shortGuardInterval"></param>
        /// <param name="violationPct"></param>
        /// <param name="avgTxPower"></param>
        /// <param name="margins"></param>
        /// <param name="frequencies"></param>
        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies)
        {
            // Same sizing as MeasureEVM: one slot for each VSA from 1 to getNumChains(chainMask),
            // and the loop visits each one.
            int numchains = getNumChains(chainMask);

            this.wlanRate = rate;
            this.currentDataRate = rate;
            this.wlanChFreqMHz = chFreqMHz;
            // The expected level uses chain 1's loss only; the avgTxPower result later adds each
            // chain's own loss.
            this.wlanPowerLevelDBm = powerLevelDBm - pathLossDB[0];
            this.wlanPathLossDb = pathLossDB[0];
            this.wlanVsaTriggerLevelDBm = vsaTriggerLevelDB[0];

            //arrays to store analysis results
            margins = new double[numchains][];
            frequencies = new double[numchains][];
            bool[] pass = new bool[numchains];
            violationPct = new double[numchains];
            avgTxPower = new double[numchains];
            double[] marginPos = new double[numchains];
            double[] marginNeg = new double[numchains];
            double[] freqPos = new double[numchains];
            double[] freqNeg = new double[numchains];

            // Values returned when capture or analysis fails: -999 for violation and power, and
            // null rows for margins and frequencies.
            for (int i = 0; i < numchains; i++)
            {
                pass[i] = false;
                violationPct[i] = avgTxPower[i] = -999;
                marginPos[i] = marginNeg[i] = freqPos[i] = freqNeg[i] = 0;
            }

            // A 0.5 ms capture, converted to 5e-4 s by acquireVSAData.
            wlanTimeOfCapture = 0.5;

            try
            {
                getWifiMode(rate, out wifiMode, out peakToAvg);
                validateChainmask((uint)chainMask);

                // A false capture result skips all analysis and returns the defaults above without
                // an exception.
                if (acquireVSAData(rate) == true)
                {
                    // Names the analysis whose vsaNum parameter selects the chain: AnalyzeFFT for
                    // the 11b, 11ag and HT20 modes, AnalyzeHT40 for the 40 MHz and 11p modes, and
                    // AnalyzeVHT80Mask for the 80 and 160 MHz modes.
                    string analysisString = AnalysisTypeString();

                    for (int vsaNum = 1; vsaNum <= numchains; vsaNum++)
                    {

                        // With ignoreError false, a rejected vsaNum throws and ends the whole
                        // measurement through the catch below.
                        SetAnalysisParameterInteger(analysisString, "vsaNum", vsaNum, false);

                        int status;
                        // Compares by enum value, so every mode declared at or after
                        // WIFI_MODE_AC_VHT80 uses the VHT80 FFT.
                        if (wifiMode >= WLAN_MODE.WIFI_MODE_AC_VHT80)
                        {
                            status = AnalyzeVHT80TechnologyFFT(0, 100e03, "");
                        }
                        else
                        {

                            status = AnalyzeTechnologyFFT((int)TechnologyType(), 0, 100e03, "");
                        }
                        // Both FFT wrappers throw on a nonzero status, so this test is reached
                        // only with status 0.
                        if (status == 0)
                        {
                            // violationPct comes straight from the library's averaged violation
                            // percentage; VerifyPowerMask below runs its own mask check
                            // separately.
                            violationPct[vsaNum - 1] = GetScalarMeasurement("spectrumAverViolationPercentage", 0);
                            if (violationPct[vsaNum - 1] > 0)
                                pass[vsaNum - 1] = false;
                            else
                                pass[vsaNum - 1] = true;

                            // Margins are copied out of xBufReal before the next vector read
                            // overwrites it; an empty result throws, and the catch rewraps it.
                            int length = GetVectorMeasurement("spectrumMarginDb", this.xBufReal, this.xBufImag, MAX_BUFFER_SIZE);
                            if (length > 0)
                            {
                                margins[vsaNum - 1] = new double[length];
                                for (int j = 0; j < length; j++)
                                {
                                    margins[vsaNum - 1][j] = xBufReal[j];
                                }
                            }
                            else
                            {
                                throw new WCNCustomException(" MeasureMask() failed to extract spectrumMarginDb");
                            }
                            //get margin frequencies
                            length = GetVectorMeasurement("spectrumMarginOffsetFreqHz", xBufReal, xBufImag, MAX_BUFFER_SIZE);
                            // Offset frequencies for the margins are copied the same way, and each
                            // row has as many points as the library returned for that chain.
                            if (length > 0)
                            {
                                frequencies[vsaNum - 1] = new double[length];
                                for (int j = 0; j < length; j++)
                                {
                                    frequencies[vsaNum - 1][j] = (double)xBufReal[j];
                                }
                            }
                            else
                            {
                                throw new WCNCustomException(" MeasureMask() failed to extract spectrumMarginOffsetFreqHz");
                            }
                            //get the avg power
                            double power = GetScalarMeasurement("P_av_no_gap_all_dBm", 0);
                            // Per-chain path loss turns the measured average into DUT power: -12
                            // dBm with 2.5 dB of loss reports -9.5 dBm.
                            power += pathLossDB[vsaNum - 1];
                            avgTxPower[vsaNum - 1] = power;
                       
                            // The x vector gives the point count for both traces; y is read into
                            // the separate y buffers and copied with x's length.
                            length = GetVectorMeasurement("x", xBufReal, xBufImag, MAX_BUFFER_SIZE);
                            GetVectorMeasurement("y", yBufReal, yBufImag, MAX_BUFFER_SIZE);

                            double[] xTrace = new double[length];
                            double[] yTrace = new double[length];
                            Array.Copy(xBufReal, xTrace, length);
                            Array.Copy(yBufReal, yTrace, length);

                            bool maskPass;
                            double maskViolationPct;
                            double[] spectrumTrace, spectrumFreqs, maskTrace, maskFreqs;
                            // xTrace is the frequency axis in Hz and yTrace the spectrum, and
                            // VerifyPowerMask builds the mask from wifiMode and chFreqMHz. Its
                            // margin arrays replace the local ones allocated earlier.
                            this.VerifyPowerMask(xTrace, yTrace, wifiMode, chFreqMHz, out maskPass, out maskViolationPct, out marginPos, out marginNeg, out freqPos, out freqNeg,
                                out spectrumTrace, out spectrumFreqs, out maskTrace, out maskFreqs);

                            // Each chain gets its own spectrum row, but the frequency list and
                            // mask trace are recreated on each pass, so they end up describing the
                            // last chain.
                            spectrumTraceArray[vsaNum - 1] = new double[spectrumTrace.Length];
                            frequencyListArray = new double[spectrumTrace.Length];
                            spectralMaskTraceArray = new double[spectrumTrace.Length];
                            Array.Copy(spectrumTrace, spectrumTraceArray[vsaNum - 1], spectrumTrace.Length);
                            Array.Copy(spectrumFreqs, frequencyListArray, spectrumTrace.Length);
                            Array.Copy(maskTrace, spectralMaskTraceArray, spectrumTrace.Length);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Rewraps every failure, so the message carries the full text of the original
                // exception.
                throw new WCNCustomException(" MeasureMask() failed : " + err.ToString());
            }
        }

        /// <summary>
        /// hardcode the the order of analysis
        /// </summary>
        private void SetAnalysisOrder(ChainMask chainMask)
        {
            // Turns the mask into the 1-based VSA numbers it contains; for example, Chains_1_3
            // gives {1, 3}. Any mask not listed leaves arr null and throws below.
            int[] arr = null;
            switch (chainMask)
            {
                case ChainMask.Chain_1:
                    arr = new[] { 1 };
                    break;
                case ChainMask.Chains_1_2:
                    arr = new[] { 1, 2 };
                    break;
                case ChainMask.Chains_1_2_3:
                    arr = new[] { 1, 2, 3 };
                    break;
                case ChainMask.Chains_1_2_4:
                    arr = new[] { 1, 2, 4 };
                    break;
                case ChainMask.Chains_1_2_3_4:
                    arr = new[] { 1, 2, 3, 4 };
                    break;
                case ChainMask.Chains_1_3:
                    arr = new[] { 1, 3 };
                    break;
                case ChainMask.Chains_1_3_4:
                    arr = new[] { 1, 3, 4 };
                    break;
                case ChainMask.Chains_1_4:
                    arr = new[] { 1, 4 };
                    break;
                case ChainMask.Chain_2:
                    arr = new[] { 2 };
                    break;
                case ChainMask.Chains_2_3:
                    arr = new[] { 2, 3 };
                    break;
                case ChainMask.Chains_2_3_4:
                    arr = new[] { 2, 3, 4 };
                    break;
                case ChainMask.Chains_2_4:
                    arr = new[] { 2, 4 };
                    break;
                case ChainMask.Chain_3:
                    arr = new[] { 3 };
                    break;
                case ChainMask.Chains_3_4:
                    arr = new[] { 3, 4 };
                    break;
                case ChainMask.Chain_4:
                    arr = new[] { 4 };
                    break;
                default:
                    break;
            }
            if (arr == null)
            {
                throw new WCNCustomException("Input chain mask invalid.");
            }
            int arrLength = arr.Length;
            // Four bytes per int, so {1, 3} needs an 8-byte block. The same block is passed for
            // both analysis parameters, so the preference order and the power-detection set hold
            // the same chains.
            IntPtr ptr = Marshal.AllocHGlobal(4 * arrLength);
            Marshal.Copy(arr, 0, ptr, arrLength);
            SetAnalysisParameterIntegerArray("AnalyzePower", "prefOrderSignals", ptr, arrLength);
            SetAnalysisParameterIntegerArray("AnalyzePower", " powerDetectionSignals", ptr, arrLength);
                 
        }

        public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, TriggerType triggerType, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            int numchains = getNumChains(chainMask);

            this.wlanRate = rate;
            this.currentDataRate = rate;
            this.wlanChFreqMHz = chFreqMHz;
            this.wlanPowerLevelDBm = powerLevelDBm - pathLossDB[0];
            this.wlanPathLossDb = pathLossDB[0];
            this.wlanVsaTriggerLevelDBm = vsaTriggerLevelDB[0];

            double[] tempPowerLevelDBm = new double[numchains];

            powerAvEachBurst = new double[numchains];
            powerPkEachBurst = new double[numchains];
            for (int i = 0; i < numchains; i++)
            {
                tempPowerLevelDBm[i] = powerLevelDBm;
                // -999 marks a chain whose power analysis did not return 0.
                powerPkEachBurst[i] = powerAvEachBurst[i] = -999;
            }
            int lp_status = -1;

            int ht40Mode = 0;

            try
            {
                // Here validateChainmask and SetAnalysisOrder run before getWifiMode, so an
                // invalid mask fails before the rate is checked.
                validateChainmask((uint)chainMask);
                //set the chain order based on chainMask          
                SetAnalysisOrder(chainMask);

                getWifiMode(rate, out wifiMode, out peakToAvg);
                // 0.05 ms of capture, which becomes 5e-5 s after conversion.
                wlanTimeOfCapture = 0.05;

                bool dataCaptured;
                // Edge triggering uses acquireVSAData, with the trigger level and an ht40Mode
                // based on the rate. Any other trigger type captures free-running, with trigger
                // level 0 and no peak-to-average headroom.
                if (triggerType == TriggerType.Edge)            
                {
                    dataCaptured = acquireVSAData(rate);
                }
                else //free run
                {
                    // In free run, only WIFI_11AC_40MHz and WIFI_11P_10MHz select ht40Mode 1. 11n
                    // HT40 rates keep 0 here, whereas the triggered path gives them 1.
                    if (wifiMode == WLAN_MODE.WIFI_11AC_40MHz || wifiMode == WLAN_MODE.WIFI_11P_10MHz)
                    {
                        ht40Mode = 1;
                    }
                    dataCaptured = acquireVSADataFreeRun(ht40Mode);
                }
                if (dataCaptured)
                {
                    for (int vsaNum = 1; vsaNum <= numchains; vsaNum++)
                    {
                        // Selects the VSA for the next AnalyzePower; a rejected value throws and
                        // aborts all chains.
                        SetAnalysisParameterInteger("AnalyzePower", "vsaNum", vsaNum, false); 
                    
                        lp_status = AnalyzePower(0, 0);
                        if (lp_status == 0)
                        {

                            powerAvEachBurst[vsaNum - 1] = GetScalarMeasurement("P_av_each_burst_dBm", 0);
                       
                            powerPkEachBurst[vsaNum - 1] = GetScalarMeasurement("P_pk_each_burst_dBm", 0);

                            // Each chain's loss is added to both values: -5 dBm average with 1.5
                            // dB of loss reports -3.5 dBm.
                            powerAvEachBurst[vsaNum - 1] = powerAvEachBurst[vsaNum - 1] + pathLossDB[vsaNum - 1];
                            powerPkEachBurst[vsaNum - 1] = powerPkEachBurst[vsaNum - 1] + pathLossDB[vsaNum - 1];
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" MeasurePower() failed : " + err.ToString());
            }
        }

        public void MeasureSpectrum(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage)
        {
            int numchains = getNumChains(chainMask);

            this.wlanRate = rate;
            this.currentDataRate = rate;
            this.wlanChFreqMHz = chFreqMHz;
            this.wlanPowerLevelDBm = powerLevelDBm - pathLossDB[0];
            this.wlanPathLossDb = pathLossDB[0];
            this.wlanVsaTriggerLevelDBm = vsaTriggerLevelDB[0];

            double[] tempPowerLevelDBm = new double[numchains];

            spectrumPower = new double[numchains];
            carrierNumber = new int[numchains];
            flatnessMargin = new double[numchains];
            loLeakage = new double[numchains];
            for (int i = 0; i < numchains; i++)
            {
                tempPowerLevelDBm[i] = powerLevelDBm;
                spectrumPower[i] = loLeakage[i] = flatnessMargin[i] = -999;
                carrierNumber[i] = 0;
            }

            int status = -1;
            int length;
            // Starting margins of 999 make the first valid carrier replace both minimums; they are
            // reset for each VSA below.
            double flatnessPosMargin = 999;
            double flatnessNegMargin = 999;
            int flatnessNegCarrier = 0;
            int flatnessPosCarrier = 0;                        
            int carr;
            int nonZeroCarrierIndex = 0;
         
            try
            {
                if (chainMask == ChainMask.Chain_1)
                {
                    mimoConfig = "nxn";
                }

                getWifiMode(rate, out wifiMode, out peakToAvg);
                validateChainmask( (uint)chainMask );

                wlanTimeOfCapture = 0.5;

                if ( acquireVSAData(rate) )
                {
                    string analysisString = AnalysisTypeString();

                    for (int vsaNum = 1; vsaNum <= numchains; vsaNum++)
                    {
                        // Two analyses run on the same capture for each VSA. AnalyzePower gives
                        // spectrumPower, which is reported without path-loss correction, and the
                        // waveform analysis gives LO leakage and flatness.
                        status = SetAnalysisParameterInteger("AnalyzePower", "vsaNum", vsaNum, false);
                        if (AnalyzePower( 0, 0 ) == 0)
                        {
                            spectrumPower[vsaNum - 1] = GetScalarMeasurement("P_av_each_burst_dBm", 0);
                        }

                        // The same vsaNum is also set under the mode's spectrum analysis name, and
                        // that status gates the waveform analysis below.
                        status = SetAnalysisParameterInteger(analysisString, "vsaNum", vsaNum, false);
                        // vsaNum is passed as the chain index, so each chain is analysed on its
                        // own VSA.
                        if ( status == 0 && AnalyzeCaptureWaveform(vsaNum) == true )
                        {
                            // LO leakage is read at index vsaNum - 1 of the result rather than at
                            // index 0.
                            loLeakage[vsaNum - 1] = GetScalarMeasurement("dcLeakageDbc", vsaNum - 1);

                            // The flatness vector and its two limits are read in turn through
                            // xBufReal, each copied out before the next read, with 2400 passed as
                            // the buffer length. The loop below uses the length of the last read
                            // for all three.
                            length = GetVectorMeasurement("spectralFlatness", this.xBufReal, this.xBufImag, 2400);
                            double[] spectrum = new double[length];
                            Array.Copy(this.xBufReal, spectrum, length);

                            length = GetVectorMeasurement("spectralFlatnessLowLimit", this.xBufReal, this.xBufImag, 2400);
                            double[] flatnessLowerLimit = new double[length];
                            Array.Copy(this.xBufReal, flatnessLowerLimit, length);

                            length = GetVectorMeasurement("spectralFlatnessHighLimit", this.xBufReal, this.xBufImag, 2400);
                            double[] flatnessUpperLimit = new double[length];
                            Array.Copy(this.xBufReal, flatnessUpperLimit, length);

                            flatnessPosMargin = 999;
                            flatnessNegMargin = 999;
                            flatnessNegCarrier = 0;
                            flatnessPosCarrier = 0;
                            // Carrier numbering starts at -length/2 with integer division. So 64
                            // points run from -32 to 31, and 57 points start at -28 because the
                            // division truncates toward zero.
                            carr = length * -1 / 2;
                            nonZeroCarrierIndex = 0;
                            int[] nonZeroCarriers = new int[length];

                            for (int i = 0; i < length; i++)
                            {
                                if (spectrum[i] > 1000)
                                {
                                    // skip carriers reported with values above 1000
                                    carr++;
                                }
                                else
                                {
                                    // Skipped carriers still advance carr in the branch above, so
                                    // numbering stays tied to position; only the remaining points
                                    // are checked against the limits.
                                    nonZeroCarriers[nonZeroCarrierIndex++] = carr;

                                    // Margin to each limit, positive when inside it: a spectrum
                                    // value of 1.5 with limits -2 and 2 gives an upper margin of
                                    // 0.5 and a lower margin of 3.5. The smallest of each kind
                                    // across carriers is kept, together with its carrier number.
                                    double upperMargin = flatnessUpperLimit[i] - spectrum[i];
                                    if (upperMargin < flatnessPosMargin)
                                    {
                                        flatnessPosMargin = upperMargin;
                                        flatnessPosCarrier = carr;
                                    }

                                    double lowerMargin = spectrum[i] - flatnessLowerLimit[i];
                                    if (lowerMargin < flatnessNegMargin)
                                    {
                                        flatnessNegMargin = lowerMargin;
                                        flatnessNegCarrier = carr;
                                    }
                                    carr++;
                                }
                            }

                            // Reports whichever margin is tighter, and a tie reports the upper
                            // one. With a lower margin of 3.5 and an upper margin of 0.5, the
                            // result is 0.5 at the carrier that produced it.
                            if (flatnessNegMargin < flatnessPosMargin)
                            {
                                flatnessMargin[vsaNum - 1] = flatnessNegMargin;
                                carr = flatnessNegCarrier;
                            }
                            else
                            {
                                flatnessMargin[vsaNum - 1] = flatnessPosMargin;
                                carr = flatnessPosCarrier;
                            }

                            // If every point was skipped, the margin stays 999 and the carrier
                            // stays 0.
                            carrierNumber[vsaNum - 1] = carr;

                        }
                    }
                }
                else
                {
                    // Unlike MeasureEVM and MeasureMask, a failed capture throws here, and the
                    // catch rewraps it.
                    throw new WCNCustomException("acquireVSAData failure - MeasureSpectrum() failed: ");
                }

            }
            catch (Exception err)
            {
                throw new WCNCustomException(" MeasureSpectrum() failed : " + err.ToString());
            }
        }

        /// <summary>
        /// Load the appropriate waveform onto the VSG for the given WLAN rate.
        /// Even if chainmask = 2^N, all N VSGs will be modulated and stay on until 
        /// VSGEnableRF(false) is called.
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="chainMask"></param>
        public void SetVSGModulation(WLAN_RATE rate, ChainMask chainMask)
        {
            // The config entry named after the rate (for example "RATE_11A_6_MBPS", from the
            // enum's ToString) gives the waveform file name. A missing entry throws before any
            // tester call.
            string wavfilename = GetWavefileName(rate.ToString());
            if (chainMask == ChainMask.Chain_1)
            {
                try
                {
                    validateChainmask((uint)chainMask);

                    // GetStreamNum is applied to wlanRate, the rate of the last measurement, not
                    // to the rate argument.
                    if (numTestBoxes == 1 && GetStreamNum(this.wlanRate) > 1 )
                    {
                        throw new WCNCustomException(" SetVSGModulation() 1 Tester doesn't support multi-stream rate");
                    }
                    // Generator output is switched off before the new waveform is loaded and is
                    // not switched back on here, so VSGEnableRF has to follow.
                    EnableVsgRF(0);
                    string waveFilePath = this.GetWavefilePathConfig();

                    //add in any missing slashes
                    if (!waveFilePath.EndsWith("\\") && !waveFilePath.EndsWith("/"))
                    {
                        // A path without a trailing separator gets a backslash: "waves" becomes
                        // "waves\", and "user/wlan" becomes "user/wlan\", before the file name is
                        // appended.
                        waveFilePath = waveFilePath + "\\";
                    }

                    string waveFilename = waveFilePath + wavfilename;

                    // a path starting with "user" refers to a waveform stored on the tester
                    if (waveFilePath.StartsWith("user") || waveFilePath.StartsWith("/user"))
                    {
                        SetVsgModulation(waveFilename, 1);
                    }
                    else
                    {
                        SetVsgModulation(waveFilename, 0);
                    }
                   
                }
                catch (Exception err)
                {
                    // Any failure, including the errors thrown above, is rewrapped with the
                    // original exception text.
                    throw new WCNCustomException("VSG SetVSGModulation() Failed :" + err.ToString() );
                }
            }
            else
            {
                wavfilename = GetWavefileName(rate.ToString());
               
                try
                {
                    // Masks other than Chain_1 go through the same checks, RF-off and loading. The
                    // mask matters only to validateChainmask, which on multi-box setups throws
                    // when chain 1 is missing unless Model is "IQxel160".
                    validateChainmask((uint)chainMask);
                    if (numTestBoxes == 1 && GetStreamNum(this.wlanRate) > 1 )
                    {
                        throw new WCNCustomException(" SetVSGModulation() 1 Tester doesn't support multi-stream rate");
                    }
                   EnableVsgRF(0);
                    string waveFilePath = this.GetWavefilePathConfig();

                    //add in any missing slashes
                    if (!waveFilePath.EndsWith("\\") && !waveFilePath.EndsWith("/"))
                    {
                        waveFilePath = waveFilePath + "\\";
                    }
                    string waveFilename = waveFilePath + wavfilename;

                    if (waveFilePath.StartsWith("user") || waveFilePath.StartsWith("/user"))
                    {
                        SetVsgModulation(waveFilename, 1);
                    }
                    else
                    {
                        SetVsgModulation(waveFilename, 0);
                    }

                }
                catch (Exception err)
                {
                    throw new WCNCustomException("VSG SetVSGModulation() Failed :" + err.ToString() );
                }
            }

        }

        /// <summary>
        /// For IQxel the waveform is modulated at set up time.
        /// This method has no impact on the chosen test instrument
        /// </summary>
        /// <param name="FECCodingType"></param>
        /// <param name="STBC"></param>
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC)
        {
            // STBC is compared by enum value, so any option declared after STBC_Disabled is
            // rejected along with an LDPC request; otherwise the method does nothing.
            if (FECCodingType || (STBC > STBC_Enable.STBC_Disabled))
            {
                throw new WCNCustomException("For IQxel LPDC/STBC test, please alway set the flag to false, instead change the WCNTesterConfig.xml file to point the mod file to a different folder with LDPC/STDC enabled wave.");
            }
        }

        public void VSGSet(double chFreqMHz, double[] signalLeveldBm)
        {
            try
            {
                // Indexing [0] before the length check means an empty array throws
                // IndexOutOfRangeException, which is rewrapped below.
                double[] sigLevels = { signalLeveldBm[0], signalLeveldBm[0], signalLeveldBm[0], signalLeveldBm[0] };
                // Refreshes the port array from the RF port config; the generators are driven
                // through the same port array that the VSA uses.
                VSAVSGPortConfig();
                // copy the given levels; if signalLeveldBm contains fewer elements than test boxes, replicate [0] into all unused VSGs
                if (signalLeveldBm.Length > 0)
                {
                    // The given levels fill the first slots, at most four. On a four-box setup,
                    // {10, 12} becomes {10, 12, 10, 10} after the loop below.
                    for (int i = 0; i < signalLeveldBm.Length && i < sigLevels.Length; i++)
                    {
                        sigLevels[i] = signalLeveldBm[i];
                    }

                    for (int i = signalLeveldBm.Length; i < numTestBoxes; i++)
                    {
                        sigLevels[i] = signalLeveldBm[0];
                    }
                }
                // MHz to Hz, so 5180 becomes 5.18e9; no frequency shift is applied to the
                // generators.
                SetVsgNxN(chFreqMHz * 1e06, sigLevels, port, 0.0);
            }
            catch (Exception err)
            {
                throw new WCNCustomException("VSG VSGSet() Failed :" + err.ToString() );
            }
        }

        //only necessary for 11b analysis
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
        {
            // Method values other than the two listed leave the current setting unchanged.
            switch (method)
            {
                case DsssEvmMeasurementMethod.Standard1999:
                    analysisMethod11b = 1; // 1: Peak 11b EVM: EVM at Symbol Peak
                    break;
                case DsssEvmMeasurementMethod.Standard2007:
                    analysisMethod11b = 3; // 3: RMS RMS EVM: Not EVM at symbol peak 
                    break;
                default:
                    break;
            }
        }

        public void SetVSGModulation(WLAN_RATE rate)
        {
            // Loads the rate's waveform without switching RF off, without validating a mask, and
            // without checking for a "user" prefix; the flag passed is 0 for every path.
            string filename = GetWavefileName(rate.ToString());

            string waveFilePath = this.GetWavefilePathConfig();

            //add in any missing slashes
            if (!waveFilePath.EndsWith("\\") && !waveFilePath.EndsWith("/"))
            {
                waveFilePath = waveFilePath + "\\";
            }
            string waveFile = waveFilePath + filename;
            SetVsgModulation(waveFile, 0);
        }

        private int getNumChains(ChainMask chainMask)
        {
            switch (chainMask)
            {
                case ChainMask.Chain_1:
                    return 1;
                // This returns the highest chain number, not the count of set chains.
                // Chain_2 gives 2 because it is measured on VSA 2, and result arrays are sized so
                // that index vsaNum-1 fits.
                case ChainMask.Chain_2:
                case ChainMask.Chains_1_2:
                    return 2;
                // For example, Chains_1_3 returns 3, so the measurement loops visit VSAs 1, 2 and
                // 3 and size their results to three.
                case ChainMask.Chain_3:
                case ChainMask.Chains_1_3:
                case ChainMask.Chains_2_3:
                case ChainMask.Chains_1_2_3:
                    return 3;
                case ChainMask.Chain_4:
                case ChainMask.Chains_1_4:
                case ChainMask.Chains_2_4:
                case ChainMask.Chains_1_2_4:
                case ChainMask.Chains_3_4:
                case ChainMask.Chains_1_3_4:
                case ChainMask.Chains_2_3_4:
                case ChainMask.Chains_1_2_3_4:
                    return 4;
                default:
                    // Values outside the listed masks throw before any measurement starts.
                    throw new WCNCustomException("Unknown chain mask value");
            }
        }

        private void getWifiMode(WLAN_RATE rate, out WLAN_MODE wifiMode, out double peakToAvg)
        {
            // 10 dB is the headroom for the OFDM rates, and only the 11b cases below lower it to
            // 2. At a 15 dBm expected level, the VSA reference is 25 dBm for 11a and 17 dBm for
            // 11b.
            peakToAvg = 10;

            // get the WLAN_MODE
            switch (rate)
            {
                // Long- and short-preamble 11b rates map to the same mode and headroom.
                case WLAN_RATE.RATE_11B_LONG_1_MBPS:
                case WLAN_RATE.RATE_11B_LONG_2_MBPS:
                case WLAN_RATE.RATE_11B_LONG_5_5_MBPS:
                case WLAN_RATE.RATE_11B_LONG_11_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11B;
                    peakToAvg = 2;
                    break;
                case WLAN_RATE.RATE_11B_SHORT_2_MBPS:
                case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS:
                case WLAN_RATE.RATE_11B_SHORT_11_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11B;
                    peakToAvg = 2;
                    break;
                case WLAN_RATE.RATE_11A_6_MBPS:
                case WLAN_RATE.RATE_11A_9_MBPS:
                case WLAN_RATE.RATE_11A_12_MBPS:
                case WLAN_RATE.RATE_11A_18_MBPS:
                case WLAN_RATE.RATE_11A_24_MBPS:
                case WLAN_RATE.RATE_11A_36_MBPS:
                case WLAN_RATE.RATE_11A_48_MBPS:
                case WLAN_RATE.RATE_11A_54_MBPS:
                    wifiMode = WLAN_MODE.WIFI_11AG;
                    break;
                case WLAN_RATE.RATE_11N_HT20_MCS0:
                case WLAN_RATE.RATE_11N_HT20_MCS1:
                case WLAN_RATE.RATE_11N_HT20_MCS2:
                case WLAN_RATE.RATE_11N_HT20_MCS3:
                case WLAN_RATE.RATE_11N_HT20_MCS4:
                case WLAN_RATE.RATE_11N_HT20_MCS5:
                case WLAN_RATE.RATE_11N_HT20_MCS6:
                case WLAN_RATE.RATE_11N_HT20_MCS7:
                case WLAN_RATE.RATE_11N_HT20_MCS8:
                case WLAN_RATE.RATE_11N_HT20_MCS9:
                case WLAN_RATE.RATE_11N_HT20_MCS10:
                case WLAN_RATE.RATE_11N_HT20_MCS11:
                case WLAN_RATE.RATE_11N_HT20_MCS12:
                case WLAN_RATE.RATE_11N_HT20_MCS13:
                case WLAN_RATE.RATE_11N_HT20_MCS14:
                case WLAN_RATE.RATE_11N_HT20_MCS15:
                case WLAN_RATE.RATE_11N_HT20_MCS16:
                case WLAN_RATE.RATE_11N_HT20_MCS17:
                case WLAN_RATE.RATE_11N_HT20_MCS18:
                case WLAN_RATE.RATE_11N_HT20_MCS19:
                case WLAN_RATE.RATE_11N_HT20_MCS20:
                case WLAN_RATE.RATE_11N_HT20_MCS21:
                case WLAN_RATE.RATE_11N_HT20_MCS22:
                case WLAN_RATE.RATE_11N_HT20_MCS23:
                    wifiMode = WLAN_MODE.WIFI_11N_HT20;
                    break;
                case WLAN_RATE.RATE_11N_HT40_MCS0:
                case WLAN_RATE.RATE_11N_HT40_MCS1:
                case WLAN_RATE.RATE_11N_HT40_MCS2:
                case WLAN_RATE.RATE_11N_HT40_MCS3:
                case WLAN_RATE.RATE_11N_HT40_MCS4:
                case WLAN_RATE.RATE_11N_HT40_MCS5:
                case WLAN_RATE.RATE_11N_HT40_MCS6:
                case WLAN_RATE.RATE_11N_HT40_MCS7:
                case WLAN_RATE.RATE_11N_HT40_MCS8:
                case WLAN_RATE.RATE_11N_HT40_MCS9:
                case WLAN_RATE.RATE_11N_HT40_MCS10:
                case WLAN_RATE.RATE_11N_HT40_MCS11:
                case WLAN_RATE.RATE_11N_HT40_MCS12:
                case WLAN_RATE.RATE_11N_HT40_MCS13:
                case WLAN_RATE.RATE_11N_HT40_MCS14:
                case WLAN_RATE.RATE_11N_HT40_MCS15:
                case WLAN_RATE.RATE_11N_HT40_MCS16:
                case WLAN_RATE.RATE_11N_HT40_MCS17:
                case WLAN_RATE.RATE_11N_HT40_MCS18:
                case WLAN_RATE.RATE_11N_HT40_MCS19:
                case WLAN_RATE.RATE_11N_HT40_MCS20:
                case WLAN_RATE.RATE_11N_HT40_MCS21:
                case WLAN_RATE.RATE_11N_HT40_MCS22:
                case WLAN_RATE.RATE_11N_HT40_MCS23:
                    // All 11n HT40 MCS values share one mode, which selects the 11n mask table,
                    // the AnalyzeHT40 name and technology code 1.
                    wifiMode = WLAN_MODE.WIFI_11N_40MHz;
                break;
                case WLAN_RATE.RATE_11AC_HT20_MCS0:
                case WLAN_RATE.RATE_11AC_HT20_MCS1:
                case WLAN_RATE.RATE_11AC_HT20_MCS2:
                case WLAN_RATE.RATE_11AC_HT20_MCS3:
                case WLAN_RATE.RATE_11AC_HT20_MCS4:
                case WLAN_RATE.RATE_11AC_HT20_MCS5:
                case WLAN_RATE.RATE_11AC_HT20_MCS6:
                case WLAN_RATE.RATE_11AC_HT20_MCS7:
                case WLAN_RATE.RATE_11AC_HT20_MCS8:

                case WLAN_RATE.RATE_11AC_HT20_MCS10:
                case WLAN_RATE.RATE_11AC_HT20_MCS11:
                case WLAN_RATE.RATE_11AC_HT20_MCS12:
                case WLAN_RATE.RATE_11AC_HT20_MCS13:
                case WLAN_RATE.RATE_11AC_HT20_MCS14:
                case WLAN_RATE.RATE_11AC_HT20_MCS15:
                case WLAN_RATE.RATE_11AC_HT20_MCS16:
                case WLAN_RATE.RATE_11AC_HT20_MCS17:
                case WLAN_RATE.RATE_11AC_HT20_MCS18:
                case WLAN_RATE.RATE_11AC_HT20_MCS19:

                case WLAN_RATE.RATE_11AC_HT20_MCS20:
                case WLAN_RATE.RATE_11AC_HT20_MCS21:
                case WLAN_RATE.RATE_11AC_HT20_MCS22:
                case WLAN_RATE.RATE_11AC_HT20_MCS23:
                case WLAN_RATE.RATE_11AC_HT20_MCS24:
                case WLAN_RATE.RATE_11AC_HT20_MCS25:
                case WLAN_RATE.RATE_11AC_HT20_MCS26:
                case WLAN_RATE.RATE_11AC_HT20_MCS27:
                case WLAN_RATE.RATE_11AC_HT20_MCS28:
                case WLAN_RATE.RATE_11AC_HT20_MCS29:
                    // HT20 11ac rates take the 11ac analysis and the freq_10Mz mask table.
                    wifiMode = WLAN_MODE.WIFI_11AC_HT20;
                    break;     
                case WLAN_RATE.RATE_11AC_HT40_MCS0:
                case WLAN_RATE.RATE_11AC_HT40_MCS1:
                case WLAN_RATE.RATE_11AC_HT40_MCS2:
                case WLAN_RATE.RATE_11AC_HT40_MCS3:
                case WLAN_RATE.RATE_11AC_HT40_MCS4:
                case WLAN_RATE.RATE_11AC_HT40_MCS5:
                case WLAN_RATE.RATE_11AC_HT40_MCS6:
                case WLAN_RATE.RATE_11AC_HT40_MCS7:
                case WLAN_RATE.RATE_11AC_HT40_MCS8:
                case WLAN_RATE.RATE_11AC_HT40_MCS9:

                case WLAN_RATE.RATE_11AC_HT40_MCS10:
                case WLAN_RATE.RATE_11AC_HT40_MCS11:
                case WLAN_RATE.RATE_11AC_HT40_MCS12:
                case WLAN_RATE.RATE_11AC_HT40_MCS13:
                case WLAN_RATE.RATE_11AC_HT40_MCS14:
                case WLAN_RATE.RATE_11AC_HT40_MCS15:
                case WLAN_RATE.RATE_11AC_HT40_MCS16:
                case WLAN_RATE.RATE_11AC_HT40_MCS17:
                case WLAN_RATE.RATE_11AC_HT40_MCS18:
                case WLAN_RATE.RATE_11AC_HT40_MCS19:

                case WLAN_RATE.RATE_11AC_HT40_MCS20:
                case WLAN_RATE.RATE_11AC_HT40_MCS21:
                case WLAN_RATE.RATE_11AC_HT40_MCS22:
                case WLAN_RATE.RATE_11AC_HT40_MCS23:
                case WLAN_RATE.RATE_11AC_HT40_MCS24:
                case WLAN_RATE.RATE_11AC_HT40_MCS25:
                case WLAN_RATE.RATE_11AC_HT40_MCS26:
                case WLAN_RATE.RATE_11AC_HT40_MCS27:
                case WLAN_RATE.RATE_11AC_HT40_MCS28:
                case WLAN_RATE.RATE_11AC_HT40_MCS29:
                    // 40 MHz 11ac rates map here, and MeasurePower's free-run path checks for this
                    // mode to set ht40Mode 1.
                    wifiMode = WLAN_MODE.WIFI_11AC_40MHz;
                    break;

                case WLAN_RATE.RATE_11AC_HT80_MCS0:
                    // Each 80 MHz rate is a separate case assigning the same mode; the result is
                    // the same as one grouped case.
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS1:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS2:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;   
                case WLAN_RATE.RATE_11AC_HT80_MCS3:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS4:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS5:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS6:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS7:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS8:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS9:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS10:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS11:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS12:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS13:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS14:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS15:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS16:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;    
                case WLAN_RATE.RATE_11AC_HT80_MCS17:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;                
                case WLAN_RATE.RATE_11AC_HT80_MCS18:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS19:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS20:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS21:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS22:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS23:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS24:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS25:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS26:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS27:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS28:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                case WLAN_RATE.RATE_11AC_HT80_MCS29:
                    wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
                    break;
                default:
                    // The out parameter must be assigned on every path, so unlisted rates throw,
                    // and the Measure calls rewrap this in their own exception.
                    throw new WCNCustomException("WLAN RATE not supported, Rate: " + rate.ToString() );
            }
        }

        /// <summary>
        /// Sets the VSA/VSG port directions from the configured RF port
        /// </summary>
        private void VSAVSGPortConfig()
        {
            // On an IQXEL160 (in any letter case), the first two slots get opposite ports; for
            // example, RFPort RIGHT yields RIGHT, LEFT, OFF, OFF. Otherwise slots 0 and 1 both use
            // the configured port. GetRFPortConfig rereads the config on each access and throws if
            // RFPort is missing.
            if (Model.ToUpper().Equals("IQXEL160"))
            {
                port[0] = (int)GetRFPortConfig;
                if (GetRFPortConfig == IQV_PORT_ENUM.IQV_PORT_LEFT)
                    port[1] = (int)IQV_PORT_ENUM.IQV_PORT_RIGHT;
                else
                    port[1] = (int)IQV_PORT_ENUM.IQV_PORT_LEFT;
                port[2] = port[3] = (int)IQV_PORT_ENUM.IQV_PORT_OFF;

            }
            else
            {
                port[0] = port[1] = (int)GetRFPortConfig;
                port[2] = port[3] = (int)IQV_PORT_ENUM.IQV_PORT_OFF;
            }
        }

        /// <summary>
        /// Free-running capture used by MeasurePower and MeasureCWFreqErr: it sets up the VSAs,
        /// switches generator output off and captures with a trigger level of 0.
        /// </summary>
        public bool acquireVSADataFreeRun(int ht40Mode)
        {
            int status = 0;
            // Local trigger type for free run, separate from the triggerType field used by
            // acquireVSAData.
            int triggerType = 1;

            try
            {
                VSAVSGPortConfig();
                // No peak-to-average headroom here: every VSA reference equals the expected level.
                peakPower[0] = peakPower[1] = peakPower[2] = peakPower[3] = wlanPowerLevelDBm;

                double triggerLevelDB = 0;
                // A single box uses the single-VSA call with port[0]; more boxes send all four
                // levels and ports.
                if (numTestBoxes == 1)
                {
                    status = SetVsa(wlanChFreqMHz * 1e06, peakPower[0], port[0], 0.0, triggerLevelDB, triggerPreTime, dFreqShiftHz);

                }
                else
                {
                    status = SetVsaNxN(wlanChFreqMHz * 1e06, peakPower, port, 0.0, triggerLevelDB, triggerPreTime, dFreqShiftHz);
                }

                // Each step runs only if the one before it returned 0. EnableVsgRF throws rather
                // than returning nonzero, while EnableVsgRFNxN returns its status.
                if (status == 0)
                {
                    if (numTestBoxes == 1)
                    {
                        status = EnableVsgRF(0);
                    }
                    else
                    {
                        status = EnableVsgRFNxN(0, 0, 0, 0);
                    }
                }

                if (status == 0)
                {
                   // Blocking capture (nonBlockingState 0) of wlanTimeOfCapture milliseconds,
                   // converted to seconds.
                   int nonBlockingState = 0;
                   status = VsaDataCapture(wlanTimeOfCapture * 1e-3, triggerType, sampleFreqHz, ht40Mode, nonBlockingState);
                }
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" acquireVSADataFreeRun() failed : " + err.ToString());
            }
            // False when a VSA setup call or the multi-box RF-off returned nonzero; other failures
            // arrive as exceptions wrapped by the catch.
            return (status == 0);
        }

        /// <summary>
        /// Straight-line interpolation between (xMin, yMin) and (xMax, yMax): with yMax -20, yMin
        /// 0, xMax 11 and xMin 9, x = 10 gives -10. Equal x bounds give an infinite or NaN result.
        /// </summary>
        private double IQInterpolate(double yMax, double yMin, double xMax, double xMin, double xVal)
        {
            return yMin + (yMax - yMin) / (xMax - xMin) * (xVal - xMin);
        }

        private void InitializeWifiMask(WLAN_MODE wifiMode, double freqMhz, out List<WIFI_MASK> wifiMask)
        {
            List<WIFI_MASK> maskTmp = new List<WIFI_MASK>();
            wifiMask = new List<WIFI_MASK>();

            WIFI_MASK entry = new WIFI_MASK();

            // Each table pair is one mask breakpoint: an absolute offset from the channel centre
            // in MHz and a level in dB relative to the spectrum peak, as VerifyPowerMask applies
            // them. Every mode uses five points.
            double[] freq_20M ={ 0, 11, 11, 22, 22 };
            double[] power_20M ={ 0, 0, -30, -30, -50 };       

            double[] freq_10Mx ={ 0, 9, 11, 20, 30 };
            double[] power_10Mx ={ 0, 0, -20, -28, -45 };

            double[] power_10My ={ 0, 0, -20, -28, -40 };

            double[] freq_10Mz ={ 0, 9, 11, 20, 30 };
            double[] power_10Mz ={ 0, 0, -20, -28, -40 };

            double[] freq_old = { 0, 9, 11, 20, 30 };
            double[] power_old = { 0, 0, -20, -28, -40 };

            double[] freq_ht40 = { 0, 19, 21, 40, 60 };

            double[] freq_vht80 = { 0, 39, 41, 80, 120 };

            // The mode picks the table. 11AG uses freq_old/power_old, 11B uses freq_20M/power_20M,
            // and HT20 11n and the 40 MHz 11n/11p modes use freq_10Mx. HT20 11ac uses freq_10Mz,
            // 40 MHz 11ac and 11p 10 MHz use freq_ht40, and the 80/160 MHz modes use freq_vht80;
            // these last three take their levels from power_10Mz.
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11AG:

                    for (int i = 0; i < 5; i++)
                    {               
                        entry = new WIFI_MASK(freq_old[i], power_old[i]);
                        maskTmp.Add(entry);
                    }
                    break;
                case WLAN_MODE.WIFI_11B:
                    for (int i = 0; i < 5; i++)
                    {
                        entry = new WIFI_MASK(freq_20M[i], power_20M[i]);
                        maskTmp.Add(entry);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_HT20: 
                    for (int i = 0; i < 5; i++)
                    {
                        // Below 2485 MHz the outer point is -45 dB (power_10Mx). At or above 2485
                        // MHz, as on a 5180 MHz channel, power_10My ends at -40 dB.
                        if( freqMhz < 2485  )
                            entry = new WIFI_MASK(freq_10Mx[i], power_10Mx[i]); // lower channels
                        else
                            entry = new WIFI_MASK(freq_10Mx[i], power_10My[i]); // upper channels
                        
                        maskTmp.Add(entry);
                    }
                    break;
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11P:
                    for (int i = 0; i < 5; i++)
                    {
                        if (freqMhz < 2485)
                            entry = new WIFI_MASK(freq_10Mx[i], power_10Mx[i]); // lower channels
                        else
                            entry = new WIFI_MASK(freq_10Mx[i], power_10My[i]); // upper channels
                        
                        maskTmp.Add(entry);
                    }       
                    break;
                case WLAN_MODE.WIFI_11AC_HT20:
                    for (int i = 0; i < 5; i++)
                        {
                            entry = new WIFI_MASK( freq_10Mz[i], power_10Mz[i] );
                      
                            maskTmp.Add(entry);
                        }
                    break;
                case WLAN_MODE.WIFI_11AC_40MHz:
                case WLAN_MODE.WIFI_11P_10MHz:
                    for (int i = 0; i < 5; i++)
                    {
                        entry = new WIFI_MASK(freq_ht40[i], power_10Mz[i]);
                      
                        maskTmp.Add(entry);
                    }     
                break;
                case WLAN_MODE.WIFI_MODE_AC_VHT80:
                case WLAN_MODE.WIFI_11AC_80MHz:           
                case WLAN_MODE.WIFI_11AC_160MHz_NC:
                case WLAN_MODE.WIFI_11AC_160MHz:
                    for (int i = 0; i < 5; i++)
                    {
                        entry = new WIFI_MASK(freq_vht80[i], power_10Mz[i]);

                        maskTmp.Add(entry);
                    }   
                    break;
                default:
                    break;
            }
            // An unlisted mode leaves the list empty, and VerifyPowerMask then fails on
            // wifiMask[0]; its catch reports that as a VerifyTXSpectrum failure.
            if (maskTmp.Count != 0)
            {
                wifiMask = maskTmp;
            }
        }

        //this function verifies the spectrum against the spectral mask for the given mode
        private void VerifyPowerMask(double[] freqBuf, double[] maskBuf, WLAN_MODE wifiMode, double chanFreq,
            out bool maskPass, out double violationPercent, out double[] margin_pos,
              out double[] margin_neg, out double[] freq_margin_pos, out double[] freq_margin_neg, out double[] spectrum, out double[] spectrumFreqs,
              out double[] mask, out double[] maskFreqs)
        {
            // Checks a spectrum trace against the mode's mask raised to the trace peak. freqBuf
            // holds offsets from the channel centre in Hz and maskBuf holds levels in dBm. It
            // tracks, for each side and mask segment, the largest excess over the mask and where
            // it occurs, plus the share of points above the mask. The outputs start as
            // placeholders and are replaced by copies of the inputs and the built mask on success.
            maskPass = true; // mark as PASS until a violation is found
            margin_pos = new double[4];
            margin_neg = new double[4];
            freq_margin_pos = new double[4];
            freq_margin_neg = new double[4];
            spectrum = new double[1];
            spectrumFreqs = new double[1];
            mask = new double[1];
            maskFreqs = new double[1];

            double maskmax = double.NegativeInfinity;
            double[] mask_spectrum = new double[maskBuf.Length];

            // Start and step come from the first two points, so the trace must be evenly spaced
            // with at least two points: -60e6 and -59.9e6 Hz give a start of -60 MHz and a step of
            // 0.1 MHz. This line is outside the try, so a shorter trace fails straight to the
            // caller's handler.
            double start_freq_Mhz = freqBuf[0] / 1e+06, delta_freq_Mhz = (freqBuf[1] - freqBuf[0]) / 1e06;

            // The mask is anchored at the trace peak: maskmax is the highest spectrum value.
            for (int j = 0; j < maskBuf.Length; j++)
            {
                if (maskBuf[j] > maskmax)
                {
                    maskmax = maskBuf[j];
                }
            }

            List<WIFI_MASK> wifiMask;
            InitializeWifiMask( wifiMode, chanFreq , out wifiMask );

            int index = 0;
            double searchFreqMhz = 0;
            double searchFreqAbsMhz = 0;
            double power = 0;
            violationPercent = 0; // number of points above the mask, converted to percent at the end
            // Four segment slots, one for each mask segment after the first breakpoint (slot =
            // index - 1). Starting at negative infinity lets any point in a segment replace them,
            // and segments with no points report negative infinity.
            for (int i = 0; i < 4; i++)
            {
                margin_neg[i] = margin_pos[i] = double.NegativeInfinity;
                freq_margin_neg[i] = freq_margin_pos[i] = double.NegativeInfinity;
            }
            searchFreqMhz = start_freq_Mhz;

            try
            {

                for ( int j = 0; j < maskBuf.Length; j++ )
                {
                    // get power value from mask
                    searchFreqAbsMhz = Math.Abs(searchFreqMhz);
                    // Walks the breakpoints for the absolute offset, using the 11ag table {0, 9,
                    // 11, 20, 30} / {0, 0, -20, -28, -40} as an example. 15 MHz stops at index 3
                    // (20 MHz), steps back to 2 and interpolates -20 + (-8/9)·4 ≈ -23.6 with index
                    // 2. 35 MHz reaches the last entry and takes -40 with index 4, and 5 MHz
                    // interpolates 0 with index 0.
                    index = 0;
                    WIFI_MASK entry = wifiMask[index];
                    // The loop ends by comparing each breakpoint with the last one by value
                    // (struct Equals), so it stops at the final entry.
                    while (!entry.Equals(wifiMask[wifiMask.Count - 1]))
                    {
                        if (searchFreqAbsMhz >= entry.freq)
                        {
                            index++;
                            entry = wifiMask[index];
                            if (entry.Equals(wifiMask[wifiMask.Count - 1]) && searchFreqAbsMhz >= entry.freq)
                            {
                                entry = wifiMask[index];
                                power = entry.power;
                                break;
                            }
                            else if (searchFreqAbsMhz < entry.freq)
                            {
                                double xMax = entry.freq;
                                double yMax = entry.power;
                                index--;
                                entry = wifiMask[index];
                                double xMin = entry.freq;
                                double yMin = entry.power;
                                power = IQInterpolate(yMax, yMin, xMax, xMin, searchFreqAbsMhz);
                                break;
                            }
                        }
                        else
                            break;
                    }
                    // move up by the mask max power
                    mask_spectrum[j] = maskmax + power;
                    // Points with index 0 lie within the first breakpoint span and are not judged.
                    // Elsewhere the mask level is maskmax + power (a -10 dBm peak and -23.6 dB
                    // give -33.6 dBm), and the excess is the spectrum value minus that level.
                    if (index != 0)
                    {
                        double temp = maskBuf[j] - mask_spectrum[j];

                        // Points past the middle index count as the upper side: with 401 points, j
                        // from 201 onward is upper and j = 200 goes to the lower side.
                        if (j > maskBuf.Length / 2)
                        {
                            // Each side keeps, per segment, the largest excess (the closest
                            // approach to, or worst breach of, the mask) with its absolute
                            // frequency; -15e6 Hz on a 5180 MHz channel records 5165 MHz.
                            if (temp > margin_pos[index - 1])
                            {
                                margin_pos[index - 1] = temp;
                                freq_margin_pos[index - 1] = freqBuf[j] / 1e06 + chanFreq;
                            }

                        }
                        else
                        {
                            if (temp > margin_neg[index - 1])
                            {
                                margin_neg[index - 1] = temp;
                                freq_margin_neg[index - 1] = freqBuf[j] / 1e06 + chanFreq;

                            }
                        }
                        // Only judged points count toward the violation total.
                        if (temp > 0)
                            violationPercent += 1;

                    }
                    searchFreqMhz += delta_freq_Mhz;
                }
                if (violationPercent > 0)
                    maskPass = false;

                // The outputs are fresh copies, and the mask shares the spectrum's frequency axis.
                mask = new double[mask_spectrum.Length];
                Array.Copy(mask_spectrum, mask, mask_spectrum.Length);
                spectrum = new double[maskBuf.Length];
                Array.Copy(maskBuf, spectrum, maskBuf.Length);
                spectrumFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, spectrumFreqs, freqBuf.Length);
                maskFreqs = new double[freqBuf.Length];
                Array.Copy(freqBuf, maskFreqs, freqBuf.Length);
            }
            catch (Exception err)
            {
                // Only the inner exception's message is carried into the new exception.
                WCNCustomException ex = new WCNCustomException("VerifyTXSpectrum() failed: " + err.Message);
                throw ex;
            }

            // For 11b, the table {0, 11, 11, 22, 22} puts judged points only at index 2 (11 to 22
            // MHz) and index 4 (22 MHz and beyond), filling slots 1 and 3. These are moved to
            // slots 0 and 1, and slots 2 and 3 are set to NaN.
            if (wifiMode == WLAN_MODE.WIFI_11B)
            {
                margin_pos[0] = margin_pos[1];
                freq_margin_pos[0] = freq_margin_pos[1];
                margin_neg[0] = margin_neg[1];
                freq_margin_neg[0] = freq_margin_neg[1];
                margin_pos[1] = margin_pos[3];
                freq_margin_pos[1] = freq_margin_pos[3];
                margin_neg[1] = margin_neg[3];
                freq_margin_neg[1] = freq_margin_neg[3];

                margin_pos[2] = Double.NaN;
                freq_margin_pos[2] = Double.NaN;
                margin_neg[2] = Double.NaN;
                freq_margin_neg[2] = Double.NaN;
                margin_pos[3] = Double.NaN;
                freq_margin_pos[3] = Double.NaN;
                margin_neg[3] = Double.NaN;
                freq_margin_neg[3] = Double.NaN;
            }

            // The count becomes a percentage of all points, in-band ones included, so 4 of 400
            // points gives 1%.
            violationPercent = violationPercent / maskBuf.Length * 100.0;
        }

        private String GetWavefileName( string rateName )
        {
            // A missing or empty entry throws with a message naming the config line to add.
            string wavefilename = GetConfigOptionString(rateName);
            if (string.IsNullOrEmpty(wavefilename))
            {
                throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test " +
                    "instrument config file <OptionalConfigInfoList> section : " +
                    "<InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
            }
            return wavefilename;
        }

        //assumes that the frequency lies within the mask frequency arrays
        private double getMaskPower(double freq, double[] maskVals, double[] maskFreqs)
        {
            double power = 0;
            int left = 0;
            int right = 0;
            // Finds the first segment whose ends enclose freq and interpolates on it: freqs {0,
            // 10} with values {0, -20} at 5 give m = -2, b = 0 and -10. A frequency outside the
            // table leaves left equal to right and throws, and a breakpoint shared by two segments
            // resolves to the left-hand one.
            for (int i = 0; i < maskFreqs.Length - 1; i++)
            {
                if (freq >= maskFreqs[i] && freq <= maskFreqs[i + 1])
                {
                    left = i;
                    right = i + 1;
                    break;
                }
            }

            //do a quick sanity check
            if (left == right)
            {
                throw new WCNCustomException("Error: could not find mask segment for frequency " + freq);
            }

            // interpolate power value for this frequency
            double x1 = maskFreqs[left];
            double y1 = maskVals[left];
            double x2 = maskFreqs[right];
            double y2 = maskVals[right];
            double m = (y2 - y1) / (x2 - x1);
            double b = y1 - m * x1;
            power = m * freq + b;
            return power;
        }

        private string Array2String(System.Array arr)
        {
            // Joins elements with ", " for log lines: {1, 2} gives "1, 2", and an empty array
            // gives an empty string.
            string str = "";
            for (int i = 0; i < arr.Length; i++)
            {
                if (i > 0) str += ", ";
                str += arr.GetValue(i);
            }
            return str;
        }

        private string AnalysisTypeString()
        {
            // A mode not listed returns an empty name, which is then passed as the measurement
            // name to SetAnalysisParameterInteger.
            string analysisString = "";
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                case WLAN_MODE.WIFI_11AG:
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11AC_HT20:
                    analysisString = "AnalyzeFFT";
                    break;
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11P:
                case WLAN_MODE.WIFI_11AC_40MHz: 
                case WLAN_MODE.WIFI_11P_10MHz:
                    analysisString = "AnalyzeHT40";
                    break;
                case WLAN_MODE.WIFI_MODE_AC_VHT80:
                case WLAN_MODE.WIFI_11AC_80MHz: 
                case WLAN_MODE.WIFI_11AC_160MHz_NC:  
                case WLAN_MODE.WIFI_11AC_160MHz:
                    analysisString = "AnalyzeVHT80Mask";
                    break;
            }
            return analysisString;

        }

        public bool GetEVMRMSPower(out double[] evmRmsPowerDBm)
        {
            // Fills at most the first two slots of a four-slot result that defaults to -999, using
            // the last waveform analysis; it returns true or throws.
            Double[] channelPowerDb = new Double[4];

            //Setting default val as -999        
            evmRmsPowerDBm = new Double[] { -999, -999, -999, -999 };

            try
            {
                //channelEVM
                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:
                        // 11b reports a single gap-free RMS power in slot 0.
                        evmRmsPowerDBm[0] = GetScalarMeasurement("rmsPowerNoGap", 0);
                        break;                    
                    default:
                        channelPowerDb[0] = GetScalarMeasurement("rxRmsPowerDb", 0);

                        // Single-stream rates use index 0 directly.
                        if (GetStreamNum(this.wlanRate) == 1)
                        {          
                            evmRmsPowerDBm[0] = channelPowerDb[0];                       
                       
                        }
                        else
                        {
                         
                            channelPowerDb[1] = GetScalarMeasurement("rxRmsPowerDb", 1);
                            channelPowerDb[2] = GetScalarMeasurement("rxRmsPowerDb", 2);
                            channelPowerDb[3] = GetScalarMeasurement("rxRmsPowerDb", 3);
                            
                            // Multi-stream powers are summed per pair in milliwatts and converted
                            // back. isChannEVM pairs indexes (0,1) and (2,3); otherwise the pairs
                            // are (0,2) and (1,3). Two 10 dBm values give 10 + 10 = 20 mW, about
                            // 13.0 dBm.
                            if (isChannEVM)
                            {
                                //add powerlevel in Liner
                                evmRmsPowerDBm[0] = PowerDB2Liner(channelPowerDb[0]) + PowerDB2Liner(channelPowerDb[1]);
                                evmRmsPowerDBm[1] = PowerDB2Liner(channelPowerDb[2]) + PowerDB2Liner(channelPowerDb[3]);
                            }
                            else
                            {
                                evmRmsPowerDBm[0] = PowerDB2Liner(channelPowerDb[0]) + PowerDB2Liner(channelPowerDb[2]);
                                evmRmsPowerDBm[1] = PowerDB2Liner(channelPowerDb[1]) + PowerDB2Liner(channelPowerDb[3]);
                            }
                           
                            evmRmsPowerDBm[0] = PowerLiner2Db(evmRmsPowerDBm[0]);
                            evmRmsPowerDBm[1] = PowerLiner2Db(evmRmsPowerDBm[1]);                            
                        }

                        break;
                }
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" GetRMSPower() failed : " + err.ToString() );
            }

            return true;
        }
              
        /// <summary>
        /// Reads transmit-quality scalars for the current mode into slot iVSA of the evm_ fields,
        /// and returns true or throws.
        /// </summary>
        private bool GetEVMTxQuality(int iVSA)
        {
            try
            {
                switch (wifiMode)
                {
                    case WLAN_MODE.WIFI_11B:

                        evm_freqErrorPPM[iVSA] = GetScalarMeasurement("freqErr", 0);
                        evm_phaseImbDeg[iVSA] = GetScalarMeasurement("phaseErr", 0);
                        evm_phaseNoise[iVSA] = GetScalarMeasurement("rmsPhaseNoise", 0);
                        evm_clockErrPPM[iVSA] = GetScalarMeasurement("clockErr", 0);
                        evm_ampErrDb[iVSA] = GetScalarMeasurement("ampErrDb", 0);
                        evm_loLeakage[iVSA] = GetScalarMeasurement("loLeakageDb", 0);
                        break;
                    
                    default:
                        if (GetStreamNum(this.wlanRate) == 1)
                        {
                            // Single-stream results come from index 0, the first signal in the
                            // order set by AnalyzeCaptureWaveform.
                            evm_freqErrorPPM[iVSA] = GetScalarMeasurement("freqErrorHz", 0);
                            evm_phaseImbDeg[iVSA] = GetScalarMeasurement("IQImbal_phaseDeg", 0);
                            evm_phaseNoise[iVSA] = GetScalarMeasurement("PhaseNoiseDeg_RmsAll", 0);
                            evm_clockErrPPM[iVSA] = GetScalarMeasurement("symClockErrorPpm", 0);
                            evm_ampErrDb[iVSA] = GetScalarMeasurement("IQImbal_amplDb", 0);
                            evm_loLeakage[iVSA] = GetScalarMeasurement("dcLeakageDbc", 0);
                        }
                        else
                        {
                            // For multi-stream rates, frequency error and clock error are read
                            // from index 0 for every VSA, while the IQ, phase-noise and leakage
                            // values come from index iVSA.
                            evm_freqErrorPPM[iVSA] = GetScalarMeasurement("freqErrorHz", 0);
                            evm_phaseImbDeg[iVSA] = GetScalarMeasurement("IQImbal_phaseDeg", iVSA);
                            evm_phaseNoise[iVSA] = GetScalarMeasurement("PhaseNoiseDeg_RmsAll", iVSA);
                            evm_clockErrPPM[iVSA] = GetScalarMeasurement("symClockErrorPpm", 0);
                            evm_ampErrDb[iVSA] = GetScalarMeasurement("IQImbal_amplDb", iVSA);
                            evm_loLeakage[iVSA] = GetScalarMeasurement("dcLeakageDbc", iVSA);
                        }
                        break;
                }
                // Dividing by the channel frequency in MHz turns hertz into ppm: 2412 Hz at 2412
                // MHz is 1 ppm. The division applies in every mode, 11b included.
                evm_freqErrorPPM[iVSA] /= wlanChFreqMHz;
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" GetEVMTxQuality() failed : " + err.ToString() );
            }

            return true;
        }

        private int TechnologyType()
        {
            // Code passed to LP_AnalyzeTechnologyFFT by MeasureMask; a mode not listed returns -1.
            switch (wifiMode)
            {   
                case WLAN_MODE.WIFI_11B:
                    return 3;
                case WLAN_MODE.WIFI_11AG:
                    return 2;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11P:
                    return 1;
                case WLAN_MODE.WIFI_11AC_HT20:
                case WLAN_MODE.WIFI_11AC_40MHz: 
                case WLAN_MODE.WIFI_11P_10MHz:
                case WLAN_MODE.WIFI_MODE_AC_VHT80:
                case WLAN_MODE.WIFI_11AC_80MHz:
                case WLAN_MODE.WIFI_11AC_160MHz_NC:
                case WLAN_MODE.WIFI_11AC_160MHz:
                        return 0;
            }
            return -1;
        }

        /// <summary>
        /// get EVM val
        /// </summary>
        /// <param name="iVSA">index of the VSA</param>
        private void GetEVM( int iVSA, ref double[] evm, ref double[] evmDataMb )
        {
            // Stores results at iVSA, so both arrays need iVSA + 1 slots; the second array
            // receives a data rate.
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:

                    // 11b reads evmPk and bitRateInMHz from index 0 whichever VSA is asked for.
                    evm[iVSA] = GetScalarMeasurement("evmPk", 0);
                    evmDataMb[iVSA] = GetScalarMeasurement("bitRateInMHz", 0);
                    break;
                                 
                default:
                    // Single-stream rates read index 0; multi-stream rates read each VSA's own
                    // index from the joint analysis.
                    if (GetStreamNum(wlanRate) == 1)
                    {
                        evm[iVSA] = GetScalarMeasurement("evmAvgAll", 0);
                        evmDataMb[iVSA] = GetScalarMeasurement("rateInfo_dataRateMbps", 0);
                    }
                    else
                    {
                        evm[iVSA] = GetScalarMeasurement("evmAvgAll", iVSA);
                        evmDataMb[iVSA] = GetScalarMeasurement("rateInfo_dataRateMbps", iVSA);
                    }
                    break;
            }   
        }

        /// <summary>
        /// call the LP calls for numchains and configureChain 
        /// assume DCremoval = 0
        /// assume method_11b = 1
        /// assume eq_taps = 1
        /// </summary>
        /// <param name="chainIndex">this indicates which chain VSA to configure</param>
        private bool AnalyzeCaptureWaveform( int chainIndex )
        {
            // status starts at -1, so a mode not listed in the switch returns false.
            int status = -1;
            // Builds the signal order. Multi-stream uses {1, 2, 3, 4}; single-stream puts
            // chainIndex first and fills the rest as below, so 2 gives {2, 1, 3, 4} and 3 gives
            // {3, 2, 3, 4}. Single-stream calls pass only the first element (valueSize 1).
            if (GetStreamNum(wlanRate) > 1)
            {
                arr[0] = 1;
                arr[1] = 2;
                arr[2] = 3;
                arr[3] = 4;
            }
            else
            {
                arr[0] = chainIndex;
                if (chainIndex == 2)
                {
                    arr[1] = 1;
                }
                else
                {
                    arr[1] = 2;
                }
                arr[2] = 3;
                arr[3] = 4;
            }
            // Copies the four ints into the shared 16-byte block before any parameter call that
            // reads it.
            Marshal.Copy(arr, 0, arrPtr, 4);
            switch (wifiMode)
            {
                case WLAN_MODE.WIFI_11B:
                    // For 11b, vsaNum is also set to 1. The status returned comes from the
                    // analysis call, because earlier statuses are overwritten.
                    SetAnalysisParameterIntegerArray("Analyze11b", "prefOrderSignals", arrPtr, 1);
                    status = SetAnalysisParameterInteger( "Analyze11b", "vsaNum", 1, false );
                    status = Analyze80211b(1, 0, 1, 8.8e-06, 1.52e-05);
                    break;
                case WLAN_MODE.WIFI_11AG:
                    // 11ag is analysed through the 11ac measurement with packet format 3. The
                    // power-detection list is set only for chains after the first, vsaNum is set
                    // with ignoreError true, and useAllSignals is off.
                    SetAnalysisParameterIntegerArray("Analyze80211ac", "prefOrderSignals", arrPtr, 1);
                    if (chainIndex > 1)
                    {
                        SetAnalysisParameterIntegerArray("Analyze80211ac", "powerDetectionSignals", arrPtr, 1);
                    }
                    status = SetAnalysisParameterInteger("Analyze80211ac", "vsaNum", 1, true );
                    status = SetAnalysisParameterInteger("Analyze80211ac", "useAllSignals", 0, false );

                    wlanpacketFormat = 3;
                    
                    status = Analyze80211ac (mimoConfig,
                        wlanEnablePhaseCorr,
                        wlanEnableSymTimingCorr,     
                        wlanEnableAmplitudeTracking, 
                        wlanDecodePSDU, 
                        wlanEnableFullPacketChannelEst, 
                        wlanfrequencyCorr,
                        null,    //referenceFile     
                        wlanpacketFormat, 
                        1,  //numberOfPacketToAnalysis
                        8.8e-06, 1.52e-05);
                    break;
                case WLAN_MODE.WIFI_11N_HT20:
                case WLAN_MODE.WIFI_11N_40MHz:
                case WLAN_MODE.WIFI_11P:
                    // Single-stream 11n analyses one signal with useAllSignals 0; multi-stream
                    // passes all four signals and sets useAllSignals 1.
                    if (GetStreamNum(wlanRate) == 1)
                    {
                        SetAnalysisParameterIntegerArray("Analyze80211n", "prefOrderSignals", arrPtr, 1);
                        SetAnalysisParameterInteger("Analyze80211n", "useAllSignals", 0, false);

                        if (chainIndex > 1)
                        {
                            SetAnalysisParameterIntegerArray("Analyze80211n", "powerDetectionSignals", arrPtr, 1);
                            
                        }
                    }
                    else
                    {
                        SetAnalysisParameterIntegerArray("Analyze80211n", "prefOrderSignals", arrPtr, 4);
                        SetAnalysisParameterInteger("Analyze80211n", "useAllSignals", 1, false );
                    }
                    wlanpacketFormat = 1;
                    // Calls the native 11n analysis directly, without the logging wrapper, using
                    // the "EWC" standard string and packet format 1.
                    status = LP_Analyze80211n("EWC",      //standard
                   mimoConfig,          //mimoConfig     
                   wlanEnablePhaseCorr,
                   wlanEnableSymTimingCorr,     
                   wlanEnableAmplitudeTracking, 
                   wlanDecodePSDU, 
                   wlanEnableFullPacketChannelEst, 
                   null,    //referenceFile        
                   wlanpacketFormat, 
                   wlanfrequencyCorr, 
                   8.8e-06, 1.52e-05);
                    break;
                case WLAN_MODE.WIFI_11AC_HT20:
                case WLAN_MODE.WIFI_11AC_40MHz:
                case WLAN_MODE.WIFI_11P_10MHz:
                case WLAN_MODE.WIFI_MODE_AC_VHT80:
                case WLAN_MODE.WIFI_11AC_80MHz:
                case WLAN_MODE.WIFI_11AC_160MHz_NC:
                case WLAN_MODE.WIFI_11AC_160MHz:
                    // 11ac and the wider modes follow the same single-stream and multi-stream
                    // split, with packet format 4.
                    if (GetStreamNum(wlanRate) == 1)
                    {
                        SetAnalysisParameterIntegerArray("Analyze80211ac", "prefOrderSignals", arrPtr, 1);
                        status = SetAnalysisParameterInteger("Analyze80211ac", "useAllSignals", 0, false);

                        if (chainIndex > 1)
                        {
                            SetAnalysisParameterIntegerArray("Analyze80211ac", "powerDetectionSignals", arrPtr, 1);
                        }
                    }
                    else
                    {
                        SetAnalysisParameterIntegerArray("Analyze80211ac", "prefOrderSignals", arrPtr, 4);
                        status = SetAnalysisParameterInteger("Analyze80211ac", "useAllSignals", 1, false);
                    }
                    wlanpacketFormat = 4;
                    status = Analyze80211ac(mimoConfig,
                        wlanEnablePhaseCorr,
                        wlanEnableSymTimingCorr,
                        wlanEnableAmplitudeTracking,
                        wlanDecodePSDU,
                        wlanEnableFullPacketChannelEst,
                        wlanfrequencyCorr,
                        null,    //referenceFile     
                        wlanpacketFormat,
                        1,  //numberOfPacketToAnalysis
                        8.8e-06, 1.52e-05);
                    break;
            }
            return (status == 0);
        }

        private void validateChainmask( uint chainMask )
        {
            // With more than one box and Model not exactly "IQxel160", bit 0 of the mask (chain 1)
            // must be set: 0x0002 throws and 0x0003 passes. Single-box setups accept any mask.
            if( numTestBoxes > 1 && (Model != "IQxel160") &&
                    ( ( chainMask & 0x0001 ) == 0 ) )
            {
                throw new WCNCustomException(" validateChainmask() chainMask: "
                + chainMask + " error, master VSA has to have signal." );
            }
        }

        private bool acquireVSAData( WLAN_RATE dataRate )
        {
            int status = 0;

            try
            {
                // The reference level for every VSA is the expected level plus the headroom: 16
                // dBm and 10 dB give 26 dBm.
                peakPower[0] = peakPower[1] = peakPower[2] = peakPower[3] = wlanPowerLevelDBm + peakToAvg;

                VSAVSGPortConfig();
                // Setup, RF-off and capture run in order, each only after a 0 status; a failure
                // makes the method return false or throw.
                if (numTestBoxes == 1)
                {
                    status = SetVsa(wlanChFreqMHz * 1e06, peakPower[0], port[0], 0.0, wlanVsaTriggerLevelDBm, triggerPreTime, dFreqShiftHz);
                }
                else
                {
                    status = SetVsaNxN(wlanChFreqMHz * 1e06, peakPower, port, 0.0, wlanVsaTriggerLevelDBm, triggerPreTime, dFreqShiftHz);                  
                }

                if (status == 0)
                {
                    if (numTestBoxes == 1)
                    {
                        status = EnableVsgRF(0);
                    }
                    else
                    {
                        status = EnableVsgRFNxN(0, 0, 0, 0);                    
                    }
                }
                int ht40Mode = 0;
         
                // The range checks use enum order, so each pair includes every rate declared
                // between its ends. HT40 rates select ht40Mode 1, HT80 rates 6, and all others 0.
                if ((dataRate >= WLAN_RATE.RATE_11N_HT40_MCS0 && dataRate <= WLAN_RATE.RATE_11N_HT40_MCS7) ||
                    (dataRate >= WLAN_RATE.RATE_11AC_HT40_MCS0 && dataRate <= WLAN_RATE.RATE_11AC_HT40_MCS9) ||
                    (dataRate >= WLAN_RATE.RATE_11N_HT40_MCS8 && dataRate <= WLAN_RATE.RATE_11N_HT40_MCS15) ||
                    (dataRate >= WLAN_RATE.RATE_11AC_HT40_MCS10 && dataRate <= WLAN_RATE.RATE_11AC_HT40_MCS19) ||
                    (dataRate >= WLAN_RATE.RATE_11N_HT40_MCS16 && dataRate <= WLAN_RATE.RATE_11N_HT40_MCS23) ||
                    (dataRate >= WLAN_RATE.RATE_11AC_HT40_MCS20 && dataRate <= WLAN_RATE.RATE_11AC_HT40_MCS29))
                {
                    ht40Mode = 1;
                }
                else if ((dataRate >= WLAN_RATE.RATE_11AC_HT80_MCS0 && dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS9) ||
                    (dataRate >= WLAN_RATE.RATE_11AC_HT80_MCS10 && dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS19) ||
                    (dataRate >= WLAN_RATE.RATE_11AC_HT80_MCS20 && dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS29))
                {
                    ht40Mode = 6;
                }

                if (status == 0)
                {
                   // Triggered, blocking capture; the triggerType field and the chain-1 trigger
                   // level decide when data is taken.
                   status = VsaDataCapture(wlanTimeOfCapture * 1e-3, triggerType, sampleFreqHz, ht40Mode, 0);
                }
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" acquireVSAData() failed : " + err.ToString());
            }
            return (status == 0);
        }

        private int GetStreamNum(WLAN_RATE dataRate)
        {
            // Stream count by position in WLAN_RATE: every rate declared up to RATE_11AC_HT80_MCS9
            // counts as 1, up to MCS19 as 2, and up to MCS29 as 3, while anything declared later
            // throws.
            if (dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS9)
            {
                return 1;
            }
            else if (dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS19)
            {
                return 2;
            }
            else if (dataRate <= WLAN_RATE.RATE_11AC_HT80_MCS29)
            {
                return 3;
            }
            throw new WCNCustomException("GetStreamNum():Rate input is not supported" + dataRate.ToString());
        }


        /// <summary>
        /// this method gets the frequency error in Hz
        /// </summary>
        /// <param name="chFreqMHz"></param>
        /// <param name="FreqErrHz"></param>
        /// <returns></returns>
        public bool MeasureCWFreqErr(double chFreqMHz, double powerLevelDBm, double[] pathLossDB, uint chainMask, out double FreqErrHz)
        {
            this.wlanChFreqMHz = chFreqMHz;
            // Only the single-chain masks 0x0001, 0x0002 and 0x0004 are accepted, choosing
            // pathLossDB[0], [1] or [2]. Any other mask throws before the try block, so that
            // exception reaches the caller unwrapped.
            if (chainMask == 0x0001)
            {
                this.wlanPathLossDb = pathLossDB[0];
            }
            else if (chainMask == 0x0002)
            {
                this.wlanPathLossDb = pathLossDB[1];
            }
            else if (chainMask == 0x0004)
            {
                this.wlanPathLossDb = pathLossDB[2];
            }
            else
            {
                throw new WCNCustomException(" MeasureCWFreqErr() failed, chain Mask set error:" + chainMask + "\nOnly run this function for single chain!");
            }
            // Expected level for the free-run capture, used directly as the VSA reference: 10 dBm
            // with 3 dB of loss gives 7 dBm.
            this.wlanPowerLevelDBm = powerLevelDBm - this.wlanPathLossDb;
            FreqErrHz = -999;
            wlanTimeOfCapture = .05;

            bool measurementOk = false;
            try
            {
                // The mode is forced so that later mode-dependent code has a valid value; no rate
                // is involved in a CW measurement.
                wifiMode = WLAN_MODE.WIFI_11AC_HT20;
                peakToAvg = 0; // not needed for CW, VSG is already at peak
                validateChainmask(chainMask);

                if (acquireVSADataFreeRun(0))
                {
                    // Native CW analysis called directly, without logging. A nonzero status
                    // throws; otherwise the reading is taken in Hz from the "frequency" scalar.
                    int status = LP_AnalyzeCWFreq();

                    if (status == 0)
                    {
                        FreqErrHz = GetScalarMeasurement("frequency", 0);                        
                    }
                    else
                    {
                        throw new WCNCustomException(" MeasureCWFreqErr() failed: LP_AnalyzeCWFreq() return: " + status);
                    }
                }
                measurementOk = true;                  
                
            }
            catch (Exception err)
            {
                throw new WCNCustomException(" MeasureCWFreqErr() failed : " + err.ToString());
            }
            return measurementOk;
        }

        //sends a SCPI command and waits
        private bool SendScpiCommand(string cmd, int sleepTimeMs)
        {
            // Sleeps for the full time even when the command failed.
            bool retVal = SendScpiCommand(cmd);
            Thread.Sleep(sleepTimeMs);
            return retVal;
        }

        //sends a SCPI command
        private bool SendScpiCommand(string cmd)
        {
            try
            {
                //first translate to ascii
                cmd += "" + "\0" + "\n";
                // A NUL and a newline are appended, and the string is converted to ASCII, with
                // characters outside it becoming '?'. A 3-character command becomes 5 bytes in an
                // unmanaged block, which is freed after the call.
                byte[] strAscii = Encoding.ASCII.GetBytes(cmd);
                IntPtr pStrAscii = Marshal.AllocHGlobal(strAscii.Length);
                Marshal.Copy(strAscii, 0, pStrAscii, strAscii.Length);

                AddDriverLog("LP_ScpiCommandSet", string.Format("Pre-call, command: {0}", cmd));
                int status = LP_ScpiCommandSet(pStrAscii);               
                AddDriverLog("LP_ScpiCommandSet", string.Format("Post-call,status: {0}", status));
                Marshal.FreeHGlobal(pStrAscii);

                return (status == 0);
            }
            catch (Exception err)
            {
                throw new WCNCustomException("SendScpiCommand(string cmd) Failed :" + err.ToString() );
            }
        }

        //LP_ScpiCommandQuery
        private bool SendScpiCommandQuery(string cmd, out string[] response, int sleepTimeMs)
        {         
            string outputStr;
            bool retVal = SendScpiCommandQuery(cmd, out outputStr);        
            // The response string is 4096 characters padded with NULs; trimming them and splitting
            // on commas turns "1,2,3" into three strings.
            response = outputStr.TrimEnd(new char[] { '\0' }).Split(new char[] { ',' });
            Thread.Sleep(sleepTimeMs);
            return retVal;
        }
        //LP_ScpiCommandQuery
        private bool SendScpiCommandQuery(string cmd, out string response)
        {
         
            try
            {
                //first translate to ascii
                cmd += "" + "\0" + "\n";
                byte[] strAscii = Encoding.ASCII.GetBytes(cmd);
                IntPtr pStrAscii = Marshal.AllocHGlobal(strAscii.Length);
                // Three unmanaged blocks hold the command, a 4096-byte response area, and 4 bytes
                // for the length the library writes. That length decides how many bytes are copied
                // into a 4096-byte array, which is decoded whole, so the result keeps trailing
                // NULs.
                IntPtr pStrResponse = Marshal.AllocHGlobal(MAX_BUFFER_SIZE);
                IntPtr pResponseSize = Marshal.AllocHGlobal(4);
                Marshal.Copy(strAscii, 0, pStrAscii, strAscii.Length);             
                AddDriverLog("LP_ScpiCommandQuery", string.Format("Pre-call, command: {0}", cmd));
                int status = LP_ScpiCommandQuery(pStrAscii, Max_Size, pStrResponse, pResponseSize);   
                
                int[] sizeHolder = new int[1];
                Marshal.Copy(pResponseSize, sizeHolder, 0, 1);
                byte[] responseAscii = new byte[MAX_BUFFER_SIZE];  
                Marshal.Copy(pStrResponse, responseAscii, 0, sizeHolder[0]);
                response = Encoding.ASCII.GetString(responseAscii);
                Marshal.FreeHGlobal(pStrAscii);
                Marshal.FreeHGlobal(pStrResponse);
                Marshal.FreeHGlobal(pResponseSize);
                AddDriverLog("LP_ScpiCommandQuery", string.Format("Post-call, status: {0}, response: {1}",
                    status, response));
                return status == 0;
            }
            catch (Exception err)
            {
                throw new WCNCustomException("SendScpiCommandQuery(string cmd, out string response) Failed :" + err.ToString() );
            }
        }

        private String getErrorMessage( int errorCode )
        {
            AddDriverLog("LP_GetErrorString", string.Format("Pre-call, errorCode: {0}", errorCode));
            IntPtr msgPtr;
            // The returned pointer is read, not freed, here. The loop copies a growing prefix (1,
            // 2, 3, ... bytes) until the last byte copied is NUL, capped at 1024, so "bad" stops
            // after 4 bytes.
            msgPtr = LP_GetErrorString(errorCode);
            byte[] asciiErrMsg = new byte[1024];
            for (int i = 0; i < asciiErrMsg.Length; i++)
            {
                byte[] errCharacter = new byte[i + 1];
                Marshal.Copy(msgPtr, errCharacter, 0, i+1);
                errCharacter.CopyTo(asciiErrMsg, 0);              
                if (errCharacter[i] == 0) break;
            }
            // Decoding the whole 1024-byte array leaves trailing NULs in the message.
            string errMessage = Encoding.ASCII.GetString(asciiErrMsg);
            AddDriverLog("LP_GetErrorString", string.Format("Post-call, errorMessage: {0}", errMessage));
            return errMessage;
        }

        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            string errMsg = "";
            AddDriverLog("LP_SetFrameCnt", string.Format("Pre-call,numOfFramesZeroForContinuous: {0}", numOfFramesZeroForContinuous));
            // The frame count is set first, and a failure throws before the RF state changes;
            // EnableVsgRF then throws on its own failure.
            int status = LP_SetFrameCnt(numOfFramesZeroForContinuous);
            if (status != 0)
            {
                errMsg = getErrorMessage(status);
                AddDriverLog("IQapi LP_SetFrameCnt Failed.", string.Format("Post-call,errMsg: {0}", errMsg));
                throw new WCNCustomException(errMsg);
            }

            int enable = rfEnable ? 1 : 0;
            AddDriverLog("LP_EnableVsgRF", string.Format("Pre-call,enable: {0}", enable));
            status = EnableVsgRF(enable);

        }

        /// <summary>
        /// Waits until the waveform has been sent or the timeout elapses. Always returns true.
        /// </summary>
        /// <returns></returns>
        public bool VSGSentDone()
        {
            // Polls LP_TxDone every 50 ms, with the counter starting at 50 and allowed up to
            // 20000: at most 400 polls, about 20 s. Timing out and finishing look the same to the
            // caller.
            int sleepTime = 50; //ms

            int sleepCounter = sleepTime;

            while (sleepCounter <= PER_VSG_TIMEOUT_SEC * 1000)
            {
                AddDriverLog("LP_TxDone", "Pre-call,None");
                int status = LP_TxDone();
                if (status == 0)
                {
                    break;
                }
                Thread.Sleep(sleepTime);
                sleepCounter+= sleepTime;
            }
            return true;  
        }
       
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            // One level for all four generators; the array overload then does the port setup and
            // frequency conversion.
            double[] powerLevelDBm = { signalLeveldBm, signalLeveldBm, signalLeveldBm, signalLeveldBm };
            VSGSet(frequencyMHz, powerLevelDBm);
        }

        public void ConnectToTester(bool wlan = false)
        {
            int status = -1;
            
            // Set before initialisation is attempted, so it stays true even if connecting fails.
            isRxNxN = true;

            AddDriverLog("LP_Init", string.Format("Pre-call, measurement: void"));
            // Library initialisation must succeed before any tester connection is attempted; a
            // nonzero status throws at the end.
            status = LP_Init(1, 0);                
            AddDriverLog("LP_Init", string.Format("Post-call,status: {0}", status));
            
            if (status == 0)
            {
                // Up to four tester addresses are read from config, and entries that are not
                // present come back null.
                string ipAddr0 = GetConfigOptionString("IP_ADDRESS_0");
                string ipAddr1 = GetConfigOptionString("IP_ADDRESS_1");
                string ipAddr2 = GetConfigOptionString("IP_ADDRESS_2");
                string ipAddr3 = GetConfigOptionString("IP_ADDRESS_3");

                // The MIMO_CONFIG entry goes into a local that hides the field, and the field
                // itself is forced to "nxn". A missing MIMO_CONFIG means 1X1, and a missing Model
                // means IQXEL80.
                string mimoConfig = GetConfigOptionString("MIMO_CONFIG");
                Model = GetConfigOptionString("Model");
                this.mimoConfig = "nxn";
                if (mimoConfig == null)
                    mimoConfig = "1X1";
                if (Model == null)
                    Model = "IQXEL80";

                // Upper-casing lets "2x2" match "2X2". numTestBoxes becomes the number of boxes
                // the case connects: 1, 2, 3 or 4, so "3X4" gives 4.
                switch (mimoConfig.ToUpper())
                {
                    case "1X1":
                        // Without IP_ADDRESS_0, the host of HWInterface is used when it implements
                        // ITcpClient; if neither gives a value, the call throws.
                        if (ipAddr0 == null)
                        {
                            ITcpClient tcpHW = this.HWInterface as ITcpClient;
                            if (tcpHW != null)
                            {
                                ipAddr0 = tcpHW.Host;
                            }
                        }
                        if (ipAddr0 != null)
                        {
                            AddDriverLog("LP_InitTester", string.Format("Pre-call, ip address: {0}", ipAddr0));                            
                            status = LP_InitTester(ipAddr0, 0);              
                            AddDriverLog("LP_InitTester", string.Format("Post-call,status: {0}", status));
                            if (status != 0)
                            {
                                throw new WCNCustomException(" ConnectToTester() LP_InitTester failed status:" + status);
                            }         
                        }
                        else
                        {
                            throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- need provide ipAddress0 for MIMO_CONFIG: 1x1 IQxel" );
                        }
                        testerInitialized = true;
                        numTestBoxes = 1;
                        break;
                    case "1X2":
                    case "2X2":
                       // An IQXEL160 connects both radios through IP_ADDRESS_0 with connection
                       // type 1. Other models need IP_ADDRESS_0 and IP_ADDRESS_1 and use type 0.
                       // Either way, two boxes are recorded.
                       if (Model.ToUpper().Equals("IQXEL160"))
                           {
                            if (ipAddr0 != null)
                            {                        
                                AddDriverLog("LP_InitTester2", string.Format("Pre-call, ip addresses: {0} {1}", ipAddr0, ipAddr0));
                                status = LP_InitTester2(ipAddr0, ipAddr0, 1);

                                AddDriverLog("LP_InitTester2", string.Format("Post-call,status: {0}", status));
                                if (status != 0)
                                {
                                    throw new WCNCustomException(" ConnectToTester() LP_InitTester2 failed status:" + status);
                                }
                            }
                            else
                            {
                                throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- need provide ipAddress0 for MIMO_CONFIG: 2x2 IQxel160 ");
                            }
                       }
                       else
                       {
                           if (ipAddr0 != null && ipAddr1 != null)
                           {
                               AddDriverLog("LP_InitTester2", string.Format("Pre-call, ip addresses: {0} {1}", ipAddr0, ipAddr1));
                               status = LP_InitTester2(ipAddr0, ipAddr1, 0);
                               AddDriverLog("LP_InitTester2", string.Format("Post-call,status: {0}", status));
                               if (status != 0)
                               {
                                   throw new WCNCustomException(" ConnectToTester() LP_InitTester2 failed status:" + status);
                               }
                           }
                           else
                           {
                               throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- need provide ipAddress0, ipAddress1 for MIMO_CONFIG: 2x2");
                           }
                       }
                       testerInitialized = true;
                       numTestBoxes = 2;
                        break;
                    case "2X3":
                    case "3X3":
                        // Three addresses are required for 2X3 and 3X3.
                        if (ipAddr0 != null && ipAddr1 != null && ipAddr2 != null)
                        {
                            AddDriverLog("LP_InitTester3", string.Format("Pre-call, ip addresses: {0} {1} {2}", ipAddr0, ipAddr1, ipAddr2));
                            status = LP_InitTester3(ipAddr0, ipAddr1, ipAddr2, 0);
                            AddDriverLog("LP_InitTester3", string.Format("Post-call,status: {0}", status));
                            if (status != 0)
                            {
                                throw new WCNCustomException(" ConnectToTester() LP_InitTester3 failed status:" + status);
                            }
                        }
                        else
                        {
                            throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- need provide ipAddress0, ipAddress1, ipAddress2 for MIMO_CONFIG: " + mimoConfig);
                        }
                        testerInitialized = true;
                        numTestBoxes = 3;
                        break;
                    case "2X4":
                    case "3X4":
                    case "4X4":
                        // Four addresses are required for 2X4, 3X4 and 4X4.
                        if (ipAddr0 != null && ipAddr1 != null && ipAddr2 != null && ipAddr3 != null)
                        {
                            AddDriverLog("LP_InitTester4", string.Format("Pre-call, ip addresses: {0} {1} {2} {3}", ipAddr0, ipAddr1, ipAddr2, ipAddr3));
                            status = LP_InitTester4(ipAddr0, ipAddr1, ipAddr2, ipAddr3, 0);
                            AddDriverLog("LP_InitTester3", string.Format("Post-call,status: {0}", status));
                            if (status != 0)
                            {
                                throw new WCNCustomException(" ConnectToTester() LP_InitTester4 failed status:" + status);
                            }
                        }
                        else
                        {
                            throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- need provide ipAddress0, ipAddress1, ipAddress2, ipAddress3" +
                                "for MIMO_CONFIG: " + mimoConfig);
                        }
                        testerInitialized = true;
                        numTestBoxes = 4;
                        break;
                    default:
                        // Any other MIMO_CONFIG string throws after the library has been
                        // initialised.
                        throw new WCNCustomException(" ConnectToTester() ConfigFile Err -- MIMO_CONFIG:" + mimoConfig);
                }
            }
            else
            {
                throw new WCNCustomException(" ConnectToTester() failed.");
            }
        }

        public void DisconnectToTester()
        {
            // Term throws on a nonzero status from LP_Term.
            Term();
        }

        /// <summary>
        /// get the IQmeasure library version string
        /// </summary>
        /// <returns></returns>
        public string GetTesterVersion()
        {
            string tempVersionString = getIqMeasureVersion();
            return tempVersionString;
        }

        /// <summary>
        /// read the wave file path from the configuration
        /// </summary>
        /// <returns></returns>
        protected string GetWavefilePathConfig()
        {
            // Reads the WaveFilePath entry; a missing or empty entry throws with the config line
            // to add.
            string rateName = GetConfigOptionString("WaveFilePath");    
            if (string.IsNullOrEmpty(rateName))
            {
                throw new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the test " +
                    "instrument config file <OptionalConfigInfoList> section : " +
                    "<InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
            }
            return rateName;
        }

        /// <summary>
        /// Add log info 
        /// </summary>
        public static void AddDriverLog(string functionaName, string message)
        {
            // Every driver trace in this class goes through here as a verbose user message tagged
            // with the function name.
            Log.Add(new Message(MessageType.DRIVER_VERBOSE_USER_MESSAGE, functionaName, message));
        }

        protected double PowerDB2Liner( double powerDb )
        {
            // dB to linear: 10^(dB/10), so 3 dBm gives about 1.995 mW.
            double powerLiner = Math.Pow( 10, powerDb / 10 );
            return powerLiner;
        }

        protected double PowerLiner2Db( double PwrLiner )
        {
            // Linear to dB: 10·log10, so 20 mW gives about 13.01 dBm, and zero gives negative
            // infinity.
            double powerDb = 10 * Math.Log10( PwrLiner );
            return powerDb;
        }

        protected double EVMDB2Liner( double evmDb )
        {
            // Amplitude form: 10^(dB/20), so -20 dB gives 0.1.
            double evmLiner = Math.Pow( 10, evmDb / 20 );
            return evmLiner;
        }

        protected double EVMLiner2Db( double evmLiner )
        {
            // 20·log10 of a linear EVM, so 0.1 gives -20 dB.
            double evmDb = 20 * Math.Log10( evmLiner );
            return evmDb;
        }

        /// <summary>
        /// get a value from the config option
        /// </summary>
        /// <param name="optionName"></param>
        /// <returns></returns>
        protected string GetConfigOptionString( string optionName )
        {
            string retString = null; // by default return null - an indicator that the OptionalConfigureInfoList did not have the value in it
            // Missing keys give null, which callers use to detect absent entries; a null
            // dictionary throws NullReferenceException here.
            if( OptionalConfigureInfoList.ContainsKey( optionName ) )
                retString = OptionalConfigureInfoList[optionName];
            return retString;
        }

        public IQV_PORT_ENUM GetRFPortConfig
        {
            get
            {
                // Not cached: every read parses the RFPort config entry again.
                return getRFPortConfigFromFile();
            }
        }

        private IQV_PORT_ENUM getRFPortConfigFromFile()
        {
            IQV_PORT_ENUM enumVal;
            // Parses RFPort without regard to case: LEFT and RIGHT map to their ports, any other
            // non-empty value maps to LEFT, and a missing entry throws.
            string rateName = this.GetConfigOptionString("RFPort");

            if (string.IsNullOrEmpty(rateName))
            {
                throw new WCNCustomException("Failed to find RF Port information");
            }

            switch (rateName.ToUpper())
            {
                case "LEFT":
                    enumVal = IQV_PORT_ENUM.IQV_PORT_LEFT;
                    break;
                case "RIGHT":
                    enumVal = IQV_PORT_ENUM.IQV_PORT_RIGHT;
                    break;
                default:
                    enumVal = IQV_PORT_ENUM.IQV_PORT_LEFT;
                    break;
            }
            return enumVal;
        }

        #region IInstrument Members

        /// <summary>
        /// Hardware interface
        /// </summary>
        public IHWInterface HWInterface
        {
            get
            {
                // ConnectToTester reads this for the 1X1 address fallback.
                return this.hwInterface;
            }
            set
            {
                this.hwInterface = value;
            }
        }


        /// <summary>
        ///  parameters from the common settings in the instrument tag of the wcn tester configuration xml file
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                // GetConfigOptionString reads this on every lookup.
                return optionalConfigureInfoList;
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }

        #endregion



        /// <summary>
        /// One mask breakpoint. As a struct it compares by field values, which VerifyPowerMask
        /// relies on to detect the last breakpoint.
        /// </summary>
        private struct WIFI_MASK
        {
            public double freq;
            public double power;

            public WIFI_MASK(double Freq, double Power)
            {
                this.freq = Freq;
                this.power = Power;
            }
        }

        /// <summary>
        /// The values are cast to int and carried in the port arrays to the native VSA and VSG
        /// calls.
        /// </summary>
        public enum IQV_PORT_ENUM
        {
            IQV_PORT_OFF = 1,
            IQV_PORT_LEFT = 2,
            IQV_PORT_RIGHT = 3
        }

        public Capabilities getCapabilities()
        {
            // mimo is true whenever MIMO_CONFIG is present and is anything other than 1x1, in any
            // letter case. Warm-up packets and segment margins are requested on every call.
            Capabilities caps = new Capabilities();

            string mimo = this.GetConfigOptionString("MIMO_CONFIG");
            if (mimo != null && mimo.ToLower() != "1x1")
                caps.mimo = true;

            caps.needWarmupPacket = true;
            caps.useSegmentMargins = true;

            return caps;
        }

        /// <summary>
        /// MAC address override is not supported by this instrument.
        /// </summary>
        /// <param name="macAddr"></param>
        /// <returns></returns>
        public bool SetMacAddress1(byte[] macAddr)
        {
            // Throws on every call, so callers cannot override the MAC address through this
            // instrument.
            throw new WCNCustomException("This test instrument does not support MAC address override.");
        }

        /// <summary>
        /// Blocker mode is not used by this instrument.
        /// </summary>
        public void BlockerModeOn()
        {            
        }
        
        /// <summary>
        /// Blocker mode is not used by this instrument.
        /// </summary>
        public void BlockerModeOff()
        {   
        }

        /// <summary>
        /// returns the blocker chain mask based on the configured RF port.
        /// </summary>
        public ChainMask GetBlockerChainMask()
        {
            // LEFT maps to Chain_1 and RIGHT to Chain_2; reading the port throws if RFPort is
            // missing.
            IQV_PORT_ENUM iqVConnect = this.GetRFPortConfig;

            switch( iqVConnect )
            {
                case IQV_PORT_ENUM.IQV_PORT_LEFT:
                    return ChainMask.Chain_1;

                case IQV_PORT_ENUM.IQV_PORT_RIGHT:
                    return ChainMask.Chain_2;

                default:
                        return DEFAULT_BLOCKER_CHAIN_MASK;
            }
        }

        #region iqmeasure Imports

        /// <summary>
        /// wrapper for SetVsaNxN: initialize VSA parameters- param(s): (in)double rfFreqHz:Center frequency of the expected signal in Hz, (in)double[] rfAmplDb:Power level of the signal at input port of the VSA, (in)ref int port:Port on the instrument that is connected to the DUT, c = IQmeasure::SetVsaNxN(rfFreqHz,rfAmplDb,port,extAttenDb,triggerLevelDb,triggerPreTime,dFreqShiftHz);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsaNxN(double rfFreqHz, double[] rfAmplDb, int[] port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz);

        /// <summary>
        /// wrapper for SetVsa : initialize one single VSA parameters  - param(s): (in)double rfFreqHz:Center frequency of the expected signal in Hz, (in)double rfAmplDb:Power level of the signal at input port of the VSA, (in)int port:Port on the instrument that is connected to the DUT
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsa(double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz);

        /// <summary>
        /// wrapper for EnableVsgRFNxN: Turn ON or OFF VSG RF - param(s): (in)int enabled : 1 to turn ON; 0 to turn OFF
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_EnableVsgRFNxN(int vsg1Enabled, int vsg2Enabled, int vsg3Enabled, int vsg4Enabled);

        /// <summary>
        /// wrapper for EnableVsgRF: Turn ON or OFF VSG RF for single testbox - param(s): (in)int enabled : 1 to turn ON; 0 to turn OFF c = IQmeasure::EnableVsgRF(enabled);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_EnableVsgRF(int enabled);        

        /// <summary>
        /// wrapper for VsaDataCapture: Mainly used for waveform capture. - param(s): (in)double samplingTimeSecs:capture time(secs), (in)int triggerType, c = IQmeasure::VsaDataCapture(samplingTimSecs,triggerType,sampleFreqHz,ht40mode, nonBlockingState);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_VsaDataCapture(double samplingTimeSecs, int triggerType, double sampleFreqHz, int ht40Mode, int nonBlockingState = 1 );

        /// <summary>
        /// wrapper for Init: c = IQmeasure::Init(IQtype, testerControlMethod);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Init(int IQtype = 1, int testerControlMethod = 0);

        /// <summary>
        /// Fills the caller's buffer with the version text. By default the bool return is
        /// marshalled as a 4-byte Win32 BOOL, and getIqMeasureVersion ignores it.
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern bool LP_GetVersion(IntPtr buffer, int buf_size);

        /// <summary>
        /// wrapper for InitTester: Initialize the tester IP address. - param(s): ipAddress:Ip address to connect in xxx.xxx.xxx.xxx format, c = IQmeasure::InitTester(ipAddress);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_InitTester(string ipAddress, int IQxelConnectionType = 0 );

        /// <summary>
        /// wrapper for InitTester2: Initialize the tester IP addresses for two radios. - param(s): ipAddress1, ipAddress2 in xxx.xxx.xxx.xxx format, c = IQmeasure::InitTester2(ipAddress1,ipAddress2);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_InitTester2(string ipAddress1, string ipAddress2, int IQxelConnectionType = 0 );

        /// <summary>
        /// wrapper for InitTester3: Initialize the tester IP addresses for three radios. - param(s): ipAddress1, ipAddress2, ipAddress3 in xxx.xxx.xxx.xxx format, c = IQmeasure::InitTester3(ipAddress1,ipAddress2,ipAddress3);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_InitTester3(string ipAddress1, string ipAddress2, string ipAddress3, int IQxelConnectionType = 0 );

        /// <summary>
        /// wrapper for InitTester4: Initialize the tester IP addresses for four radios. - param(s): ipAddress1, ipAddress2, ipAddress3, ipAddress4 in xxx.xxx.xxx.xxx format, c = IQmeasure::InitTester4(ipAddress1,ipAddress2,ipAddress3,ipAddress4);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_InitTester4(string ipAddress1, string ipAddress2, string ipAddress3, string ipAddress4, int IQxelConnectionType = 0);

        /// <summary>
        /// wrapper for SetAnalysisParameterInteger: set a provided value to a value using direct parameter name - param(s): measurement - The name of the measurement interface, parameter - The name of the direct parameter to configure, value - Value to set
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetAnalysisParameterInteger(
            string measurement,
            string parameter,
            int value);

        /// <summary>
        /// wrapper for SetAnalysisParameterIntegerArray: set provided values using an array - param(s): measurement - The name of the measurement interface, parameter - The name of the direct parameter to configure, value - Values to set, valueSize - Size of the input array
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetAnalysisParameterIntegerArray(
            string measurement,
            string parameter,
            IntPtr value,
            int valueSize);

        /// <summary>
        /// wrapper for Analyze80211b: performs 11b analysis. - param(s): eq_taps:Equalization taps, DCremove11b_flag:If true, DC value is removed before analysis, method_11b:EVM method, prePowStartSec:Start of preamble power analysis window wrt start of packet, prePowStopSec:End of preamble power analysis window wrt the start of packet
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Analyze80211b(int eq_taps = 1, int DCremove11b_flag = 0, int method_11b = 1, double prePowStartSec = 8.8E-06, double prePowStopSec = 1.52E-05);

        /// <summary>
        /// wrapper for Analyze80211ag: performs 11ag analysis. c = IQmeasure::Analyze80211ag(ph_corr_mode, ch_estimate, sym_tim_corr, freq_sync, ampl_track, prePowStartSec, prePowStopSec);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Analyze80211ag(int ph_corr_mode = 2, int ch_estimate = 1, int sym_tim_corr = 2, int freq_sync = 2, int ampl_track = 1, double prePowStartSec = 8.8E-06, double prePowStopSec = 1.52E-05);

        /// <summary>
        /// wrapper for Analyze80211n: performs 11n analysis. c = IQmeasure::Analyze80211n(standard, mimoConfig, enablePhaseCorr, enableSymTimingCorr, enableAmplitudeTracking, decodePSDU, enableFullPacketChannelEst, referenceFile, packetFormat, frequencyCorr, prePowStartSec, prePowStopSec);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Analyze80211n(
		string type,
		string mode, 
		int enablePhaseCorr = 1, 
		int enableSymTimingCorr = 1, 
		int enableAmplitudeTracking = 0, 
		int decodePSDU = 1, 
		int enableFullPacketChannelEst = 0, 
		string referenceFile = null, 
		int packetFormat = 0, 
		int frequencyCorr = 2, 
		double prePowStartSec = 8.8E-06, 
		double prePowStopSec = 1.52E-05);

        /// <summary>
        /// wrapper for Analyze80211ac: performs 11ac analysis. c = IQmeasure::Analyze80211ac(mimoConfig, enablePhaseCorr, enableSymTimingCorr, enableAmplitudeTracking, decodePSDU, enableFullPacketChannelEst, frequencyCorr, referenceFile, packetFormat, numberOfPacketToAnalysis, prePowStartSec, prePowStopSec);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Analyze80211ac(
		string mode = "nxn", 
		int enablePhaseCorr = 1, 
		int enableSymTimingCorr = 1, 
		int enableAmplitudeTracking = 0, 
		int decodePSDU = 0, 
		int enableFullPacketChannelEst = 0, 
        int frequencyCorr = 2,
		string referenceFile = null, 
		int packetFormat = 0, 
		int numberOfPacketToAnalysis = 1, 
		double prePowStartSec = 8.8E-06, 
		double prePowStopSec = 1.52E-05);

        /// <summary>
        /// wrapper for AnalyzeCWFreq: frequency error of a CW signal, single chain only.
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeCWFreq();

        /// <summary>
        /// wrapper for AnalyzeFFT: performs FFT analysis. c = IQmeasure::AnalyzeFFT(NFFT, res_bw, window_type);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeFFT(double NFFT = 0, double res_bw = 100e+03, string window_type = "");

        /// <summary>
        /// wrapper for AnalyzeVHT80Mask: performs VHT80 Mask analysis. - param(s): c = IQmeasure::AnalyzeVHT80Mask();
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeVHT80Mask();

        /// <summary>
        /// wrapper for GetScalarMeasurement: Called after performing an analysis. Gets the value corresponding to the measurement to be retrieved. - param(s): measurement:Name of the measurement, index:Index of the measurement value(0 is the default)
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern double LP_GetScalarMeasurement(
		string measurement, 
		int index = 0);

        /// <summary>
        /// wrapper for AnalyzeHT40Mask: performs HT40 Mask analysis. - param(s): c = IQmeasure::AnalyzeHT40Mask();
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeHT40Mask();

        /// <summary>
        /// wrapper reference: AnalyzeTechnologyFFT
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeTechnologyFFT(int technology, double NFFT = 0, double res_bw = 100e+03, string window_type = "" );

        /// <summary>
        /// wrapper reference: AnalyzeVHT80TechnologyFFT
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzeVHT80TechnologyFFT(double NFFT = 0, double res_bw = 100e+03, string window_type = "");

        /// <summary>
        /// wrapper for 
        /// AnalyzePower:  calculates the average power in the analyze buffer.
        /// parameter(s): T_interval - The time interval between power samples for an ungapped signal, max_pow_diff_dB - The maximum power difference between signals.
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_AnalyzePower(double T_interval = 0, double max_pow_diff_dB = 0);

        /// <summary>
        /// wrapper for 
        /// GetVectorMeasurement:  retrieves a vector of points of a specific measurement. Called after an analysis.
        /// param(s): measurement - Name of the vector measurement, bufferLength - Length of the buffers
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_GetVectorMeasurement(string measurement, double[] bufferReal, double[] bufferImag, int bufferLength);

        /// <summary>
        /// wrapper for 
        ///  SaveVsaSignalFile:  saves the analysis signal into a file.
        ///  param(s): c = IQmeasure::SaveVsaSignalFile(buffer);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SaveVsaSignalFile(String buffer);

        /// <summary>
        /// wrapper for 
        ///  LoadVsaSignalFile:  loads the analysis signal from a file.
        ///  param(s): c = IQmeasure::LoadVsaSignalFile(buffer);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_LoadVsaSignalFile(String buffer);

        /// <summary>
        /// wrapper for LP_GetErrorString
        /// </summary>
        /// <param name="errorCode">error code returned by an IQmeasure call</param>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern IntPtr LP_GetErrorString(int errorCode);

        /// <summary>
        /// wrapper for SetVsgNxN: configure multiple VSGs at once. - param(s): c = IQmeasure::SetVsgNxN(rfFreqHz, rfPowerLeveldBm, port, dFreqShiftHz);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsgNxN(double rfFreqHz, double[] rfPowerLeveldBm, int[] port, double dFreqShiftHz = 0);

        /// <summary>
        /// wrapper for SetVsgCw: configure VSG to output a CW at a given frequency offset
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsgCw(double sineFreqHz, double offsetFrequencyMHz, double rfPowerLeveldBm, int port);


        /// <summary>
        /// wrapper for SetVsg: configure VSG RF frequency, amplitude level, and port - param(s): rfFreqHz:The center frequency of the signal, rfPowerLeveldBm:VSG output level, port:The VSG port which connects to the DUT, c = IQmeasure::SetVsg(rfFreqHz, rfPowerLeveldBm, port);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsg(double rfFreqHz, double rfPowerLeveldBm, int port);

        /// <summary>
        /// LP_SetFrameCnt ; Set the frame count of the VSG: param(s): frameCnt - number of packets. 0 - continuous
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetFrameCnt(int frameCnt);

        /// <summary>
        /// LP_SetVsgModulation: param(s): c = IQmeasure::SetVsgModulation(modFileName, loadInternalWaveform);
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_SetVsgModulation(string modFileName, int loadInternalWaveform = 0);

        /// <summary>
        /// LP_TxDone: param(s): c = IQmeasure::TxDone ();
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_TxDone();

        /// <summary>
        /// LP_ScpiCommandSet: sends a SCPI command
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_ScpiCommandSet( IntPtr scpiCommand );

        /// <summary>
        /// LP_ScpiCommandQuery: sends a SCPI query and reads the response
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_ScpiCommandQuery(IntPtr query, UInt32 max_size, IntPtr response, IntPtr actual_size);

        /// <summary>
        /// LP_Term: frees the resources allocated by the library.  param(s): c = IQmeasure::Term();
        /// </summary>
        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        protected internal static extern int LP_Term();

        #endregion
    }
}
