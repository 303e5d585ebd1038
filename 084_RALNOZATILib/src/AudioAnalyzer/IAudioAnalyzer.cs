using System;

namespace RALNOZA.TILib.AudioAnalyzer
{
	#region AL Fixed Variable Enumerations

	/// <summary>
	/// The enums in this file are converted to instrument settings by the implementations, so
	/// member order and spelling carry meaning; add new members only at the end.
	/// </summary>
	public enum AliveHold
	{
		Alive, Hold
	}

	public enum AnalyzerBandwidth
	{
		/// <summary>
		/// Member names start with an underscore because C# identifiers cannot begin with a digit;
		/// the same pattern is used throughout this file.
		/// </summary>
		_22KHZ, _40KHZ, _80KHZ, _250KHz
	}

	public enum AnalyzerChanInput
	{
		Bal, GenChan1, GenChan2
	}

	public enum AnalyzerCommon
	{
		Float, Ground
	}

	/// <summary>Analyzer Voltage range selection.</summary>
	public enum AnalyzerFixedVRange
	{
		/// <summary>
		/// Ranges are listed in ascending order, from 18 mV up to 100 V, so a higher enum value
		/// always means a larger range.
		/// </summary>
		_18mV, _30mV, _60mV, _100mV, _180mV, _300mV, _600mV, _1V, _1_8V, _3V, _6V,
		_10V, _18V, _30V, _60V, _100V
	}

	/// <summary>Used to define the analyzer function to use.</summary>
	public enum AnalyzerFunctionMode
	{
		/// <summary>
		/// Off is member 0, so the default value of an AnalyzerFunctionMode is Off.
		/// </summary>
		Off,
		RMS, 
		RMS_Selective, 
		Peak, 
		QuasiPeak,
		SigNoise, 
		DC, 
		FFT, 
		THD, 
		THD_N_SINAD,
		ModDist, 
		DFD, 
		DIM, 
		Polarity, 
		Rub_Buzz, 
		Record, 
		One_N_Octave, 
		PESQ,
		THDN, 
		PEAQ, 
		POLQA
	}

	public enum AnalyzerImpedence
	{
		_300Ohm, _600Ohm, _200KOhm
	}

	public enum AnalyzerInitiateForceModes
	{
		START, CONT, SINGLE, STOP
	}

	public enum AnalyzerInputChannel
	{
		CH1, CH2, CH1And2, CH2Is1, CH1Is2
	}

	public enum AnalyzerInputCoupling
	{
		AC, DC
	}

	public enum AnalyzerInputMonitor
	{
		Off, Peak
	}

	public enum AnalyzerIntvMode
	{
		Value, Fix50ms, Fix200ms, Fix1000ms
	}

	public enum AnalyzerMeasModeOption
	{
		Continuous, OneSweep, Wait
	}

	public enum AnalyzerPeakMode
	{
		PosPeak, NegPeak, PeakToPeak, AbsPeak
	}

	public enum AnalyzerPreFilter
	{
		/// <summary>
		/// The only member is OFF, pinned explicitly to the value 0.
		/// </summary>
		OFF = 0
	};

	public enum AnalyzerRange
	{
		Auto, Fix, Lowest
	}

	public enum AnalyzerRecTrigSlope
	{
		RISING, FALLING
	}

	public enum AnalyzerRecTrigSource
	{
		CH1, CH2, MANUAL
	}

	public enum AnalyzerRefImped
	{
		/// <summary>
		/// The single member stands for a 600 ohm reference impedance.
		/// </summary>
		_600
	}

	public enum AnalyzerStartCond
	{
		Auto, Time_Tick, Time_Chart, Freq_Ch1, Freq_Ch2, Freq, Freq_Fast_Ch1,
		Freq_Fast_Ch2, Freq_Fast, Volt_Ch1, Volt_Ch2, Volt, Lev_Trig_Ch1, Lev_Trig_Ch2,
		Trigger, Edge_Trigger_Ch1, Edge_Trigger_Ch2, Edge_Trig
	}

	/// <summary>Defines the analyzer type.</summary>
	public enum AnalyzerType
	{
		/// <summary>Analog.</summary>
		ANLG,

		/// <summary>Analog 8 channel measurement.</summary>
		A8CHannel,

		/// <summary>Analog 16 channel measurement.</summary>
		A16CHannel,

		/// <summary>Digital.</summary>
		DIG,

		/// <summary>I2S Board.</summary>
		I2SBoard,

		/// <summary>USI 2 channel measurement.</summary>
		U2Channel,

		/// <summary>USI 8 channel measurement.</summary>
		U8Channel
	};

	/// <summary>
	/// The name is spelled as it stands, and references must use that exact spelling.
	/// </summary>
	public enum AnalzyerLevelMonitor
	{
		Off, RMS, DC, Peak
	}

	#endregion

