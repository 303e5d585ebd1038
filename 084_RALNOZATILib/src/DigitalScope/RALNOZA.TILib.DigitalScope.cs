/*
 * Defines the contract for driving a digital oscilloscope and its power-analysis option, with the
 * enums those calls take. IDigitalScope groups its calls by name prefix: acquisition, channel,
 * cursor, horizontal, math, measurement, misc, search, save and recall, trigger A and B, and
 * waveform transfer. Get-only properties expose grid counts and arrays of sample rates and record
 * lengths. Measurement calls come in two forms: one addresses a slot through a MeasurementID, the
 * other has no ID. IPowerAnalysis is a separate interface that IDigitalScope does not inherit.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum AcquireMode
    {
        Sample,
        PeakDetect,
        Envelope,
        Average
    }

    public enum AcquireStopAfter
    {
        RunStop,
        Sequence
    }

    public enum BusDisplayFormat
    {
        Binary,
        Hexadecimal,
        ASCII,
        Mixed,
        Blockhex
    }

    public enum BusDisplayType
    {
        Bus,
        Both
    }

    public enum BusTriggerSource
    {
        SOF,
        Data
    }

    public enum BusType
    {
        RS232
    }

    /// <summary>
    /// Values start at 1, so (int)Channel.Ch3 is 3, and default(Channel) is 0, which is no member.
    /// </summary>
    public enum Channel
    {
        Ch1 = 1,
        Ch2 = 2,
        Ch3 = 3,
        Ch4 = 4
    }

    /// <summary>
    /// The MHz in the names is not the member value: TwentyMHz is 0 and Full is 3.
    /// </summary>
    public enum ChannelBandwidth
    {
        TwentyMHz,
        OneHundredFiftyMHz,
        TwoHundredFiftyMHz,
        Full
    }

    public enum ChannelCoupling
    {
        AC,
        DC,
        GND
    }

    public enum ChannelImpedance
    {
        FiftyOhms,
        OneMegaOhm
    }

    public enum CursorFunction
    {
        Off,
        HorizontalBars,
        VerticalBars,
        Paired,
        Split,
        Screen
    }

    public enum CursorMode
    {
        Track,
        Independent
    }

    public enum EdgeSlope
    {
        PositiveEdge,
        NegativeEdge,
        EitherEdge
    }

    public enum FrequencySource
    {
        Current,
        Voltage
    }

    /// <summary>
    /// Members are numbered 0 to 27 in listed order. The trailing comma after UTILity is legal and
    /// adds no member, and ToString() returns each name with its mixed case exactly as written.
    /// </summary>
    public enum FrontPanelButtons
    {
        ACQuire,
        AUTOset,
        channel,
        CURsor,
        DEFaultsetup,
        FINe,
        FORCetrig,
        HARDcopy,
        INTensity,
        MARk,
        MATh,
        MENUOff,
        MEASurement,
        NEXt,
        PAUse,
        Table,
        Argument,
        PREv,
        REF,
        RUnstop,
        SAVEBUtton,
        SAVERecall,
        SEArch,
        SELect,
        SINGleseq,
        TESt,
        TRIGger,
        UTILity,
    }

    public interface IDigitalScope
    {
        double horizontalGrids { get; }
        double verticalGrids { get; }
        long[] sampleRates { get; }
        int[] recordLengths { get; }
        void Reset();
        /// <summary>
        /// Average and Envelope each get their count from a separate setter below; the interface
        /// does not tie those counts to the mode chosen here.
        /// </summary>
        void AcquireSetMode(AcquireMode acquireMode);
        void AcquireSetNumberForAverage(int numberOfAcquisitions);
        void AcquireSetNumberForEnvelope(int numberOfAcquisitions);
        void AcquireSetState(bool on);
        void AcquireSetStopAfter(AcquireStopAfter acquireStopAfter);
        void CalibrateRunSignalPathCompensation();
        /// <summary>
        /// The fully qualified Channel here names the same enum as the short Channel used on the
        /// following lines.
        /// </summary>
        void ChannelSetBandwidth(RALNOZA.TILib.DigitalScope.Channel channel, ChannelBandwidth channelBandwidth);
        void ChannelSetCoupling(Channel channel, ChannelCoupling channelCoupling);
        void ChannelSetImpedance(Channel channel, ChannelImpedance channelImpedance);
        void ChannelSetOffset(Channel channel, double offsetVolts);
        void ChannelSetPosition(Channel channel, double positionDivisionsFromCenter);
        void ChannelSetScale(Channel channel, double scaleVoltsPerDivision);
        void CursorSetFunction(CursorFunction cursorFunction);
        void CursorSetMode(CursorMode cursorMode);
        void CursorSetSource(Source source);
        void CursorSetPositionHbars(bool firstCursor, double offsetVoltsRelativeToGround);
        void CursorSetPositionVbars(bool firstCursor, double offsetSecondsRelativeToTrigger);
        void CursorSetState(bool on);
        /// <summary>
        /// Record length is an int point count, set and read through a matching pair. Trigger
        /// position is set as an int percent, but its getter returns double.
        /// </summary>
        int HorizontalGetRecordLength();
        void HorizontalSetDelayMode(bool on);
        void HorizontalSetDelayTime(double delayTimeSeconds);
        void HorizontalSetRecordLength(int dataPointsInRecord);
        void HorizontalSetScale(double secondsPerDivision);
        void HorizontalSetTriggerPosition(int triggerPositionPercent);
        double HorizontalGetDelayTime();
        double HorizontalGetScale();
        double HorizontalGetTriggerPosition();
        double HorizontalGetSampleRate();
        /// <summary>
        /// A math function combines two Channel sources with an operator; MathSetAdvancedExpression
        /// takes a free-form string instead.
        /// </summary>
        void MathSetFunction(Channel source1, Operator op, Channel source2);
        void MathSetPosition(double positionDivisionsFromCenter);
        void MathSetScale(double scaleUnitsPerDivision);
        void MathSetType(MathType type);
        void MathSetAdvancedExpression(string expression);
        string MeasurementGetUnits(MeasurementID measID);
        /// <summary>
        /// Two overloads: one takes a flag for waiting on pending operations, the other only the
        /// ID, and the interface leaves the shorter one's waiting to the implementation.
        /// </summary>
        double MeasurementGetValue(MeasurementID measID, bool waitForPendingOperations);
        void MeasurementSetGating(MeasurementID measID, MeasurementGating measurementGating);
        void MeasurementSetDelayDirection(MeasurementID measID, bool forward);
        void MeasurementSetDelayEdge1(MeasurementID measID, EdgeSlope edgeSlope);
        void MeasurementSetDelayEdge2(MeasurementID measID, EdgeSlope edgeSlope);
        void MeasurementSetRefLevelAbsolute(MeasurementID measID, MeasurementRefLevel refLevel, double refLevelVolts);
        void MeasurementSetRefLevelMethod(MeasurementID measID, MeasurementRefLevelMethod measurementRefLevelMethod);
        void MeasurementSetRefLevelPercent(MeasurementID measID, MeasurementRefLevel refLevel, double refLevelPercent);
        void MeasurementSetType(MeasurementID measID, MeasurementType measurementType);
        void MeasurementSetSource1(MeasurementID measID, Source source);
        void MeasurementSetSource2(MeasurementID measID, Source source);
        void MeasurementSetMethod(MeasurementID measID, MeasurementMethod measurementMethod);
        void MeasurementSetIndicatorsState(int state);
        string[] MeasurementGetIndicators();
        /// <summary>
        /// Takes the edge number as an int along with the slope, covering what
        /// MeasurementSetDelayEdge1 and MeasurementSetDelayEdge2 set separately.
        /// </summary>
        void MeasurementSetDelayEdge(MeasurementID measID, EdgeSlope edgeSlope, int edgeNum);
        double MeasurementGetValue(MeasurementID measID);
        double MeasurementGetIndicatorsVert(MeasurementID measID);
        string MeasurementGetImmediateUnits();
        double MeasurementGetImmediateValue(bool waitForPendingOperations);
        /// <summary>
        /// From here the setters drop the MeasurementID; these overloads and the Immediate-named
        /// calls act without a measurement slot, and MeasurementSetMeasState returns to the per-ID
        /// form.
        /// </summary>
        void MeasurementSetGating(MeasurementGating measurementGating);
        void MeasurementSetImmediateDelayDirection(bool forward);
        void MeasurementSetImmediateDelayEdge1(EdgeSlope edgeSlope);
        void MeasurementSetImmediateDelayEdge2(EdgeSlope edgeSlope);
        void MeasurementSetRefLevelAbsolute(MeasurementRefLevel refLevel, double refLevelVolts);
        void MeasurementSetRefLevelMethod(MeasurementRefLevelMethod measurementRefLevelMethod);
        void MeasurementSetRefLevelPercent(MeasurementRefLevel refLevel, double refLevelPercent);
        void MeasurementSetImmediateType(MeasurementType measurementType);
        void MeasurementSetImmediateSource1(Source source);
        void MeasurementSetImmediateSource2(Source source);
        void MeasurementSetMethod(MeasurementMethod measurementMethod);
        void MeasurementSetMeasState(MeasurementID measID, bool on);
        void MiscClearMenu();
        /// <summary>
        /// Error checking is toggled by two calls that take no arguments, and there is no getter,
        /// so a caller that disables it has to re-enable it itself.
        /// </summary>
        void MiscDisableErrorChecking();
        void MiscEnableErrorChecking();
        void MiscLock(bool lockFrontPanel);
        void MiscSelect(Source source, bool on);
        void MiscSelectControl(Source source);
        void MiscWaitForPendingOperations();
        void SearchSetTriggerARuntWitdth(int searchNum, double TriggerWhen);
        string[] CursorGetVBars();
        void fPanelPress(FrontPanelButtons button);
        void RecallFactorySetup();
        /// <summary>
        /// Setups are saved and recalled either as a file on the scope or at an int location.
        /// Waveforms go either to a file in a chosen format or to a reference location.
        /// </summary>
        void RecallSetupFromFileOnScope(string filename);
        void RecallSetupFromLocation(int location);
        void RecallWaveformFromFileOnScope(string sourceFilename, RefLocation destRefLocation);
        void SaveWaveformToFileOnScope(Source sourceWaveform, string destFilename, WaveformFileFormat waveformFileFormat);
        void SaveWaveformToRef(Source sourceWaveform, RefLocation destRefLocation);
        void SaveSetupToFileOnScope(string filename);
        void SaveSetupToLocation(int location);
        void TriggerASetEdgeCoupling(TriggerEdgeCoupling triggerEdgeCoupling);
        void TriggerASetEdgeSlope(EdgeSlope edgeSlope);
        void TriggerASetEdgeSource(TriggerSource triggerSource);
        void TriggerASetHoldoffBy(TriggerHoldoffType triggerHoldoffType);
        void TriggerASetHoldoffTime(double holdoffTimeSeconds);
        void TriggerASetLevel(double triggerLevelVolts);
        void TriggerASetMode(TriggerMode triggerMode);
        void TriggerASetType(TriggerType triggerType);
        /// <summary>
        /// Trigger B repeats trigger A's edge setters and adds a state switch, an event count and a
        /// time, with TriggerBSetBy taking a TriggerDelayType.
        /// </summary>
        void TriggerBSetBy(TriggerDelayType triggerDelayType);
        void TriggerBSetEdgeCoupling(TriggerEdgeCoupling triggerEdgeCoupling);
        void TriggerBSetEdgeSlope(EdgeSlope edgeSlope);
        void TriggerBSetEdgeSource(TriggerSource triggerSource);
        void TriggerBSetEventCount(int eventCount);
        void TriggerBSetLevel(double triggerLevelVolts);
        void TriggerBSetState(bool on);
        void TriggerBSetTime(double time);
        void TriggerBSetType(TriggerType triggerType);
        void TriggerForce();
        /// <summary>
        /// TriggerGetState is the only trigger call that returns a value.
        /// </summary>
        TriggerState TriggerGetState();
        double WaveformGetVerticalZero();
        double WaveformGetVerticalOffset();
        double WaveformGetVerticalScaleFactor();
        double WaveformGetHorizontalZero();
        double WaveformGetHorizontalIncrement();
        /// <summary>
        /// The attribute carries only a message, so calls still compile, giving a warning rather
        /// than an error.
        /// </summary>
        [System.Obsolete("Only works for record lengths up to 499,991 bytes, use getWaveformTransferCurveData(true) to get the data without size limits and without the extra padding bytes. getWaveformTransferCurveData(false) emulates the behavior of this function except it doesn't have the size limit.")]
        byte[] getWaveformTransferCurveData();
        /// <summary>
        /// Replaces the obsolete overload; true returns the data without the padding bytes, and
        /// false keeps the old layout without its size limit.
        /// </summary>
        byte[] getWaveformTransferCurveData(bool removeInfoBytes);
        [System.Obsolete("Only works for record lengths up to 499,991 bytes, use WaveformTransferSaveWaveformToFile(string filename, true) to get the data without size limits and without the extra padding bytes. WaveformTransferSaveWaveformToFile(string filename, false) emulates the behavior of this function except it doesn't have the size limit.")]
        void WaveformTransferSaveWaveformToFile(string filename);
        void WaveformTransferSaveWaveformToFile(string filename, bool removeInfoBytes);
        /// <summary>
        /// These setters configure the transfer: destination, encoding, source, first and last
        /// point, and bytes per point. The interface enforces no order between them and the fetch
        /// and save calls above.
        /// </summary>
        void WaveformTransferSetDataDestination(RefLocation refLocation);
        void WaveformTransferSetDataEncoding(WaveformEncoding waveformEncoding);
        void WaveformTransferSetDataSource(Source sourceWaveform);
        void WaveformTransferSetDataStart(int firstDataPoint);
        void WaveformTransferSetDataStop(int lastDataPoint);
        void WaveformTransferSetDataWidth(int bytesPerPoint);
    }

    public interface IPowerAnalysis
    {
        /// <summary>
        /// The setters turn the analysis on and pick its type and input sources, and each getter
        /// then returns one double result.
        /// </summary>
        void EnablePowerAnalysis(bool enable);
        void SetPowerType(PowerType powerType);
        void SetCurrentSource(Source source);
        void SetVoltageSource(Source source);
        /// <summary>
        /// Takes the FrequencySource enum, whose two members, Current and Voltage, match the two
        /// source setters above.
        /// </summary>
        void SetFrequencySource(FrequencySource source);
        double GetVrms();
        double GetVcrestFactor();
        double GetFrequency();
        double GetIrms();
        double GetIcrestFactor();
        double GetTruePower();
        double GetApparentPower();
        double GetReactivePower();
        double GetPowerFactor();
        double GetPhaseAngle();
    }
}
