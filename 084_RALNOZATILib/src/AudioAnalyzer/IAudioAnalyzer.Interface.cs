/*
 * Declares the whole control surface of an audio analyzer and generator as one interface. Most
 * members are void setters that each take one setting, usually an enum from the analyzer types. A
 * few getters hand results back through return values or out and ref parameters. Callers configure
 * through the setters, then read through methods such as GetMeasurement, GetMeasurementResult and
 * the two test-results buffer getters. Any call order or state lives in the implementation, since
 * the interface only fixes signatures.
 */
using System.Collections.Generic;
using RALNOZA.TILib.AudioAnalyzer;

namespace RALNOZA.TILib.AudioAnalyzer
{
    /// <summary>
    /// Every member is a method, with no properties or events, so all configuration and every read
    /// goes through a call.
    /// </summary>
    public interface IAudioAnalyzer
    {
        #region Analyzer
        void AnalyzerOutputs(bool OnOff);
        #endregion
        #region Code_From_SelectMeasurementMenu

        void SetMeasurementContSingle (AnalyzerMeasModeOption mode);
        void SelectMeasurementFunction(AnalyzerFunctionMode mode);
        void SetAnalyzerAverageCount(int Averages);
        void SetAnalyzerLevelMonitor(AnalzyerLevelMonitor LevMon);
        void SetAnalyzerChannel(AnalyzerInputChannel channel);
        /// <summary>
        /// The result comes back through an out parameter, not a return value, so the language
        /// makes an implementation assign it on every path that returns normally.
        /// </summary>
        void GetAnalyzerMeasureResult(out double result);
        #endregion
        #region Code_From_AnalyzerSweepSettingsMenu
        void SetAnalyzerSweepMinArmLevel(double volts);
        void SetAnalyzerSweepStartFreq(double startFreq);
        void SetAnalyzerSweepStopFreq(double stopFreq);
        void SetAnalyzerSweepFreqVariation(double percent);
        #endregion
        #region Code_From_AnalyzerPEAQMenu

        void SetDisplayAnalyzerWaveformShow(bool show);
        void SetPEAQVersion(PeaqVersion ver);
        void SetPEAQMode(PeaqMode mode);
        void StorePeaqToWave(string filename);
        void LoadPeaqWave(string filename);
        void SetPeakMode(AnalyzerPeakMode mode);
        void SetAnalyzerIntvMode(AnalyzerIntvMode mode);
        void SetAnalyzerIntvValue(double seconds);
        void SetGeneratorPeakToFS(bool OnOFF);

        #endregion

        #region Code_From_POLQAMenu

        void SetAnalyzerPOLQABand(POLQABand band);
        void SetAnalyzerPOLQAMeasMode(FunctionMmode measMode);
        void SetAnalyzerPOLQAAveraging(bool enable);
        void SetAnalyzerPOLQAAutoGain(bool enable);
        void SetAnalyzerPOLQAGain(double gain_dB);
        #endregion

        #region Code_From_FFTGraphMenu

        /// <summary>
        /// Only the top level takes a channel. SetFFTGraphBottomLevel takes the level alone, so the
        /// two limits cannot be set per channel in the same way.
        /// </summary>
        void SetFFTGraphTopLevel(AnalyzerInputChannel Channel, double MaxLevel);
        void SetFFTGraphBottomLevel(double MinLevel);
        void SetFFTGraphStartFreq(double startFreq);
        void SetFFTGraphStopFreq(double stopFreq);
        void SelectFFTGraph(FFTGraphSelect Graph);
        void SelectFFTGraphInputSource(FFTGraphYSource theSource);
        void SelectFFTGraphSpacing(FFTGraphSpacing SpacingMode);
        void SelectFFTShowMinMax(bool MinMax);
        void SelectFFTTraceBTrackTraceA(bool Track);
        #endregion

        #region Code_From_AnalyzerFFTSetups

        void SetUnitFunctTrack(DisplayTrackType trk, bool onOff);
        void SetFFTSize(FFTSize sz);
        void SetFFTWindowFunction(FFTWinFunction winFunc);
        void SetFFTAverageMode(FFTAvgMode avgMode);
        #endregion

        #region Code_From_FileUtilityMenu

        void StoreTraceToFile(DisplayFunctionType func, TraceFileType filetype, string filename);
        #endregion

