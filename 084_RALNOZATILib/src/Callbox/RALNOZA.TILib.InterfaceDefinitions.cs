/*
 * Defines the shared vocabulary for callbox control. Enums pick networks, bands, codecs, rates,
 * service options and test modes, and plain structs carry measurement results back to callers.
 * Nothing here runs; these types only fix the values passed in and out. Most enums number
 * implicitly from zero, but several pin explicit values. So casting a member to int does not
 * always give the number in its name, and default(T) can be a value with no named member.
 */
namespace RALNOZA.TILib.Callbox
{
	/// <summary>
	/// NONE is the last member (9), so default(NarrowBandActiveSpeechDataRates) is
	/// ACS_SINGLE_CODEC_12_2KBPS at 0, not NONE.
	/// </summary>
	public enum NarrowBandActiveSpeechDataRates
	{
		ACS_SINGLE_CODEC_12_2KBPS,
		ACS_SINGLE_CODEC_10_2KBPS,
		ACS_SINGLE_CODEC_7_95KBPS,
		ACS_SINGLE_CODEC_7_4KBPS,
		ACS_SINGLE_CODEC_6_7KBPS,
		ACS_SINGLE_CODEC_5_9KBPS,
		ACS_SINGLE_CODEC_5_15KBPS,
		ACS_SINGLE_CODEC_4_75KBPS,
		ACS_MULTI_CODEC_12_2K_7_95K_5_9k_4_75KBPS,
		NONE
	}

	public enum MediaEndPoint
	{
		LoopBack,
		Forward,
		AudioBoard,
		NONE
	}

	public enum MultislotConfigType
	{
		D1U1,
		D2U1,
		D2U2,
		D3U1,
		D3U2,
		D4U1,
		/// <summary>
		/// D1U3 and D1U4 come after D4U1 and take 6 and 7, so numeric order does not sort by the
		/// digits in the names.
		/// </summary>
		D1U3,
        D1U4
	}

	public enum Network
	{
		CDMA,
		AMPS,
		PCS,
		JCDMA,
		KPCS,
		CCDMA,
		IMT2000,
		BC450MHZ,
		WCDMA,
        EGSM,
		DCS,
		GSMPCS,
		GSM850,
		/// <summary>
		/// CDMA through GSM850 take 0 to 12. BIGSKY jumps to 33, so DO_IN_PS is 34 and LTE is 35,
		/// and 13 to 32 have no name.
		/// </summary>
		BIGSKY = 33,
        DO_IN_PS,
        LTE,
		NOT_SET = 999
	}

	public enum OscillatorSource
	{
		/// <summary>
		/// Numbering starts at 1, so I10M is 1 and E10M is 5; default(OscillatorSource) is 0, which
		/// matches no member.
		/// </summary>
		I10M = 1	,
		E1M		,
		E2M		,
		E5M		,
		E10M	
	};

	public enum PDCCHSubFrame
	{
		PSF1,
		PSF2,
		PSF3,
		PSF4,
		PSF5,
		PSF6,
		PSF8,
		PSF10,
		PSF16,
		PSF20,
		PSF24,
		PSF30,
		PSF33,
		PSF40,
		PSF50,
		PSF60,
		PSF80,
		PSF100,
		PSF200,
		PSF300,
		PSF500,
		PSF750,
        PSF1280,
        PSF1920,
        PSF2560,
        /// <summary>
        /// NONE comes last at 25, so the zero default is PSF1.
        /// </summary>
        NONE
	}

	public enum PowerControlBits
	{
		AUTO,
		ALL_UP,
		ALL_DOWN,
		HOLD,
		OFF
	}

    public enum RateSet
    {
        RS1 = 1,
        RS2,
        RS3,
        RS4,
        RS5,
        RS6,
        /// <summary>
        /// RS1 to RS6 are 1 to 6, and RS99 is -99, so it sorts below every other member.
        /// </summary>
        RS99 = -99
    }

    public enum Revision
    {
        P_REV1 = 1,
        P_REV3 = 3,
        P_REV4 = 4,
        P_REV6 = 6,
        /// <summary>
        /// P_REV0 holds 7, above P_REV6, so comparing members numerically does not follow the digit
        /// in the name.
        /// </summary>
        P_REV0 = 7,
        P_REVA = 8,
        P_REVB = 9,
        P_REV99 = -99
    }

	public enum SCHCoding
	{
		TURBO,
		CONV
	}

	public enum SCHRate
	{
		/// <summary>
		/// Starts at 1, so SCH_153_6KBPS is 5 and a zeroed value names no rate.
		/// </summary>
		SCH_9_6KBPS		=		1	,
		SCH_19_2KBPS	,
		SCH_38_4KBPS	,
		SCH_76_8KBPS	,
		SCH_153_6KBPS		
	};

