using System;


namespace RALNOZA.TILib.AudioAnalyzer
{

    #region AnalyzerTypes

    /// <summary>
    /// Zero means no level monitor, so a default-initialized field or a cast of 0 reads as OFF and
    /// the three monitor kinds start at 1.
    /// </summary>
    public enum LevelMonitor
    {
        OFF = 0,
        LRMS,				// RMS Level Monitor
        DC,					// DC Level Monitor
        PEAK				// Peak Level Monitor
    }


    public enum MeasurementType
    {
        Frequency,
        Amplitude,
        SNR,
        SINAD,
        THDRatio,
        THDLevel,
    };

    /// <summary>
    /// The values are not contiguous: Function is 1, InputPeak 2 and FreqPhase 3, then LevelMonitor
    /// jumps to 6, so 4 and 5 name no member. A cast from a raw instrument index must be checked
    /// before use.
    /// </summary>
    public enum MeasResultType
    {
        Function = 1,
        InputPeak,
        FreqPhase,
        LevelMonitor = 6,
    }

    /// <summary>
    /// Numbering starts at 1, so the value matches the channel number and a default of 0 names no
    /// channel.
    /// </summary>
    public enum MeasureChannel
    {
        ChannelOne = 1,
        ChannelTwo,
    }


    /// <summary>
    /// The member order sets the numeric value from 0. Reordering or inserting a member changes
    /// what any stored or transmitted integer means.
    /// </summary>
    public enum MeasModeThdNSinad
    {
        THD_N = 0,
        Sinad,
        Noise,
        Level_THD_N,
        LevelNoise,
    }

    public enum MeasureTime
    {
        Fast = 0,
        Prec,
    }

    public enum RmsMeasureTime
    {
        AutoFast = 0,
        Auto,
        Value,
        GenTrack,
    }

    public enum MeasModeFFT
    {
        STANDARD = 0,
        COMPRESSED,
        UNDERSAMPLE,
    }

    public enum POLQABand
    {
        Narrow   = 0,
        SuperWide,
    }

    public enum PeaqVersion
    {
        Basic    = 0,
        Advanced,
    }

    public enum PeaqMode
    {
        DUT      = 0,
        Offline,
    }


    #if false // FilterTable is also defined in IAudioAnalyzer.cs; that copy is built
    /// <summary>
    /// Members are numbered from OFF at 0 in declaration order. Code that converts this enum to an
    /// index or stores it as an integer depends on that order, so new filters belong at the end.
    /// </summary>
    public enum FilterTable
    {
        OFF = 0,
        AWEIGHT,
        CCITTWEIGHT,
        CMESSAGE,
        CCIR486WEIGHT,
        CCIR486_2K_100HZ,
        CCIR486_2K_500HZ,
        CCIR486_400HZ,
        FILTER_1KHZ,
        FILTER_10KHZ,
        FILTER_20HZ,
        FILTER_30HZ,
        FILTER_50HZ,
        FILTER_100HZ,
        FILTER_200HZ,
        FILTER_300HZ,
        FILTER_400HZ,
        FILTER_15KHZ,
        FILTER_20KHZ,
        FILTER_22KHZ,
        FILTER_30KHZ,
        FILTER_50KHZ,
        USER_1_EQUALIZATION,
        USER_2_EQUALIZATION,
        USER_3_EQUALIZATION,
        USER_4_EQUALIZATION,
        FM_5HZ_DEEM_50US,
        FM_15HZ_DEEM_50US,
        FM_20HZ_DEEM_50US,
        FM_30HZ_DEEM_50US,
        FM_50HZ_DEEM_50US,
        FM_100HZ_DEEM_50US,
        FM_200HZ_DEEM_50US,
        FM_300HZ_DEEM_50US,
        FM_400HZ_DEEM_50US,
        FM_5KHZ_DEEM_50US,
        FM_15KHZ_DEEM_50US,
        FM_20KHZ_DEEM_50US,
        FM_30KHZ_DEEM_50US,
        FM_50KHZ_DEEM_50US,
        FM_15kHZ_BPF_30kHz_LPF,
        FM_TEST_EMPH_PRE_DEEM,
        FM_30kHz_LPF,
        FM_15kHz_LPF_50us_DEEM,
        FM_15kHz_LPF_75us_DEEM,
        FM_15kHz_LPF_S_Function_DEEM,
        FM_300Hz_HPF_25Hz_HPF_18dB_Termi_15kHz_LPF_50us_DEEM_CCIR468,
        FM_300Hz_HPF_15kHz_LPF_50us_DEEM_18dB_Terminal_CCIR468,
        FM_Manual_PRE_DEEM,
        FM_18dB_Termination,
        FM_10_Term,
        FM_15kHz_1_1500_Hz,
    }		// Filter Table
    #endif