	/// <summary>Sets the output bits per sample of the analyzer.
	/// Or sets the input bits per sample of the generator.</summary>
	public enum BitsPerSample
	{
		/// <summary>Automatic.</summary>
		Auto,

		/// <summary>8-bit sample output.</summary>
		L8,

		/// <summary>16-bit sample output.</summary>
		L16,

		/// <summary>32-bit sample output.</summary>
		L32
	};

	#region Display Enumerations

	/// <summary>Used to define the display function to use.</summary>
	public enum DisplayFunctionType
	{
		/// <summary>The analyzer's display function is of type Bargraph.</summary>
		BARGRAPH,

		/// <summary>The analyzer's display function is of type Sweep.</summary>
		SWEEP,

		/// <summary>The analyzer's display function is of type FFT.</summary>
		FFT,

		/// <summary>The analyzer's display function is of type PESQ.</summary>
		PESQ,

		/// <summary>The analyzer's display function is of type Waveform.</summary>
		WAVEFORM
	};

	/// <summary>Used to define the type of measurement to track.</summary>
	public enum DisplayTrackType
	{
		/// <summary>The analyzer's display track type is Sweep.</summary>
		SWEEP,

		/// <summary>The analyzer's display track type is FFT.</summary>
		FFT,

		/// <summary>The analyzer's display track type is Bargraph.</summary>
		BARGRAPH
	};

	#endregion

	#region FFT Enumerations

	public enum FFTAvgMode
	{
		OFF, Exponential, Normal
	}

	/// <summary>Sets which to display, the Main or Sub grid of an FFT measurement.</summary>
	public enum FFTGraphMainGrid
	{
		/// <summary>Displays no main grid lines.</summary>
		Off,

		/// <summary>Displays the auto-course scaling grid over the graph space.</summary>
		AutoCourse,

		/// <summary>Displays the auto-fine scaling grid over the graph space.</summary>
		AutoFine,

		/// <summary>Displays the specified number of vertical graticules over the graph space.</summary>
		Divisions,

		/// <summary>Displays the specified number of vertical graticules a specified distance apart over the graph space.</summary>
		Steps
	}

	public enum FFTGraphResolution
	{
		/// <summary>Sets 3 Digits.</summary>
		_3Dig, 
		
		/// <summary>Sets 4 Digits.</summary>
		_4Dig, 
		
		/// <summary>Sets 5 Digits.</summary>
		_5Dig, 
		
		/// <summary>Sets 6 Digits.</summary>
		_6Dig, 
		
		/// <summary>Sets 7 Digits.</summary>
		_7Dig
	}

	public enum FFTGraphScaling
	{
		Auto, Manual
	}

	public enum FFTGraphSelect
	{
		FFTGraph1, FFTGraph2
	}

	/// <summary>Sets whether the scale for the graph is split over a linear or logarithmic scale.</summary>
	public enum FFTGraphSpacing
	{
		Linear, Log
	}

	/// <summary>Sets which to display, the Main or Sub grid of an FFT measurement.</summary>
	public enum FFTGraphSubGrid
	{
		/// <summary>
		/// Lowercase off is the first member here, unlike Off in the sibling enums, and it must be
		/// written exactly that way.
		/// </summary>
		off, _2, _4, _5
	}

	public enum FFTGraphUnits
	{
		Hz
	}

	public enum FFTGraphYSource
	{
		Off, FFTLevelChan1, FFTLevelChan2, FFTPhaseChan1, FFTPhaseChan2
	}

	/// <summary>Sets which to display, the Main or Sub grid of an FFT measurement.</summary>
	public enum FFTMainGrid
	{
		/// <summary>Displays the auto-course scaling grid over the graph space.</summary>
		On,

		/// <summary>Displays no main grid lines.</summary>
		Off
	}

	/// <summary>Allows you to adjust the resolution of your display line.</summary>
	public enum FFTSize
	{
		/// <summary>512 point resolution.</summary>
		_512,

		/// <summary>1024 point resolution.</summary>
		_1K,
		
		/// <summary>2048 point resolution.</summary>
		_2K,

		/// <summary>4096 point resolution.</summary>
		_4K,

		/// <summary>8192 point resolution.</summary>
		_8K,

		/// <summary>16384 point resolution.</summary>
		_16K,

		/// <summary>32768 point resolution.</summary>
		_32K,

		/// <summary>65536 point resolution.</summary>
		_64K,

		/// <summary>131072 point resolution.</summary>
		_128K,

		/// <summary>262144 point resolution.</summary>
		_256K
	}

	/// <summary>Sets which to display, the Main or Sub grid of an FFT measurement.</summary>
	public enum FFTSubGrid
	{
		Off, Course, Fine
	}

	/// <summary>Sets the window function for the analyzer.</summary>
	public enum FFTWinFunction
	{
		/// <summary>Use a Hanning window function.</summary>
		HANNING,

