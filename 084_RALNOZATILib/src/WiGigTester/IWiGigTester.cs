/*
 * Declares the contract for a WiGig tester driver and the enums its methods take. The driver
 * covers connection setup and teardown, path-loss correction tables, transmit power, EVM, IQ DC
 * offset and spectrum-mask measurements, and spectrum-analyzer style settings. It also covers
 * signal-generator (VSG) control and raw command passthrough. The interface itself enforces no
 * call order; any sequencing, such as configuring before reading results, rests with
 * implementations.
 */
namespace RALNOZA.TILib.WiGigTester
{
    public interface IWiGigTester
    {
        //methods 
        string GetTesterVersion();
        string[] GetInstrParm();
        void OpenConnection();
        bool IsConnectionOpen();
        void Preset();
        /// <summary>
        /// Frequencies here are in Hz, while the measurement methods take chFreqGHz, so callers
        /// must convert units when building a table for a measured channel.
        /// </summary>
        void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb);
        void SetRxPathLossCorrectionTable(string correctionTableName, int rfPortIndex);
        void SetTxPathLossCorrectionTable(string correctionTableName, int rfPortIndex);
        void CloseConnection();
        string ClearError();

        void VsaSetPort(uint port);
        void TxSetVSACaptureTime(double captureTimeMSec);
        /// <summary>
        /// The 50.0 default is bound at the call site from the static type. A call made through
        /// this interface gets 50.0 even if an implementation declares a different default.
        /// </summary>
        void Set_TxMeasureEvm(uint SensePort, uint mcs, double chFreqGHz, double powerLevelDbm,
            double vsaTriggerLevelOffsetDbr, uint vsaAverages, ChannelEstimationOption chEstimationMethod, double SenseCaptureTimeUSec = 50.0);
        void Get_TxMeasureEvm(out double evmAvg, out double evmAvgMax, out double evmAvgMin, 
            out double evmDataRate, out double avgTxPowerDbm);
        void Get_TxMeasureEvmAndIqDcOffset(out double evmAvg, out double evmAvgMax, out double evmAvgMin,
            out double evmDataRate, out double avgTxPowerDbm, out double avgIQ_DcOffset);
        void Get_TxMeasureIqDcOffset(out double dcIQAvg, out double dcIQMax, out double dcIQMin);
        void Get_TxMeasureEvmAndAll(out double evmAvg, out double evmAvgMax, out double evmAvgMin,
            out double evmDataRate, out double avgTxPowerDbm, out double avgIQ_DcOffset, out double SNR);
        double GetSNR();

        void TxMeasurePower(uint mcs, double chFreqGHz, double powerLevelDbm, 
            double vsaTriggerLevelOffsetDbr, uint vsaAverages, out double avgTxPowerDbm, 
            out double avgTxPowerMinDbm, out double avgTxPowerMaxDbm, out double pkTxPowerDbm,
            out double pkTxPowerMinDbm, out double pkTxPowerMaxDbm);
        void TxMeasureEvm(uint mcs, double chFreqGHz,
            double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages, ChannelEstimationOption chEstimationMethod,
            out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate,
            out double avgTxPowerDbm);
        void TxMeasureMaskMargins(uint mcs, double chFreqGHz,
            double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages,
            out double avgTxPowerDbm, out double marginsViolationPct, out double[] marginsDbr, out double[] marginsFreqHz);
        void TxGetSpectrumTrace(out double[] spectralPowerTrace, out double[] spectralFrequencyList, out double[] spectralMaskTrace);
        void Set_IntervalMeasureToGetTrigger(uint intervalNumbers, double intervalLength , out double trigerLevel);
        void Set_IntervalMeasure(uint intervalNumbers, double intervalLength, double trigerLevel);
        double[] Get_IntervalMeasure();

        // csharp add these methods so labview does not use value attribute
        double GetMarkerFreq();
        double GetMarkerLevel();
        double GetFreqSpan();
        string GetHwTriggerStyle();
        double GetCenterFreq();
        double GetResBW();

        void SetReferenceLevel(double refLevel);
        void SetTrigerLevel(double trigerLevel);
        void SetMarker(WiGigAbsolutePosition absolutePosition, WiGigPositionOffset offSet, double frequency, WiGigFrequencyUnit unit);
        void SetFreqSpan(double Frequency, WiGigFrequencyUnit freqUnit);
        void SetHwTriggerStyle(WiGigHWTriggerStyle Style);
        void SetCenterFreq(double Frequency, WiGigFrequencyUnit freqUnit);
        void SetResBW(double rbw, WiGigFrequencyUnit freqUnit);
        void SetMeasurementMode(MeasMode measMode);
        void SetSingleSweep();
        void SetAutoRange();
        void SetSourceInputPort(WiGigPortName port);
        void SetSourceOutputPort(WiGigPortName port);
        void SetSourcePlayMode(WiGigSourcePlay mode);
        void SetChannelPower(double BWidth, State state);
        void MeasChannelPower(out double chpAvg, out double chpAvgMax, out double chpAvgMin);
        void SetGapTime(double time);
        //APIs for sending SCPI command to VSA or VSG
        void manualSendCommand(string command);
        /// <summary>
        /// The 6000 ms default follows the same call-site rule. The polling variant below takes an
        /// int timeout with no default, so it must always be given.
        /// </summary>
        string manualSendReceiveQuery(string query, long timeoutMsec = 6000);
        void manualSendCommandPollForCompletion(string command, int TimeOutMs);

