/*
 * Defines measurement, source, off-mode, sense, beeper and auto-zero enums, a minimal ISourceMeter
 * with Reset, and three Keithley contracts. ISourceMeter_Keithley covers beeper, digital I/O,
 * ASCII format, line frequency, and measure, sense and source settings with no channel argument.
 * IMultiChannelSourceMeter_Keithley repeats the measure, sense and source members with a leading
 * int channel and also inherits IMultiChannel from GenericInterface. Because it inherits
 * ISourceMeter_Keithley too, an implementer must supply both the channel-less and the
 * channel-indexed overloads. ISourceMeter_Keithley24XX adds selecting and reading the measure
 * function.
 */
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.SourceMeter
{
    public enum MeasurementFunction
    {
        Voltage,
        Current,
        Resistance,
        Power,
    }

    /// <summary>
    /// SourceFunction has only Voltage and Current, while MeasurementFunction adds Resistance and
    /// Power; Voltage is 0 and Current is 1 in both, so a cast between them keeps those two, but
    /// casting MeasurementFunction.Resistance gives 2, which names no SourceFunction member.
    /// </summary>
    public enum SourceFunction
    {
        Voltage,
        Current,
    }

    public enum OffMode
    {
        Normal,
        Zero,
        HighZ,
    }

    public enum SenseType
    {
        Local,
        Remote,
    }

    /// <summary>
    /// C# identifiers cannot start with a digit, hence the underscore before each frequency in
    /// these member names.
    /// </summary>
    public enum BeeperFrequency
    {
        _453Hz,
        _621Hz,
        _987Hz,
        _2400Hz,
    }

    /// <summary>
    /// Off is the first member, so it has value 0 and is what an unset AutoZeroBehavior holds.
    /// </summary>
    public enum AutoZeroBehavior
    {
        Off,
        Once,
        Automatic,
    }

    /// <summary>
    /// Declares only Reset; each of the other three interfaces in this file extends it.
    /// </summary>
    public interface ISourceMeter
    {
        void Reset();
    }

    /// <summary>
    /// Each source, measure and sense member here takes an int channel as its first argument.
    /// Argument order differs between similar calls: SMUSetMeasureAutoRangeState puts enable before
    /// the measurement function, while SMUSetSourceAutoRangeState puts the source function before
    /// enable, so callers must match each signature.
    /// </summary>
    public interface IMultiChannelSourceMeter_Keithley : ISourceMeter_Keithley, ISourceMeter, IMultiChannel
    {
        //Source functions

        bool SMUGetSourceAutoRangeState(int channel, SourceFunction sourceFunction);

        /// <summary>
        /// Compliance state takes only a channel, with no source-function argument.
        /// </summary>
        bool SMUGetSourceComplianceState(int channel);

        SourceFunction SMUGetSourceFunction(int channel);

        double SMUGetSourceLevel(int channel, SourceFunction sourceFunction);

        double SMUGetSourceLimit(int channel, SourceFunction sourceFunction);

        OffMode SMUGetSourceOffMode(int channel);

        bool SMUGetSourceOutputState(int channel);

        double SMUGetSourceRange(int channel, SourceFunction sourceFunction);

        void SMUSetSourceAutoRangeState(int channel, SourceFunction sourceFunction, bool enable);

        void SMUSetSourceFunction(int channel, SourceFunction sourceFunction);

        void SMUSetSourceLevel(int channel, SourceFunction sourceFunction, double level);

        void SMUSetSourceLimit(int channel, SourceFunction sourceFunction, double limit);

        void SMUSetSourceOffMode(int channel, OffMode offMode);

        void SMUSetSourceOutputState(int channel, bool enable);

        void SMUSetSourceRange(int channel, SourceFunction sourceFunction, double rangeValue);

        //Measure functions

        bool SMUGetMeasureAutoRangeState(int channel, MeasurementFunction measurementFunction);

        AutoZeroBehavior SMUGetMeasureAutoZeroBehavior(int channel);

        int SMUGetMeasureFilterCount(int channel);

        bool SMUGetMeasureFilterState(int channel);

        /// <summary>
        /// The aperture is counted in power line cycles, so its length in time depends on the line
        /// frequency: 1 NPLC lasts 20 ms at 50 Hz and about 16.7 ms at 60 Hz.
        /// </summary>
        double SMUGetMeasureIntegrationApertureNPLC(int channel);

        double SMUGetMeasureIntervalSeconds(int channel);

        double SMUGetMeasureRange(int channel, MeasurementFunction measurementFunction);

        /// <summary>
        /// Returns one double reading for the chosen function on the given channel.
        /// </summary>
        double SMUMeasure(int channel, MeasurementFunction measurementFunction);

        void SMUSetMeasureAutoRangeState(int channel, bool enable, MeasurementFunction measurementFunction);

        void SMUSetMeasureAutoZeroBehavior(int channel, AutoZeroBehavior autoZeroBehavior);

        void SMUSetMeasureFilterCount(int channel, int count);

        void SMUSetMeasureFilterState(int channel, bool enable);

        void SMUSetMeasureIntegrationApertureNPLC(int channel, double numberOfPowerLineCycles);

        void SMUSetMeasureIntervalSeconds(int channel, double intervalSeconds);

        void SMUSetMeasureRange(int channel, MeasurementFunction measurementFunction, double rangeValue);

        // Sense functions

        SenseType SMUGetSenseType(int channel);

        void SMUSetSenseType(int channel, SenseType senseType);
    }

    /// <summary>
    /// Adds a measure-function getter and setter not found in the other Keithley interfaces; every
    /// other member it offers comes from ISourceMeter_Keithley.
    /// </summary>
    public interface ISourceMeter_Keithley24XX : ISourceMeter_Keithley, ISourceMeter
    {
        //Measure functions

        MeasurementFunction SMUGetMeasureFunction();

        void SMUSetMeasureFunction(MeasurementFunction measurementFunction);
    }

    public interface ISourceMeter_Keithley : ISourceMeter
    {
        //Beeper functions

        void BeeperBeep(int durationSeconds, BeeperFrequency beeperFrequency);

        bool BeeperGetState();

        void BeeperSetState(bool enable);

        //Digital IO functions

        bool DigitalIOReadBit(int line);

        int DigitalIOReadPort();

        void DigitalIOWriteBit(int line, bool value);

        void DigitalIOWritePort(int value);

        //Format functions

        int FormatGetASCIIPrecision();

        /// <summary>
        /// ASCII precision is given as a number of digits and read back as an int.
        /// </summary>
        void FormatSetASCIIPrecision(int numberOfDigits);

        // LocalNode functions

        int LocalNodeGetLineFrequencyHz();

        bool LocalNodeGetLineFrequencyAutoDetectionState();

        /// <summary>
        /// Line frequency can be set in Hz or left to auto-detection, and each of these two
        /// settings has its own getter and setter.
        /// </summary>
        void LocalNodeSetLineFrequencyHz(int frequencyHz);

        void LocalNodeSetLineFrequencyAutoDetectionState(bool enable);

        //Measure functions

        bool SMUGetMeasureAutoRangeState(MeasurementFunction measurementFunction);

        AutoZeroBehavior SMUGetMeasureAutoZeroBehavior();

        int SMUGetMeasureFilterCount();

        bool SMUGetMeasureFilterState();

        double SMUGetMeasureIntegrationApertureNPLC();

        double SMUGetMeasureIntervalSeconds();

        double SMUGetMeasureRange(MeasurementFunction measurementFunction);

        double SMUMeasure(MeasurementFunction measurementFunction);

        /// <summary>
        /// As in the channel-indexed version, enable comes before the measurement function here but
        /// after the source function in SMUSetSourceAutoRangeState.
        /// </summary>
        void SMUSetMeasureAutoRangeState(bool enable, MeasurementFunction measurementFunction);

        void SMUSetMeasureAutoZeroBehavior(AutoZeroBehavior autoZeroBehavior);

        void SMUSetMeasureFilterCount(int count);

        void SMUSetMeasureFilterState(bool enable);

        void SMUSetMeasureIntegrationApertureNPLC(double numberOfPowerLineCycles);

        void SMUSetMeasureIntervalSeconds(double intervalSeconds);

        void SMUSetMeasureRange(MeasurementFunction measurementFunction, double rangeValue);

        // Sense functions

        SenseType SMUGetSenseType();

        void SMUSetSenseType(SenseType senseType);

        //Source functions

        bool SMUGetSourceAutoRangeState(SourceFunction sourceFunction);

        bool SMUGetSourceComplianceState();

        SourceFunction SMUGetSourceFunction();

        double SMUGetSourceLevel(SourceFunction sourceFunction);

        double SMUGetSourceLimit(SourceFunction sourceFunction);

        OffMode SMUGetSourceOffMode();

        bool SMUGetSourceOutputState();

        double SMUGetSourceRange(SourceFunction sourceFunction);

        void SMUSetSourceAutoRangeState(SourceFunction sourceFunction, bool enable);

        void SMUSetSourceFunction(SourceFunction sourceFunction);

        void SMUSetSourceLevel(SourceFunction sourceFunction, double level);

        void SMUSetSourceLimit(SourceFunction sourceFunction, double limit);

        void SMUSetSourceOffMode(OffMode offMode);

        void SMUSetSourceOutputState(bool enable);

        void SMUSetSourceRange(SourceFunction sourceFunction, double rangeValue);
    }
}
