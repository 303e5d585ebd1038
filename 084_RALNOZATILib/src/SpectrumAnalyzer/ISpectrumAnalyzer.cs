
namespace RALNOZA.TILib.SpectrumAnalyzer
{   
	public struct CodeDomainPowerResults  //all units are in dBm unless otherwise indicated
    {
        public double totalPower;
        public double totalActivePower;
        public double maxActivePower;
        public double aveActivePower;
        public double maxInactivePower;
        public double aveInactivePower;
        /// <summary>
        /// A count, so not in dBm.
        /// </summary>
        public int numActiveChans;
        public double IChanAveActivePower;
        public double IChanMaxInactivePower;
        public double QChanAveActivePower;
        public double QChanMaxInactiverPower;
    }
    public struct CodeDomainPowerParams  //Refer to the ADS SMART reference material for the units associated with each struct member
                                         //the ChannelType channelType, and int computationType are related by the following matrix (based on ADS SMART features for Agilent's N9080A PXA):
                                         /*
                                            |channelType |  computationType  |
                                            |     ALL    |    1, 3, 4, or 5  |
                                            |     DATA   |         2         |
                                            |     MAC    |    1, 3, 4, or 5  |
                                            |     PIL    |    1, 3, 4, or 5  |
                                         */

                                         //In above matrix, 1 is corresponds to Walsh Code Domain, 2 is Long-PN Code Domain, 3 is Short-PN EVM by Walsh Code, 4 is Short-PN Code Domain by Walsh Code, and 5 is Magnitude Error by Walsh Code 
    {
        public ADC_Range ADCRange;
        public double dataCaptureTime;
        public double chipRate;
        public int PNOffset;
        /// <summary>
        /// Only 0 and 1 are meaningful.
        /// </summary>
        public int spectrumNormalOrInvert; //0 is Normal, 1 is Invert
        public TriggerSource triggerSource;
        public ChannelType channelType;
        /// <summary>
        /// Must agree with channelType: DATA takes 2, the other channel types take 1, 3, 4 or 5.
        /// </summary>
        public int computationType;
        /// <summary>
        /// Walsh code used by the Walsh based computation types.
        /// </summary>
        public int walshCode;
    }
    public struct AnalogDemodMetrics //spectrum analyzer must be set to analog demod mode before performing analog demod measurements
    {
        public double centerFreq;//units in Hz
        public double carrierPower;//units in dBm
        public double carrierFrequencyError;//units in Hz
        public double modulationRate;//units in Hz
        public double sinad;//units in dB
        public double distortionVrmsPct;//units in Percent
        public double ThdPct;//units in Percent
        public double deviationPkPos;//units in Hz
        public double deviationPkNeg;//units in Hz
        public double deviationPkPkDiv2;//units in Hz
        public double deviationRMS;//units in Hz
        public double deviationMaxHoldPkPos;//units in Hz
        public double deviationMaxHoldPkNeg;//units in Hz
        public double deviationMaxHoldPkPkDiv2;//units in Hz
        public double deviationMaxHoldRMS;//units in Hz
    }


    /// <summary>
    /// Trace view and hold modes, with trace A, B or C as the suffix.
    /// </summary>
    public enum DisplayOption
    {
        VIEW_A,
        CLEAR_A,
        WRITE_A,
        NORMAL_A,
        CLEAR_B,
        WRITE_B,
        NORMAL_B,
        VIEW_B,
        MAX_HOLD_A,
        MAX_HOLD_B,
        MIN_HOLD_A,
        MIN_HOLD_B,
        VIEW_C,
        CLEAR_C,
        WRITE_C,
        NORMAL_C,
        MAX_HOLD_C,
        MIN_HOLD_C,
        BLANK1,
        BLANK2,
        BLANK3,
        TRACE1_VIEW_TRACE2_WRITE,
        TRACE1_VIEW_TRACE3_WRITE,
        TRACE1_WRITE_TRACE2_VIEW,
        TRACE2_VIEW_TRACE3_WRITE,
        TRACE2_WRITE_TRACE3_VIEW,
        TRACE3_WRITE_TRACE1_VIEW,
        BlankTrace1 = BLANK1,
        BlankTrace2 = BLANK2,
        BlankTrace3 = BLANK3,
        AMax = VIEW_A,
        AMax_Blank = BLANK1,
        AMax_MaxHold2 = MAX_HOLD_A,
        AMax_Min = MIN_HOLD_A,
        AMax_Write = WRITE_A,
        BMax = VIEW_B,
        BMax_Blank = BLANK2,
        BMax_MaxHold2 = MAX_HOLD_B,
        BMax_Min = MIN_HOLD_B,
        BMax_Write = WRITE_B,
        NORMAL = WRITE_A,
        NORM = WRITE_A,
    }