        void SetAnalyzerInputMonitor(AnalyzerInputMonitor mode);
        #region Code_From_FractionalMenus

        /// <summary>
        /// SaveScreenMode has the explicit values Window 0, ActivePanel 1 and Graph 2, so an
        /// integer stored for this mode keeps its meaning even if the members are reordered.
        /// </summary>
        void SaveScreen(string Filename, SaveScreenMode mode);
        #endregion
 
        # region Setup File and .EXE 
        void LoadSetupFile(string Filename);
        void StartProgram(string path);
        #endregion

        #region New Item 7/1/05 Source Code

        /// <summary>
        /// Both wait methods report through a bool and also fill the ref string. Because ref needs
        /// definite assignment, the caller must initialize the string variable before the call.
        /// </summary>
        bool WaitForTestCompletion(int valueToWaitFor, ref string returnValue);
        bool WaitForGpibStatus(int regBitMask, int valueToWaitFor, ref string returnValue);

        #endregion

        #region Code from CallBox 7/1/05 Source Code
        void GetFileData(string filename, string storagePath);
        #endregion

        # region Initiate Force
        void StartMeasurement();
        #endregion

        # region Hardcopy
        void StartScreenCopy();
        void CreateHardCopy(string hcopyDestination);
        # endregion
        # region Utilities
        void DeleteFile(string filename, bool writeEmptyDummyFile);
        #endregion

        # region Audio Results
        /// <summary>
        /// The struct is passed by ref, so the implementation fills the caller's own copy. Its
        /// fields are all strings, so any numeric result must be parsed by the caller.
        /// </summary>
        void GetTestResultInfo(ref TestResultInfo testResult, string filename);
        /// <summary>
        /// The two lists are passed by ref, so an implementation may either add to the caller's
        /// lists or replace them with new ones. The caller should read the variables after the
        /// call, not earlier references to the lists.
        /// </summary>
        void GetCurveData
		(
			ref TestResultInfo tr,
			ref List<double> xCurve,
			ref List<double> yCurve,
			string filename,
			int dataSetNumber
		);
        string[] GetASCIIFileContent(string filename);
        #endregion

        # region Waveform Generator
        void StoreWaveform(string fullFilepath);
        void LoadGeneratorFunctionFile(string fullFilepath);
        #endregion

        # region Results
        /// <summary>
        /// UpvStringBuffResult runs from 1 to 18 without gaps, and UpvTraceBuffResult runs from 1
        /// to 16 in X/Y pairs. A loop over either enum must therefore start at 1, not 0, and both
        /// methods return text the caller must parse.
        /// </summary>
        string GetTestResultsString(UpvStringBuffResult resType);
        string GetTestResultsTraceBuff(UpvTraceBuffResult resType);
        #endregion

        #region Clean this up.
        #region AudioAnalyzerRecordSetup

        void SetRecordFilename(string filename);
        void SetRecordLength(double seconds);
        /// <summary>
        /// This record setup takes source, slope and level together and uses AnalyzerRecTrigSlope.
        /// SetTriggerSource, SetTriggerSlope and SetTriggerLevel below set the same three things
        /// one at a time, with TriggerSlope instead.
        /// </summary>
        void SetRecordTriggerSource
        (
            TriggerSource source, 
            AnalyzerRecTrigSlope slope, 
            double mvLevel
        );

        #endregion


        #region Clean this up.

        #region Analyzer_RelevantFunctions

