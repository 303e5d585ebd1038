using System;
using System.Windows.Forms;

namespace RALNOZA.TILib.WCNTester
{
    public class WCNTester_LPIQ2010FM : WCNTester_LPIQ2010Common, IWCNTesterInterface_FM, IWCNTester
    {
        #region CommonProperties
            bool isAudioAnalysisDataCurrent = false;
            bool isVsaSetup = false;
        #endregion // CommonProperties

        #region PropertyAccessors
            // This pair of functions and their backing store are useful for implementing auto
            // audio analysis if/when we ever get a handle on analysis time.
            private bool IsAudioAnalysisDataCurrent
            {
                get { return this.isAudioAnalysisDataCurrent; }
                set { this.isAudioAnalysisDataCurrent = value; }
            }
            
            private bool IsVsaSetup
            {
                get { return this.isVsaSetup; }
                set { this.isVsaSetup = value; }
            }
        #endregion // PropertyAccessors

        #region Private Parameter Member Variables

            // Used by SetupFmVSA()
            private UInt32 fmCarrierFreqHz = 0;

            // Used by VSG modulated signal generation
            private double fmCarrierPowerdBm = 0.0;
            private FM_VSG_MOD_STATE fmModulationEnable = FM_VSG_MOD_STATE.MOD_OFF;
            private UInt32 fmTotalDeviationHz = 0;
            private FM_VSG_STEREO_STATE fmStereoEnable = FM_VSG_STEREO_STATE.STEREO_OFF;
            private UInt32 fmPilotDeviationHz = 0;
            private FM_VSG_RDS_STATE fmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
            private UInt32 fmRdsDeviationHz = 0;
            private FM_PREEMPHASIS fmPreEmphasis;
            private string fmRdsTransmitString;
            private double fmAudioToneFreqHz = 0;
            private FM_VSG_AM_STATE fmAmEnable = FM_VSG_AM_STATE.AM_OFF;
            private UInt32 fmAmFreqHz = 0;
            private UInt32 fmAmDepthPercent = 0;

        #endregion // Private Parameter Member Variables

        #region PrivatePropertyAccessors

            private UInt32 FmCarrierFreqHz
            {
                get { return this.fmCarrierFreqHz; }
                set { this.fmCarrierFreqHz = value; }
            }

            private double FmCarrierPowerdBm
            {
                get { return this.fmCarrierPowerdBm; }
                set { this.fmCarrierPowerdBm = value; }
            }

            private FM_VSG_MOD_STATE FmModulationEnable
            {
                get { return this.fmModulationEnable; }
                set { this.fmModulationEnable = value; }
            }

            private UInt32 FmTotalDeviationHz
            {
                get { return this.fmTotalDeviationHz; }
                set { this.fmTotalDeviationHz = value; }
            }

            private FM_VSG_STEREO_STATE FmStereoEnable
            {
                get { return this.fmStereoEnable; }
                set { this.fmStereoEnable = value; }
            }

            private UInt32 FmPilotDeviationHz
            {
                get { return this.fmPilotDeviationHz; }
                set { this.fmPilotDeviationHz = value; }
            }

            private FM_VSG_RDS_STATE FmRdsEnable
            {
                get { return this.fmRdsEnable; }
                set { this.fmRdsEnable = value; }
            }

            private UInt32 FmRdsDeviationHz
            {
                get { return this.fmRdsDeviationHz; }
                set { this.fmRdsDeviationHz = value; }
            }

            private FM_PREEMPHASIS FmPreEmphasis
            {
                get { return this.fmPreEmphasis; }
                set { this.fmPreEmphasis = value; }
            }

            private string FmRdsTransmitString
            {
                get { return this.fmRdsTransmitString; }
                set { this.fmRdsTransmitString = value; }
            }

            private double FmAudioToneFreqHz
            {
                get { return this.fmAudioToneFreqHz; }
                set { this.fmAudioToneFreqHz = value; }
            }

            private FM_VSG_AM_STATE FmAmEnable
            {
                get { return this.fmAmEnable; }
                set { this.fmAmEnable = value; }
            }

            private UInt32 FmAmFreqHz
            {
                get { return this.fmAmFreqHz; }
                set { this.fmAmFreqHz = value; }
            }

