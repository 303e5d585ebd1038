/*
 * Holds result and setup records for adjacent-channel power and power-versus-time measurements as
 * value types with public fields. Each constructor allocates a new five-element array for every
 * array field, copies indexes 0 to 4 from the matching argument, and then assigns the scalar
 * fields directly. Because the copies are made at construction, later changes to a caller's arrays
 * are not seen here. Copying one of these structs copies only the array references, so the copies
 * share the same arrays. Every array argument must be non-null and hold at least five elements, or
 * construction throws.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Result record holding five values per field for the negative-offset side and five for the
    /// positive-offset side, plus a single centre power, a peak centre frequency and a delay value.
    /// </summary>
    public struct AcpResults
    {
        public double[] relPwrNegOffset;
        public double[] absPwrNegOffset;
        public double[] relPeakPwrNegOffset;
        public double[] absPeakPwrNegOffset;
        public double[] peakFreqNegOffset;
        public double[] relPwrPosOffset;
        public double[] absPwrPosOffset;
        public double[] relPeakPwrPosOffset;
        public double[] absPeakPwrPosOffset;
        public double[] peakFreqPosOffset;
        public double absCentPwr;
        public double peakCentFreq;
        public double delayForMeasure;

        /// <summary>
        /// Arguments follow the field order: five negative-offset arrays, five positive-offset
        /// arrays, then the three scalars. Only indexes 0 to 4 are read. A longer array is cut to
        /// five entries, a shorter one throws IndexOutOfRangeException, and a null one throws
        /// NullReferenceException.
        /// </summary>
        public AcpResults(double[] relPNOffset, double[] absPNOffset, double[] relPPNOffset,
            double[] absPPNOffset, double[] peakFNOffset, double[] relPPOffset, double[] absPPOffset,
            double[] relPPPOffset, double[] absPPPOffset, double[] peakFPOffset, double absCPwr,
            double peakCFreq, double delayMeasure)
        {
            // The struct gets its own array instead of keeping the caller's. For example, passing
            // seven values keeps entries 0 to 4 and drops 5 and 6.
            relPwrNegOffset = new double[5];
            for (int i = 0; i<=4; i++)
            {
                relPwrNegOffset[i] = relPNOffset[i];
            }
            absPwrNegOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                absPwrNegOffset[i] = absPNOffset[i];
            }
            relPeakPwrNegOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                relPeakPwrNegOffset[i] = relPPNOffset[i];
            }
            absPeakPwrNegOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                absPeakPwrNegOffset[i] = absPPNOffset[i];
            }
            // Peak frequencies on the negative side are copied in the same way as the power
            // arrays, with no check on their values.
            peakFreqNegOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                peakFreqNegOffset[i] = peakFNOffset[i];
            }
            relPwrPosOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                relPwrPosOffset[i] = relPPOffset[i];
            }
            absPwrPosOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                absPwrPosOffset[i] = absPPOffset[i];
            }
            relPeakPwrPosOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                relPeakPwrPosOffset[i] = relPPPOffset[i];
            }
            absPeakPwrPosOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                absPeakPwrPosOffset[i] = absPPPOffset[i];
            }
            // This is the last array copy. After it, all ten array fields hold exactly five
            // elements whatever the input lengths were.
            peakFreqPosOffset = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                peakFreqPosOffset[i] = peakFPOffset[i];
            }
            // The three scalars are stored as passed, with no range or sign check.
            absCentPwr = absCPwr;
            peakCentFreq = peakCFreq;
            delayForMeasure = delayMeasure;
        }
    }

    /// <summary>
    /// Power-versus-time setup: six five-entry mask arrays (intervals, times, upper and lower
    /// relative levels, and upper and lower limit test modes), followed by scalar averaging,
    /// bandwidth, burst-search, active-slot mask, reference-point and trigger settings.
    /// </summary>
    public struct PowerVsTimeParams
    {
        public PvtMaskLimitTestMode[] maskLowerLimitTestMode;
        public double[] maskInterval; //100uS..5 s by a power of 10X 
        public double[] maskTime; //Minimum = -1 to 500 uS
        public double[] upperMaskRelativeAmplitudeLevels; //-1000 to (-0.0-5 X Left[value]).
        public PvtMaskLimitTestMode[] maskUpperLimitTestMode;
        public double[] lowerMaskRelativeAmplitudeLevels; //-1000 to (-0.0-5 X Left[value]).
        public int numberOfBurstsAveraged;//1-1000
        public int averagingState;
        public AveragingMode averagingMode;
        public PvtAveragingType averagingType;
        public double resolutionBW;
        public PvtRBWFilterType rbwFilterType;
        public double burstSearchThreshold;
        public double burstSearchSlope;
        public double burstSearchSlopeTime;
        public int limitMaskDisplay;
        public double lowerActiveSlotMaskRelativeLevel; //-1000 to (-0.0-5 X Left[value]).
        public PvtMaskLimitTestMode activeSlotMaskLowerLimitTestMode;
        public double activeSlotMaskTimeInterval;
        public PvtMaskLimitTestMode activeSlotMaskUpperLimitTestMode;
        public double upperActiveSlotMaskRelativeLevel; //-1000 to (-0.0-5 X Left[value]).
        public char maskPowerReference;
        public PvtMaskReferencePoint maskReferencePoint;
        public double maskReferencePointOffset; //-1000 uS to 1000 uS
        public pvtSlotTypeSelection slotTypeSelection;
        public TriggerSource triggerSource;



        /// <summary>
        /// The parameter order differs from the field order. The first argument is the upper limit
        /// test modes and the second is the lower relative amplitude levels, while the fields list
        /// the lower limit test modes first. Positional callers must follow this signature.
        /// Swapping two arrays of the same type, such as the two double[] level arrays or the two
        /// PvtMaskLimitTestMode[] arrays, compiles without error and fills the wrong field.
        /// </summary>
        public PowerVsTimeParams(PvtMaskLimitTestMode[] mULimitTestMode, double[] lMRelativeAmplitudeLevels, PvtMaskLimitTestMode[] mLLimitTestMode, double[] maskInterv, double[] mTime,
            double[] uMRelativeAmplitudeLevels, int numOfBurstsAveraged, int avgState, AveragingMode avgMode, PvtAveragingType avgType, double resBW,
            PvtRBWFilterType rbwFiltType, double burstSearThresh, double bSSlope, double bSSlopeTime, int lMaskDisplay, double lActiveSlotMaskRelativeLevel,
            PvtMaskLimitTestMode actSMaskLowerLimitTestMode, double actSMaskTimeInterval, PvtMaskLimitTestMode actSMaskUpperLimitTestMode, double uppActSlotMaskRelativeLevel,
            char maskPowRef, PvtMaskReferencePoint maskRefPoint, double maskRefPointOffset, pvtSlotTypeSelection sTypeSelec, TriggerSource trigSource)
        {

            // Copied from the second argument. The order of the copy blocks does not affect the
            // result, because each field gets its own array.
            lowerMaskRelativeAmplitudeLevels = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                lowerMaskRelativeAmplitudeLevels[i] = lMRelativeAmplitudeLevels[i];
            }
            // Copied from the third argument, mLLimitTestMode.
            maskLowerLimitTestMode = new PvtMaskLimitTestMode[5];
            for (int i = 0; i <= 4; i++)
            {
                maskLowerLimitTestMode[i] = mLLimitTestMode[i];
            }
            // maskInterv and mTime are the fourth and fifth arguments. Only their first five
            // entries are kept.
            maskInterval = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                maskInterval[i] = maskInterv[i];
            }
            maskTime = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                maskTime[i] = mTime[i];
            }
            // Copied from the sixth argument, the last array in the signature.
            upperMaskRelativeAmplitudeLevels = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                upperMaskRelativeAmplitudeLevels[i] = uMRelativeAmplitudeLevels[i];
            }
            // Copied from the first argument, which the signature places ahead of all the others.
            maskUpperLimitTestMode = new PvtMaskLimitTestMode[5];
            for (int i = 0; i <= 4; i++)
            {
                maskUpperLimitTestMode[i] = mULimitTestMode[i];
            }
            // The remaining values are plain assignments in signature order. The ranges noted
            // beside the fields, such as 1 to 1000 averaged bursts, are not enforced here.
            numberOfBurstsAveraged = numOfBurstsAveraged;
            averagingState = avgState;
            averagingMode = avgMode;
            averagingType = avgType;
            resolutionBW  = resBW;
            rbwFilterType = rbwFiltType;
            burstSearchThreshold = burstSearThresh;
            burstSearchSlope = bSSlope;
            burstSearchSlopeTime = bSSlopeTime;
            limitMaskDisplay = lMaskDisplay;
            lowerActiveSlotMaskRelativeLevel = lActiveSlotMaskRelativeLevel; 
            activeSlotMaskLowerLimitTestMode = actSMaskLowerLimitTestMode;
            activeSlotMaskTimeInterval = actSMaskTimeInterval;
            activeSlotMaskUpperLimitTestMode = actSMaskUpperLimitTestMode; 
            upperActiveSlotMaskRelativeLevel = uppActSlotMaskRelativeLevel; 
            // A single character is stored as passed.
            maskPowerReference =  maskPowRef; 
            maskReferencePoint = maskRefPoint; 
            maskReferencePointOffset = maskRefPointOffset; 
            slotTypeSelection = sTypeSelec; 
            triggerSource = trigSource; 
        }

    }

    /// <summary>
    /// Adjacent-channel measurement setup: thirty-two five-entry arrays, declared as an offset
    /// block and a region block, followed by sixteen scalar settings.
    /// </summary>
    public struct AcpParams
    {
        public double[] offsetResBand;
        public int[] autoOffResBand;
        public int[] offsetResBandMult;
        public double[] offsetStartFreq;
        public double[] offsetStepFreq;
        public int[] autoOffStepFreq;
        public double[] offsetStopFreq;
        public double[] offsetRelAtt; //-0.0 to 75 dB
        public double[] offStartAbsPwrLim;
        public double[] offStartRelPwrLim; //-306 to 300 dB..limLine
        public int[] offsetMeasState;
        public double[] offStopAbsPwrLim;
        public int[] coupleOffStopAbsPwrLim;
        public double[] offStopRelPwrLim;
        public int[] coupleOffStopRelPwrLim;
        public AcpFailCondition[] offsetChanFailCond;
        /// <summary>
        /// Declared first in the region block, but its argument _regionResBand is the thirty-second
        /// parameter, placed after _regionLimTestFailCond rather than seventeenth.
        /// </summary>
        public double[] regionResBand;
        public int[] autoRegionResBand;
        public double[] regionStartFreq;
        public double[] regionStepFreq;
        public int[] autoRegionStepFreq;
        /// <summary>
        /// Declared among the region fields and passed as the twenty-first argument, between
        /// _autoRegionStepFreq and _regionStopFreq.
        /// </summary>
        public AcpFreqSide[] offsetFreqSide;
        public double[] regionStopFreq;
        public double[] regionRelAtt; //-0.0 to 75 dB
        public double[] regionStartAbsPwrLim;
        public double[] regionStartRelPwrLim;
        public int[] contRegionListState;
        public double[] regionStopAbsPwrLim;
        public int[] coupleRegionStopAbsPwrLim;
        public double[] regionStopRelPwrLim;
        public int[] coupleRegionStopRelPwrLim;
        public AcpFailCondition[] regionLimTestFailCond;
        public double measureInterval;
        public int averageCount; //1-1000
        public int averageState;
        public double refChanIntBand;
        public double refChanResBand;
        public int autoModeRefChanResBand;
        public int detectorMode;
        public double chanFreqSpan;
        public double refChanStepFreq;
        public int autoModeRefChanStepFreq;
        public int spectrumSegment; //high range, low range
        public int measureMode;
        public double measureOffset;
        public TriggerSource triggerSource;
        public int powerReference;
        public int SEM_or_ACPmode;

        /// <summary>
        /// Arguments follow the field order except _regionResBand, which comes after
        /// _regionLimTestFailCond. Most neighbouring parameters are double[] or int[], so a
        /// misplaced positional argument of the same type compiles and fills the wrong field. Every
        /// array needs at least five entries.
        /// </summary>
        public AcpParams(double[] _offsetResBand, int[] _autoOffResBand, int[] _offsetResBandMult, double[] _offsetStartFreq, double[] _offsetStepFreq,
            int[] _autoOffStepFreq, double[] _offsetStopFreq, double[] _offsetRelAtt, double[] _offStartAbsPwrLim, double[] _offStartRelPwrLim, int[] _offsetMeasState,
            double[] _offStopAbsPwrLim, int[] _coupleOffStopAbsPwrLim, double[] _offStopRelPwrLim, int[] _coupleOffStopRelPwrLim, AcpFailCondition[] _offsetChanFailCond,
            int[] _autoRegionResBand, double[] _regionStartFreq, double[] _regionStepFreq, int[] _autoRegionStepFreq, AcpFreqSide[] _offsetFreqSide, double[] _regionStopFreq,
            double[] _regionRelAtt, double[] _regionStartAbsPwrLim, double[] _regionStartRelPwrLim, int[] _contRegionListState, double[] _regionStopAbsPwrLim, 
            int[] _coupleRegionStopAbsPwrLim, double[] _regionStopRelPwrLim, int[] _coupleRegionStopRelPwrLim, AcpFailCondition[] _regionLimTestFailCond,
            double[] _regionResBand, double _measureInterval, int _averageCount, int _averageState, double _refChanIntBand, double _refChanResBand, 
            int _autoModeRefChanResBand, int _detectorMode, double _chanFreqSpan, double _refChanStepFreq, int _autoModeRefChanStepFreq, int _spectrumSegment, 
            int _measureMode, double _measureOffset, TriggerSource _triggerSource, int _powerReference, int _SEM_or_ACPmode)
        {
            // Offset block: each of the sixteen arrays is a fresh five-element copy of the
            // argument at the same position in the signature, starting here with the first.
            offsetResBand = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetResBand[i] = _offsetResBand[i];
            }

            autoOffResBand = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                autoOffResBand[i] = _autoOffResBand[i];
            }

            offsetResBandMult = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetResBandMult[i] = _offsetResBandMult[i];
            }

            offsetStartFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetStartFreq[i] = _offsetStartFreq[i];
            }

            offsetStepFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetStepFreq[i] = _offsetStepFreq[i];
            }

            autoOffStepFreq = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                autoOffStepFreq[i] = _autoOffStepFreq[i];
            }

            offsetStopFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetStopFreq[i] = _offsetStopFreq[i];
            }

            offsetRelAtt = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetRelAtt[i] = _offsetRelAtt[i];
            }

            offStartAbsPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offStartAbsPwrLim[i] = _offStartAbsPwrLim[i];
            }

            offStartRelPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offStartRelPwrLim[i] = _offStartRelPwrLim[i];
            }

            offsetMeasState = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetMeasState[i] = _offsetMeasState[i];
            }

            offStopAbsPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offStopAbsPwrLim[i] = _offStopAbsPwrLim[i];
            }

            // The coupling arrays are int[] like the state arrays around them. Their values are
            // copied without interpretation.
            coupleOffStopAbsPwrLim = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                coupleOffStopAbsPwrLim[i] = _coupleOffStopAbsPwrLim[i];
            }
            offStopRelPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                offStopRelPwrLim[i] = _offStopRelPwrLim[i];
            }

            coupleOffStopRelPwrLim = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                coupleOffStopRelPwrLim[i] = _coupleOffStopRelPwrLim[i];
            }

            // The fail-condition enum array is copied element by element like the numeric ones.
            // Enum values are kept as given, even values with no named member.
            offsetChanFailCond = new AcpFailCondition[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetChanFailCond[i] = _offsetChanFailCond[i];
            }

            // The region block starts here, but this array comes from the thirty-second argument,
            // not the next one in line.
            regionResBand = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionResBand[i] = _regionResBand[i];
            }

            // Copied from the seventeenth argument, which is the first region array in the
            // signature.
            autoRegionResBand = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                autoRegionResBand[i] = _autoRegionResBand[i];
            }

            regionStartFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStartFreq[i] = _regionStartFreq[i];
            }

            regionStepFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStepFreq[i] = _regionStepFreq[i];
            }

            autoRegionStepFreq = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                autoRegionStepFreq[i] = _autoRegionStepFreq[i];
            }

            // Copied from the twenty-first argument, the one offset-named array inside the region
            // group.
            offsetFreqSide = new AcpFreqSide[5];
            for (int i = 0; i <= 4; i++)
            {
                offsetFreqSide[i] = _offsetFreqSide[i];
            }

            regionStopFreq = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStopFreq[i] = _regionStopFreq[i];
            }

            regionRelAtt = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionRelAtt[i] = _regionRelAtt[i];
            }
            regionStartAbsPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStartAbsPwrLim[i] = _regionStartAbsPwrLim[i];
            }
            regionStartRelPwrLim = new double[5];
            
            for (int i = 0; i <= 4; i++)
            {
                regionStartRelPwrLim[i] = _regionStartRelPwrLim[i];
            }
            contRegionListState = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                contRegionListState[i] = _contRegionListState[i];
            }
            regionStopAbsPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStopAbsPwrLim[i] = _regionStopAbsPwrLim[i];
            }
            coupleRegionStopAbsPwrLim = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                coupleRegionStopAbsPwrLim[i] = _coupleRegionStopAbsPwrLim[i];
            }
            regionStopRelPwrLim = new double[5];
            for (int i = 0; i <= 4; i++)
            {
                regionStopRelPwrLim[i] = _regionStopRelPwrLim[i];
            }
            coupleRegionStopRelPwrLim = new int[5];
            for (int i = 0; i <= 4; i++)
            {
                coupleRegionStopRelPwrLim[i] = _coupleRegionStopRelPwrLim[i];
            }
            // This is the last array copy. After it, all thirty-two array fields hold exactly five
            // elements whatever the input lengths were.
            regionLimTestFailCond = new AcpFailCondition[5];
            for (int i = 0; i <= 4; i++)
            {
                regionLimTestFailCond[i] = _regionLimTestFailCond[i];
            }
            // Scalars are assigned in signature order with no validation. For example, an
            // averageCount outside its noted 1 to 1000 is kept as passed.
            measureInterval = _measureInterval;
            averageCount = _averageCount;
            averageState = _averageState;
            refChanIntBand = _refChanIntBand;
            refChanResBand = _refChanResBand;
            autoModeRefChanResBand = _autoModeRefChanResBand;
            detectorMode = _detectorMode;
            chanFreqSpan = _chanFreqSpan;
            refChanStepFreq = _refChanStepFreq;
            autoModeRefChanStepFreq = _autoModeRefChanStepFreq;
            spectrumSegment = _spectrumSegment;
            measureMode = _measureMode;
            measureOffset = _measureOffset;
            triggerSource = _triggerSource;
            powerReference = _powerReference;
            SEM_or_ACPmode = _SEM_or_ACPmode;
        }
    }
}
