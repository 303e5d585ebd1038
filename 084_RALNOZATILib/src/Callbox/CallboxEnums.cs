namespace RALNOZA.TILib.Callbox
{
    #region Callbox enums


    #region Common enums
 
    /// <summary>
    /// The declaration order sets the values from 0, with IDLE as the default. OTHER covers any
    /// status that is not recognized.
    /// </summary>
    public enum DataConnectionStatus
    {
        IDLE,	    // Data connection Status (none established).
        ATT,	    // Data connection Status (HDR only - attached).
        TRAN,	    // Data connection Status (data in transit).
        OTHER,	    // Data connection Status (unknown).
    }

    public enum BCCHUpdateStates 
    {
        AUTO,		// BCCH information change auto sent.
        INH,		// BCCH information change not sent automatically.
    }

    /// <summary>
    /// Numbering starts at 1. Odd values are inputs and even values are outputs, with the common
    /// port first and the alternate port second.
    /// </summary>
    public enum CorrectionPort 
    {
        CommonInput = 1,	// Port A Input
        CommonOutput,		// Port A Output
        AlternateInput,		// Port B Input
        AlternateOutput,	// Port B Output
    }

    public enum ConnectionType
    {
        A,		
        B,	
        ACKB,	
        BLER,	
        AUTO,	
        SRBL,	
    }

    public enum ActiveVoiceCoder
	{
        NB_AMR,
        WB_AMR,
        EVS,
        NONE,
    }

    public enum AudioType
        {
            EXTERNAL_ANALOG_SPEECH=0,
            EXTERNAL_DIGITAL_SPEECH,
        }
        #endregion

    #region WCDMA enums

    /// <summary>
    /// The values start at 1, so a default of 0 names no configuration.
    /// </summary>
    public enum ConnectionConfiguration
    {
        CICO = 1,
        CIAO,
        AICO,
        AIAO,
    }

    public enum AuthenticationMode
    {
        AUTHINT,
        AUTHONLY,
        NONE
    }
    public enum DedicatedChannelType
    {
        RMC,
        VOICE,
        SRAB,
        SRFACH,
        VIDEO,
        NONE
    }

    public enum DRXType
    {
        DRX_S,
        DRX_L,
        USERDEFINED,
        NONE
    }

    #if false // BLERResult is also defined in ICallBox.cs; that copy is built
    /// <summary>
    /// Check integrity before using the ratio and counts. Only 0 marks a valid measurement, and -1
    /// means the measurement overflowed and integrity was not calculated.
    /// </summary>
    public struct BLERResult
    {
        /// <summary>
        /// BLER measurement integrity code.
        /// 0: BLER measurement valid.
        /// 1: BLER integrity bad.  Too many transport blocks had CRC errors.
        /// 2: BLER integrity bad.  All transport blocks had CRC errors.
        /// -1: BLER integrity not cacluated (BLER measurement overflowed).
        /// </summary>
        public int integrity;

        /// <summary>
        /// Block Tested
        /// </summary>
        public double blockTested;

        /// <summary>
        /// Block Error Ratio
        /// </summary>
        public double blockErrorRatio;

        /// <summary>
        /// Block Error Count
        /// </summary>
        public double blockErrorCount;
    }
    #endif

    #endregion

    #region CDMA enums
    /// <summary>
    /// Call state.
    /// </summary>
    public enum CallState
    {
        /// <summary>
        /// The states start at 1. UNKNOWN is last, with the value 17, so a default of 0 is not a
        /// defined state.
        /// </summary>
        INIT=1,			//Tester not initialized
        MOBILE_INIT,		//Tester initialized, Mobile not in idle
        MOBILE_IDLE,		//Tester/Mobile are idle
        VOICE_CALL_EST,		//Call established to perform voice call testing
        TEST_CALL_EST,		//Call established to perform audio testing or protocol testing
        CALL_PROCESSING,	//Tester processing call
        CDMA_MOD_TEST,		//Time out while conducting CDMA signal modulation testing
        ANALOG_MOBILE_INIT,	//Tester initialized Analog mobile
        ANALOG_MOBILE_IDLE,	//Tester/Mobile idle (for analog)
        ANALOG_CALL_EST,	//Call established for analog (call established one way)
        ANALOG_MOD_TEST,	//Call established for analog (modulation test with SAT tone)
        HDR_SESSION_EST,	//HDR Session is open
        HDR_CALL_EST,		//HDR call is established and user data is being exchanged.
        MOBILE_ATTACHED,
        DATA_CONNECTION_ESTABLISHED,
        LOOPBACK_MODE_ESTABLISHED,
        UNKNOWN
    }

    /// <summary>
    /// Band class.
    /// </summary>
    public enum CDMABandClass
    {
        /// <summary>
        /// The numbering skips band classes 12 and 13, so BC14 is 12 and BC15 is 13. The enum value
        /// is not the band class number. BIGSKY is set to 33, DO_IN_PS follows at 34, and NOT_SET
        /// at 999 marks a band that was never chosen.
        /// </summary>
        BC0, 
        BC1,
        BC2,
        BC3,
        BC4, 
        BC5,
        BC6, 
        BC7, 
        BC8, 
        BC9,
        BC10,
        BC11,
        BC14,
        BC15,
        BIGSKY = 33,
        DO_IN_PS,
        NOT_SET = 999,

    }

    /// <summary>
    /// Baud rate (used for determining bit error ratio).
    /// </summary>
    public enum BaudRate
    {
        /// <summary>
        /// The values run from 1 to 4 in order of falling rate.
        /// </summary>
        FULL_RATE=1,
        HALF_RATE,
        QUARTER_RATE,
        EIGHTH_RATE
    }

    public struct ACLRData
    {
        public double neg5MHzOffset;
        public double neg10MHzOffset;
        public double pos5MHzOffset;
        public double pos10MHzOffset;
        public double measTxPwr;
    }

    public struct ACPRresults
    {
        public double Lower1stOffset;
        public double Upper1stOffset;
        public double Lower2ndOffset;
        public double Upper2ndOffset;
        public bool didACPRPass;
    }

	public struct AccessProbeResults
	{
		public double bstPower;
		public double accessProbePower;
	}

	/// <summary>
	/// Every value is written out explicitly from 1 to 22, so reordering the members does not
	/// change what a stored number means.
	/// </summary>
	public enum CallType
    {
        SET_IDLE = 1,
        START_REGISTRATION = 2,
        CDMA_MODULE_TEST = 3,
        ANALOG_MANUAL = 4,
        ANALOG_MODULE_TEST = 5,
        ANALOG_RELEASE = 6,
        CDMA_RELEASE = 7,
        CDMA_TEST = 8,
        ANALOG_TEST = 9,
        CDMA_VOICE = 10,
        WCDMA_TEST = 11,
        WCDMA_TEST_1 = 12,
        WCDMA_TEST_2 = 13,
        WCDMA_VOICE = 14,
        GSM_TEST = 15,
        GSM_VOICE = 16,
        HDR_OPEN_SESSION = 17,
        HDR_DATA_CALL = 18,
        WCDMA_RELEASE = 19,
        BT_TEST = 20,
        LTE_TEST = 21,
        TDSCDMA_TEST = 22,		
    };
    /// <summary>
    /// Code channel power results structure.
    /// For a particular code channel, the measurement results are those shown to the right of the
    /// channel description. Code channels that are not active or have no measurement results have
    /// power values stored as -999.0, and their (bool) link status result is set to false.
    /// </summary>
    public struct CodeChannelPowerResult
    {
        /// <summary>
        /// Per the summary above, an inactive channel or one with no result holds -999.0 here, and
        /// its matching flag is false. Test the flag before using the power.
        /// </summary>
        public double	r_PICH;				//PICH power in dB relative to TPICH
        public double	r_FCH;				//FCH power in dB relative to TFCH
        public double	r_DCCH;				//DCCH power in dB relative to TDCCH
        public double	r_SCH1;				//SCH1 power in dB relative to TSCH1
        public double	r_SCH2;				//SCH2 power in dB relative to TSCH2
        public bool		r_PICHActive;		//Is the PICH link active on the cell?
        public bool		r_FCHActive;		//Is the FCH link active on the cell?
        public bool		r_DCCHActive;		//Is the DCCH link active on the cell?
        public bool		r_SCH1Active;		//Is the SCH1 link active on the cell?
        public bool		r_SCH2Active;		//Is the SCH2 link active on the cell?
    }

    /// <summary>
    /// Picocell attach success.  For slight PN offsets (less than 32), some picocells will
    /// attach successfully to tester because they do not look for the PN offsets close to 
    /// their own.  Others, like Tantivy, do look for PN offsets close to their own, and scale
    /// the received power the opposite direction of the PN offset scaling the tester performs.
    /// This results in the inability of the picocell to successfully attach.
    /// For PN to attach and Timing to attach success, the PN offset is slightly different.
    /// The PN offset has an effect on the timing and the offsets do not match up.  To correct
    /// the timing offset, an offset is added to the PN.
    /// </summary>
    public struct PicocellAttachSuccess
    {
        public bool	PNSuccess;			//PN attach success
        public bool	TimingSuccess;		//Timing offset attach success
    }





    /// <summary>
    /// EVDO Ctrl CH.  Determines the CDMA EVDO control channel data rate.
    /// </summary>
    public enum EVDOCtrlCHDataRate
    {
        R384,
        R768
    }

    /// <summary>
    /// EVDO release.
    /// </summary>
    public enum EVDORelease
    {
        EVDORelease0,
        EVDOReleaseA
    }

    /// <summary>
    /// EVDO ACK MODE.
    /// </summary>
    public enum EVDOACKMode
    {
        NACKAlways,
        ACKAlways,
        NotUsed
    }

    #endregion

    #region GSM enums
    /// <summary>
    /// GSM Traffic modes.
    /// </summary>
    public enum GSMTrafficMode
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, and NONE is last at 27. Adding a mode
        /// before NONE changes its value.
        /// </summary>
        Full_Rate_Coding_Version1 = 0,
        Full_Rate_Coding_Version2,
        Half_Rate_Coding_Version1,
        Full_Rate_Data_4800Baud,
        Full_Rate_Data_9600Baud,
        Full_Rate_Data_14400Baud,
        Half_Rate_Data_2400Baud,
        Half_Rate_Data_4800Baud,
        GPRS_Coding_Scheme1,
        GPRS_Coding_Scheme2,
        GPRS_Coding_Scheme3,
        GPRS_Coding_Scheme4,
        EGPRS_Modulation_Coding_Scheme1,
        EGPRS_Modulation_Coding_Scheme2,
        EGPRS_Modulation_Coding_Scheme3,
        EGPRS_Modulation_Coding_Scheme4,
        EGPRS_Modulation_Coding_Scheme5,
        EGPRS_Modulation_Coding_Scheme6,
        EGPRS_Modulation_Coding_Scheme7,
        EGPRS_Modulation_Coding_Scheme8,
        EGPRS_Modulation_Coding_Scheme9,
        AMR_Half_Rate,
        AMR_Full_Rate,
        AMR_Half_Rate_8PSK,
        Full_Rate_GMSK,
        AMR_WB_Full_Rate_8PSK,
        AMR_WB_Half_Rate_8PSK,
        NONE,
    }

    public enum GSMTransmitBitStreamType
    {
    	ECHO = 0,
    	LOOP,
    	PR9,
    	PR11,
    	PR15,
    	PR16,
    	HANDSET,
    	HANDSETLOW,
    	CODEC_CAL,
    	ENCODER_CAL,
    	DECODER_CAL,
    	FIXED_ALL_0,
    	FIXED_ALL_1,
    	FIXED_ALTERNATING,
    	LC9,
    	LC11,
    	LC15,
    	LC16,
        REAL_TIME_VOCODER,
    	NONE,
    };

    /// <summary>
    /// Each value is the scheme number minus one, for example CS3 is 2.
    /// </summary>
    public enum GPRS_CodingScheme
    {
        CS1 = 0,
        CS2,
        CS3,
        CS4,
    }

    /// <summary>
    /// Each value is the scheme number minus one, for example MCS5 is 4. Members 3, 6 and 9 are
    /// spelled MSC and keep those names as they stand.
    /// </summary>
    public enum EGPRS_CodingScheme
    {
        MCS1 = 0,
        MCS2,
        MSC3,
        MCS4,
        MCS5,
        MSC6,
        MCS7,
        MCS8,
        MSC9,
    }

    /// <summary>
    /// GSM Bands.
    /// </summary>
    public enum GSMBands
    {
        PGSM = 0,
        EGSM,
        GSM450,
        GSM480,
        GSM750,
        GSM850,
        PCS,
        DCS,
        RGSM,
        TGSM810,
        /// <summary>
        /// 999 marks a band that was never chosen, and it lies well outside the real bands from 0
        /// to 9.
        /// </summary>
        NOT_SET=999,
    }

    /// <summary>
    /// ETSI B mode.
    /// </summary>
    public enum ETSIBMode
    {
        POLL,
        LOOP
    }

    #if false // GSM_LoopbackType is also defined in ICallBox.cs; that copy is built
    /// <summary>
    /// GSM loopback types.
    /// </summary>
    public enum GSM_LoopbackType
    {
    	LB_DISABLED,
    	LBTYPE_A,
    	LBTYPE_B,
    	LBTYPE_C 
    }
    #endif

    /// <summary>
    /// GSM BER measurement types.
    /// </summary>
    public enum GSM_BER_MeasureType 
    {
        GSM_BER_TYPEIA, 
        GSM_BER_TYPEII, 
        GSM_BER_TYPEIB, 
        GSM_BER_RESTYPEIA, 
        GSM_BER_RESTYPEII, 
        GSM_BER_RESTYPEIB,
        /// <summary>
        /// This is an alias with the value 5, so range checks can test against it. Enum.GetNames
        /// still lists it as a separate name.
        /// </summary>
        LastValidBERMeasureType=GSM_BER_RESTYPEIB,
    }

    /// <summary>
    /// GSM BER types.
    /// </summary>
    public enum GSM_BER_Type 
    {
        BER_TYPEIA, 
        BER_TYPEIB, 
        BER_TYPEII, 
        BER_FE, 
        /// <summary>
        /// This is an alias with the value 3, used as the upper bound of the valid error types.
        /// </summary>
        LastValidBER=BER_FE,
    }

    /// <summary>
    /// Reported BER Ratio.
    /// </summary>
    public struct BERratio 
    {
        public GSM_BER_Type bitErrorType;
        public double bitErrorRatio;
    }

    /// <summary>
    /// GSM NBtype.
    /// </summary>
    public enum GSM_MeasObjectType 
    {
        NORMAL_BURST_GMSK,
        RACH_ACCESS_BURST,
        CONTINUOUS_MO,
        NORMAL_BURST_8PSK,
    }




    /// <summary>
    /// GSM Full Rate AMR speech codecs.
    /// </summary>
    public enum GSMFullRateAMRSpeechCodecs
    {
        /// <summary>
        /// Each name carries the bit rate in bits per second, for example FS12200 is 12.2 kbps, and
        /// the values rise with the rate from 0.
        /// </summary>
        CodecMode_FS7400 = 0,
        CodecMode_FS7950,
        CodecMode_FS10200,
        CodecMode_FS12200,
        NONE
    }


    /// <summary>
    /// GSM Full Rate AMR wideband speech codecs.
    /// </summary>
    public enum GSMFullRateAMRWideBandSpeechCodecs
    {
        CodecMode_WB_FS_6600 = 0,
        CodecMode_WB_FS_8850,
        CodecMode_WB_FS_12650,
        NONE
    }

    #endregion

    #region TDSCDMA enums
    /// <summary>
    /// The values start at 1 to match the DRC index. The name encodes slots and rate, for example
    /// DRC3 is 4 slots at 153.6 kbps. This enum has two more members than FTAPRateIndex, 13 and 14.
    /// </summary>
    public enum FETAPRateIndex
    {
        DRC1_16_slots_38_4_kbps = 1,
        DRC2_8_slots_76_8_kbps,
        DRC3_4_slots_153_6_kbps,
        DRC4_2_slots_307_2_kbps,
        DRC5_4_slots_307_2_kbps,
        DRC6_1_slot_614_4_kbps,
        DRC7_2_slots_614_4_kbps,
        DRC8_2_slots_921_6_kbps,
        DRC9_1_slot_1228_8_kbps,
        DRC10_2_slots_1228_8_kbps,
        DRC11_1_slot_1843_2_kbps,
        DRC12_1_slot_2457_6_kbps,
        DRC13_2_slots_1536_kbps,
        DRC14_1_slot_3072_kbps
    }

    public enum FTAPRateIndex
    {
        DRC1_16_slots_38_4_kbps = 1, 
        DRC2_8_slots_76_8_kbps,
        DRC3_4_slots_153_6_kbps,
        DRC4_2_slots_307_2_kbps,
        DRC5_4_slots_307_2_kbps,
        DRC6_1_slot_614_4_kbps,
        DRC7_2_slots_614_4_kbps,
        DRC8_2_slots_921_6_kbps,
        DRC9_1_slot_1228_8_kbps,
        DRC10_2_slots_1228_8_kbps,
        DRC11_1_slot_1843_2_kbps,
        DRC12_1_slot_2457_6_kbps
    }
    #endregion
    #region EVS enums
    /// <summary>
    /// The combined options list the two bandwidths they cover, for example NBWB is NB together
    /// with WB.
    /// </summary>
    public enum EVSBWOptions
    {
        NB = 0,
        WB,
        SWB,
        FB,
        NBWB,
        NBSWB,
        NBFB,
        NONE
    }
    #endregion

    #endregion
}
