/*
 * Declares enums and four interfaces for digital audio test equipment: an analyzer, a generator,
 * digital I/O and a serial transmit/receive link. Each interface starts with an initialize method
 * and otherwise offers setters. Only the analyzer's GetMeasurement returns a value, a double.
 */
namespace RALNOZA.TILib.AudioInterface
{
    #region AudioInterface enums

    /// <summary>
    /// There is one member, Vrms at 0, so the default value of the type is Vrms.
    /// </summary>
    public enum AmplitudeUnit
    {
        Vrms = 0,
    }

    public enum AnalyzerMeasurement
    {
        THD_N_RATIO,
    }

    public enum AnalyzerMeasurementUnit
    {
        dB,
        Percent,
        mx_y,
    }

    public enum ClockEdge
    {
        Rise = 0,
        Fall,
    }

    public enum DigitalIOConnectionOptions
    {
        Serial = 0,
    }

    public enum Direction
    {
        Output = 0,
        Input,
    }

    public enum FrequencyUnit
    {
        HZ = 0,
        KHZ,
        MHZ,
        GHZ,
    }

    public enum GeneratorType 
    {
        SINE_GENERATOR = 0,
        DAC_GENERATOR,
    }

    public enum MasterClockDirection
    {
        InputInput = 0,
        OutputInput,
        InputOutput,
    }

    /// <summary>
    /// Unlike the analyzer namespace's MeasureChannel, this one adds Common at 3. Both enums start
    /// at 1, so a value cast between them keeps 1 and 2, while 3 has no counterpart in the other.
    /// </summary>
    public enum MeasureChannel
    {
        ChannelOne = 1,
        ChannelTwo,
        Common,
    }

    public enum SerialJustify
    {
        Left = 0,
        Right,
    }

    public enum SerialOptions
    {
        Tx = 0,
        Rx,
    }

    public enum VoltageSettings
    {
        CMOS_1_8 = 0,
        CMOS_2_4,
        CMOS_3_3,
        TTL_3_3,
        TTL_5,
    }

    public enum WaveformOptions
    {
        SINE = 0,
        SINE_DUAL,
        SINE_VAR_PHASE,
    }

    #endregion

    /// <summary>
    /// The channel defaults to ChannelOne. C# compiles default values into each call site, so
    /// changing a default only reaches callers once they are rebuilt.
    /// </summary>
    public interface IAudioDigitalAnalyzer
    {
        void InitializeDigitalAnalyzer();
        void ConfigureAnalyzer(AnalyzerMeasurement measurement);
        double GetMeasurement(
            AnalyzerMeasurement measurement,
            AnalyzerMeasurementUnit unit,
            MeasureChannel channel = MeasureChannel.ChannelOne
        );
    }

    public interface IAudioDigitalGenerator
    {
        void InitializeDigitalGenerator();
        void SetGeneratorConfig(WaveformOptions wfm);
        /// <summary>
        /// Each numeric setting travels with its own unit enum, so the caller passes the number in
        /// the chosen scale and no conversion happens at this boundary.
        /// </summary>
        void SetFrequency(double frequency, FrequencyUnit unit, MeasureChannel channel = MeasureChannel.ChannelOne);
        void SetAutoON(bool auto);
        void SetTrackAON(bool trackA);
        void SetDCOffset(double dcOffset, MeasureChannel channel = MeasureChannel.ChannelOne);
        void SetAmplitudeLevel(double level, AmplitudeUnit unit, MeasureChannel channel = MeasureChannel.ChannelOne);
        void SetChannelInvert(bool invert, MeasureChannel channel = MeasureChannel.ChannelOne);
        void SetOutput(bool onOff);
        void ConfigureChannels(bool onOff, MeasureChannel channel = MeasureChannel.ChannelOne);
    }

    public interface IAudioDigitalIO
    {
        void InitializeDigitalIO();
        void SetDigitalOutputParameters(DigitalIOConnectionOptions connectionOptions);
        void SetDigitalInputParameters(DigitalIOConnectionOptions connectionOptions);
    }

    /// <summary>
    /// Most members take a SerialOptions argument to address the Tx or Rx side. The initialize
    /// method, SetVoltageLevel, EnableOutput and SetMasterClockDirection take none.
    /// </summary>
    public interface IAudioSerialTxRx
    {
        void InitializeSerailTxRx();
        void SetDataJustify(SerialOptions serialOption, SerialJustify justify);
        void SetDataPad(SerialOptions serialOption, int numOfBits);
        void SetVoltageLevel(VoltageSettings options);
        void EnableOutput(bool enable);
        void SetFrameClockDirection(SerialOptions serialOption, Direction direction);
        void SetFrameClockEdgeSync(SerialOptions serialOption, ClockEdge cEdge);
        void SetFrameClockInvertWfm(SerialOptions serialOption, bool option);
        void SetFrameClockShift1Bit(SerialOptions serialOption, bool option);
        void SetFrameClockBitWidePulse(SerialOptions serialOption, bool option);
        void SetFrameClockRate(SerialOptions serialOption, double freq, FrequencyUnit unit);
        void SetChannelClockEdgeSync(SerialOptions serialOption, ClockEdge cEdge);
        void SetChannelClockInvertWfm(SerialOptions serialOption, bool option);
        void SetChannelClockBitWidePulse(SerialOptions serialOption, bool option);
        void SetChannelClockFactor(SerialOptions serialOption, int factor);
        void SetBitClockDirection(SerialOptions serialOption, Direction direction);
        void SetBitClockFactor(SerialOptions serialOption, int factor);
        void SetMasterClockDirection(MasterClockDirection direction);
        void SetMasterClockFactor(SerialOptions serialOption, int factor);
    }
}
