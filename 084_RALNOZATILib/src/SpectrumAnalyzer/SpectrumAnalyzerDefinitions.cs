using System;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public interface ISpectrumAnalyzer
    {
        double MinFreqRange { get; }
		double MaxFreqRange { get; }
		double MaxRefLevel { get; }
        void SetIntoSAMode();
        void SetMeasOff();
		void Reset();
        void Preset();
        void SetDetectorType(DetectionTypeOption value);
        void SetTraceType(TraceTypeOption traceType);
        void SetRBWType(RBWType rbwType);
        void SetFFTWindowType(FFTWindowType fftWindowType);
        void SetFFTWidth(double fftWindow);
        void SetIFFilter(IFFilterType ifFilterType);
        void EnableIntPreamp(bool onOff);
        void SetExtAmpGaindB(double gain);
        double GetExtAmpGaindB();
        void WaitCommandComplete(int timeOutMs);
        void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit);
        void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit);
        void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit);
        void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit);
        double GetCenterFreq();
        double GetFreqSpan();
        double GetStartFreq();
        double GetStopFreq();
        void SetNumberPoints(int NumPts);
        int GetNumberPoints();
        void SetAmplUNIT(SAAmplitudeUnit type);
        SAAmplitudeUnit GetAmplUNIT();
        void SetdBperDivision(double value);
        double GetdBperDivision();
        void SetRefLevel(double value);
        void SetRefLevelOffset(double refLvlOffset);
        double GetRefLevel();
        double GetRefLevelOffset();
        void AdjustRefLevel(double refLevel);
        void SetOptmizedRefLevel();
        void SetAttLevelAuto();
        void SetAttLevel(double value);
        double GetAttLevel();
        void SetPreAmplifire(bool OnOff);
        bool GetPreAmplifire();
        void SetResBWAuto();
        void SetResBW(double rbw, SAFrequencyUnit freqUnit);
        double GetResBW();
        void SetVidBWAuto();
        void SetVidBW(double videoBW, SAFrequencyUnit unit);
        double GetVidBW();
        void SetVbwRbwRatioAuto();
        void SetVbwRbwRatio(double ratio);
        double GetVbwRbwRatio();
        void SetAverageType(SAAverageType average);
        void SetNumAverage(int value);
        void EnableAveraging(bool onOff);
        SAAverageType GetAverageType();
        int GetNumAverage();
        bool IsAverageOn();
        void StartAveraging();
        void SetTraceAverageConfig(int traceId, int firstBin, int lastBin,
            bool useSigmaLimit, double sigmaLimit);
        double GetTraceAverageResults(int traceId);
        void SetSweepTimeAuto();
        void SetSweepTimeMS(double time);
        double GetSweepTimeMS();
        void SetSingleSweep();
        void SetContinuousSweep();
        void StartSweep();
        void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope);
        double GetVideoTriggerLevel();
        void SetTriggerDelay(double seconds); // Not supported by all analyzers, depending on hibrid mode
        void SetTriggerDelayState(bool state);
        void AssignMarkerToTrace(int trace, int marker);
        void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit);
        double GetMarkerLevel();
        double GetMarkerFreq();
        void SetPeakExcursion(double excursion);
        double GetPeakExcursion();
        void SetPeakThreshold(double threshold);
        double GetPeakThreshold();
        void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan);

        void EnableNoiseMarker(bool noiseMarker);
        void EnableMarkerSignalTracking(bool onOff);
        bool IsMarkerSignalTrackingOn();
        void SetMarkerMode(MarkerMode markerMode);
        void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode);
        void SetMarkerWidth(MarkerNumber marker, double width);


        bool LoadCorrectionData(int id, string fname);
        void SelectCorrectionSet(int id, bool onoff);
        void ApplySelectedCorrectionSets(bool onoff);
        void SaveTraceToCsvFile(String namePC, int traceId);
        void GetTrace(int numPts, out double[] freqList, out double[] valueList);
        void SaveScreenToGifFile(String namePC, bool reverseBitmap);

        // radio standard
        void SetRadioStandard(RadioStandard RadioStd);
        RadioStandard GetRadioStandard();

        // display
        void SetDisplayLineLevel(double value);
        void EnableDisplayLine(bool onOff);
        void SetDisplayType(DisplayOption DisplayType);
        DisplayOption GetDisplayType();
        void DisplayTitle(String title);

        void SetLimitLine(string fileName);
        void SetLimitLine(double[] freq, double[] amplitude,  bool[] connect);
        void DisplayLimitLine(bool onOff);
        void EnableLimitLineTesting(bool onOff);
        bool QueryLimitLineResult();

        void SetLLMargin(double margin);
        void EnableLLMarginTesting(bool onOff);
        bool QueryLLMarginResult();

    }

    // The presence of this optional interface in a Spectrum Analyzer type means it has LTE measurement capabilities.
    public interface ISpectrumAnalyzer_LTE : ISpectrumAnalyzer
    {
        void SelectLTEDLAPP();

        void SetCarrierFreq(double frequency, SAFrequencyUnit freqUnit);

        void SetInputLevelAuto();

        void SetChannlBW(LTECHBW chBandwidth);

        string MakeEVMMeasurements();
    }

    // This optional interface is used for modelling spectrum anlyzers with noise figure measurement functions
    public interface ISpectrumAnalyzer_NoiseFigure : ISpectrumAnalyzer
    {
        void SetIntoNoiseFigureMode();
        void SetNFDUTAsAmplifier();
        void SetNFDUTAsDownConverter(double extLOFreq, NFDUTSideBandEnum sideBand, NFDUTFreqContextEnum freqContext);

        void SetNFFixedFreq(double freq);
        void SetLossCompensation(double lossBeforeDUT, double tempBeforeDUT, 
            double lossAfterDUT, double tempAfterDUT);
        void CalibrateNF();

        double GetNFigGain(out double gain);
    }

    /// This optional interface is used for modelling spectrum analyzers with WLAN measurement functions
    public interface ISpectrumAnalyzer_WLAN : ISpectrumAnalyzer
    {
        SignalType Band { get; set; }
        void SetIntoWLANMaskMode();
        void SetIntoWLANDemodMode();
        void SetUpAcquisitionTime(uint Time);
        void SetUpAveraging(bool On, uint Count);
        void SetUpCCDF(bool On);
        void SetUpDCOffset(bool On);
        void SetUpEqualizer(bool On);
        void SetUpFilter(FilterType Filter);
        void SetUpConstellation(OFDMType Type);
        void SetUpGainCompression(bool On);
        void SetUpHeaderDecode(bool On);
        void SetUpMaxSymbolCount(uint Count);
        void SetUpMaskDetectionType(MaskDetection Type);

        double CarrierFeedthrough();
        double CarrierFrequencyError();
        double ChannelPower();
        double EVMPeak();
        double EVMRMS();
        double FlatnessMargin();
        double PowerDownRamp();
        double PilotEVMPeak();
        double PilotEVMRMS();
        double PowerOnRamp();
        double SymbolClockErrorRate();

        bool PassesSignalErrorMask();
        double MeasureBandwidth();
        OFDMType MeasureOFDMType();
        SignalType MeasureSignalType();
        double MeasureDataRate();
        double MeasureNumberOfSymbols();
    }

    // The presence of this optional interface means it can perform best TOI
    public interface ISpectrumAnalyzer_TOI : ISpectrumAnalyzer
    {
        void ToiConfigure();
        void ToiSetRefLevel(double amplitude, SAAmplitudeUnit units);
        void ToiSetResBW(double frequency, SAFrequencyUnit units);
        void ToiSetVideoBW(double frequency, SAFrequencyUnit units);
        void ToiContinuousMeasurement(bool offOn);
        void ToiSetCenterFrequency(double frequency, SAFrequencyUnit units);
        void ToiSetLowerToneFrequency(double frequency, SAFrequencyUnit units);
        void ToiSetUpperToneFrequency(double frequency, SAFrequencyUnit units);
        void ToiSetAverageCount(int count);
        void ToiSetAverageState(bool offOn);
        void ToiSetAverageMode(SA_TOI_AVERAGE_MODE mode);
        void ToiSetZeroSpan(bool offOn);
        void ToiSetSpan(double frequency, SAFrequencyUnit units);
        void ToiSetSweepTime(double time, SATimeUnit units);
        void ToiSetSweepPoints(int points);
        void ToiMeasure(
                out double worstCaseOutputIntermodPointHz, 
                out double worstCaseOutputIntermodPowerDBm,
                out double worstCaseOutputInterceptPowerDBm,
                out double lowerBaseFreqHz,
                out double lowerBasePowerDBm,
                out double upperBaseFreqHz,
                out double upperBasePowerDBm,
                out double lowerOutputIntermodPointHz,
                out double lowerOutputIntermodPowerDBm,
                out double lowerOutputInterceptPowerDBm,
                out double upperOutputIntermodPointHz,
                out double upperOutputIntermodPowerDBm,
                out double upperOutputInterceptPowerDBm);
        void ToiMeasureIP3(out double worstCaseOutputInterceptPowerDBm);
    }

    public interface ISpectrumAnalyzer_WCDMA : ISpectrumAnalyzer
    {
        void SetIntoWCDMAMode();
        void WCDMAConfigChPwr(WCDMAChannelPowerConfig configParam);
        ChannelPowerResults MeasureWCDMAChannelPower();

        void WCDMAConfigACP(WCDMAACPConfig configParam);
        SAACPResult MeasureWCDMAACP();

        void WCDMAConfigQPSKEVM(WCDMAQPSKEVMConfig configParam);
        WCDMAQPSKEVMResults MeasureWCDMAQPSKEVM();

        void WCDMAConfigOBW(WCDMAOBWConfig configParam);
        WCDMAOBWResults MeasureWCDMAOBW();
    }
    
    public interface ISpectrumAnalyzer_BT : ISpectrumAnalyzer
    {
        double MeasureMarkerBasedBandPower();
    }
    
    // Result: int AMODE <ASPMode>(0-Spectrum Analyzer mode or 1-Analog demodulation mode) This command sets the mode of operation for analyzer.
    public interface ISpectrumAnalyzer_AnalogDemod : ISpectrumAnalyzer
    {
        void SetAnalogDemodMode(AnalogDemodModeType AmFmPm, bool UseMeasPreset);
        void GetAnalogDemodMode(out AnalogDemodModeType AmFmPm);
        void MeasureAnalogMetrics(AnalogDemodModeType AmFmPm, out AnalogDemodMetrics metrics);
        void SetDemodCenterFreq(double freq, SAFrequencyUnit freqUnit);
        void SetAfStartFreq(AnalogDemodModeType AmFmPm, double freq, SAFrequencyUnit freqUnit);
        void SetAfStopFreq(AnalogDemodModeType AmFmPm, double freq, SAFrequencyUnit freqUnit);
        double GetAfStartFreq(AnalogDemodModeType AmFmPm);
        double GetAfStopFreq(AnalogDemodModeType AmFmPm);
        void SetCfStepFreq(double freq, SAFrequencyUnit freqUnit);
        void RecallSetup(String filename);
        void SetFmDeemphasis(FmDeemphasisType deemphasis);
        void SetMarkerMode(AnalogDemodModeType AmFmPm, int markerID, MarkerMode mode);
        void SetMarkerXaxis(AnalogDemodModeType AmFmPm, int markerID, double x, String units);
        void SetMarkerYaxis(AnalogDemodModeType AmFmPm, int markerID, double y, String units);
        void GetMarkerXaxis(AnalogDemodModeType AmFmPm, int markerID, out double x);
        void GetMarkerYaxis(AnalogDemodModeType AmFmPm, int markerID, out double y);
        void SetDeltaMarkerReference(AnalogDemodModeType AmFmPm, int markerID, int refMarkerID);
        void SetMarkerTrace(AnalogDemodModeType AmFmPm, int markerID, MarkerTrace trace);
        void SetMarkerTraceAutoInit(AnalogDemodModeType AmFmPm, int markerID, bool OnOff);
        void SetMarkerPeakSearch(AnalogDemodModeType AmFmPm, int markerID);
        void SetMarkerNextPeak(AnalogDemodModeType AmFmPm, int markerID);
        void SetAfResBW(AnalogDemodModeType AmFmPm, double rbw, SAFrequencyUnit freqUnit);
        double GetAfResBW(AnalogDemodModeType AmFmPm);
        void SetAfResBWAuto(AnalogDemodModeType AmFmPm);
        bool GetAfResBWAuto(AnalogDemodModeType AmFmPm);
    }

    // This interface is used for zero-span measurements
    public interface ISpectrumAnalyzer_ZeroSpan : ISpectrumAnalyzer
    {
        void SetupTriggerDelay(double TrigDelayus);
        void SetVideoTriggerModeRFBurst(double traceLevel, bool positiveSlope);
    }

    // This interface is used for frequency counter markers
    public interface ISpectrumAnalzyer_FrequencyCounterMarker : ISpectrumAnalyzer
    {
        void SetAutomaticResolution(bool on);
        void SetResolution(int resolutionHz);
        void SetState(int markerNumber, bool enabled);
        double GetFrequencyHz(int markerNumber);
    }

    // This interface is used for occupied bandwidth measurements
    public interface ISpectrumAnalyzer_OBWMeasurement : ISpectrumAnalyzer
    {
        void SetIntoOBWMode();
        void ConfigOBW(OccupiedBandwidthParams Param);
        OccupiedBandwidthResults MeasureOBW();
    }

    // This interface is used for one-button measurements
    public interface ISpectrumAnalyzer_OneButtonMeasurement : ISpectrumAnalyzer
    {
        void ConfigurePowerVsTime(PowerVsTimeParams pvtParams);
        void ConfigureChannelPower(ChannelPowerParams cppParams);
        void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams);
        void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams);
        void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams);
        void ConfigureModulationAccuracy(ModulationAccuracyParams maParams);
        void ConfigureOccupiedBandwidth(OccupiedBandwidthParams obParams);
        void ConfigureCodeDomainPower(CodeDomainPowerParams cdpParams);
        void ConfigureInterModulation(InterModulationParams imParams);
        void ConfigureChannelPowerSweepTimeMS(double time);
        void GetPowerVsTime(out PowerVsTimeResults pvtResults);
        ChannelPowerResults GetChannelPower();
        ChannelPowerResults GetChannelPowerUpperBand1Ghz();
        void GetModulationAccuracy(out ModulationAccuracyResults maResults);
        void GetOccupiedBandwidth(out OccupiedBandwidthResults obResults);
        void GetCodeDomainPower(out CodeDomainPowerResults cdpResults);
        void GetInterModulation(out InterModulationResults imResults);

        void ConfigureOneButtonACP(SAACPConfig configParam);
        void SetOneButtonACPNoiseCorrection(bool onOff);
        void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode);
        void GetOneButtonACPAvgNum(out bool onOff, out int number);
        void GetOneButtonACP(out SAACPResult acpResult);

        void ConfigureMeasureOffMarker();
        void ConfigureMeasureOff();
    }

    // This interface is used for peak table functions
    public interface ISpectrumAnalyzer_PeakTable : ISpectrumAnalyzer
    {
        void SetSweptSpecAnMode();
        void EnablePeakTable(bool onOff);
        void GetPeakTable(out double[] frequencies, out double[] powerValues);
    }

    // This interface is used for phase noise measurements
    public interface ISpectrumAnalyzer_PhaseNoise : ISpectrumAnalyzer
    {
        void SetIntoPhaseNoiseMode();
        void SetIntRMSdBcMode(double LeftFreq, double RightFreq, SAFrequencyUnit freqUnit,
            bool NoiseFlooExt, bool MechAttnOverdrive, out double IntRMSPhNoise);
        void SetPNZMeasureOption(SAPNZMeasureOption option);
        void SetPNZCarrierFreq(double carrierFreq);
        void SetPNZCarrierSearchSpan(bool auto, double span);
        void ReadDecadeTable(out double[] doubleArray);

        // spot frequency
        void SetPNZSFRSpotOffset(double offset);
        void SetPNZSFRSweepTimeMS(bool auto, double sweepTime);
        void SetPNZSFRAverageNum(bool onOff, int count);
        double GetPNZSFRSweepTimeMS();
        void MeasurePNZSFR(out double carrierPower, out double carrierFreq, out double initCarrierFreq,
            out double carrierFreqDelta, out double ssbNoise, out double ssbNoiseAvg);

        // log plot
        void SetPNZLogPlotAverageNum(bool onOff, int count);
        void SetPNZLogPlotSmoothing(double smoothing);
        void SetPNZLogPlotRefLevel(double RefLevel);
        void SetPNZLogPlotFiltering(PNZLogPlotFilteringOption filtering);
        void SetPNZLogPlotSpan(double startOffset, double stopOffset, SAFrequencyUnit freqUnit);
        void MeasurePNZLogPlot(out double carrierPower, out double carrierFreq, out double rmsPNZdegree,
            out double rmsPNZradian, out double residualFM, out double startOffsetPNZ, out double stopOffsetPHZ);
        double MeasurePNZLogPlotAtOffset(double offset, SAFrequencyUnit freqUnit);
    }

    // This interface is used for digital demodulation measurements
    public interface ISpectrumAnalyzer_demodulation : ISpectrumAnalyzer
    {
        void SetIntoDemodMode();
        void SetDemodRadioConfig(PSADemodRadioConfig config);
        void SetDemodDevice(PSADemodDevice device);
        void SetInputAtten(double atten);
        void SetDemodCenterFreq(double freq);
        void SetAveraging(int numAvg);
        double GetRho();
        void SetDemodModulationType(PSADemodModulationType type);
        void SetDemodModulationMeasureFilter(PSADemodModulationMeasFilter filter);
        void SetDemodModulationRefFilter(PSADemodModulationRefFilter filter);
        void SetDemodModulationFilterAlpha(double alpha);
        void SetDemodModulationSymbolRate(double rateMHz);
        void SetDemodModulationMeasInterval(int symbol);
    }

    // Results for OBW Measurements
    public struct OccupiedBandwidthResults
    {
        public double occupiedBandwidth;
        public double absoluteCarrierPower;
        public double span;
        public int spectrumTracePoints;
        public double resBW;
    }

    // Results for Inter Modulation Measurements
    public struct InterModulationResults
    {
        public double absRefPwr;         // reference power
        public double baseLowFreq;       // base lower frequency
        public double baseLowAbsPwr;     // base lower absolute power
        public double baseLowRelPwr;     // base lower relative power
        public double baseUpFreq;        // base upper frequency
        public double baseUpAbsPwr;      // base upper absolute power
        public double baseUpRelPwr;      // base upper relative power
        public double thirdOrderLowFreq;
        public double thirdOrderLowAbsPwr;
        public double thirdOrderLowRelPwr;
        public double thirdOrderLowPwrSpecDensity;
        public double thirdOrderUpFreq;
        public double thirdOrderUpAbsPwr;
        public double thirdOrderUpRelPwr;
        public double thirdOrderUpPwrSpecDensity;
        public double fifthOrderLowFreq;
        public double fifthOrderLowAbsPwr;
        public double fifthOrderLowRelPwr;
        public double fifthOrderLowPwrSpecDensity;
        public double fifthOrderUpFreq;
        public double fifthOrderUpAbsPwr;
        public double fifthOrderUpRelPwr;
        public double fifthOrderUpPwrSpecDensity;
    }

    // Inter Modulation measure mode -N1802B
    public enum ImMeasureMode
    {
        MM_AUTO = 0,
        TWOTONE = 1,
        TXIM = 2
    }

    // Inter Modulation measure ref -N1802B
    public enum ImMeasureRef
    {
        MR_AUTO = 0,
        AVERAGE = 1,
        LOWER = 2,
        UPPER = 3
    }
    
    public struct InterModulationParams
    {
        public int averageCount;                                        // set/get value for averaging count
        public int averageState;                                        // if averaging is on or off; set 1 for on; 0 for off
        public AveragingMode averageTerminationControl;                 // set/get averaging termination control
        public double integrationBandwidth;                             //Set/get the integration bandwidth
        public double resolutionBandwidth;              // set/get dvalue for resolution bandwidth
        public int resBandwidthState;                 // set/get RBW state
        public int baseFrequencyAutoSearch;                    // ask/get base frequency automatic search state
        public double baseFreqDelta;                                    // ask/get base frequency delta
        public double baseLowFreq;                                      // ask/get base lower/left frequency
        public double baseUpFreq;                                       // ask/get base upper/right frequency
        public double span;                                     // set/get span
        public ImMeasureMode measureMode;             // ask/get inter modulation measure mode
        public ImMeasureRef measureRef;               // ask/get inter modulation measure ref
    }

    public enum PvtMaskReferencePoint
    {
        TRIGGER = 0,
        RISE = 1,
        CENTER = 2
    }

    public enum PvtMaskLimitTestMode
    {
        MLT_NONE = 0,
        MLT_RELATIVE = 1
    }

    public enum PvtRBWFilterType
    {
        RBW_FLATTOP = 0,
        RBW_GAUSSIAN = 1
    }

    public struct PowerVsTimeResults
    {
        public double sampleTime;
        public double powerOfSingleBurst;
        public double powerAveraged;
        public int numberOfSamples;
        public int indexStart;
        public int indexStop;
        public int indexT0;
        public double burstWidth;
        public double maxValue;
        public double minValue;
        public double burstSearchThreshold;
        public int IQPointDelta;
        public double averagedNumber;
        public double triggerToT0Time;
        public double regionAAbsPwr;
        public double regionBAbsPwr;
        public double regionCAbsPwr;
        public double regionDAbsPwr;
        public double regionEAbsPwr;
        public double regionARelPwr;
        public double regionBRelPwr;
        public double regionCRelPwr;
        public double regionDRelPwr;
        public double regionERelPwr;
        public double regionAMaxAbsPwr;
        public double regionBMaxAbsPwr;
        public double regionCMaxAbsPwr;
        public double regionDMaxAbsPwr;
        public double regionEMaxAbsPwr;
        public double regionAMaxRelPwr;
        public double regionBMaxRelPwr;
        public double regionCMaxRelPwr;
        public double regionDMaxRelPwr;
        public double regionEMaxRelPwr;
        public double regionAMinAbsPwr;
        public double regionBMinAbsPwr;
        public double regionCMinAbsPwr;
        public double regionDMinAbsPwr;
        public double regionEMinAbsPwr;
        public double regionAMinRelPwr;
        public double regionBMinRelPwr;
        public double regionCMinRelPwr;
        public double regionDMinRelPwr;
        public double regionEMinRelPwr;
    }

    public enum PvtAveragingType
    {
        LOG = 0,
        MAXIMUM = 1,
        MINIMUM = 2,
        MXMINIMUM = 3,
        RMS = 4,
        SCALAR = 5
    }

    #if false // ChannelPowerResults is also defined in ISpectrumAnalyzer.cs; that copy is built
    public struct ChannelPowerResults
    {
        public double channelPower;
        public double ofChPwr_PKexc;
        public double timeOfChPwr;
        public double sampleTime;
        public int measPoints;
        public double ifpk;
    }
    #endif

    public struct OccupiedBandwidthParams
    {
        public int averageCount;                                // obs->averageCount = 10
        public int averageState;                                // obs->averageState
        public AveragingMode averageTerminationControl;         // NOAVG
        public double resolutionBandwidth;  
        public ObFFTWindow fftWindow;       
        public double span;                                     // obs->span = 3000000 Hz
        public TriggerSource triggerSource;                     // TRG_FREE
        public int limitTest;                                   // obs->limitTest = 0
        
    } // structure OccupiedBandwidthParams

    public enum ObFFTWindow
    {
        BH4TAP = 0,
        BLACKMAN = 1,
        FFT_FLATTOP = 2,
        FFT_GAUSSIAN = 3,
        HAMMING = 4,
        HANNING = 5,
        KB70 = 6,
        KB90 = 7,
        KB110 = 8,
        UNIFORM = 9
    }
   
    // Results for ModulationAccuracy Measurements
    public struct ModulationAccuracyResults
    {
        public double RMS_EVM;                  // 1: The root-mean-square EVM. 
        public double RMS_EVM2;                 // The next trace on path 1.
        public double peakEVM;                  // 2: The peak EVM.
        public double peakEVM2;                 // The next trace on path 1.
        public double magnitudeError;           // 3: The magnitude error (as a percent).
        public double magnitudeError2;          // The next trace on path 1.
        public double phaseError;               // 4: The phase error (in degrees).
        public double phaseError2;              // The next trace on path 1.
        public double IQ_OriginOffset;          // 5: The IQ origin offset. 
        public double IQ_OriginOffset2;         // The next trace on path 1.
        public double frequencyError;           // 6: The measured frequency error.
        public double frequencyError2;          // The next trace on path 1.
        public double rho;                      // The rho value of the measured signal. The rho value is a measure of the correlation between the measured signal and the ideal signal (also called “reference signal”).
        public double rho2;                     // The next trace on path 1.
        public double numberOfActiveChannels;   // 8: The number of active channels in the display. W-CDMA only           
        public double timeOffset; // = 8            10: The transmission time offset. W-CDMA only. 
        public double numActiveChInPilot;			// 4104: Number of Active Channels in Pilot.
        public double numActiveChInMac;				// 4103: Number of Active Channels in MAC.
        public double numActiveChInData;					// 4102: Number of Active Channels in Data.
    }


    public struct ModulationAccuracyParams
    {
        public ADC_Range ADCRange;
        public int averageCount;                                    // MODACC->averageCount
        public int averageState;                                    // MODACC->averageState
        public AveragingMode averageTerminationControl;             // NOAVG
        public double chipRate;                                     // MODACC->chipRate = 3.840E006       "For W-CDMA, always use the default value." W-CDMA
        public int multiCarrierEstimator;   // = 2 automatic
        public int PNOffset;        
        public int spectrumNormalOrInvert;   // = 1 invert 0: normal, 1: invert
        public TriggerSource triggerSource;         
        public RHO_DataType dataType;           // MODACC->dataType = RHO_DataType_QAM higher MOD modes
        public ChannelType channelType;     // MODACC->channelType

    } // structure ModulationAccuracyParams

    public enum RHO_DataType
    {
        OPSK = 0,
        QAM = 1,
        QPSK = 2
    }

    // Phase Noise
    public enum SAPNZMeasureOption
    {
        MONITOR = 0,
        LPLOT = 1,
        SFREQUENCY = 2
    }

    // Phase Noise
    public enum PNZLogPlotFilteringOption
    {
        NONE = 0,
        LITTle = 1,
        MEDium = 2,
        MAXimum = 3
    }

    // Amplitude scaling - 0:LOGarithmic, 1:LINear
    public enum SAAmplitudeScaleType
    {
        LOGARITHMIC = 0 , LINEAR = 1,
        dB = LOGARITHMIC,
        mV = LINEAR
    }
 
    // Amplitude type - 0:dBm, 1:dBm/Hz, 2:Linear, 3:dBmV, 4:dBmA, 5:V, 6:W, 7:A, 8:dBuV, 9:dBuA, 10:dBuVm, 11:dBuAm, 12:dBpT, 13:dBG, 14:dBpW
    public enum SAAmplitudeUnit
    {
        DBM = 0, DBM_PER_HERTZ = 1, LINEAR = 2, DBMV = 3, DBMA = 4, V = 5, W = 6, A = 7, DBUV = 8, DBUA = 9,
        DBUVM = 10, DBUAM = 11, DBPT = 12, DBG = 13, DBPW = 14,
        DBMUV,
        DBM_NoiseMarker = DBM_PER_HERTZ,
        Power_Linear_V_Noise = V,
        Power_Log_DBM_Noise = DBM_PER_HERTZ,
        V_NoiseMarker = V,
        dBmcA = DBMA,
        dBuA_MHz = DBUAM,
        dBuV_MHz = DBUVM,
        mV = LINEAR
    }

    // Center Frequency Unit - 0:Hz, 1:kHz, 2:MHz, 3:GHz
    public enum SAFrequencyUnit
    {
        HZ = 0 , KHZ = 1 , MHZ = 2 , GHZ = 3,
        Hz = HZ,
        MHz = MHZ
    }

    // absolute position
    public enum SAAbsolutePosition
    {
        PEAK = 0,
        MIN = 1,
        CENTER_FREQ = 2,
        USER_DEFINED_FREQUENCY = 3,
        USER_DEFINED_TRACE_BIN = 4,
        CURRENT_FREQUENCY = 5,
        AbsStartFreq,
        FrequencyChannelNumber,
        MANUAL,
        Max,
        PosSearch,
        Positive,
        CenterFrequency = CENTER_FREQ,
        SUGGESTED_START_FREQ = PEAK,
        Absolute = USER_DEFINED_FREQUENCY,
        ABSOLUTE = USER_DEFINED_FREQUENCY,
        DELTA = USER_DEFINED_FREQUENCY,
        ON = USER_DEFINED_FREQUENCY,
        OFF = USER_DEFINED_FREQUENCY,
        Marker3 = USER_DEFINED_FREQUENCY,
        Marker1 = PEAK,
        AbsNone = CURRENT_FREQUENCY
    }
   
    // MODE - averaging type 0:VIDeo, 1:RMS, 2:LOG, 3:SCAL, 4:AUTO
    public enum SAAverageType
    {
        VIDeo = 0, RMS = 1, LOG = 2, SCAL = 3, AUTO = 4,
        MAX,
        MIN,
        NORMAL,
        AVER = VIDeo,
        ReferenceMarkerSignalLevel = RMS,
        VOLT = VIDeo
    }

    // Position Offset - 0:NONE, 1:NEXT_PEAK, 2:NEXT_PEAK_RIGHT, 3:NEXT_PEAK_LEFT, 4:RIGHT, 5:LEFT
    public enum SAPositionOffset
    { 
        NONE = 0, NEXT_PEAK = 1, NEXT_PEAK_RIGHT =2, NEXT_PEAK_LEFT = 3, RIGHT = 4, LEFT = 5,
        DELTA,
        HalfSpan,
        HalfSpanLeft,
        HalfSpanRight,
        MINIMUM,
        OneSpanLeft,
        OneSpanRight,
        PEAK,
        None = NONE,
        Zero = NONE,
        LEFT_MINOR_PEAK = NEXT_PEAK_LEFT,
        NextLeft = NEXT_PEAK_LEFT,
        Next_Pk_Left = NEXT_PEAK_LEFT,
        PeakLeftN = NEXT_PEAK_LEFT,
        RIGHT_MINOR_PEAK = NEXT_PEAK_RIGHT,
        NextRight = NEXT_PEAK_RIGHT,
        Next_Pk_Right = NEXT_PEAK_RIGHT,
        PeakRightN = NEXT_PEAK_RIGHT,
        LeftEdge = LEFT,
        Left_2nd_Peak = LEFT,
        RightEdge = RIGHT,
        Right_2nd_Peak = RIGHT,
        Pos = NONE,
        AbsolutePositionReference = NONE,
        OFF = NONE,
        Normal = NONE,
        Ref = NONE,
        CENTER = NONE
    }
    // Time Unit - 0:SEC, 1:MSEC, 2:USEC
    public enum SATimeUnit
    {
        SEC = 0, MSEC = 1, USEC = 2 
    }

    // Marker mode
    public enum MarkerMode
    { POSITION = 0, DELTA = 1, BAND = 2, SPAN = 3, OFF = 4, FIXed = 5, NORMAL = 6,
 NOISE }

    public enum MarkerNumber
    {
        MARKER1 = 1,
        MARKER2 = 2,
        MARKER3 = 3,
        MARKER4 = 4,
        MARKER5 = 5,
        MARKER6 = 6,
        MARKER7 = 7,
        MARKER8 = 8,
        MARKER9 = 9,
        MARKER10 = 10
    }

    // LTE channel bandwidth
    public enum LTECHBW
    {
        LTE20 = 20,
        LTE15 = 15,
        LTE10 = 10,
        LTE5 = 5,
        LTE3 = 3,
        LTE1M4 = 4
    }

    // Radio standard
    public enum RadioStandard
    {
        NONE = 0,
        IS95 = 1,
        IS95A = 2,
        JSTD = 3,
        IS95C = 4,
        GSM = 5,
        W3GPP = 6,
        C2000MC1 = 7,
        C2000DS = 8,
        C2000MC3 = 9,
        NADC = 10,
        PDC = 11,
        BLUETOOTH = 12,
        TETRA = 13,
        WL802DOT11A = 14,
        WL802DOT11B = 15,
        WL802DOT11G = 16,
        HIPERLAN2 = 17,
        DVBTGPN = 18,
        DVBTIPN = 19,
        FCC15 = 20,
        SDMB = 21,
        UWB = 22,
        C20001X,
        SDMBSE = SDMB,
        UWBINDOOR = UWB
    }

    // Demodulation device
    public enum PSADemodDevice
    {
        BTS = 0,
        MS = 1
    }

    // Demodulation measure filter
    public enum PSADemodModulationMeasFilter
    {
        NONE = 0,
        RNYQuist = 1,
        NYQuist = 2,
        GAUSsian = 3,
        CDMA = 4,
        EMF = 5,
        RECTangle = 6
    }

    // Demodulation reference filter
    public enum PSADemodModulationRefFilter
    {
        RNYQuist = 0,
        NYQuist = 1,
        GAUSsian = 2,
        CDMA = 3,
        EDGE = 4,
        RECTangle = 5,
        HSINe = 6
    }

    // Demodulation modulation type
    public enum PSADemodModulationType
    {
        QPSK = 0,
        BPSK = 1,
        OQPSK = 2,
        PI4DQPSK = 3,
        D8PSK = 4,
        DQPSK = 5,
        EPSK = 6,
        QAM16 = 7,
        QAM32 = 8,
        QAM64 = 9,
        QAM128 = 10,
        QAM256 = 11,
        FSK2 = 12,
        FSK4 = 13,
        FSK8 = 14,
        MSK1 = 15,
        MSK2 = 16,
        EDGE = 17,
        DVBQAM16 = 18,
        DVBQAM32 = 19,
        DVBQAM64 = 20,
        DVBQAM128 = 21,
        DVBQAM256 = 22
    }

    // Demodulation radio configuration
    public enum PSADemodRadioConfig
    {
        CDMA = 0,
        CDMA2K = 1,
        WCDMA = 2,
        NADC = 3,
        EDGE = 4,
        PDC = 5,
        TETRA = 6,
        GSM = 7,
        PHS = 8,
        BLUETOOTH = 9,
        ZigBee2450 = 10,
        BDLM3 = 11,
        APCO25P1 = 12
    }
}