            private UInt32 FmAmDepthPercent
            {
                get { return this.fmAmDepthPercent; }
                set { this.fmAmDepthPercent = value; }
            }

        #endregion // PrivatePropertyAccessors

        #region IWCNTesterInterface_FM Members

        #region VsgControl

            //Actual units are dependent on the type of signal generator being used.
            //If the generated signal has been modulated, use this function to set 
            //the power of the carrier. Should use the same units of power as in 
            //SetupRfSignal(...). This sets the RMS power, not the peak power, of 
            //the generated RF signal. This function should not be called before the
            //FM VSG has been set up.
            //
            //Assumptions: 
            //1. We are passing the same units as in SetupFmSignal.
            //2. We wouldn't need to support multiple channels 
            public void AdjustFmSignalPower(double carrierPowerdBm)
            {
                // First establish base class parameters
                FmCarrierPowerdBm = carrierPowerdBm;
                // Changing the carrier power invalidates earlier audio analysis, so SNR/THD
                // getters will throw until a new analysis runs.
                this.IsAudioAnalysisDataCurrent = false;

                // Plug this into the IQApp2010 FM VSG
                DOTNET_LP_FM_SetVsg(FmCarrierFreqHz, carrierPowerdBm, FmModulationEnable, FmTotalDeviationHz,
                    FmStereoEnable, FmPilotDeviationHz, FmRdsEnable, FmRdsDeviationHz,
                    FmPreEmphasis, FmRdsTransmitString);

                // Mirrors the setup methods: mono tones go on the left channel only, stereo tones
                // on both channels equally, so the restarted signal matches the one set up before.
                WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL audioChannel = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_ONLY;
                if (this.FmStereoEnable == FM_VSG_STEREO_STATE.STEREO_ON)
                    audioChannel = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_EQUALS_RIGHT;
                // The 100.0 is passed unchanged in every call in this class.
                DOTNET_LP_FM_SetAudioSingleTone(FmAudioToneFreqHz, audioChannel, 100.0, this.FmStereoEnable);
                DOTNET_LP_FM_StartVsg();
            }


            //Calls StopVsg in the concrete class 
            //Note that StopVsg() is not guranteed to put the 
            //instrument into a no-modulation (i.e. CW) state. 
            //Depending on the instrument in use, this function 
            //may leave the instrument in a CW state, modulated 
            //or unmodulated stereo, or modulated or unmodulated mono state.
            //This function does not in itself call EnableVSG.
            public void StopFmVsg()
            {
                DOTNET_LP_FM_StopVsg();
            }
        #endregion // VsgControl

        #region VsaControl
        
            // Turns on and configures the VSA for subsequent measurements
            public void SetupFmVSA(UInt32 carrierFreqHz)
            {
                // Stored so a later AdjustFmSignalPower regenerates at this frequency; changing
                // the VSA frequency therefore also changes the VSG frequency used from then on.
                FmCarrierFreqHz = carrierFreqHz;    // Needed to support changing VSA frequency but keeping everything else constant

                // Determine the level (which should be somewhat higher than expected TX power)
                double maxPower = GetFmExpectedMaxTxPower();

                // The reference level comes from configuration and throws if FmExpectedMaxTxPower
                // is missing; IsVsaSetup is set only after SetVsa returns, so a failing call
                // leaves measurements blocked.
                DOTNET_LP_FM_SetVsa(carrierFreqHz, maxPower);
                this.IsVsaSetup = true;
            }

            public void MeasureTxOutputPower(out double rfLevel)
            {
                // Out parameters receive placeholder values before the guard so they are assigned
                // even on the exception path.
                rfLevel = -99.9;
                if (!this.IsVsaSetup)
                {
                    throw new WCNCustomException("Attempted VSA measurement (Tx power) before VSA was setup");
                }

                double captureDuration = GetFmVsaCaptureDuration();
                DOTNET_LP_FM_VsaDataCapture(captureDuration);
                // Hard coding the following two parameters in this function.
                WCNTester_LPIQ2010Common.IQM_FM_VSA_FILTER filterBW = WCNTester_LPIQ2010Common.IQM_FM_VSA_FILTER.BLACKMAN_HARRIS;
                // A fixed Blackman-Harris filter and fixed analysis arguments are used regardless
                // of configuration; totalPower is read from the result of this analysis.
                DOTNET_LP_FM_Analyze_RF(1, 99, 200000, filterBW);
                rfLevel = DOTNET_LP_FM_GetScalarMeasurement("totalPower", 0);
            }