        void VsgSetFreqLevel(double frequencyGHz, double signalLevelDbm);
        void VsgSetModulation(uint mcs);
        void VsgEnableWithoutReset(bool rfEnable, uint numOfFramesZeroForContinuous);
        void VsgEnable(bool rfEnable, uint numOfFramesZeroForContinuous);
        void VsgOnOff(bool OnOff);
        void VsgSetPort(uint port);
        bool VSGSentDone();
        void SetIQSamplesForAnalysis(ulong sampleRateHz, float[] IQpairs);

        void CalculateEvm(out double evmAvg,out double evmAvgMax,out double evmAvgMin);
    }

    /// <summary>
    /// Peak and RangeMax share 0 with PEAK, and CENTER shares 2 with CENTER_FREQ. Aliases compare
    /// equal, so a switch cannot list both names of a pair, and ToString on a shared value may
    /// return either name. Values 1 and 4 have no member.
    /// </summary>
    public enum WiGigAbsolutePosition
    {
        PEAK = 0,
        CENTER_FREQ = 2,
        USER_DEFINED_FREQUENCY = 3,
        Peak = PEAK,
        CENTER = CENTER_FREQ,
        RangeMax = PEAK,
        RightCorner = 5,
        SignalTrackNo = 6,
        Normal = 7
    }

    /// <summary>
    /// MHz, GHz and UNITS_GHZ are aliases, so only four distinct units exist. For example, GHz, GHZ
    /// and UNITS_GHZ are all 3.
    /// </summary>
    public enum WiGigFrequencyUnit
    {
        HZ = 0,
        KHZ = 1,
        MHZ = 2,
        GHZ = 3,
        MHz = MHZ,
        GHz = GHZ,
        UNITS_GHZ = GHZ
    }

    /// <summary>
    /// AUTO and Auto are the same value, 4.
    /// </summary>
    public enum WiGigHWTriggerStyle
    {
        FREE = 0,
        EDGE = 1,
        POWER = 2,
        Delayed = 3,
        Auto = 4,
        AUTO = Auto
    }

    /// <summary>
    /// NONE is 0, so an unset WiGigPortName field or a default(WiGigPortName) reads as NONE.
    /// </summary>
    public enum WiGigPortName
    {
        //conventional names
        NONE = 0,
        A1 = 1, A2 = 2, A3 = 3, B1 = 4, B2 = 5, B3 = 6, IFIO1 = 7, IFIO2 = 8,
        PATH3 = 9, FIFTY_OHM = 10

    }

    /// <summary>
    /// LeftCorner, Frequency and Normal all equal NONE (0), so the default value matches all four
    /// names. Values 2 and 3 are unused.
    /// </summary>
    public enum WiGigPositionOffset
    {
        NONE = 0,
        NEXT_PEAK = 1,
        LeftCorner = NONE,
        Frequency = NONE,
        NEGATIVE = 4,
        Normal = NONE
    }
    /// <summary>
    /// COUNt is 0 and therefore the default play mode.
    /// </summary>
    public enum WiGigSourcePlay
    {
        COUNt =0,
        CONTINUOUS =1
    }
    public enum MeasMode
    {
        CONT = 0,
        SINGle = 1,
        STOP =2,
        CSPAN = 3
    }
    /// <summary>
    /// OFF is implicitly 0 and On is 1, so a default State is OFF.
    /// </summary>
    public enum State
    {
        OFF,
        On
    }
    /// <summary>
    /// Members are numbered implicitly from 0, so each value equals its trailing MCS number. For
    /// example, WIFI_11AD_MCS5 casts to 5 and WIFI_11AD_MCS12 to 12.
    /// </summary>
    public enum WIGIGRates
    {
        WIFI_11AD_MCS0,
        WIFI_11AD_MCS1,
        WIFI_11AD_MCS2,
        WIFI_11AD_MCS3,
        WIFI_11AD_MCS4,
        WIFI_11AD_MCS5,
        WIFI_11AD_MCS6,
        WIFI_11AD_MCS7,
        WIFI_11AD_MCS8,
        WIFI_11AD_MCS9,
        WIFI_11AD_MCS10,
        WIFI_11AD_MCS11,
        WIFI_11AD_MCS12
    }
}
