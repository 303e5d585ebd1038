namespace RALNOZA.TILib.SpectrumAnalyzer
{
	// This interface is used for modelling channel power functions
	public interface ISpectrumAnalyzer_ChannelPowerMeasurement : ISpectrumAnalyzer
	{
		void SetIntoCHPMode();
		void ConfigChPwr(ChannelPowerParams Param);
		ChannelPowerResults MeasureChPwr();
	}

	// This interface is used for activating GSM modes, GSM Transmit Power and GSM ORFS
	public interface ISpectrumAnalyzer_GSM : ISpectrumAnalyzer
	{
		void SetIntoGSMMode();
		void ConfigGSMMode_Band(SA_GSM_BAND_TYPE band);
		void ConfigGSMMode_Device(SA_GSM_DEVICE_TYPE device);
		void ConfigGSMMode_FreqHopping(bool on);
		void ConfigGSMMode_Carrier(bool isBurst);

		// GSM Transmit Power
		void GSMConfigTranmitPwr(GSMTransmitPwrConfig configParam);
		double MeasureGSMTransmitPower();

		// GSM ORFS
		void GSMConfigORFS(GSMORFSConfig configParam);
		void MeasureGSMORFS(out SAGSMORFSResult orfsResult);
	}


 /* GSM  */

    #if false // SA_GSM_BAND_TYPE is also defined in ISpectrumAnalyzerTypes.cs; that copy is built
    public enum SA_GSM_BAND_TYPE
    { 
        SA_GSM_BAND_850=0,
        SA_GSM_BAND_MEXICO=1,
        SA_GSM_BAND_900_DUAL=2,
        SA_GSM_BAND_900_EXTENDED=3,
        SA_GSM_BAND_900_RAILWAY=4,
        SA_GSM_BAND_1800_DUAL=5
    }
    #endif

    #if false // SA_GSM_DEVICE_TYPE is also defined in ISpectrumAnalyzerTypes.cs; that copy is built
    public enum SA_GSM_DEVICE_TYPE
    { 
        SA_GSM_DEVICE_BS=0,
        SA_GSM_DEVICE_MS=1 
    }
    #endif

    // Auto, Normal, Max, Min, Sample, Pavg - 0,1,2,3,4,5
    public enum MaskDetection
    {
        NORMAL = 0,
        MAX = 1,
        MIN = 2,
        SAMPLE = 3,
        PAVERAGE = 4,
        NCPAVERAGE = 5
    }


    #if false // GSMTransmitPwrConfig is also defined in SAACPStructures.cs; that copy is built
    public struct GSMTransmitPwrConfig
    {
	    public int averageCount;
	    public int averageState;
	    public AveragingMode averageTerminationControl;
	    public PulseRangeLocationType rangeAccuracy;
	    public TriggerSource triggerSource;
	    public DutyCycle dutyCycle;
    }
    #endif

    // TDMA range location index - 0:TB1, 1:TB2, 2:TB3, 3:TB4, 4:TB5, 5:TB6, 6:TB7, 7:TB8, 8:USER_RANGE
    public enum PulseRangeLocationType
    {
	    TB1 = 0,
	    TB2 = 1,
	    TB3 = 2,
	    TB4 = 3,
	    TB5 = 4,
	    TB6 = 5,
	    TB7 = 6,
	    TB8 = 7,
	    USER_RANGE= 8

    }

    // See TX_POWR_DutyCycle_Type - 0: TX_POWR_DUTY_CYCLE_1_SLOT, 1:TX_POWR_DUTY_CYCLE_1_8
    public enum DutyCycle
    {
        TX_POWR_DUTY_CYCLE_1_SLOT = 0,
        TX_POWR_DUTY_CYCLE_1_8 = 1
    }

    #if false // GSMORFSConfig is also defined in SAACPStructures.cs; that copy is built
    public struct GSMORFSConfig
    {
	    public int averageCount;
	    public int averageState;
	    public AveragingMode averageTerminationControl;

	    public int spectrumTableFlag;
	    public ORFSMode spectrumMode;
	    public GMSKOption gsmkOption;
	    public PulseRangeLocationType rangeAccuracy;
	    public TriggerSource triggerSource;
	    public DutyCycle dutyCycle;
    }
    #endif
    // see ORFS_Mode - N1918A: FAST_POWER_VS_TIME=0, FAST_SPECTRUM=1, PRECISION_POWER_VS_TIME=2, PRECISION_SPECTRUM=3
    // N1911A: STANDARD=0, PRECISION=1, PRECISION_NO_FCS=2
    public enum ORFSMode
    {
        FAST_POWER_VS_TIME = 0,
        FAST_SPECTRUM = 1,
        PRECISION_POWER_VS_TIME = 2,
        PRECISION_SPECTRUM = 3,
        STANDARD = 4,
        PRECISION = 5, 
        PRECISION_NO_FCS = 6
    }

    public enum GMSKOption
    {
		SA_GSM_GMSK_MODE=0,
		SA_GSM_EDGE_MODE, 
		SA_GSM_MODULATION_MODE_AUTO
    }

    // Results for GSM ORFS 
    #if false // SAGSMORFSResult is also defined in SAACPStructures.cs; that copy is built
    public struct SAGSMORFSResult
    {
	    public double rangeIndex;
	    public double resbw;
	    public double usewMins;
	    public int numWindowPts;
	    public double carrierPowerdBM;	    // 20 MHz - 20 kHz to 20 MHz + 20 kHz
	    public double[] offsetList;
	    public double[] offsetPowerList;
	    public double[] offsetPowerdBCList;
	    public double integratedWindowPowerdBM;  
		public double resultCenterPowerLowbandDB;
		public double resultCenterPowerHighbandDB;
		public double resultCenterPowerCenterbandDB;
		public double resultCenterPowerLowSidebandDB;
    }
    #endif

}