            public void MeasureTxFmDeviation(out double PlusPeakDev, out double MinusPeakDev, out double AvgPeakDev, out double RmsPeakDev, out double Cfo)
            {
                PlusPeakDev = 0.0;
                MinusPeakDev = 0.0;
                AvgPeakDev = 0.0;
                RmsPeakDev = 0.0;
                Cfo = 0.0;
                if (!this.IsVsaSetup)
                {
                    throw new WCNCustomException("Attempted VSA measurement (FM Deviation) before VSA was setup");
                }

                double captureDuration = GetFmVsaCaptureDuration();
                DOTNET_LP_FM_VsaDataCapture(captureDuration);
                // Each measurement takes its own fresh capture, so readings from separate calls
                // come from different capture windows.
                DOTNET_LP_FM_Analyze_Demod(10);
                
                PlusPeakDev = DOTNET_LP_FM_GetScalarMeasurement("demodPlusPeakDeviation", 0);
                MinusPeakDev = DOTNET_LP_FM_GetScalarMeasurement("demodMinusPeakDeviation", 0);
                AvgPeakDev = DOTNET_LP_FM_GetScalarMeasurement("demodAveragePeakDeviation", 0);
                RmsPeakDev = DOTNET_LP_FM_GetScalarMeasurement("demodRmsPeakDeviation", 0);
                Cfo = DOTNET_LP_FM_GetScalarMeasurement("demodCfo", 0);
            }

            // Important: You must call VsaSetup() earlier to get the VSA locked onto the carrier
            public void MeasureTxStereoSNR(FM_DEEMPHASIS deEmphasis, out double leftSNR, out double rightSNR)
            {
                leftSNR = 0.0;
                rightSNR = 0.0;
                if (!this.IsVsaSetup)
                {
                    throw new WCNCustomException("Attempted VSA measurement (Stereo SNR) before VSA was setup");
                }
                
                // Adjust the VSA capture timeout according to expected duration of audio signal plus some overhead!
                double captureDuration = GetFmVsaCaptureDuration();
                DOTNET_LP_FM_VsaDataCapture(captureDuration);

                // The following parameters are for Stereo only!
                int demodResolution = 3;               // Default arbitrary resolution supported in Mono and Stereo
                int audioBWstart = 300;                // Standard for Mono and Stereo audio BW
                int audioBWend = 15000;                // Upper limit for Stereo
                // These defaults assume 75 µs de-emphasis; the switch below overrides them. A
                // deEmphasis value not in the switch keeps the 75 µs defaults.
                int audioFilter1 = 2;                  // De-Emphasis supported in Mono only! No other filters are used in Stereo.
                WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE audioFilter2 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.A_WEIGHTING;   // Applies to Mono and Stereo
                double audioFilter2Var = 0.0;

                WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE audioFilter4 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.DEEMPHASIS;
                double audioFilter4Var = 0.000075;

                switch (deEmphasis)
                {
                    case FM_DEEMPHASIS.DE_EMPHASIS_NONE:
                        // With no emphasis, audioFilter1 changes from 2 to 1, matching the value
                        // used for file-based analysis below, and the de-emphasis filter is
                        // removed.
                        audioFilter1 = 1;
                        audioFilter4 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.NO_FILTER;
                        audioFilter4Var = 0.0;
                        break;
                    case FM_DEEMPHASIS.DE_EMPHASIS_25US:
                        audioFilter4 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.DEEMPHASIS;   // 2.5e−5 seconds deemphasis
                        audioFilter4Var = 0.000025;
                        break;
                    case FM_DEEMPHASIS.DE_EMPHASIS_50US:
                        audioFilter4 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.DEEMPHASIS;   // 5e−5 seconds deemphasis
                        audioFilter4Var = 0.00005;
                        break;
                    case FM_DEEMPHASIS.DE_EMPHASIS_75US:
                        audioFilter4 = WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.DEEMPHASIS;   // 7.5e−5 seconds deemphasis
                        audioFilter4Var = 0.000075;
                        break;
                }

                DOTNET_LP_FM_Analyze_Audio_Stereo(demodResolution, audioBWstart, audioBWend,
                                                      audioFilter1, audioFilter2, audioFilter2Var, audioFilter4, audioFilter4Var,
                                                      WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.NO_FILTER, 0.0);
                // The flag is set only after the analysis call returns, so an exception from the
                // analysis leaves earlier results marked stale.
                this.IsAudioAnalysisDataCurrent = true;
                leftSNR = DOTNET_LP_FM_GetScalarMeasurement("leftAudioAnaSnr", 0);
                rightSNR = DOTNET_LP_FM_GetScalarMeasurement("rightAudioAnaSnr", 0);
            }