    public enum ADC_Range
    {
        AUTO,
        APEAK,
        APLOCK,
        ADC_NONE,
        /// <summary>
        /// P values are plus settings, the counterpart of M6.
        /// </summary>
        M6, //note this is "minus 6"
        P0,
        P6,
        P12,
        P18,
        P24,
    }

    public enum AveragingMode
    {
        EXPONENTIAL,
        REPEAT,  //the TECH 427 (a.k.a Telephony API) documentation refers to this mode as REPETITIVE (no relation to the EW3C software option described in the N9079A FA)
        Video,  
    }

    public enum ChannelType
    {
        ALL,
        DATA,
        MAC,
        PIL,
    }

	public struct ChannelPowerResults 
    {
        public double channelPower;
        public double powerSpectralDensity;
    }

    public enum DetectionTypeOption //refer to EE200A-FA-L documentation for details
    {
        POS,
        SMP,
        NEG,
        AVE,
        NORM,
        QPE,
        EAV,
        EPOS,
        MPOS,
        RMS,
        AUTO,
        AutoPeak,
        LINEAR_AVERAGE,
        LOG_AVERAGE,
        MINIMUM_PEAK,
        MQ_P_DETECTOR,
        NegativePeakDetector2,
        RMSDetector,
        RMSHPE3329A,
        RMSHPE3336A,
        RMSHPE44XXB,
        SampleHPE3329A,
        SampleHPE3336A,
        POSITIVE = POS
    }

    public enum FFTWindowType
    {
        Uniform,
        Hanning,
        Hamming,
        BlackmanHarris,
        ExactBlackman,
        Blackman,
        FlatTop,
        FourTermBlackmanHarris,
        SevenTermBlackmanHarris,
        LowSideLobe,
        BARTLETT,
        DOLPH_TCH,
        FLAT_TOP_KEYSIGHT,
        FLAT_TOP_MIL,
        KAISER,
        FLATTOP = FlatTop
    }

    /// <summary>
    /// p stands for a decimal point, so 187p5 reads as 187.5.
    /// </summary>
    public enum IFFilterType
    {
        WIDE_187p5,
        NARROW_187p5,
        FIFTY_TREE_MHz,
        ByPassMajor,
    }

    public enum GSMTRIGSourceEnum
    {
        FreeRun_Immediate,
        RFBurst_wideband,
        Vidoe_IFEnvlp,
    }       

    public enum GSMORFSType
    {
        ORFS_Switching,
        ORFS_Modulation,
    }    

    public enum GSMAvgTypeEnum
    {
        RMS_PwrAvg,
        Video_LogAvg,
    }

	/// <summary>
	/// ABSOLUTE and RELATIVE test one limit kind; AND and OR combine both.
	/// </summary>
	public enum AcpFailCondition{
		ACP_ABSOLUTE,
		AND,
		OR,
		ACP_RELATIVE,
	}
	
	/// <summary>
	/// Which side of the carrier the ACP offsets are tested on.
	/// </summary>
	public enum AcpFreqSide{
		BOTH,
		NEGATIVE,
		POSITIVE,
	}

	public enum AnalogDemodModeType
	{
		AM,
		FM,
		PM,
	}
	
	public enum FilterType
	{
		Bartlett,
		Blackman,
		Gaussian,
		Hamming,
		Hann,
		None,
		RC,
		RRC,
	}
	
	public enum FmDeemphasisType
	{
		OFF,
		US25,
		US50,
		US75,
		US750,
	}
	
	/// <summary>
	/// Explicit values start at 1, so the default zero value of this enum is not a named member.
	/// </summary>
	public enum ConnectionConfiguration{
		CICO = 1,       // 1 conector input, and 1 connector output
		CIAO = 2, // 1 connect input, and 1 antenna output
	}
}
