/*
 * Drives Keithley 28xx analyzers over an IEEE 488 connection by sending text commands with
 * WriteString and reading replies with ReadString, both inherited from IEEE488Instrument. The
 * frequency and reference-level setters build each command from a number formatted with the
 * invariant culture. Their getters drop the last two reply characters and parse the rest with the
 * invariant culture. The WLAN members select a measurement, configure demodulation, averaging and
 * CCDF, and read results, and most of those numeric results are parsed with the current culture
 * instead. Every getter writes its query and reads the reply straight after, so each reply is
 * paired with the query just sent.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.LibraryManager.Attributes;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// One IEEE488Instrument session serves both ISpectrumAnalyzer and ISpectrumAnalyzer_WLAN, so
    /// the general analyzer members and the WLAN members write to the same command stream and read
    /// from the same reply stream.
    /// </summary>
    public abstract class SA_Keithley28xx : IEEE488Instrument, ISpectrumAnalyzer_WLAN, ISpectrumAnalyzer
    {
        /// <summary>
        /// Supplied by each model subclass: 400e6 for both SA_Keithley2810 and SA_Keithley2820.
        /// </summary>
        public abstract double MinFreqRange { get; }
        /// <summary>
        /// Supplied by each model subclass: 2.5e9 for SA_Keithley2810 and 6e9 for SA_Keithley2820.
        /// </summary>
        public abstract double MaxFreqRange { get; }
        /// <summary>
        /// Supplied by each model subclass; both the 2810 and the 2820 return 35.
        /// </summary>
        public abstract double MaxRefLevel { get; }
        /// <summary>
        /// Being a private const, this prefix is separate from the overridable Header property that
        /// the HP drivers use, and subclasses cannot change it. It is added in front of the
        /// exception Source in the catch blocks of SetTraceType, SetRBWType, SetFFTWidth,
        /// SetFFTWindowType and SetIFFilter.
        /// </summary>
        private const string Header = "SA_Keithley28xx: ";

        public void SetIntoSAMode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetMeasOff()
        {
            throw new Exception("The method or operation is not implemented.");

        }

        public void Preset()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetDetectorType(DetectionTypeOption value)

        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + (string)"SetTraceType " + ex.Source;
                throw ex;
            }
        }

        public void SetRBWType(RBWType rbwType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + (string)"SetRBWType " + ex.Source;
                throw ex;
            }
        }

        public void SetFFTWidth(double fftWidth)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + (string)"SetFFTWidth " + ex.Source;
                throw ex;
            }
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + (string)"SetFFTWindowType " + ex.Source;
                throw ex;
            }
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + (string)"SetIFFilter " + ex.Source;
                throw ex;
            }
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetExtAmpGaindB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            // The number and the unit name are joined with no separator, for example 2.4 with a
            // GHz unit gives ":FREQUENCY:CENTER 2.4GHZ" if the enum name is GHZ. The number is
            // formatted with the invariant culture, so a dot decimal separator is always sent.
            WriteString(":FREQUENCY:CENTER " + Frequency.ToString(CultureInfo.InvariantCulture) + freqUnit.ToString());
        }

        /// <summary>
        /// Builds its command in the same number-then-enum-name form as SetCenterFreq, so the unit
        /// text sent is exactly the SAFrequencyUnit member name.
        /// </summary>
        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            WriteString(":FREQUENCY:SPAN " + Frequency.ToString(CultureInfo.InvariantCulture) + freqUnit.ToString());
        }

        /// <summary>
        /// Uses the same invariant-culture number and enum-name suffix as SetCenterFreq, here for
        /// the sweep start.
        /// </summary>
        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            WriteString(":FREQUENCY:START " + Frequency.ToString(CultureInfo.InvariantCulture) + freqUnit.ToString());
        }

        /// <summary>
        /// Uses the same invariant-culture number and enum-name suffix as SetCenterFreq, here for
        /// the sweep stop.
        /// </summary>
        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            WriteString(":FREQUENCY:STOP " + Frequency.ToString(CultureInfo.InvariantCulture) + freqUnit.ToString());
        }

        public double GetCenterFreq()
        {
            WriteString(":FREQUENCY:CENTER?");
            // Parsing uses the invariant culture, so the reply is read with a dot decimal
            // separator.
            string z = ReadString();
            z = z.Remove(z.Length - 2);
            return Convert.ToDouble(z, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Follows the GetCenterFreq pattern: write the query, drop two trailing characters, then
        /// parse with the invariant culture. The number comes back as the instrument reports it,
        /// with no unit conversion.
        /// </summary>
        public double GetFreqSpan() 
        {
            WriteString(":FREQUENCY:SPAN?");
            string z = ReadString();
            z = z.Remove(z.Length - 2);
            return Convert.ToDouble(z, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Follows the same query, trim-two and invariant-parse pattern as GetCenterFreq.
        /// </summary>
        public double GetStartFreq()
        {
            WriteString(":FREQUENCY:START?");
            string z = ReadString();
            z = z.Remove(z.Length - 2);
            return Convert.ToDouble(z, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Follows the same query, trim-two and invariant-parse pattern as GetCenterFreq.
        /// </summary>
        public double GetStopFreq()
        {
            WriteString(":FREQUENCY:STOP?");
            string z = ReadString();
            z = z.Remove(z.Length - 2);
            return Convert.ToDouble(z, CultureInfo.InvariantCulture);
        }

        public void SetNumberPoints(int NumPts)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetNumberPoints()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetdBperDivision(double value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetdBperDivision()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetRefLevel(double value)
        {
            // Sends the number alone with no unit and invariant formatting, so -10.5 gives ":RLEV
            // -10.5". The value is sent as given and is never compared with MaxRefLevel here.
            WriteString(":RLEV " + value.ToString(CultureInfo.InvariantCulture));

        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads back the level that SetRefLevel writes. It uses the same drop-two-characters and
        /// invariant-culture parse as the frequency getters.
        /// </summary>
        public double GetRefLevel()
        {
            WriteString(":RLEV?");
            string z = ReadString();
            z = z.Remove(z.Length - 2);
            return Convert.ToDouble(z, CultureInfo.InvariantCulture);
        }

        public double GetRefLevelOffset()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void AdjustRefLevel(double refLevel)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAttLevelAuto()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAttLevel(double value)        
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetAttLevel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetResBWAuto()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetResBW()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVidBWAuto()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetVidBW()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVbwRbwRatioAuto()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVbwRbwRatio(double ratio)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetVbwRbwRatio()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAverageType(SAAverageType average)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetNumAverage(int value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableAveraging(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SAAverageType GetAverageType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetNumAverage()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsAverageOn()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StartAveraging()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetSweepTimeAuto()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetSweepTimeMS(double time)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetSweepTimeMS()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetSingleSweep()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetContinuousSweep()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StartSweep()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetVideoTriggerLevel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)        
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public double GetMarkerLevel()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public double GetMarkerFreq()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetPeakExcursion(double excursion)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetPeakExcursion()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetPeakThreshold(double threshold)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetPeakThreshold()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public bool LoadCorrectionData(int id, string fname)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new Exception("The method or operation is not implemented.");
        }




        public void SetRadioStandard(RadioStandard RadioStd)
        {  
            throw new Exception("The method or operation is not implemented.");

        }


        public RadioStandard GetRadioStandard()
        {            
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetDisplayLineLevel(double value)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void EnableDisplayLine(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetDisplayType(DisplayOption DisplayType)
        {        
            throw new Exception("The method or operation is not implemented.");
        }


        public DisplayOption GetDisplayType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DisplayTitle(string title)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetLimitLine(string fileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void DisplayLimitLine(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void EnableLimitLineTesting(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public bool QueryLimitLineResult()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void SetLLMargin(double margin)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void EnableLLMarginTesting(bool onOff)
        {       
            throw new Exception("The method or operation is not implemented.");
        }


        public bool QueryLLMarginResult()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// The query reply is compared exactly once its line-feed terminator is removed. A reply
        /// with any other extra text will not match any code and ends up in the unknown-band
        /// exception.
        /// </summary>
        public SignalType Band
        {
            get
            {               
                WriteString(":WLAN:SIGNAL?");
                // In C# the literal "\\n" is a backslash followed by the letter n, so this Replace
                // removes that two-character text from the reply and leaves any real line-feed or
                // carriage-return character in place.
                string stdType = ReadString().Replace("\\n", "");
                // The comparisons are exact and case-sensitive, so "aut" or "BG " with a trailing
                // space would fall through to the exception.
                if (stdType == "AUT")
                    return SignalType.AutoDetect;
                else if (stdType == "BG")
                    return SignalType.NDSSS;
                else if (stdType == "AG")
                    return SignalType.OFDM;
                else if (stdType == "J")
                    return SignalType.J;
                else if (stdType == "NDR")
                    return SignalType.NDR;
                else
                    throw new Exception("The spectrum analyzer is in an unknown band: " + stdType);
            }

            set
            {
                // The setter sends the instrument codes the getter reads: AUT for AutoDetect, BG for NDSSS
                // and AG for OFDM; any other value sends its upper-cased enum name, for example J.
                string stdType = value.ToString().ToUpper();
                // The upper-cased enum name is computed first and then overwritten for the three
                // members whose instrument codes differ from their names. NDR, for example, keeps
                // "NDR", which matches what the getter accepts.
                if (value == SignalType.AutoDetect)
                    stdType = "AUT";
                else if (value == SignalType.NDSSS)
                    stdType = "BG";
                else if (value == SignalType.OFDM)
                    stdType = "AG";
                WriteString(":WLAN:SIGNAL " + stdType);
            }
        }

        public void SetIntoWLANMaskMode()
        {
            // Selects the spectral emission mask measurement; SetUpMaskDetectionType and
            // PassesSignalErrorMask use the SEMASK subsystem that belongs to it.
            WriteString(":MEASURE:SELECT WLSEM");
        }

        public void SetIntoWLANDemodMode()
        {
            // Selects the WLAN demodulation measurement, whose results the CALC:WLAN queries below
            // read.
            WriteString(":MEASURE:SELECT WLAN");
        }

        public void SetUpAcquisitionTime(uint Time)
        {
            // A uint concatenates as plain digits, so 100 sends ":WLAN:ATIME 100"; no unit is
            // appended.
            WriteString(":WLAN:ATIME " + Time);
        }

        public void SetUpAveraging(bool On, uint Count)
        {
            // need to turn measure averaging and also mask averaging on
            WriteString(":WLAN:AVER:COUNT " + Count);
            // Each count is sent before its state. On=true with Count=10 sends ":WLAN:AVER:COUNT
            // 10", ":WLAN:AVER:STATE ON", ":WLAN:SEMASK:AVER:COUNT 10" and
            // ":WLAN:SEMASK:AVER:STATE ON". The count is still written when On is false.
            WriteString(":WLAN:AVER:STATE " + ((On) ? "ON" : "OFF"));
            WriteString(":WLAN:SEMASK:AVER:COUNT " + Count);
            WriteString(":WLAN:SEMASK:AVER:STATE " + ((On) ? "ON" : "OFF"));
        }

        public void SetUpCCDF(bool On)
        {
            // Turning CCDF on sends RESTART before enabling accumulation, so accumulation starts
            // after the restart. Turning it off only clears the accumulation state and sends no
            // restart.
            if (On)
            {
                WriteString(":WLAN:CCDF:RESTART");
                WriteString(":WLAN:CCDF:ACC:STATE ON");
            }
            else
            {
                WriteString(":WLAN:CCDF:ACC:STATE OFF");
            }
        }

        public void SetUpDCOffset(bool On)
        {
            WriteString(":WLAN:CCK:DCOFFSET:STATE " + ((On) ? "ON" : "OFF"));
        }

        public void SetUpEqualizer(bool On)
        {
            WriteString(":WLAN:CCK:EQUALIZER:STATE " + ((On) ? "ON" : "OFF"));
        }

        /// <summary>
        /// The filter is sent as its upper-cased enum name, so the FilterType member names must
        /// match the instrument's filter codes.
        /// </summary>
        public void SetUpFilter(FilterType Filter)
        {
            WriteString(":WLAN:CCK:FILTER " + Filter.ToString().ToUpper());
        }

        /// <summary>
        /// Sends the upper-cased OFDMType name. MeasureOFDMType reads back the same four names:
        /// BPSK, QPSK, QAM16 and QAM64.
        /// </summary>
        public void SetUpConstellation(OFDMType Type)
        {
            WriteString(":WLAN:CCK:CONSTELLATION " + Type.ToString().ToUpper());
        }

        public void SetUpGainCompression(bool On)
        {
            WriteString(":WLAN:GAIN:STATE " + ((On) ? "ON" : "OFF"));
        }

        public void SetUpHeaderDecode(bool On)
        {
            WriteString(":WLAN:HDECODE " + ((On) ? "ON" : "OFF"));
        }

        public void SetUpMaxSymbolCount(uint Count)
        {
            WriteString(":WLAN:OFDM:COUNT " + Count);
        }

        /// <summary>
        /// The detector is sent as the upper-cased MaskDetection member name, with no mapping
        /// table.
        /// </summary>
        public void SetUpMaskDetectionType(MaskDetection Type)
        {
            WriteString(":WLAN:SEMASK:DETECTOR " + Type.ToString().ToUpper());
        }

        public double CarrierFeedthrough()
        {
            WriteString(":CALC:WLAN:CFEEDTHRU?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double CarrierFrequencyError()
        {
            WriteString(":CALC:WLAN:CFERROR?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        /// <summary>
        /// Same trim-two, current-culture parse as CarrierFeedthrough.
        /// </summary>
        public double ChannelPower()
        {
            WriteString(":CALC:WLAN:CPOWER?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        /// <summary>
        /// Same trim-two, current-culture parse as CarrierFeedthrough; EVMRMS, FlatnessMargin and
        /// the ramp and pilot getters below repeat it with their own query.
        /// </summary>
        public double EVMPeak()
        {
            WriteString(":CALC:WLAN:EVM:PEAK?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double EVMRMS()
        {
            WriteString(":CALC:WLAN:EVM:RMS?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double FlatnessMargin()
        {
            WriteString(":CALC:WLAN:FMARGIN?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double PowerDownRamp()
        {
            WriteString(":CALC:WLAN:PDRAMP?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double PilotEVMPeak()
        {
            WriteString(":CALC:WLAN:PILOT:EVM:PEAK?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double PilotEVMRMS()
        {
            WriteString(":CALC:WLAN:PILOT:EVM:RMS?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        public double PowerOnRamp()
        {
            WriteString(":CALC:WLAN:PORAMP?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        /// <summary>
        /// Same trim-two, current-culture parse as CarrierFeedthrough.
        /// </summary>
        public double SymbolClockErrorRate()
        {
            WriteString(":CALC:WLAN:SCERROR?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return Convert.ToDouble(returnString);
        }

        /// <summary>
        /// The query asks whether the mask failed, so the method returns true only when the reply,
        /// minus two trailing characters, is exactly "0". Any other text, such as "1" or a reply
        /// with extra spaces, returns false.
        /// </summary>
        public bool PassesSignalErrorMask()
        {
            WriteString(":CALC:WLAN:SEMASK:LIMIT:FAIL?");
            string returnString = ReadString();
            returnString = returnString.Remove(returnString.Length - 2);
            return (returnString == "0");
        }

        /// <summary>
        /// Unlike the getters above, the reply only loses its line-feed terminator and whitespace
        /// rather than two characters. The reply format for this query therefore must not carry a
        /// unit suffix.
        /// </summary>
        public double MeasureBandwidth()
        {
            WriteString(":CALC:WLAN:BANDWIDTH?");
            return Convert.ToDouble(ReadString().Replace("\\n", "").Trim());
        }

        public OFDMType MeasureOFDMType()
        {
            WriteString(":CALC:WLAN:CONSTELLATION?");
            // As in Band, the Replace removes the literal backslash-n text, not a line-feed
            // character.
            string type = ReadString().Replace("\\n", "");
            // The reply is compared without its line-feed terminator. BPSK, QPSK, QAM16 and QAM64
            // are the only replies accepted; anything else throws.
            if (type == "BPSK")
                return OFDMType.BPSK;
            else if (type == "QPSK")
                return OFDMType.QPSK;
            else if (type == "QAM16")
                return OFDMType.QAM16;
            else if (type == "QAM64")
                return OFDMType.QAM64;
            else
                throw new Exception("The constellation is in an unknown band: " + type);
        }


        /// <summary>
        /// Unlike the Band getter, "AUT" is not accepted here and throws, so this method reports
        /// only a detected signal type and never AutoDetect.
        /// </summary>
        public SignalType MeasureSignalType()
        {
            WriteString(":CALC:WLAN:SIGNAL?");
            string type = ReadString().Replace("\\n", "");
            if (type == "BG")
                return SignalType.NDSSS;
            else if (type == "AG")
                return SignalType.OFDM;
            else if (type == "J")
                return SignalType.J;
            else if (type == "NDR")
                return SignalType.NDR;
            else
                throw new Exception("The constellation is in an unknown band: " + type);
        }

        /// <summary>
        /// The reply loses its line-feed terminator and whitespace and is then parsed, using the
        /// same culture-dependent rule as MeasureBandwidth.
        /// </summary>
        public double MeasureDataRate()
        {
            WriteString(":CALC:WLAN:DRATE?");
            return Convert.ToDouble(ReadString().Replace("\\n", "").Trim());
        }

        /// <summary>
        /// The reply is trimmed the same way as in MeasureDataRate and returned as a double, so a
        /// reply "12" gives 12.0. Parsing uses the current culture.
        /// </summary>
        public double MeasureNumberOfSymbols()
        {
            WriteString(":CALC:WLAN:NSYMBOLS?");
            return Convert.ToDouble(ReadString().Replace("\\n", "").Trim());
        }


        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new NotImplementedException();
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new NotImplementedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotImplementedException();
        }

        public void WaitCommandComplete(int timeOutMs)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This explicit implementation is reachable only through an ISpectrumAnalyzer reference.
        /// It forwards to the Reset inherited from IEEE488Instrument.
        /// </summary>
        void ISpectrumAnalyzer.Reset()
        {
            base.Reset();
        }
    }
}