        #endregion // VsaControl

        #region Signal Generation Setup

            public void SetupMonoFmSignal(UInt32 carrierFreqHz, double carrierPowerdBm, UInt32 totalFmDeviationHz,
                FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
            {
                // First establish base class parameters
                FmCarrierFreqHz = carrierFreqHz;
                FmCarrierPowerdBm = carrierPowerdBm;
                FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
                FmTotalDeviationHz = totalFmDeviationHz;
                FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_OFF;   // Base class pilot deviation N/A since this is a mono-only signal
                // Pilot and RDS deviation still get fixed values for the mono signal even though
                // pilot and RDS are disabled, so SetVsg always receives defined numbers.
                FmPilotDeviationHz = 6750;
                FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
                FmRdsDeviationHz = 2000;
                FmPreEmphasis = preEmphasis;           // "Mono: Pre-emphasis in mono is 50 μS (Japan) or 75 μS (USA)
                FmRdsTransmitString = "OBVIRO RDS";
                FmAudioToneFreqHz = audioToneFreqHz;
                FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
                // Behavioral isolation... signal parameters have changed, but we don't know if any measurements have been taken
                this.IsAudioAnalysisDataCurrent = false;
                
                // Assert assumptions about the state of things... sadly, cascading calls to functions cannot (neater to do so)
                FmVsgDisableAmAndIntf();   // Should not be able to throw an exception

                // Pass this information to the IQApp2010fm signal generator
                // First put the signal state up...
                DOTNET_LP_FM_SetVsg(carrierFreqHz, carrierPowerdBm, FmModulationEnable, totalFmDeviationHz,
                    FmStereoEnable, FmPilotDeviationHz, FmRdsEnable, FmRdsDeviationHz,
                    preEmphasis, FmRdsTransmitString);
               // ...followed by actually generating the single tone
                DOTNET_LP_FM_SetAudioSingleTone(audioToneFreqHz, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_ONLY, 100.0, this.FmStereoEnable);
                DOTNET_LP_FM_StartVsg();
            }

            public void SetupMonoFmWithAmDistortion(UInt32 carrierFreqHz, double carrierPowerdBm, UInt32 totalFmDeviationHz,
                FM_PREEMPHASIS preEmphasis, double audioToneFreqHz, UInt32 amFreqHz, UInt32 amDepthPercent)
            {
                // First establish base class parameters
                FmCarrierFreqHz = carrierFreqHz;
                FmCarrierPowerdBm = carrierPowerdBm;
                FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
                FmTotalDeviationHz = totalFmDeviationHz;
                FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_OFF;   // Base class pilot deviation N/A since this is a mono-only signal
                FmPilotDeviationHz = 6750;
                FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
                FmRdsDeviationHz = 2000;
                FmPreEmphasis = preEmphasis;           // "Mono: Pre-emphasis in mono is 50 μS (Japan) or 75 μS (USA)
                FmRdsTransmitString = "OBVIRO RDS";
                FmAudioToneFreqHz = audioToneFreqHz;
                // AM state is recorded here, but AdjustFmSignalPower does not reapply AM, so a
                // later power change regenerates the signal without AM distortion.
                FmAmEnable = FM_VSG_AM_STATE.AM_ON;
                FmAmFreqHz = amFreqHz;
                FmAmDepthPercent = amDepthPercent;
                // Behavioral isolation... signal parameters have changed, but we don't know if any measurements have been taken
                this.IsAudioAnalysisDataCurrent = false;
                
                // Assert pre-conditions about the state of things... sadly, cascading calls to functions cannot (neater to do so)
                FmVsgDisableAmAndIntf();   // Should not be able to throw an exception

                // Pass this information to the IQApp2010fm signal generator
                // First put the signal state up...
                DOTNET_LP_FM_SetVsg(carrierFreqHz, carrierPowerdBm, FmModulationEnable, totalFmDeviationHz,
                    FmStereoEnable, FmPilotDeviationHz, FmRdsEnable, FmRdsDeviationHz,
                    preEmphasis, FmRdsTransmitString);
               // ...followed by actually generating the single tone
                DOTNET_LP_FM_SetAudioSingleTone(audioToneFreqHz, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_ONLY, 100.0, this.FmStereoEnable);
                // Add AM in Mono-mode
                DOTNET_LP_FM_SetVsgAmDistortion(FM_VSG_AM_STATE.AM_ON, amFreqHz, amDepthPercent);

                DOTNET_LP_FM_StartVsg();
            }


            // Note; mono gain = 232 kHz, stereo gain = 612 kHz, pilot = 6750 kHz or 6150 kHz
            public void SetupStereoFmSignal(UInt32 carrierFreqHz, double carrierPowerdBm, UInt32 pilotDeviationHz, UInt32 totalFmDeviationHz,
                FM_PREEMPHASIS preEmphasis, double audioToneFreqHz)
            {
                // First establish base class parameters
                FmCarrierFreqHz = carrierFreqHz;
                FmCarrierPowerdBm = carrierPowerdBm;
                FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
                FmTotalDeviationHz = totalFmDeviationHz;
                FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_ON;
                FmPilotDeviationHz = pilotDeviationHz;
                FmRdsEnable = FM_VSG_RDS_STATE.RDS_OFF;
                FmRdsDeviationHz = 2000;
                FmPreEmphasis = preEmphasis;           // "Mono: Pre-emphasis in mono is 50 μS (Japan) or 75 μS (USA)
                FmRdsTransmitString = "OBVIRO RDS";
                FmAudioToneFreqHz = audioToneFreqHz;
                FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
                // Behavioral isolation... signal parameters have changed, but we don't know if any measurements have been taken
                this.IsAudioAnalysisDataCurrent = false;
                
                // Assert assumptions about the state of things... sadly, cascading calls to functions cannot (neater to do so)
                FmVsgDisableAmAndIntf();   // Should not be able to throw an exception

                // Pass this information to the IQApp2010fm signal generator
                // First put the signal state up...
                DOTNET_LP_FM_SetVsg(carrierFreqHz, carrierPowerdBm, FmModulationEnable, totalFmDeviationHz,
                    FmStereoEnable, pilotDeviationHz, FmRdsEnable, FmRdsDeviationHz,
                    preEmphasis, FmRdsTransmitString);
                // ...followed by actually generating the single tone
                DOTNET_LP_FM_SetAudioSingleTone(audioToneFreqHz, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_EQUALS_RIGHT, 100.0, this.FmStereoEnable);
                DOTNET_LP_FM_StartVsg();
            }


            // Note; mono gain = 232 kHz, stereo gain = 612 kHz, pilot = 6750 kHz or 6150 kHz, RDS/RBDS 2 kHz min/6 kHz max
            public void SetupRdsFmSignal(UInt32 carrierFreqHz, double carrierPowerdBm, UInt32 pilotDeviationHz, UInt32 totalFmDeviationHz,
                FM_PREEMPHASIS preEmphasis, UInt32 rdsDeviationHz, string rdsTransmitString, double audioToneFreqHz)
            {
                // First establish base class parameters
                FmCarrierFreqHz = carrierFreqHz;
                FmCarrierPowerdBm = carrierPowerdBm;
                FmModulationEnable = FM_VSG_MOD_STATE.MOD_ON;
                FmTotalDeviationHz = totalFmDeviationHz;
                FmStereoEnable = FM_VSG_STEREO_STATE.STEREO_ON;
                FmPilotDeviationHz = pilotDeviationHz;
                FmRdsEnable = FM_VSG_RDS_STATE.RDS_ON;
                FmRdsDeviationHz = rdsDeviationHz;
                FmPreEmphasis = preEmphasis;           // "Mono: Pre-emphasis in mono is 50 μS (Japan) or 75 μS (USA)
                FmRdsTransmitString = rdsTransmitString;
                FmAudioToneFreqHz = audioToneFreqHz;
                FmAmEnable = FM_VSG_AM_STATE.AM_OFF;
                // Behavioral isolation... signal parameters have changed, but we don't know if any measurements have been taken
                this.IsAudioAnalysisDataCurrent = false;
                
                // Assert assumptions about the state of things... sadly, cascading calls to functions cannot (neater to do so)
                FmVsgDisableAmAndIntf();   // Should not be able to throw an exception

                // Pass this information to the IQApp2010fm signal generator
                // First put the signal state up...
                DOTNET_LP_FM_SetVsg(carrierFreqHz, carrierPowerdBm, FmModulationEnable, totalFmDeviationHz,
                    FmStereoEnable, pilotDeviationHz, FmRdsEnable, rdsDeviationHz,
                    preEmphasis, rdsTransmitString);
                // ...followed by actually generating the single tone
                DOTNET_LP_FM_SetAudioSingleTone(audioToneFreqHz, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_CHANNEL.LEFT_EQUALS_RIGHT, 100.0, this.FmStereoEnable);
                DOTNET_LP_FM_StartVsg();
            }
            
        #endregion // SignalGenerationSetup

        #region Audio Testing

            public void GetAudioMeasurementConfig(out FM_AUDIOCAPTURESOURCE audioCaptureSource,
                out double audioCaptureDuration, out string audioWaveFilePath)
            {
                audioCaptureSource = GetFmAudioCaptureSource();
                audioCaptureDuration = GetFmAudioCaptureDuration();
                audioWaveFilePath = GetFmAudioWaveFilePath();
            }

            /// Third party analysis
            /// <summary>
            /// New overload that acts identically to UDF_LP_FM_AudioDataCapture but takes the wav file
            /// parameter here instead of from the test's xml configuration file.
            /// </summary>
            /// <param name="fileName">User's name for capture file; path and .wav extension added in function</param>
            public void CaptureStereoAudioToWavFile(string fileName)
            {
                string path = GetFmAudioWaveFilePath();
                // The path always ends in a backslash, so the file becomes path + name + ".wav";
                // an empty fileName gives a file named ".wav".
                string longFileName = path + fileName + ".wav";
                double duration = GetFmAudioCaptureDuration();
                int sampleRate = GetFmAudioSampleRate();
                // The capture is always stereo regardless of the current VSG stereo state; the
                // duration and sample rate come from configuration and throw if missing.
                DOTNET_LP_FM_AudioDataCapture(longFileName, duration, sampleRate, FM_VSG_STEREO_STATE.STEREO_ON);
                // A new capture replaces the data that the earlier analysis described, so results
                // are marked stale until the file is analyzed.
                this.IsAudioAnalysisDataCurrent = false;
            }

            /// Third party analysis
            /// <summary>
            /// New overload that acts identically to UDF_LP_FM_Analyze_Audio (Stereo) but loads
            /// the user-specified wav file and then analyzes it
            /// </summary>
            /// <param name="fileName">User's name for capture file; path and .wav extension added in function</param>
            public void AnalyzeStereoAudioFromWavFile(string fileName)
            {
                string path = GetFmAudioWaveFilePath();
                string longFileName = path + fileName + ".wav";
                // The file must already exist, normally written by CaptureStereoAudioToWavFile
                // with the same fileName.
                DOTNET_LP_FM_LoadAudioCapture(longFileName);

                // These fixed arguments match MeasureTxStereoSNR with NO_EMPHASIS: 300 Hz to 15
                // kHz bandwidth, A-weighting and no de-emphasis.
                DOTNET_LP_FM_Analyze_Audio_Stereo(3, 300, 15000, 1, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.A_WEIGHTING, 0.0,
                    WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.NO_FILTER, 0.0, WCNTester_LPIQ2010Common.IQM_FM_AUDIO_FILTER_TYPE.NO_FILTER, 0);
                this.IsAudioAnalysisDataCurrent = true;
            }

            public void GetRxStereoSNR(out double leftSNR, out double rightSNR)
            {
                leftSNR = 0.0;
                rightSNR = 0.0;
                // Results are read only after AnalyzeStereoAudioFromWavFile or MeasureTxStereoSNR
                // has set the flag; any signal setup, power change or new capture clears it, so
                // stale readings raise an exception instead of being returned.
                if (!this.IsAudioAnalysisDataCurrent)
                {
                    throw new WCNCustomException("Audio Analysis must preceed the retrieval of analysis results!");
                }

                leftSNR = DOTNET_LP_FM_GetScalarMeasurement("leftAudioAnaSnr", 0);
                rightSNR = DOTNET_LP_FM_GetScalarMeasurement("rightAudioAnaSnr", 0);
            }

            public void GetRxStereoTHD(out double leftTHD, out double rightTHD)
            {
                leftTHD = 0.0;
                rightTHD = 0.0;
                if (!this.IsAudioAnalysisDataCurrent)
                {
                    throw new WCNCustomException("Audio Analysis must preceed the retrieval of analysis results!");
                }

                // The IQApp functions return the THD as a ratio in dB
                double leftTHDdB = DOTNET_LP_FM_GetScalarMeasurement("leftAudioAnaThd", 0);
                double rightTHDdB = DOTNET_LP_FM_GetScalarMeasurement("rightAudioAnaThd", 0);
                leftTHD = THDdBToPercent(leftTHDdB);
                rightTHD = THDdBToPercent(rightTHDdB);
            }

            public void MeasureRxStereoSNR(string fileName, out double leftSNR, out double rightSNR)
            {
                leftSNR = 0.0;
                rightSNR = 0.0;
                // It's OK to put all the leg work into a single method;                
                CaptureStereoAudioToWavFile(fileName);
                AnalyzeStereoAudioFromWavFile(fileName);
                // This only fails if analysis returned without setting the flag; an analysis
                // failure surfaces as its own exception first.
                if (!this.IsAudioAnalysisDataCurrent)
                {
                    throw new WCNCustomException("Audio Analysis must preceed the retrieval of analysis results!");
                }
                leftSNR = DOTNET_LP_FM_GetScalarMeasurement("leftAudioAnaSnr", 0);
                rightSNR = DOTNET_LP_FM_GetScalarMeasurement("rightAudioAnaSnr", 0);
            }

            public void MeasureRxStereoTHD(string fileName, out double leftTHD, out double rightTHD)
            {
                leftTHD = 0.0;
                rightTHD = 0.0;
                // It's OK to put all the leg work into a single method;                
                CaptureStereoAudioToWavFile(fileName);
                AnalyzeStereoAudioFromWavFile(fileName);
                if (!this.IsAudioAnalysisDataCurrent)
                {
                    throw new WCNCustomException("Audio Analysis must preceed the retrieval of analysis results!");
                }
                // The IQApp functions return the THD as a ratio in dB
                double leftTHDdB = DOTNET_LP_FM_GetScalarMeasurement("leftAudioAnaThd", 0);
                double rightTHDdB = DOTNET_LP_FM_GetScalarMeasurement("rightAudioAnaThd", 0);
                leftTHD = THDdBToPercent(leftTHDdB);
                rightTHD = THDdBToPercent(rightTHDdB);
            }
        #endregion // AudioTesting

        #endregion // IWCNTesterInterface_FM Members

        #region UtilityFunctions

            /// <summary>
            /// Clears AM, interference and the running VSG before a new signal is programmed.
            /// </summary>
            private void FmVsgDisableAmAndIntf()
            {
                // This assures a known state for both AM and interference, before we perform actions
                // that require it
                try
                {
                    // The order matters: AM and interference are cleared and the VSG is stopped
                    // before the caller reprograms it with SetVsg and restarts it with StartVsg.
                    DOTNET_LP_FM_SetVsgAmDistortion(FM_VSG_AM_STATE.AM_OFF, 0, 0);
                    DOTNET_LP_FM_StopVsgInterference();
                    DOTNET_LP_FM_StopVsg();
                }
                catch (WCNCustomException)
                {
                    // These functions can legitimately fail, if their operations are meaningless (no interference to start/stop, e.g.)
                }
            }

            // Utility functions
            double THDdBToPercent(double THDdB)
            {
                // Converts a THD ratio in dB to percent via 100 * 10^(dB/20). Example: -40 dB
                // gives 100 * 0.01 = 1 %, and 0 dB gives 100 %.
                double THDpercent = 100.0 * System.Math.Pow(10.0, THDdB / 20.0);
                return THDpercent;
            }

            double THDPercentToDB(double THDpercent)
            {
                // Inverse of THDdBToPercent: 1 % gives 20 * log10(0.01) = -40 dB. Zero percent
                // yields negative infinity from Log10, and a negative percent yields NaN.
                double THDdB = 20.0 * System.Math.Log10(THDpercent / 100.0);
                return THDdB;
            }


            #region IniFiles
                private string GetFmAudioWaveFilePath()
                {
                    string fileName = GetConfigOptionString("FmAudioWaveFilePath");
                    if (string.IsNullOrEmpty(fileName))
                        throw new WCNCustomException("Failed to find FmAudioWaveFilePath in OptionalConfigInfoList of instrument config file");

                    // Paths must end in a backslash,
                    // add one if it's missing
                    if (!fileName.EndsWith("\\"))
                        fileName += "\\";

                    return fileName;
                }

                // Both analyzer and audio analyzer need this information; do this locally instead of
                // making the FM sublcass gets its own parameter reading code.
                private double GetFmExpectedMaxTxPower()
                {
                    double maxPower = 0.0;
                    string maxPowerString = GetConfigOptionString("FmExpectedMaxTxPower");
                    if (string.IsNullOrEmpty(maxPowerString))
                        throw new WCNCustomException("Failed to find FmExpectedMaxTxPower in OptionalConfigInfoList of instrument config file");
                    else
                        maxPower = Convert.ToDouble(maxPowerString);
                    return maxPower;
                }

                private double GetFmVsaCaptureDuration()
                {
                    // The 500 ms initial value is never returned: a missing key throws and a
                    // present one overwrites it.
                    double duration = 500.0;    // ms
                    string durationString = GetConfigOptionString("FmVsaCaptureDuration");
                    if (string.IsNullOrEmpty(durationString))
                        throw new WCNCustomException("Failed to find FmVsaCaptureDuration in OptionalConfigInfoList of instrument config file");
                    else
                        duration = Convert.ToDouble(durationString);
                    return duration;
                }

                private double GetFmAudioCaptureDuration()
                {
                    // The 1000 ms initial value is never returned: a missing key throws and a
                    // present one overwrites it.
                    double duration = 1000.0;   //ms
                    string durationString = GetConfigOptionString("FmAudioCaptureDuration");
                    if (string.IsNullOrEmpty(durationString))
                        throw new WCNCustomException("Failed to find FmAudioCaptureDuration in OptionalConfigInfoList of instrument config file");
                    else
                        duration = Convert.ToDouble(durationString);
                    return duration;
                }

                private int GetFmAudioSampleRate()
                {
                    // The 48000 initial value is never returned: a missing key throws and a
                    // present one overwrites it.
                    int sampleRate = 48000;
                    string sampleRateString = GetConfigOptionString("FmAudioCaptureSampleRate");
                    if (string.IsNullOrEmpty(sampleRateString))
                        throw new WCNCustomException("Failed to find FmAudioCaptureSampleRate in OptionalConfigInfoList of instrument config file");
                    else
                        sampleRate = Convert.ToInt32(sampleRateString);
                    return sampleRate;
                }

                private FM_AUDIOCAPTURESOURCE GetFmAudioCaptureSource()
                {
                    int audioCaptureSourceInt = 0;
                    FM_AUDIOCAPTURESOURCE audioCaptureSource = FM_AUDIOCAPTURESOURCE.LP_AIM;
                    string audioCaptureSourceString = GetConfigOptionString("FmAudioCaptureSource");
                    if (string.IsNullOrEmpty(audioCaptureSourceString))
                        throw new WCNCustomException("Failed to find FmAudioCaptureSource in OptionalConfigInfoList of instrument config file");
                    else
                        audioCaptureSourceInt = Convert.ToInt32(audioCaptureSourceString);
                    // The configured integer is cast directly, so an integer with no matching
                    // FM_AUDIOCAPTURESOURCE member still becomes a value of that enum type.
                    audioCaptureSource = (FM_AUDIOCAPTURESOURCE)audioCaptureSourceInt;
                    return audioCaptureSource;
                }

            #endregion // IniFiles
        #endregion // UtilityFunctions
    }
}
