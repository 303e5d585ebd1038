// The IQ2010 drivers use the LPIQxel common class's port numbers (IQmeasure's port argument, 1 to 3).
global using IQV_PORT_ENUM = RALNOZA.TILib.WCNTester.WCNTester_LPIQxelCommon.IQV_PORT_ENUM;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Base driver for the IQ2010 line (WLAN, BT, FM, 802.15.4): the tester is driven through
    /// LitePoint's IQmeasure library, not over SCPI. Connects by IP address, routes the generator
    /// and analyzer to the configured RF port, and wraps the IQmeasure calls its drivers share.
    /// </summary>
    public class WCNTester_LPIQ2010Common : StreamInstrument
    {
        /// <summary>
        /// The last argument of LP_VsaDataCapture: a blocking capture returns with the data.
        /// </summary>
        public enum IQMEASURE_CAPTURE_NONBLOCKING_STATES
        {
            BLOCKING = 0,
            ARM_TRIGGER = 1,
            CHECK_TRIGGER = 2
        };

        public enum IQM_FM_AUDIO_CHANNEL
        {
            LEFT_ONLY = 0,
            RIGHT_ONLY = 1,
            LEFT_EQUALS_RIGHT = 2,
            LEFT_EQUALS_MINUS_RIGHT = 3
        };

        public enum IQM_FM_VSA_FILTER
        {
            NO_FILTER = 0,
            GAUSSIAN = 1,
            BLACKMAN_HARRIS = 2
        };

        public enum IQM_FM_AUDIO_FILTER_TYPE
        {
            NO_FILTER = 0,
            A_WEIGHTING = 1,
            DEEMPHASIS = 2
        };

        #region DLL Imports

        protected const string iqMeasureDllName = "IQmeasure.dll";

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_Init(int IQtype = 1, int testerControlMethod = 0);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_InitTester(string ipAddress, int IQxelConnectionType = 0);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern bool LP_GetVersion(IntPtr buffer, int buf_size);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_Term();

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern IntPtr LP_GetErrorString(int errorCode);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsg(double rfFreqHz, double rfPowerLeveldBm, int port);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsgModulation(string modFileName, int loadInternalWaveform = 0);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetFrameCnt(int frameCnt);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_EnableVsgRF(int enabled);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_TxDone();

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsa(double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsaBluetooth(double rfFreqHz, double rfAmplDb, int port, double triggerLevelDb, double triggerPreTime);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_VsaDataCapture(double samplingTimeSecs, int triggerType, double sampleFreqHz, int ht40Mode, int nonBlockingState);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SaveVsaSignalFile(string fileName);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_AnalyzeBluetooth(double data_rate, string analysis_type);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_AnalyzeZigbee();

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern double LP_GetScalarMeasurement(string measurement, int index = 0);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_SetVsg", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_SetVsg(uint carrierFreqHz, double carrierPowerdBm, int modulationEnable, uint totalFmDeviationHz, int stereoEnable, uint pilotDeviationHz, int rdsEnable, uint rdsDeviationHz, int preEmphasisMode, string rdsTransmitString);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_SetAudioSingleTone", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_SetAudioSingleTone(double audioToneFreqHz, int leftRightChannelSelect, double audioToneAmpPercent, int stereo);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_SetVsgDistortion", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_SetVsgDistortion(int amDistortionEnable, uint amFrequencyHz, uint amDepthPercent);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_StartVsg", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_StartVsg();

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_StopVsg", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_StopVsg();

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_StopVsgInterference", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_StopVsgInterference();

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_SetVsa", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_SetVsa(uint carrierFreqHz, double expectedPeakInputPowerdBm);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_VsaDataCapture", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_VsaDataCapture(double captureTimemillisec);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_Analyze_RF", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_Analyze_RF(int rfResBWHz, int rfOBWPercent, int rfPowerMeasBWHz, int windowType);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_Analyze_Demod", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_Analyze_Demod(int audioDemodResolution);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_Analyze_Audio_Stereo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_Analyze_Audio_Stereo(int audioDemodResolution, int audioBandwidthStartHz, int audioBandwidthEndHz, int audioFilter1, int audioFilter2, double audioFilter2Param, int audioFilter3, double audioFilter3Param, int audioFilter4, double audioFilter4Param);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_GetScalarMeasurement", CallingConvention = CallingConvention.Cdecl)]
        private static extern double LP_FM_GetScalarMeasurement(string measurement, int index);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_AudioDataCapture", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_AudioDataCapture(string saveFileLocation, double captureDurationMilliSec, int samplingRate, int stereo);

        [DllImport(iqMeasureDllName, EntryPoint = "LP_FM_LoadAudioCapture", CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_FM_LoadAudioCapture(string fileName);

        #endregion

        #region IQmeasure wrappers

        /// <summary>
        /// Writes one line to the driver log: the IQmeasure call and its arguments or result.
        /// </summary>
        public static void AddDriverLog(string functionName, string message)
        {
            RALNOZA.TILib.Logger.Log.Add(new RALNOZA.TILib.Logger.Message(RALNOZA.TILib.Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, functionName, message));
        }

        /// <summary>
        /// The text IQmeasure gives for an error code.
        /// </summary>
        protected string getErrorMessage(int errorCode)
        {
            return Marshal.PtrToStringAnsi(LP_GetErrorString(errorCode));
        }

        protected int VsaDataCapture(double samplingTimeSecs, int triggerType, double sampleFreqHz, int ht40Mode, IQMEASURE_CAPTURE_NONBLOCKING_STATES nonBlockingState)
        {
            return LP_VsaDataCapture(samplingTimeSecs, triggerType, sampleFreqHz, ht40Mode, (int)nonBlockingState);
        }

        /// <summary>
        /// Each FM call throws with IQmeasure's text when the library refuses it.
        /// </summary>
        private void CheckFm(string function, int err)
        {
            AddDriverLog(function, "Post-call,err: " + err);
            if (err != 0)
            {
                throw new WCNCustomException(function + " failed: " + getErrorMessage(err));
            }
        }

        protected void DOTNET_LP_FM_SetVsg(uint carrierFreqHz, double carrierPowerdBm, FM_VSG_MOD_STATE modulationEnable, uint totalFmDeviationHz,
            FM_VSG_STEREO_STATE stereoEnable, uint pilotDeviationHz, FM_VSG_RDS_STATE rdsEnable, uint rdsDeviationHz, FM_PREEMPHASIS preEmphasis, string rdsTransmitString)
        {
            CheckFm("LP_FM_SetVsg", LP_FM_SetVsg(carrierFreqHz, carrierPowerdBm, (int)modulationEnable, totalFmDeviationHz, (int)stereoEnable,
                pilotDeviationHz, (int)rdsEnable, rdsDeviationHz, (int)preEmphasis, rdsTransmitString));
        }

        protected void DOTNET_LP_FM_SetAudioSingleTone(double audioToneFreqHz, IQM_FM_AUDIO_CHANNEL channel, double audioToneAmpPercent, FM_VSG_STEREO_STATE stereo)
        {
            CheckFm("LP_FM_SetAudioSingleTone", LP_FM_SetAudioSingleTone(audioToneFreqHz, (int)channel, audioToneAmpPercent, (int)stereo));
        }

        protected void DOTNET_LP_FM_SetVsgAmDistortion(FM_VSG_AM_STATE amEnable, uint amFreqHz, uint amDepthPercent)
        {
            CheckFm("LP_FM_SetVsgDistortion", LP_FM_SetVsgDistortion((int)amEnable, amFreqHz, amDepthPercent));
        }

        protected void DOTNET_LP_FM_StartVsg()
        {
            CheckFm("LP_FM_StartVsg", LP_FM_StartVsg());
        }

        protected void DOTNET_LP_FM_StopVsg()
        {
            CheckFm("LP_FM_StopVsg", LP_FM_StopVsg());
        }

        protected void DOTNET_LP_FM_StopVsgInterference()
        {
            CheckFm("LP_FM_StopVsgInterference", LP_FM_StopVsgInterference());
        }

        protected void DOTNET_LP_FM_SetVsa(uint carrierFreqHz, double expectedPeakInputPowerdBm)
        {
            CheckFm("LP_FM_SetVsa", LP_FM_SetVsa(carrierFreqHz, expectedPeakInputPowerdBm));
        }

        protected void DOTNET_LP_FM_VsaDataCapture(double captureTimemillisec)
        {
            CheckFm("LP_FM_VsaDataCapture", LP_FM_VsaDataCapture(captureTimemillisec));
        }

        protected void DOTNET_LP_FM_Analyze_RF(int rfResBWHz, int rfOBWPercent, int rfPowerMeasBWHz, IQM_FM_VSA_FILTER windowType)
        {
            CheckFm("LP_FM_Analyze_RF", LP_FM_Analyze_RF(rfResBWHz, rfOBWPercent, rfPowerMeasBWHz, (int)windowType));
        }

        protected void DOTNET_LP_FM_Analyze_Demod(int audioDemodResolution)
        {
            CheckFm("LP_FM_Analyze_Demod", LP_FM_Analyze_Demod(audioDemodResolution));
        }

        protected void DOTNET_LP_FM_Analyze_Audio_Stereo(int audioDemodResolution, int audioBandwidthStartHz, int audioBandwidthEndHz, int audioFilter1,
            IQM_FM_AUDIO_FILTER_TYPE audioFilter2, double audioFilter2Param, IQM_FM_AUDIO_FILTER_TYPE audioFilter3, double audioFilter3Param,
            IQM_FM_AUDIO_FILTER_TYPE audioFilter4, double audioFilter4Param)
        {
            CheckFm("LP_FM_Analyze_Audio_Stereo", LP_FM_Analyze_Audio_Stereo(audioDemodResolution, audioBandwidthStartHz, audioBandwidthEndHz, audioFilter1,
                (int)audioFilter2, audioFilter2Param, (int)audioFilter3, audioFilter3Param, (int)audioFilter4, audioFilter4Param));
        }

        protected double DOTNET_LP_FM_GetScalarMeasurement(string measurement, int index)
        {
            return LP_FM_GetScalarMeasurement(measurement, index);
        }

        protected void DOTNET_LP_FM_AudioDataCapture(string saveFileLocation, double captureDurationMilliSec, int samplingRate, FM_VSG_STEREO_STATE stereo)
        {
            CheckFm("LP_FM_AudioDataCapture", LP_FM_AudioDataCapture(saveFileLocation, captureDurationMilliSec, samplingRate, (int)stereo));
        }

        protected void DOTNET_LP_FM_LoadAudioCapture(string fileName)
        {
            CheckFm("LP_FM_LoadAudioCapture", LP_FM_LoadAudioCapture(fileName));
        }

        #endregion

        #region Connect, identify

        /// <summary>
        /// Opens IQmeasure and the tester at IP_ADDRESS_0 of the optional configuration, or at the
        /// host of a TCP hardware interface when the configuration names none.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            AddDriverLog("LP_Init", "Pre-call");
            int err = LP_Init(1, 0);
            if (err != 0)
            {
                throw new WCNCustomException("ConnectToTester() LP_Init failed: " + getErrorMessage(err));
            }

            string ipAddress = GetConfigOptionString("IP_ADDRESS_0");
            ITcpClient tcp = HWInterface as ITcpClient;
            if (ipAddress == null && tcp != null)
            {
                ipAddress = tcp.Host;
            }
            if (ipAddress == null)
            {
                throw new WCNCustomException("ConnectToTester() needs the tester's IP address: add <InfoItem Name=\"IP_ADDRESS_0\" Value=\"xxx.xxx.xxx.xxx\" /> to the OptionalConfigInfoList");
            }

            AddDriverLog("LP_InitTester", "Pre-call,ipAddress: " + ipAddress);
            err = LP_InitTester(ipAddress, 0);
            if (err != 0)
            {
                throw new WCNCustomException("ConnectToTester() LP_InitTester failed: " + getErrorMessage(err));
            }
        }

        public void DisconnectToTester()
        {
            AddDriverLog("LP_Term", "Pre-call");
            LP_Term();
        }

        public string GetTesterVersion()
        {
            IntPtr buffer = Marshal.AllocHGlobal(4096);
            try
            {
                if (!LP_GetVersion(buffer, 4096))
                {
                    throw new WCNCustomException("GetTesterVersion() LP_GetVersion failed");
                }
                return Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        #endregion

        #region Routing, generator

        /// <summary>
        /// The port from the "RFPort" entry: RIGHT gives the right port, anything else the left.
        /// </summary>
        public IQV_PORT_ENUM GetRFPortConfig
        {
            get
            {
                string port = GetConfigOptionString("RFPort");
                if (String.IsNullOrEmpty(port))
                {
                    throw new WCNCustomException("Failed to find RF Port information");
                }
                return port.ToUpper() == "RIGHT" ? IQV_PORT_ENUM.IQV_PORT_RIGHT : IQV_PORT_ENUM.IQV_PORT_LEFT;
            }
        }

        /// <summary>
        /// The IQ2010 routes by the RFPort configuration of each call.
        /// </summary>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
        }

        public void SetDutIndex(int dutindex)
        {
        }

        /// <summary>
        /// Frequency is given in MHz and sent in Hz, on the configured port. RF stays as it was.
        /// </summary>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            AddDriverLog("LP_SetVsg", "Pre-call,frequencyMHz: " + frequencyMHz + ",signalLeveldBm: " + signalLeveldBm);
            int err = LP_SetVsg(frequencyMHz * 1e6, signalLeveldBm, (int)GetRFPortConfig);
            if (err != 0)
            {
                throw new WCNCustomException("VSGSet() failed: " + getErrorMessage(err));
            }
        }

        /// <summary>
        /// The frame count is set when enabling (zero plays the waveform continuously).
        /// </summary>
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            int err;
            if (rfEnable)
            {
                AddDriverLog("LP_SetFrameCnt", "Pre-call,numOfFramesZeroForContinuous: " + numOfFramesZeroForContinuous);
                err = LP_SetFrameCnt(numOfFramesZeroForContinuous);
                if (err != 0)
                {
                    throw new WCNCustomException("LP_SetFrameCnt failed: " + getErrorMessage(err));
                }
            }
            AddDriverLog("LP_EnableVsgRF", "Pre-call,enable: " + rfEnable);
            err = LP_EnableVsgRF(rfEnable ? 1 : 0);
            if (err != 0)
            {
                throw new WCNCustomException("LP_EnableVsgRF failed: " + getErrorMessage(err));
            }
        }

        /// <summary>
        /// Polls LP_TxDone every 50 ms for up to 20 s; false if the frames are not sent by then.
        /// </summary>
        public bool VSGSentDone()
        {
            for (int waitedMs = 0; waitedMs <= 20000; waitedMs += 50)
            {
                if (LP_TxDone() == 0)
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// A CW carrier from the FM generator: no modulation, no stereo, no RDS.
        /// </summary>
        public void EnableCWVSG(double levelDbm, uint frequencyHz, bool enable)
        {
            if (enable)
            {
                DOTNET_LP_FM_SetVsg(frequencyHz, levelDbm, FM_VSG_MOD_STATE.MOD_OFF, 0, FM_VSG_STEREO_STATE.STEREO_OFF, 0,
                    FM_VSG_RDS_STATE.RDS_OFF, 0, FM_PREEMPHASIS.PRE_EMPHASIS_NONE, "");
                DOTNET_LP_FM_StartVsg();
            }
            else
            {
                DOTNET_LP_FM_StopVsg();
            }
        }

        #endregion

        #region Configuration

        public Type GetUnderlyingType()
        {
            throw new NotSupportedException();
        }

        public bool IsEntryValid(string key, string value)
        {
            throw new NotSupportedException();
        }

        public void SetItemInfo(string key, string value)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Arbitrary waveform

        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        #endregion
    }
}
