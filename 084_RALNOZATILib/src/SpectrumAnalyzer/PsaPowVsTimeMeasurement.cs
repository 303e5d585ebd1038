using System.Linq;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
/* PVT MEASUREMENTS */
    #if false // PowerVsTimeParams is also defined in PSANR5520Structures.cs; that copy is built
    public struct PowerVsTimeParams
    {
	    public PvtMaskReferencePoint maskReferencePoint;
	    public double useWindows;
	    public PvtMaskLimitTestMode maskingTestMode;
	    public PvtAveragingType useAverage;
	    public TriggerSource triggerSource;
	    public double resolutionBandwidth;
	    public PvtRBWFilterType rbwFilter;
	    public int averageCount;
	    public int averageState;
	    public double burstRegionLowerMargin;
	    public double burstRegionUpperMargin;
    }
    #endif
    // mask - 0: TRIGGER, 1: RISE, 2: CENTER
    //TriggerSource - 0: TRG_FREE, 1: TRG_EXTERNAL, 2: TRG_IF
    //PvtMaskLimitTestMode - 0:off, 1:RELATIVE


    #region Channel Power

    #if false // ChannelPowerParams is also defined in SAACPStructures.cs; that copy is built
    public struct ChannelPowerParams
    {
        
        public double span;
        public int averageCount;
        public int averageState;
        public double averageTerminationControl;
        public double integrationBandwidth;
        public double resolutionBandwidth;
        public int resolutionBandwidthState;
        public ChannelPowerDetector measDetector;
        public int measPoints;  //  Specify an integer number of points to represent the measured power. This value must be between 325 and 201325. The default is 325 points. The measurement data will be equalized from the actual FFT measurement points to the specified value.
        public double ifpk;  // This key is to set the use of threshold level (return 1 or 0)
        public int pkExc;
        public int xPosition;  //Returns or specify the trace data point number (bin value) of the measured power between 325 to 200025(default value is 325). This value must be an odd number (because the analyzer startPos = centerPos - 1). If the trace point is set above 08, this value must also be above 08.
        public double sampTime;
        public ChannelPowerRRCMask rrcCpMask;  // This can be used to return or to set the Mask Location value in the RRC measurement processing.
        public ChannelPowerRRCMeasType rrcCpMeas; //Set or get the RRC mode for Measure. Use the SA_CHANPWR_RRC_TYPE_xxx constants.

        /*  Pre-defined filter setting, 0 for OFF, 1 for Auto, 2 for RRC, 3 for Rectangle, 4 for SAW Sampling, 5 for Hanning, 6 for Binomial (2). Use SA_CHANPWR_RRC_FILTER_xxx constants. */
        public ChannelPowerRRCFilterMeasure rrcCpFilterMeas;
        public ChannelPowerRRCFilterReference rrcCpFilterRef;
        public ChannelPowerDTUpperBand1GhzTrace trace; //This key is to set, or to get, the SA trace status for Channel Power measurement: 0: off (default), 1: write
        public ChannelPowerDTUpperBand1GhzRBW rbwType; //This key is to set, or to get, the RBW window shape: 0: Symmetric, 1: Gaussian, 2: RRC
        public double alpha; //This key is to set, or to get, the Channel Power filter alpha value (range from 0 to 1)
        public double symbolRate; //This key is to set, or to get, the Channel Power filter symbol rate value (range from 1e-8 to 1e+10)

    }
    #endif

    public enum ChannelPowerDetector
    {
        AVERAGE, FIXED, MAX, MIN, NONE, POSITIVE_PEAK
    }

    
    #endregion
}