		/// <summary>Use a Rectangular window function.</summary>
		RECTangular,

		/// <summary>Use a Black man_harris window function.</summary>
		BLACkman_harris,

		/// <summary>Use a Rif1 window function.</summary>
		RIF1,

		/// <summary>Use a Rif2 window function.</summary>
		RIF2,

		/// <summary>Use a Rif3 window function.</summary>
		RIF3,

		/// <summary>Use a Hamming window function.</summary>
		HAMMING,

		/// <summary>Use a Flat top window function.</summary>
		FLATTOP
	};

	#endregion

	#region FilterTable Enumerations

	public enum FilterTable
	{
		OFF,
		/// <summary>
		/// The numbered entries _1 to _9 come before the named filters; their position in the list
		/// is significant when the value is cast.
		/// </summary>
		_1_LP20kHz,
		_2_HP400Hz,
		_3_BP900Hz,
		_4_BS900Hz,
		_5_NO16kHz,
		_6_TO12_5kHz,
		_7_OC12_15kHz,
		_8_LP20kHz,
		_9_LP20kHz,
		A_Weighting,
		C_Weighting,
		CCIR_1k_wtd,
		CCIR_2k_wtd,
		CCIR_unwtd,
		CCITT,
		C_Message,
		DC_Noise_HP,
		Deemph_J_17,
		Deemph_50_15,
		Deemph_50,
		Deemph_75,
		IEC_Tuner,
		Jitter_wtd,
		Preemph_50_15,
		Preemph_50,
		Preemph_75,
		Rumble_unwtd,
		Rumble_wtd,
		HighPass_22Hz,
		HighPass_400Hz,
		LowPass_22kHz,
		LowPass_30kHz,
		LowPass_80kHz,
		AES_17
	}

	#endregion

	public enum FreqPhase
	{
		Off, Freq, FreqPhase, FreqGroupDelay
	}

	public enum FreqSettling
	{
		Off, Exponential, Flat, Average
	}

	/// <summary>
	/// The name is spelled with a double m, and references must use that exact spelling.
	/// </summary>
	public enum FunctionMmode
	{
		DAll,
		Dodd,
		DEven,
		D2,
		D3,
		D2_268,
		D3_268,
		D2_118,
		D3_118,
		Selectdi,
		THDN,
		Sinad,
		SNDRatio,
		PPeak,
		NPeak,
		PtoPeak,
		PAbsolute,
		Noise,
		LSelectdi,
		LDEven,
		LDodd,
		LDAll,
		LTHDN,
		LNoise,
		Standard,
		Compressed,
		USample,
		RMS,
		QPeak,
		OCT1,
		OCT3,
		OCT6,
		OCT12,
		OCT24,
		CBand,
		DUT,
		Offline,
		Narrow,
		Wide
	}

	public enum FundamentalMode
	{
		Auto, Value, GenTrack
	}

	public enum GeneratorAmplVarMode
	{
		Off, Sine, Burst
	}

	public enum GeneratorBandWidth
	{
		_22khz, _40khz, _80khz, PlayAuto
	}

	public enum GeneratorChannel
	{
		/// <summary>
		/// OFF is member 0; CH2Is1 makes channel 2 follow channel 1.
		/// </summary>
		OFF, CH1, CH2, CH2Is1
	}

	public enum GeneratorChannelPlayModes
	{
		STEREO, MONOLEFT, MONORIGHT
	}

	public enum GeneratorDelayUnits
	{
		/// <summary>Seconds.</summary>
		s,

		/// <summary>MilliSeconds.</summary>
		ms,

		/// <summary>MicroSeconds.</summary>
		us
	}

	public enum GeneratorFilterChannelMode
	{
		Split, Track
	}

	public enum GeneratorFunctionMode
	{
		Sine, StereoSine, MultiSine, SineBurst, Sine2Pulse, ModDist, DFD, DIM, Random,
		Arbitrary, Polarity, Modulation, DC, Square, Play, PlayAndAnlr, Chirp, User, FM,
		O131
	}

	public enum GeneratorGnd
	{
		Float, Ground
	}

	public enum GeneratorInsMode
	{
		Analog, Dig_Audio, I2S_Board, Dig_Impairment, USI_Dual_Chan
	}

	public enum GeneratorOutputType
	{
		UNBalanced, Balanced, CTest
	}

	public enum GeneratorPlayModes
	{
		TOCont, TOSingle, TICont, TISingle
	}

	public enum GeneratorRestartMode
	{
		Off, Auto, Once
	}

	public enum GeneratorSweepCtrl
	{
		Off, AutoSweep, AutoList
	}

	public enum GeneratorVoltRange
	{
		Auto, Fix
	}

	public enum GeneratorVoltageMode
	{
		Ch2div1, Ch2and1
	}
}