	public enum RTAPRateIndex
	{
		/// <summary>
		/// Uses the same 1 to 5 values as SCHRate, so a cast between the two pairs members by
		/// position.
		/// </summary>
		R1_9_6_kbps		=		1	,
		R2_19_2_kbps	,
		R3_38_4_kbps	,
		R4_76_8_kbps	,
		R5_153_6_kbps		
	};

	public enum RETAPPacketSizeIndex
	{		
		/// <summary>
		/// R1_128 is 1 and R12_12288 is 12; the int value is the index, not the size in the name.
		/// </summary>
		R1_128	=	1	,
		R2_256	,
		R3_512	,
		R4_768	,
		R5_1024	,
		R6_1536	,
		R7_2048	,
		R8_3072	,
		R9_4096	,
		R10_6144     ,   
        R11_8192      ,  
        R12_12288        
	};

    public enum ServiceOption
    {
        /// <summary>
        /// Values are indexes, not the number in the name: SO9 is 4 and SO80 is 12, so
        /// (int)ServiceOption.SO9 gives 4.
        /// </summary>
        SO1 = 1,
        SO2 = 2,
        SO3 = 3,
        SO9 = 4,
        SO17 = 5,
        SO55 = 6,
        SO32_FSCH = 7,
        SO32_SCH = 8,
        SO68 = 9,
        SO70 = 10,
        SO73 = 11,
        SO80 = 12,
        SO99 = -99
    }

	public enum ServingCell
	{
		GSM,
		GPRS,
		EGPRS
	}

	public enum SigMode
	{
		ONLINE,
		FTM,
		DATA
	}

	public enum SignallingType
	{
		PreCondition,
		NoPrecondition,
		Simple,
		NONE
	}

	/// <summary>
	/// Inside the RALNOZA.TILib.Callbox namespace, a bare System refers to this enum rather than
	/// the framework namespace. Code there must write global::System to reach framework types.
	/// </summary>
	public enum System
	{
		/// <summary>
		/// IS2000 through LTE are 0 to 8, and NOT_SET stands apart at 999.
		/// </summary>
		IS2000,
		IS95,
		AMP,
		WCDMA,
		GSM,
		GSM_GPRS,
		HDR,
		JSTD008,
		LTE,
		NOT_SET = 999
	}

	public enum SubFrames
	{
		SF10,
		SF20,
		SF32,
		SF40,
		SF64,
		SF80,
		SF128,
		SF160,
		SF256,
		SF320,
		SF512,
		SF640,
		SF1024,
		SF1280,
		SF2048,
		SF2560
	}

	public enum TDSCDMABandClass
	{
		/// <summary>
		/// Values equal the band numbers, so (TDSCDMABandClass)34 is BAND_34, while a cast from 35
		/// yields an unnamed value.
		/// </summary>
		BAND_34 = 34,
		BAND_38 = 38,
		BAND_39 = 39,
		BAND_40 = 40,
		NOT_SET = 999
	}

	public enum TDSCDMATxPowerControl
	{
		ALL_UP,
		ALL_DOWN,
		ALT,
		CLPC
	}

	public enum TDSOSource
	{
		RANDOM,
		FIXED
	}

	public enum VoiceSource
	{
		OFF,
		ECHO,
		CODEC,
		LOWCODEC,
		ENCODERCAL,
		DECODERCAL,
		REAL_TIME_VOCODER
	}

    public enum WCDMA_Band
    {
        /// <summary>
        /// Each value equals its band number, so an int from 1 to 26 casts straight to a member; 0
        /// or 27 gives an unnamed value.
        /// </summary>
        Band1 = 1,
        Band2 = 2,
        Band3 = 3,
        Band4 = 4,
        Band5 = 5,
        Band6 = 6,
        Band7 = 7,
        Band8 = 8,
        Band9 = 9,
        Band10 = 10,
        Band11 = 11,
        Band12 = 12,
        Band13 = 13,
        Band14 = 14,
        Band15 = 15,
        Band16 = 16,
        Band17 = 17,
        Band18 = 18,
        Band19 = 19,
        Band20 = 20,
        Band21 = 21,
        Band22 = 22,
        Band23 = 23,
        Band24 = 24,
        Band25 = 25,
        Band26 = 26
    }

    public enum WCDMA_BandArbSelect
    {
        BandV,
        BandVI
    }

	public enum WCDMA_DTCHDataPattern
	{
		ONES_All1s,
		ZEROS_All0s,
		PRBS9_9bitPseudoRandom,
		PRBS15_15bitPseudoRandom,
		INCR_16bitIncrementBy1
	}