    #if false // GeneratorChannel is also defined in IAudioAnalyzer.cs; that copy is built
    /// <summary>
    /// Channels start at 1, and Common is 3. Unlike the measurement channel enum, this one has a
    /// third value that addresses both outputs together.
    /// </summary>
    public enum GeneratorChannel
    {
        ChannelOne = 1,
        ChannelTwo,
        Common,
    }
    #endif

    #if false // GeneratorFunctionMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorFunctionMode
	{
		FunctShapeSine,
		FunctShapeSquare,
		FunctShapeTriangle,
		SINEWAF_SQUARE,
		SINEWAF_TRIANGLE,
		SINEWAF_SINE,
		FunctAmplVariable
	}
    #endif

    #if false // GeneratorPlayModes is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorPlayModes
	{
		OFF,
		PLAY,
		SYNC,
		NONSYNC,
	}
    #endif

    /// <summary>
    /// GeneratorVoltageMode declares the same four members in the same order, so a cast between the
    /// two keeps the meaning.
    /// </summary>
    public enum GeneratorVoltMode
    {
        V_PEAK,                     // Actual
        RMS,                        // RMS
        REFERRED_TO,                // ref to
        RATIO_TO,
	}

    #if false // GeneratorAmplVarMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorAmplVarMode
    {
        OFF,
        AMPL_VAR_CH1,
        AMPL_VAR_CH2_TP_1_INV,
    }
    #endif
		
    #if false // FFTGraphSelect is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FFTGraphSelect
    {
        FFTMODE_GRAPH_1,
        FFTMODE_GRAPH_2,
        FFTMODE_BOTH,
    }
    #endif

    #if false // FFTGraphYSource is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FFTGraphYSource
    {
        OFF,
        LEV_MON_RMS_CH1,
        LEV_MON_RMS_CH2,
        LEV_MON_DC_CH1,
        LEV_MON_DC_CH2,
        LEV_MON_PEAK_CH1,
        LEV_MON_PEAK_CH2,
        FUNCT_CH1,					// Function Ch 1
        FUNCT_CH2,					// function Ch 2
        INPUT_PEAK_CH1,
        INPUT_PEAK_CH2,
        FREQUENCY_CH1,
        FREQUENCY_CH2,
        PHASE,
        FILE_TRACE_A,
        FILE_TRACE_B,
    }
    #endif

    #if false // FFTSize is also defined in IAudioAnalyzer.cs; that copy is built
    /// <summary>
    /// Each value is the FFT length in points, always a power of two from 2^10 to 2^18. The value
    /// can be used directly as a count, for example _4K is 4096 points.
    /// </summary>
    public enum FFTSize
    {
        _1K = 1024,
        _2K = 2048,
        _4K = 4096,
        _8K = 8192,
        _16K = 16384,
        _32K = 32768,
        _64K = 65536,
        _128K = 131072,
        _256K = 262144
    }
    #endif

    #if false // FFTWinFunction is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FFTWinFunction
    {
        UNIFORM,
        FLATTOP,
    }
    #endif

