using System;
using System.Runtime.InteropServices;

namespace RALNOZA.TILib.WCNTester
{
    // The IQmeasure WLAN analyses this driver calls, and the single-port forms of the port-mask calls.
    public partial class WCNTester_LPIQ2010WLAN
    {
        /// <summary>
        /// Room for the longest vector result read: a spectrum of the capture in resolution-bandwidth bins.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 4096;

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_SetVsaAmplitudeTolerance(double amplitudeToleranceDb);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_Analyze80211b(int eq_taps, int DCremove11b_flag, int method_11b);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_Analyze80211ag(int ph_corr_mode, int ch_estimate, int sym_tim_corr, int freq_sync, int ampl_track);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_Analyze80211p(int ph_corr_mode, int ch_estimate, int sym_tim_corr, int freq_sync, int ampl_track, int ofdm_mode);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_Analyze80211n(string type, string mode, int enablePhaseCorr, int enableSymTimingCorr, int enableAmplitudeTracking,
            int decodePSDU, int enableFullPacketChannelEst, string referenceFile, int packetFormat);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_SetAnalysisParameterInteger(string measurement, string parameter, int value);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_AnalyzePower(double T_interval, double max_pow_diff_dB);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_AnalyzeFFT(double NFFT, double res_bw, string window_type);

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_AnalyzeHT40Mask();

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_AnalyzeCWFreq();

        [DllImport(iqMeasureDllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int LP_GetVectorMeasurement(string measurement, [Out] double[] bufferReal, [Out] double[] bufferImag, int bufferLength);

        private int Analyze80211n(string type, string mode, int enablePhaseCorr, int enableSymTimingCorr, int enableAmplitudeTracking,
            int decodePSDU, int enableFullPacketChannelEst, string referenceFile, int packetFormat)
        {
            return LP_Analyze80211n(type, mode, enablePhaseCorr, enableSymTimingCorr, enableAmplitudeTracking, decodePSDU, enableFullPacketChannelEst, referenceFile, packetFormat);
        }

        private int SetVsa(double rfFreqHz, double rfAmplDb, int port, double extAttenDb, double triggerLevelDb, double triggerPreTime, double dFreqShiftHz)
        {
            return LP_SetVsa(rfFreqHz, rfAmplDb, port, extAttenDb, triggerLevelDb, triggerPreTime, dFreqShiftHz);
        }

        /// <summary>
        /// The generator at rfFreqHz shifted by dFreqShiftHz; the IQ2010's generator sends no power in the gaps.
        /// </summary>
        private int SetVsg(double rfFreqHz, double rfPowerLeveldBm, int port, bool setGapPowerOff, double dFreqShiftHz)
        {
            return LP_SetVsg(rfFreqHz + dFreqShiftHz, rfPowerLeveldBm, port);
        }

        /// <summary>
        /// A vector result of the last analysis, as long as IQmeasure gives it (empty when it has none).
        /// </summary>
        private void GetVectorMeasurement(string measurement, out double[] bufferReal, out double[] bufferImag, int bufferLength)
        {
            bufferReal = new double[bufferLength];
            bufferImag = new double[bufferLength];
            int length = Math.Max(0, LP_GetVectorMeasurement(measurement, bufferReal, bufferImag, bufferLength));
            Array.Resize(ref bufferReal, length);
            Array.Resize(ref bufferImag, length);
        }

        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }
    }
}