	public enum WCDMA_DownLinkRate
	{
		HSDP12_12kRMCHSDPA,
		HSP12_12kRMCHSPA,
		RMC12_12kRMC,
		RMC64_64kRMC,
		RMC144_144kRMC,
		RMC384_384kRMC,
		RMC33NC_33kNoCodingRMC
	}

	public enum WCDMA_PowerControlBits
	{
		ACT_ActiveBits,
		DOWN_AllDownBits,
		UDOW_AlternatingBits,
		UDOW10_10UpDownBits,
		UP_AllUpBits
	}

	public enum WCDMA_PSDomain
	{
		Present,
		Absent
	}

	public enum WCDMA_ScrCodeType
	{
		SCRCODE_SHORT,
		SCRCODE_LONG
	}

	public enum WideBandActiveSpeechDataRates
	{
		WBACS_SINGLE_CODEC_23_85KBPS,
		WBACS_SINGLE_CODEC_23_05KBPS,
		WBACS_SINGLE_CODEC_19_85KBPS,
		WBACS_SINGLE_CODEC_18_25KBPS,
		WBACS_SINGLE_CODEC_15_85KBPS,
		WBACS_SINGLE_CODEC_14_25KBPS,
		WBACS_SINGLE_CODEC_12_65KBPS,
		WBACS_SINGLE_CODEC_8_85KBPS,
		WBACS_SINGLE_CODEC_6_60KBPS,
		WBACS_MULTI_CODEC_12_65K_8_85K_6_60KBPS,
		NONE
	}

	public enum RFPort
	{
		RF_PORT1,
		RF_PORT2,
		RF_PORT3,
		RF_PORT4
	}

	/// <summary>
	/// Result structs are value types: a default instance has every field 0, and assignment copies
	/// the fields.
	/// </summary>
	public struct ModData
	{
		public double EVM;
		public double OOFF;
		public double PERR;
		public double MERR;
		public double TERR;
		public double measTxPw;
	}

	public struct OBWData
	{
		public double OBW;
		public double measTxPw;
	}

	public struct OLTRResults
	{
		public double InitialPower;
		public double FinalPower;
		public bool PassFail;
	}

	public struct PVTResults
	{
		public int integrity;
		public int passFail;
		public double PVTTXCarrierPower;
		/// <summary>
		/// The array starts null in a default PVTResults, and copying the struct copies only the
		/// reference, so both copies share one array.
		/// </summary>
		public double[] PVTMaxPowerArray;
	}

	public struct PhaseFreqResults
	{
		public double FreqErr;
		public double RMSPhaseErr;
		public double minPeakPhaseErr;
		public double maxPeakPhaseErr;
	}

	public struct ResultsBER
	{
		public double BitErrorRatio;
		public int NumberOfXmitBits;
		public int NumberOfBadBits;
	}

	public struct ResultsFER
	{
		public int Integrity;
		public double FrameErrorRate;
		public int NumberOfXmitFrames;
		public int NumberOfBadFrames;
		public double ConfidenceLevel;
	}

	public struct ResultsPER
	{
		public int Integrity;
		public double PacketErrorRate;
		public int NumberOfXmitPackets;
		public int NumberOfBadPackets;
		public double ConfidenceLevel;
	}

	public struct SEMData
	{
		public bool SEM_Pass;
		public double measTxPwr;
	}

	public struct SEM_worstOffset
	{
		public double difference;
		public double lowerRange;
		public double upperRange;
		public double offset;
		public double level;
		public double margin;
	}

	public struct TimePhaseResults
	{
		public double TimeError;
		public double PhaseError;
	}

	public struct TimeResults
	{
		public int hour;
		public int min;
		public int sec;
	}

	public struct WCDMA_TX_AllResults
	{
		public double EVM;
		public double originOffset;
		public double phaseErr;
		public double magErr;
		public double timingErr;
		public double freqErr;
		public double OBW;
		public double PCDE;
		public bool SEMPassOrFail;
		/// <summary>
		/// As in PVTResults, this array is null until assigned and is shared, not duplicated, when
		/// the struct is copied.
		/// </summary>
		public SEM_worstOffset[] SEM_ResultArray;
		public double neg5MHzOffset;
		public double neg10MHzOffset;
		public double pos5MHzOffset;
		public double pos10MHzOffset;
		public double maxPwr;
	}

	public struct WaveQresults
	{
		public double Rho;
		public double FreqError;
		public double Tau;
		public double CarFeed;
		public double PhError;
		public double MagError;
	}
}