    #if false // FFTAvgMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FFTAvgMode
    {
        MODE_OFF,
        MODE_PEAK_HOLD,
        MOVING_AVERAGING,
        RMS_MEAN_MODE,
    }
    #endif

    #if false // FFTGraphSpacing is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FFTGraphSpacing
    {
        Linear,
        Logarithmic,
    }
    #endif

    public enum SweepGraphScanMode
    {
        Single,
        Multi,
    }

    /// <summary>
    /// Off is 0 and comes first, so a default value disables the trace.
    /// </summary>
    public enum SweepGraphYsource
    {
        Off,				// also final for Y2 axis
        Funct_Ch1,
        Funct_Ch2,
        Frequency_Ch1,
        Frequency_Ch2,
        Phase,
        GroupDelay,
        LevMon_RMS_Ch1,
        LevMon_RMS_Ch2,
        LevMon_DC_Ch1,
        LevMon_DC_Ch2,
        LevMon_Peak_Ch1,
        LevMon_Peak_Ch2,
        Inp_Peak_Ch1,
        Inp_Peak_Ch2,
        File_Trace_A,
        File_Trace_B,
    }
    #endregion


    #region GeneratorTypes
    public enum Units
    {
        Volts,
        dBu,
        dBV,
        dBr,
        dBm,
        percent,
        W,
        dB
    }

    #if false // GeneratorInsMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorInsMode
    {
        ANALOG,
        AES,
    }
    #endif

    #if false // GeneratorOutputType is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorOutputType
    {
        BALANCED,
        UNBALANCED,
        BNC,
    }
    #endif

    #if false // GeneratorGnd is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorGnd
    { 
        FLOAT,
        GND,
    }
    #endif

    #if false // GeneratorVoltRange is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorVoltRange
    {
        LOW_DIST,
        NORMAL_DIST,
    }
    #endif

    public enum SourceVoltagelabel
    {
        V,
        dBV,
    }

    #if false // GeneratorChannelPlayModes is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorChannelPlayModes
    {
        RIGHT,
        LEFT,
        SWAP,
        MONO,
    }
    #endif

    #if false // GeneratorDelayUnits is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorDelayUnits
    {
        s,
        ms,
        us,
    }
    #endif

    #if false // GeneratorRestartMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorRestartMode
    {
        MANUAL,
        AUTO,
    }
    #endif

    #if false // GeneratorVoltageMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorVoltageMode
    {
        V_PEAK,
        RMS,
        REFERRED_TO,
        RATIO_TO,
    }
    #endif

    #if false // GeneratorFilterChannelMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorFilterChannelMode
    {
        FORWARD,
        REVERSE,
    }
    #endif

    #if false // GeneratorBandWidth is also defined in IAudioAnalyzer.cs; that copy is built
    public enum GeneratorBandWidth
    {
        WIDE,
        NARROW,
    }
    #endif
    #endregion

    public enum InputMonitor
    {
        OFF = 0,
        IPEak = 1,
    }

    #region RecordSetup

    public enum TriggerSource
    {
        CH1,
        CH2,
        Manual,
        GenBurst,
    }

    public enum TriggerSlope
    {
        Rising,
        Falling,
    }

    #endregion

    #if false // FreqPhase is also defined in IAudioAnalyzer.cs; that copy is built
    /// <summary>
    /// The trailing semicolon after the brace is allowed by C# and has no effect.
    /// </summary>
    public enum FreqPhase
    {
        AVERAGE,
        CHANNEL_1,
        CHANNEL_2,
        CH1_CALCULATED,
    };
    #endif

    #if false // FreqSettling is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FreqSettling
    {
        NORMAL    = 0,
        FAST,
        AUTOMATIC,
    }
    #endif

    #if false // AliveHold is also defined in IAudioAnalyzer.cs; that copy is built
    public enum AliveHold
    {
        Alive,
        Hold,
        Freeze,
    }
    #endif

