using System;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    // This optional interface is used for modelling external mixer functions
    public interface ISpectrumAnalyzer_ExtMixer : ISpectrumAnalyzer
    {
        void SelectInternalorExternalMixer(SA_EXT_MIXER_INPUT_TYPE inputType);
        void SelectMixerType(SA_EXT_MIXER_TYPE type);
        void SelectExternalMixerBand(SA_EXT_MIXER_BAND band);
        void ExternalMixerBiasAdjust(double value);
        void SetExternalMixerBiasOnOff(bool onOff);
        void SetExternalMixerLOHarmonicValue(uint value);
        void SetExternalMixerLOHarmonicMode(bool onOff);
        void PreselectorCenter();
        void OptimizePreselectorFrequency(double freq);
    }

    // The presence of this optional interface means the SA is in CallBox Environment - Tracking generator correction
    public interface ISpectrumAnalyzer_CallBox : ISpectrumAnalyzer
    {
        void SetConnectorConfiguration(ConnectionConfiguration conf);
        void DisableInOutCorrection();
        void SetInputCorrection(double loss);
        void GetInputCorrection(out double loss);
    }

    #if false // ConnectionConfiguration is also defined in ISpectrumAnalyzer.cs; that copy is built
    public enum ConnectionConfiguration
    {
        BypassCableLTE700 = 0,  // Bypass cable 839 LTE 700
        Preselector = 1,        // Preselector (bypass cable 841 LTE 700)
        Connector1 = 2,         // Connected to Connector 1 (Bypass cable LTE700 841)
        ConnectWithExternalMixer = 3, 
        Preamp = 4,             // bypass cable 839 (use preamp)
        Connector2 = 5          // Connected to Connector 2 (Bypass cable LTE700 841)
        
    }
    #endif

    // Swept Measurement
    // averaging type - see AveragingMode 0:NONE, 1:RMS, 2:LOG, 3:SCALAR
    #if false // AveragingMode is also defined in ISpectrumAnalyzer.cs; that copy is built
    public enum AveragingMode
    {
	    NONE = 0, RMS =1 , LOG =2 , SCALAR = 3
    }
    #endif

    // Trigger Source - 0:FREE, 1:EXTERNAL, 2:IF
    #if false // TriggerSource is also defined in ISpectrumAnalyzerTypes.cs; that copy is built
    public enum TriggerSource
    {
	    FREE = 0 , EXTERNAL = 1 , IF = 2
    }
    #endif


    #region  EVM
    #if false // CodeDomainPowerParams is also defined in ISpectrumAnalyzer.cs; that copy is built
    public struct CodeDomainPowerParams
    {
        public AveragingMode averageTerminationControl;
	    public int averageCount;
	    public int averageState;
	    public bool activeChannelDetector;
	    public CDPSpreadCodeLengthType spreadingCodeLength;
	    public int spreadingCodeNumber;
	    public CDPCodeOffsetType codeOffset;
	    public TriggerSource triggerSource;
    }
    #endif

    public enum CDPSpreadCodeLengthType
    {
	    LEN_4 = 0,
	    LEN_8 = 1,
	    LEN_16 = 2,
	    LEN_32 = 3,
	    LEN_64= 4,
	    LEN_128=5,
        LEN_256=6
    }

    public enum CDPCodeOffsetType
    {
	    OFFSET_0 = 0,
	    OFFSET_96 = 1,
	    OFFSET_160 = 2,
	    OFFSET_244 = 3,
	    OFFSET_48 = 4
    }

    #if false // CodeDomainPowerResults is also defined in ISpectrumAnalyzer.cs; that copy is built
    public struct CodeDomainPowerResults
    {
	    public double absChannelPwr;        //: absolute or reference power of active Walsh codes.
	    public double tfc;                  //: Transport Format Combination Index value. Quaternary value possible
	    public double activeChannelsPerSlot;//: Binary encoded number of total active channels for each slot.
	    public double numberOfActiveChannels;//: number of active channels
	    public double spectrumErrorAtChip;  //: spectrum flatness error
	    public double[] relChannelPower;
	    public double[] absChannelPower;
	    public double[] tfci_1Slot;
        public double[] tfci_SlotX;
    }
    #endif

    #endregion
}
