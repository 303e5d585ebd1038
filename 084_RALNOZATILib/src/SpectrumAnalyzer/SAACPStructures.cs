/*
 * Holds settings and results for several spectrum-analyzer measurements: adjacent-channel, channel
 * power, occupied bandwidth, GSM output RF spectrum, transmit power and QPSK EVM. These are
 * classes rather than structs, so instances are shared by reference. Most constructors preset
 * defaults, so a caller can create an instance and change only the fields that differ. SAACPResult
 * allocates six-entry arrays up front, while SAGSMORFSResult leaves its arrays null until
 * AssignOffsetNum sizes them.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public class SAACPConfig
    {
        public double ctrFreq;
        public double channelIntBW;
        public bool[] offsetOnOff; // 0: positive lower freq; 1: negative higher; etc.
        public double[] offsetFreq;
        public double[] offsetBW;

        /// <summary>
        /// Allocates the three six-entry offset arrays, filled with false or 0.0. ctrFreq and
        /// channelIntBW stay 0 until set.
        /// </summary>
        public SAACPConfig()
        {
            offsetBW = new double[6];
            offsetFreq = new double[6];
            offsetOnOff = new bool[6];
        }
        
        /// <summary>
        /// Copies indexes 0 to 5 from each array into fresh six-element arrays. Each input needs at
        /// least six entries, and later changes to the inputs are not seen here.
        /// </summary>
        public SAACPConfig(double cFreq, double chBW, bool[] offOnOff, double[] offFreq, double[] offBW)
        {
            ctrFreq = cFreq;
            channelIntBW = chBW;
            offsetOnOff = new bool[6];
            offsetFreq = new double[6];
            offsetBW = new double[6];
            for (int i = 0; i < 6; i++)
            {
                offsetBW[i] = offBW[i];
                offsetFreq[i] = offFreq[i];
                offsetOnOff[i] = offOnOff[i];
            }
        }
    }

    public class WCDMAACPConfig
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode averageMode;
        public double intBW;
        public bool[] offsetOn;
        public double[] offsetFreq;
        public double[] offsetBW;
        public bool enableRRCFilter;
        public double filterAlpha;

        /// <summary>
        /// Defaults are averaging on over 10 in REPEAT mode and the filter on with alpha 0.22. The
        /// offset arrays hold five entries each: frequencies 5.0 to 25.0 in steps of 5.0,
        /// bandwidths of 3.84, and only indexes 0 and 1 switched on.
        /// </summary>
        public WCDMAACPConfig()
        {
            averageMode = AveragingMode.REPEAT; 
            averageNum = 10;
            averageOn = true;
            intBW = 3.84;
            enableRRCFilter = true;
            filterAlpha = 0.22;
            offsetBW = new double[] { 3.84, 3.84, 3.84, 3.84, 3.84 };
            offsetFreq = new double[] { 5.0, 10.0, 15.0, 20.0, 25.0 };
            offsetOn = new bool[] { true, true, false, false, false };
        }
    }

    public class GSMORFSConfig
    {
        public bool averageOn;
        public int averageBurstNum;
        public GSMORFSType measType;
        
        /// <summary>
        /// Defaults to ORFS_Modulation averaged over 20 bursts.
        /// </summary>
        public GSMORFSConfig()
        {
            averageBurstNum = 20;
            averageOn = true;
            measType = GSMORFSType.ORFS_Modulation;
        }
    };

    public class SAACPResult
    {
        public double mainChannelPower;
        public double[] negOffsetRefPwr;
        public double[] negOffsetAbsPwr;
        public double[] posOffsetRefPwr;
        public double[] posOffsetAbsPwr;

        /// <summary>
        /// Allocates all four per-offset arrays with six zeroed entries. mainChannelPower starts at
        /// 0.
        /// </summary>
        public SAACPResult()
        {
            negOffsetAbsPwr = new double[6];
            negOffsetRefPwr = new double[6];
            posOffsetAbsPwr = new double[6];
            posOffsetRefPwr = new double[6];
        }
    }

    /// <summary>
    /// offsetNum and the five arrays are set only by AssignOffsetNum. After the parameterless
    /// constructor the arrays are null.
    /// </summary>
    public class SAGSMORFSResult
    {
        public int offsetNum;
        public double[] offsetKHz;
        public double[] lowerRefPwr;
        public double[] lowerAbsPwr;
        public double[] upperRefPwr;
        public double[] upperAbsPwr;

        /// <summary>
        /// Replaces every array with a new zeroed one of length size, discarding earlier results.
        /// For example, size 4 gives five arrays of four zeros. Size 0 gives empty arrays. A
        /// negative size throws OverflowException after offsetNum has already been changed.
        /// </summary>
        public void AssignOffsetNum(int size)
        {
            offsetNum = size;
            offsetKHz = new double[offsetNum];
            lowerAbsPwr = new double[offsetNum];
            lowerRefPwr = new double[offsetNum];
            upperAbsPwr = new double[offsetNum];
            upperRefPwr = new double[offsetNum];
        }

        public SAGSMORFSResult()
        {
        }
    }

    public class ChannelPowerParams
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode averageTerminationControl;
        public double span;
        public double integBW;
        public bool optRefLevel;
        public bool rrcFilterOn;
        public double filterAlpha;

        /// <summary>
        /// Averaging is off by default, with span 3 and integBW 2. filterAlpha is preset to 0.22
        /// even though rrcFilterOn starts false.
        /// </summary>
        public ChannelPowerParams()
        {
            averageOn = false;
            averageNum = 10;
            averageTerminationControl = AveragingMode.EXPONENTIAL;
            integBW = 2;
            span = 3;
            optRefLevel = false;
            rrcFilterOn = false;
            filterAlpha = 0.22;
        }
    }

    public class ChannelPowerBWParams
    {
        public double rbw;
        public double vbw;

        /// <summary>
        /// Defaults rbw to 1000 and vbw to 3000, with no unit conversion here.
        /// </summary>
        public ChannelPowerBWParams()
        {
            rbw = 1000;
            vbw = 3000;
        }
    }

    public class ChannelPowerDTParams
    {
        public DetectionTypeOption detector;
        public TraceTypeOption trace;

        public ChannelPowerDTParams()
        {
            detector = DetectionTypeOption.AVE;
            trace = TraceTypeOption.RMS;
        }
    }

    public class WCDMAChannelPowerConfig
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode averageTerminationControl;
        public double span;
        public double integBW;
        public double sweepTime;
        public bool autoSweepOn;
        public int dataPointsNum;
        public bool autoDataPointsOn;
        public double resBWkHz;

        /// <summary>
        /// dataPointsNum is not assigned and stays 0, while autoDataPointsOn and autoSweepOn start
        /// true next to a sweepTime of 68.
        /// </summary>
        public WCDMAChannelPowerConfig()
        {
            averageOn = true;
            averageNum = 200;
            averageTerminationControl = AveragingMode.REPEAT;
            integBW = 5;
            span = 6;
            sweepTime = 68;
            autoSweepOn = true;
            autoDataPointsOn = true;
            resBWkHz = 26.367;
		}
    }

    public class WCDMAOBWConfig
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode averageTerminationControl;
        public double span;
        public double resBWkHz;

        /// <summary>
        /// Defaults are averaging on over 200 in REPEAT mode, span 10 and resBWkHz 30.
        /// </summary>
        public WCDMAOBWConfig()
        {
            averageOn = true;
            averageNum = 200;
            averageTerminationControl = AveragingMode.REPEAT;
            span = 10;
            resBWkHz = 30;
        }
    }

    public class GSMTransmitPwrConfig
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode avgMode;
        public bool isThresholdRelative;
        public double threadholdLvl;

        /// <summary>
        /// threadholdLvl starts at -10 with isThresholdRelative set to true.
        /// </summary>
        public GSMTransmitPwrConfig()
        {
            averageNum = 10;
            averageOn = true;
            avgMode = AveragingMode.REPEAT;
            isThresholdRelative = true;
            threadholdLvl = -10;

        }
    }

    public class WCDMAQPSKEVMConfig
    {
        public bool averageOn;
        public int averageNum;
        public AveragingMode avgMode;
        public WCDMAPredefConstellationType constellation;
        public int measIntervalChips;
        public double chipRateMHz;
        public double filterAlpha;

        /// <summary>
        /// The defaults give an interval of 2560 chips at 3.84 MHz, which is 2560 / 3,840,000 s, or
        /// about 666.7 µs.
        /// </summary>
        public WCDMAQPSKEVMConfig()
        {
            averageNum = 10;
            avgMode = AveragingMode.REPEAT;
            averageOn = true;
            constellation = WCDMAPredefConstellationType.QPSK;
            measIntervalChips = 2560;
            chipRateMHz = 3.84;
            filterAlpha = 0.22;
        }
    }

    /// <summary>
    /// There is no constructor, so every value is 0.0 until a caller assigns it.
    /// </summary>
    public class WCDMAQPSKEVMResults
    {
        public double rmsEVM;
        public double maxRmsEVM;
        public double peakEVM;
        public double maxPeakEVM;
        public double magError;
        public double maxMagError;
        public double phaseError;
        public double maxPhaseError;
        public double freqError;
        public double maxFreqError;
        public double originOffset;

    }
}