    public enum LevelMonRef
    {
        Value   = 0,
        Store,
        GenTrack,
    }

    public enum RejectionWidth
    {
        Narrow   = 0,
        Wide,
    }

    public enum RejectionBW
    {
        _1Khz_max  =0,
        _240Hz_max,
        _60Hz_max,
    }

    #if false // FundamentalMode is also defined in IAudioAnalyzer.cs; that copy is built
    public enum FundamentalMode
    {
        MEASURE  = 0,
        VALUE,
    }
    #endif

    /// <summary>
    /// The values are written out explicitly, so reordering the members does not change the numbers
    /// 0 to 2.
    /// </summary>
    public enum SaveScreenMode
    {
			Window		= 0,		// window
			ActivePanel = 1,		// active_panel
			Graph		= 2		// graph
    }

    public enum TraceFileType
    {
        TRACELST = 0,
        EQUALIZLIST,
        SWEEPLIST,
        LIMITLIST,
        DATALIST_ALL,
        DATALIST_LIMUPPER,
        DATALIST_LIMLOWER,
        DATALIST_LIMBOTH,
        DATALIST_HARMONIC,
        DATALIST_PEAKS,
    }

    /// <summary>
    /// Every field is a string, so callers must parse numeric results themselves. A default
    /// instance holds null in every field, not empty strings.
    /// </summary>
    public struct TestResultInfo
    {
        public string passFail;
        public string date;
        public string time;
        public string shortName;
        public string unit;
        public string result;
    }

    public enum Trace
    {
        A			= 0,
        B
    }
    public enum TraceAxis
    {
        X   = 0,
        Y
    }


    /// <summary>
    /// Numbering starts at 1 and runs without gaps through 16, in X/Y pairs. Odd values are X
    /// buffers and even values are Y buffers, for example 7 and 8 are the result 1 relative curve.
    /// </summary>
    public enum UpvTraceBuffResult
    {
        Result_1_abscurve_X_values = 1,
        Result_1_abscurve_Y_values,
        Result_1_shifted_mand_UL_X_values,
        Result_1_shifted_mand_UL_Y_values,
        Result_1_shifted_mand_LL_X_values,
        Result_1_shifted_mand_LL_Y_values,
        Result_1_relcurve_X_values,
        Result_1_relcurve_Y_values,
        Result_2_abscurve_X_values,
        Result_2_abscurve_Y_values,
        Result_2_shifted_desired_UL_X_values,
        Result_2_shifted_desired_UL_Y_values,
        Result_2_shifted_desired_LL_X_values,
        Result_2_shifted_desired_LL_Y_values,
        Result_2_relcurve_X_values,
        Result_2_relcurve_Y_values,
    }

    /// <summary>
    /// The explicit values 3, 6, 8, 9 and 18 match what implicit numbering from 1 would give
    /// anyway. Heading, value and verdict entries sit at consecutive indices, so 1 to 18 has no
    /// gaps.
    /// </summary>
    public enum UpvStringBuffResult
    {
        TitleDateTime                   = 1,
        TotalVerdict,
        Result_1_heading                = 3,
        Result_1_Value,
        Result_1_Verdict,
        Result_2_Heading                = 6,
        Result_2_Value,
        Result_2_Verdict                = 8,
        Margin_1_upper_or_mand_heading  = 9,
        Margin_1_upper_or_mand_value,
        Margin_2_lower_or_desired_heading,
        Margin_2_lower_or_desired_value,
        Margin_3_heading,
        Margin_3_value,
        Margin_4_heading,
        Margin_4_value,
        Delay_heading,
        Delay_value                     = 18,
    }

    #region InterfaceProtocol
    public enum InitiateForce
    {
        Start	    = 0,
        Stop,
        Single,
        Continuous,
    }
    #endregion


}// end namespace