        void InitiateForceAnalyzer(AnalyzerInitiateForceModes mode);
        void SelectAnalyzer( AnalyzerType aType );
        void SelectAnalyzerInputChannel( AnalyzerInputChannel inChannel );
        void SelectInputCoupling( AnalyzerInputCoupling acDc, int channel );
        void SelectAnalyzerInputBW( AnalyzerBandwidth bw );
        void SelectAnalyzerInputType( AnalyzerChanInput inType, int channel );
        void SelectAnalyzerImpedence( AnalyzerImpedence imp, int channel );
        void SelectAnalyzerGngMode( AnalyzerCommon gndMode, int channel );
        void SelectAnalyzerVoltageRange(AnalyzerFixedVRange vRange, int channel);
        void SetAnalyzerVoltRangeValue(AnalyzerInputChannel chan, double value);
        void SelectAnalyzerRangeMode( AnalyzerRange rangeMode, int channel );
        void SetAnalyzerRefImpedence( double imp );
        void SetAnalyzerStartCondition(AnalyzerStartCond cond);
        void SetAnalyzerTriggerDelay(double seconds);
        void SetAliveHold( AliveHold aliveHold, DisplayFunctionType display);
        void SetThdNSinadMeasMode(MeasModeThdNSinad measMode);
        void SetMeasTime(MeasureTime meastime);
        void SetRmsMeasTime(RmsMeasureTime meastime);
        void SetWaveFormFunction(bool onOff);
        void SetFFTMeasurementMode(MeasModeFFT measMode);
        void SetFFTTraceLength(double traceLen);
        void SetTriggerSource( TriggerSource tSource );
        void SetTriggerLevel(double level);
        void SetTriggerSlope( TriggerSlope slope );
        void SetPreTriggerDelay(double seconds);
        void SetAutoTrigger(bool onOff);
        /// <summary>
        /// SetFuncSettling below takes the same FreqSettling type, so both setters share one value
        /// set.
        /// </summary>
        void SetFreqPhase( FreqPhase freqPhase );
        void SetFreqSettling( FreqSettling freqSettling );
        void SetLevMonitorCfgUnits( Units unit );
        void SetLevelMonitorCfgUnitAuto( bool onOff );
        void SetLevelMonitorRef( LevelMonRef reference );
        void SetLevelMonitorRefValue(double refVal);
        /// <summary>
        /// SetDynamicMode reuses the MeasureTime enum of SetMeasTime, where Fast is 0 and Prec is
        /// 1.
        /// </summary>
        void SetDynamicMode( MeasureTime mode );
        void SetThdnRejectionWidth( RejectionWidth mode );
        void SetThdnRejectionBW( RejectionBW bw );
        void SetFundMode( FundamentalMode mode );
        void SetFundValue( double val );
        /// <summary>
        /// Four methods take FilterTable: SelectFilter, SetAnalyzerPreFilter, SetAnalyzerFilter
        /// with a slot number, and SelectGeneratorFilter. One filter list therefore serves both
        /// analyzer and generator.
        /// </summary>
        void SelectFilter( FilterTable filter );
        /// <summary>
        /// Upper comes before lower. Both parameters are double, so swapped arguments at a call
        /// site still compile without any warning.
        /// </summary>
        void SetFreqLimits(double upper, double lower );
        void SetFuncSettling(FreqSettling freqSettling);
        void SetPostFftOnOff(bool onOff);
        void SetAnalyzerPreFilter(FilterTable filter);
        void SetAnalyzerMaxFFTSize(FFTSize fftSize);
        void SetAnalyzerFilter(int filterNum, FilterTable filter);
        void SetAnalyzerFrequencySamples(int samples);
        void SetAnalyzerFrequencyTolerance(double decimal_PCT);
        void SetBitsPerSample(BitsPerSample bps);
        /// <summary>
        /// LevelMonitor and InputMonitor both put OFF at 0, so a default-initialized value passed
        /// here selects the off setting.
        /// </summary>
        void SetLevelMonitor(LevelMonitor mode);
        void SetInputMonitor(InputMonitor mode);
        void SetAnalyzerFilename(string filename);
        #endregion

        #region AudioGenerator_RelevantFunctions
        void SetGeneratorFunction( GeneratorFunctionMode mode);
        #endregion
        #region Clean this up.

        #region AnalyzerSweepSettings


        void DisplaySweepGraph(bool OnOff);
        void SetGeneratorFunctionShape(GeneratorFunctionMode func);
        void SetGeneratorSweepCtrl(GeneratorSweepCtrl sweepMode);

        //AudioGeneratorFile
        void GeneratorVoltPeakCH1(double val);
        /// <summary>
        /// This overload adds a Units argument. The one-argument overload above carries no unit, so
        /// the unit it assumes is left to the implementation.
        /// </summary>
        void GeneratorVoltPeakCH1(double val, Units unit);
        void LoadGeneratorWaveFile(string Filename);
        void SetGeneratorPlayMode( GeneratorPlayModes playMode);
        void SetGeneratorChannelPlayMode(GeneratorChannelPlayModes chanPlayMode);
        void SelectGeneratorFilter(FilterTable filter);
        void EnableGenEqualizer(bool onOFf);
        void SetGeneratorEqFilename(string filename);
        #endregion
        #region GeneratorSetup

        //V1
        void SetGenStartVoltage(double startV);
        void SetGenStopVoltage(double stopV);
        void SetGeneratorMuting(bool enable);
        void SetGeneratorRestart(GeneratorRestartMode mode);
        /// <summary>
        /// The parameter is GeneratorVoltageMode, not the GeneratorVoltMode enum of the types file.
        /// A GeneratorVoltMode value needs an explicit cast before it can be passed here.
        /// </summary>
        void SetGeneratorVoltMode(GeneratorVoltageMode mode);
        void SetGeneratorVoltRatio(double ratio);
        void SetGeneratorAmplVarMode (GeneratorAmplVarMode mode);
        void SetGeneratorFilterChanMode(GeneratorFilterChannelMode mode);
        void SetGeneratorVotOffsetState(bool enable);
        void SetGeneratorVoltOffset(double voltage_V);
        double GetGeneratorVoltPeakCh1();
        void SetSourceLowDistortion(bool enable);
        /// <summary>
        /// The delay is given as a number plus a unit enum, so the caller picks the scale instead
        /// of converting to one fixed unit.
        /// </summary>
        void SetGeneratorPlayDelay(GeneratorChannel channel, double delay, GeneratorDelayUnits unit);
        void SetGeneratorInstMode(GeneratorInsMode InsMode);
        void SetGeneratorChannel(GeneratorChannel chan);
        void SetGeneratorOutType(GeneratorOutputType outType);
        void SetGeneratorGnd(GeneratorGnd gndType);
        void SetGenBandwidthMode(GeneratorBandWidth bw);
        void SetGenSourceVoltRange(GeneratorVoltRange mode);
        void SetGenSourceMaxVoltage(double volts);
        void SetGenSourceRefVoltage(double mVolts);
        void SetGenSourceRefFreq(double freq);
        /// <summary>
        /// There are three overloads: volts alone, volts with a SourceVoltagelabel of V or dBV, and
        /// volts with the wider Units enum. The compiler chooses among them by the type of the
        /// second argument.
        /// </summary>
        void SetGenSourceVoltage(double volts);
        void SetGenSourceVoltage(double volts, SourceVoltagelabel label);
        void SetGenSourceVoltage(double volts, Units unit);
        void SetGenSourceFreq(double freq);
        void SetModifyEqu(DisplayFunctionType func, bool onOff);
        double GetGeneratorRefVoltage();

        #endregion
        #region ProbeSetup

        /// <summary>
        /// Both the reading and its unit text come back through ref parameters, so the caller must
        /// initialize both variables first.
        /// </summary>
        void ReadNumericDisplay(int channel, int column, ref double value, ref string unit);
        void SetFunctionConfigUnit(Units unit);

        #endregion
        #region AnalyzerSweepSettings

        void SetSweepGraphScanMode( SweepGraphScanMode scanMode );
        /// <summary>
        /// SweepGraphYsource puts Off first at 0, so a default value selects no trace source.
        /// </summary>
        void SetSweepGraphYsource( SweepGraphYsource ySource );
        void SetSweepGraphRefDbvValue(double value);
        void SetSweepGraphUnits(Units unit);
        void SetSweepGraphUnitAuto(bool OnOff);
        void SetSweepGraphDisplayRange(double top, double bottom, string unit);
        /// <summary>
        /// Trace and TraceAxis both start at 0 with two members each, so one call reads one of four
        /// lists: A/X, A/Y, B/X or B/Y. The lists come back as strings.
        /// </summary>
        string[] GetSweepListData( Trace trace, TraceAxis axis);

        #endregion
        #endregion

        #endregion

        //FractionalGainingUpperLevel
        void SetMonitorSpeakerOnOff(bool onOff); //OUtput speaker define //Global

        #region Clean this up.
        #region AnalyzerFractionalTestSetups

        /// <summary>
        /// MeasResultType has a gap, running 1, 2, 3 and then 6, so an integer such as 4 cast to it
        /// names no member. The GetMeasurement that follows binds to the MeasureChannel of this
        /// namespace, which has only ChannelOne 1 and ChannelTwo 2, unlike the AudioInterface enum
        /// of the same name.
        /// </summary>
        string GetMeasurementResult(MeasResultType measurement, int channel);
        //GlobaL template
        double GetMeasurement(
            MeasureChannel channel,
            MeasurementType measurementType,
            int numAverages
        );
        #endregion
        #endregion
        #endregion

    }
}
