/*
 * Drives a spectrum analyzer through a wrapped measurement object. Most setters pass their value
 * straight on as a string key/value pair through SetConfig, and each write is logged first as a
 * driver-verbose message. Frequencies, resolution bandwidth, the channel-power request flag and
 * the marker position are only cached in fields. StartSweep sends the resource name, then calls
 * MeasureSpur with the cached center, start and stop frequencies, which fills the peak-power,
 * peak-frequency and in-band-power arrays and clears sweepOld. GetChannelPower and GetMarkerLevel
 * read those arrays and set sweepOld again, so each sweep's level result can be taken once, while
 * GetMarkerFreq reads without consuming it.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// National Instrument 5665 Spectrum Analyzer driver
    /// </summary>
    public class SA_NI5665: IInstrument, ISpectrumAnalyzer_OneButtonMeasurement, ISpectrumAnalyzer
    {
        /// <summary>
        /// Prefix added to an exception's Source in the catch blocks below. For example, a failure
        /// in SetCenterFreq with Source "X" is rethrown with Source "SA_NI5665: SetCenterFreq X".
        /// </summary>
        private const string Header = "SA_NI5665: ";

        #region private data attributes
        // NI PCI chassis measurement support class. It is held as an object: a field of NI's type
        // would make every type scan of this assembly (the ResourceManager's search for a model)
        // load NI's assembly.
        private readonly object niAnalysis = new NationalInstruments.Examples.ni80211WLANAnalysis.MainForm(NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE.NI5665_BT_1MBPS);
        /// <summary>
        /// Typed view over niAnalysis, used by every SetConfig and MeasureSpur call in this class.
        /// niAnalysis is readonly and is built as this exact type, so the cast on each access
        /// always succeeds.
        /// </summary>
        private NationalInstruments.Examples.ni80211WLANAnalysis.MainForm niSA
        {
            get { return (NationalInstruments.Examples.ni80211WLANAnalysis.MainForm)niAnalysis; }
        }

        /// <summary>
        /// Cached in MHz by SetCenterFreq, whatever unit the caller used, and passed as the first
        /// argument of MeasureSpur on each sweep. It stays 0 until SetCenterFreq is called.
        /// </summary>
        private double channelCF;                            // channel center frequency to go to (MHz)
        /// <summary>
        /// Written by SetStartFreq and also overwritten by SetMarker(PEAK). GetFreqSpan and the
        /// channel-power density both use it together with stopScanFreq.
        /// </summary>
        private double startScanFreq;                        // low end of frequency range to scan (MHz)
        /// <summary>
        /// Written by SetStopFreq and overwritten by SetMarker(PEAK). If it equals startScanFreq,
        /// GetFreqSpan returns 0 and the density division in GetChannelPower yields an IEEE
        /// infinity or NaN rather than an exception.
        /// </summary>
        private double stopScanFreq;                         // high end of frequency range to scan (MHz)
        /// <summary>
        /// Filled by reference in MeasureSpur and null until the first sweep returns. Only element
        /// 0 is ever read, by GetMarkerLevel.
        /// </summary>
        private double[] peakPower;
        /// <summary>
        /// Filled alongside peakPower in the same call. GetMarkerFreq returns its element 0 and
        /// treats null as "no sweep yet".
        /// </summary>
        private double[] peakPowerFreq;                     // output from the measurement done
        /// <summary>
        /// Set to true by ConfigureChannelPower and to false by ConfigureMeasureOff, and passed to
        /// MeasureSpur on each sweep. GetChannelPower refuses to run while it is false.
        /// </summary>
        private bool chPowerRequest;                        // was the channel power measurement requested?
        /// <summary>
        /// In-band channel power from the last sweep. GetChannelPower reads element 0 and also
        /// derives the spectral density from it.
        /// </summary>
        private double[] chPowerInBand;                     // output from the measurement done
        /// <summary>
        /// Resolution bandwidth in MHz, cached by SetResBW. It sets the width of the PEAK search
        /// window in SetMarker; while it is still 0, that window shrinks to the single requested
        /// frequency.
        /// </summary>
        private double rbwMhz;

        /// <summary>
        /// True means the last sweep's level has already been read, or that no sweep has run yet.
        /// Only StartSweep clears it, after MeasureSpur returns. GetChannelPower and GetMarkerLevel
        /// set it back, so the two share one "fresh result" token per sweep.
        /// </summary>
        private bool sweepOld = true;          // integrity check of the measurement
        private SAAbsolutePosition markerPosition = SAAbsolutePosition.MANUAL; // cache marker position (where the analyzer has it until SetMarker)
        /// <summary>
        /// Never assigned after initialization. SetMarker throws on any other offset before it
        /// stores a position, so the offset tests in the marker getters always see NONE.
        /// </summary>
        private SAPositionOffset markerOffset = SAPositionOffset.NONE;
        #endregion

        // Counts the bits that are set in the given byte
        private int BitCount(byte mask)
        {
            int BitCount = 0;

            for (int i = 0; i < 8; i++)
            {
                BitCount += mask & 1;
                mask >>= 1;
            }
            return BitCount;
        }

        // Converts frequency (specified in terms of SAFrequencyUnit) to frequency in Mega hertz (MHz)
        private double ConvertToMHz(double frequency, SAFrequencyUnit freqUnit)
        {
            // Example: 2.4 with GHZ gives 2400, and 500 with KHZ gives 0.5. MHZ, and any unit not
            // listed, falls through to default and the value is returned unchanged.
            switch (freqUnit)
            {
                case SAFrequencyUnit.HZ:
                    frequency /= 1e6;
                    break;
                case SAFrequencyUnit.KHZ:
                    frequency /= 1e3;
                    break;
                case SAFrequencyUnit.GHZ:
                    frequency *= 1e3;
                    break;
                default:
                    break;
            }
            return frequency;
        }

        // Converts frequency (specified in terms of SAFrequencyUnit) to frequency in Hertz (Hz)
        private double ConvertToHz(double frequency, SAFrequencyUnit freqUnit)
        {
            // Example: 1 with MHZ gives 1e6, and 100 with KHZ gives 100000. HZ and any unlisted
            // unit return the value unchanged.
            switch (freqUnit)
            {
                case SAFrequencyUnit.KHZ:
                    frequency *= 1e3;
                    break;
                case SAFrequencyUnit.MHZ:
                    frequency *= 1e6;
                    break;
                case SAFrequencyUnit.GHZ:
                    frequency *= 1e9;
                    break;
                case SAFrequencyUnit.HZ:
                default:
                    break;                    
            }
            return frequency;
        }

        #region ISpectrumAnalyzer_BasePackage

        #region Properties
        /// <summary>
        /// Get maximum frequency range supported by the instrument in MHz
        /// </summary>
        public double MaxFreqRange
        {
            // Fixed value, not read from hardware: 20.0E3 MHz, that is 20 GHz.
            get { return 20.0E3; }
        }

        /// <summary>
        ///  Get minimum frequency range supported by the instrument in MHz
        /// </summary>
        public double MinFreqRange
        {
            // Fixed lower limit of 0.009 MHz, that is 9 kHz.
            get { return 0.009; }
        }

        /// <summary>
        /// Get maximum reference level supported by this instrument.
        /// </summary>
        public double MaxRefLevel
        {
            // Fixed value returned without querying the instrument.
            get { return -10; }
        }

        /// <summary>
        /// Method to set up NI card before making the measurement like channel power, etc.
        /// </summary>
        private void NISAConfigSetup()
        {
            // Fixed resource name. StartSweep calls this method before every MeasureSpur, so the
            // setting is sent again on each sweep.
            string niRfsaName = "PXI2Slot4";

            // Every SetConfig call in this class is preceded by a log entry like this one, so the
            // log shows each key and value in the order they were sent.
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SpurRfsaResourceName", niRfsaName));
            niSA.SetConfig("SpurRfsaResourceName", niRfsaName);
        }

        /// <summary>
        /// Add Direct Driver data to log
        /// </summary>
        private void AddDriverLog(string functionName, string message)
        {
            // Appends to the shared Logger.Log with the driver-verbose user message type. The
            // functionName argument is a label such as "SetConfig" or "PRE-CALL, MeasureSpur", not
            // the calling method.
            Logger.Log.Add(new Logger.Message(RALNOZA.TILib.Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, functionName, message));
        }

        /// <summary>
        ///  Gets power from upper band of Frequency spans
        /// </summary>
        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            throw new InstrumentException("GetChannelPowerUpperBand1Ghz() is not implemented.");
        }

        /// <summary>
        /// Channel power measurements settings
        /// </summary>
        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            // Shares ConfigureChannelPower, so it sets the same chPowerRequest flag that
            // GetChannelPower checks.
            ConfigureChannelPower(cppParams);
        }

        /// <summary>
        /// Channel power measurements settings
        /// </summary>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            // EnableAveraging writes numberOfAverages_Spur only when averaging is off.
            // SetNumAverage then writes the same key with averageNum, so the value from the second
            // write is the one left in place.
            EnableAveraging(cppParams.averageOn);
            SetNumAverage(cppParams.averageNum);
            // Only a flag is set here. It takes effect when the next StartSweep passes it to
            // MeasureSpur.
            chPowerRequest = true;
        }

        /// <summary>
        /// Code domain measurements settings
        /// </summary>
        public void ConfigureCodeDomainPower(CodeDomainPowerParams cdpParams)
        {
            throw new InstrumentException("ConfigureCodeDomainPower() is not implemented.");
        }

        /// <summary>
        /// Inter modulation measurements settings
        /// </summary>
        public void ConfigureInterModulation(InterModulationParams imParams)
        {
            throw new InstrumentException("ConfigureInterModulation() is not implemented.");
        }

        /// <summary>
        /// Used to configure the channel power sweep time
        /// </summary>
        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            // We don't really have to do anything on NI as the resulting time
            // is made up through the setting of settings such as Span, RBW
        }

        /// <summary>
        /// To Disable marker traking
        /// </summary>
        public void ConfigureMeasureOffMarker()
        {
            throw new InstrumentException("ConfigureMeasureOffMarker() is not implemented.");
        }

        /// <summary>
        /// To Disable Channel power
        /// </summary>
        public void ConfigureMeasureOff()
        {
            // The next GetChannelPower throws before sweeping, and any later StartSweep asks
            // MeasureSpur for no in-band power.
            chPowerRequest = false;
        }

        /// <summary>
        /// Modulation Accuracy measurements settings
        /// </summary>
        public void ConfigureModulationAccuracy(ModulationAccuracyParams maParams)
        {
            throw new InstrumentException("ConfigureModulationAccuracy() is not implemented.");
        }

        /// <summary>
        /// Occupied bandwidth measurements settings
        /// </summary>
        public void ConfigureOccupiedBandwidth(OccupiedBandwidthParams obParams)
        {
            throw new InstrumentException("ConfigureOccupiedBandwidth() is not implemented.");
        }

        /// <summary>
        /// ACP measurements settings
        /// </summary>
        public void ConfigureOneButtonACP(SAACPConfig configParam)
        {
            throw new InstrumentException("ConfigureOneButtonACP() is not implemented.");
        }

        /// <summary>
        /// Power vs time measurements settings
        /// </summary>
        public void ConfigurePowerVsTime(PowerVsTimeParams pvtParams)
        {
            throw new InstrumentException("ConfigurePowerVsTime() is not implemented.");
        }

        /// <summary>
        /// Channel Power Measurement
        /// Possible radio standard/mode the instrument can support:
        /// WCDMA
        /// </summary>
        public ChannelPowerResults GetChannelPower()
        {
            // Checked before the sweep, so no measurement is started when channel power was never
            // requested.
            if (!chPowerRequest)
            {
                throw new InstrumentException("Channel power measurement was not enabled");
            }

            // Each call runs its own sweep, so the returned values come from this call and not
            // from an earlier StartSweep. If the sweep throws, the exception propagates from here
            // with its tagged Source.
            StartSweep();

            // After a successful sweep sweepOld is false, so this branch fails only when
            // MeasureSpur left chPowerInBand null.
            if (!sweepOld && chPowerInBand != null)
            {
                // Consumes the shared token: a GetMarkerLevel call after this throws until another
                // sweep runs.
                sweepOld = true;

                ChannelPowerResults cpResults = new ChannelPowerResults();
                cpResults.channelPower = chPowerInBand[0];
                // Density is power divided by the span in MHz, and Math.Abs makes the order of
                // start and stop irrelevant. Example: power 10 over a window of 2399.5 to 2400.5
                // MHz gives 10 / 1.0 = 10 per MHz.
                cpResults.powerSpectralDensity = chPowerInBand[0] / Math.Abs(stopScanFreq - startScanFreq);

                return cpResults;
            }
            else
            {
                // Reached when the sweep gave no in-band power array.
                throw new InstrumentException("Please perform StartSweep to get a new measurement");
            }
        }

        /// <summary>
        /// Code domain measurements
        /// </summary>
        public void GetCodeDomainPower(out CodeDomainPowerResults cdpResults)
        {
            throw new InstrumentException("GetCodeDomainPower() is not implemented.");
        }

        /// <summary>
        /// Inter modulation measurements
        /// </summary>
        public void GetInterModulation(out InterModulationResults imResults)
        {
            throw new InstrumentException("GetInterModulation() is not implemented.");
        }

        /// <summary>
        /// Modulation Accuracy Measurement in case of WCDMA
        /// </summary>
        /// <param name="maResults"></param>
        public void GetModulationAccuracy(out ModulationAccuracyResults maResults)
        {
            throw new InstrumentException("GetModulationAccuracy() is not implemented.");
        }

        /// <summary>
        /// Returns the occupied bandwidth
        /// </summary>
        public void GetOccupiedBandwidth(out OccupiedBandwidthResults obResults)
        {
            throw new InstrumentException("GetOccupiedBandwidth() is not implemented.");
        }

        /// <summary>
        /// ACP measurements
        /// </summary>
        public void GetOneButtonACP(out SAACPResult acpResult)
        {
            throw new InstrumentException("GetOneButtonACP() is not implemented.");
        }

        public void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            throw new InstrumentException("GetOneButtonACPAvgNum() is not implemented.");
        }

        /// <summary>
        ///  Power vs time measurements
        /// </summary>
        public void GetPowerVsTime(out PowerVsTimeResults pvtResults)
        {
            throw new InstrumentException("GetPowerVsTime() is not implemented.");
        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            throw new InstrumentException("SetOneButtonACPNoiseCorrection() is not implemented.");
        }

        public void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            throw new InstrumentException("SetOneButtonACPAvgNum() is not implemented.");
        }
        #endregion

        #region IAnalyzerDirectDriver Members

        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            // Ignore to set BW, only for preset case
        }

        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            // Ignore and Set Detector Type in other function
        }

        public void AdjustRefLevel(double refLevel)
        {
            throw new InstrumentException("AdjustRefLevel() is not implemented.");
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new InstrumentException("ApplySelectedCorrectionSets() is not implemented.");
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new InstrumentException("AssignMarkerToTrace() is not implemented.");
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new InstrumentException("DisplayLimitLine() is not implemented.");
        }

        public void DisplayTitle(string title)
        {
            throw new InstrumentException("DisplayTitle() is not implemented.");
        }

        public void EnableAveraging(bool onOff)
        {
            // Only disable averaging need to set to 1
            if (!onOff)
            {
                // A count of 1 stands for averaging off. Passing true writes nothing, so whatever
                // count was set before stays in force.
                AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "numberOfAverages_Spur", 1));
                niSA.SetConfig("numberOfAverages_Spur", System.Convert.ToString(1));
            }
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new InstrumentException("EnableDisplayLine() is not implemented.");
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new InstrumentException("EnableIntPreamp() is not implemented.");
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new InstrumentException("EnableLLMarginTesting() is not implemented.");
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new InstrumentException("EnableLimitLineTesting() is not implemented.");
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new InstrumentException("EnableMarkerSignalTracking() is not implemented.");
        }

        /// <summary>
        /// None Method in NI SA
        /// </summary>
        /// <param name="noiseMarker"></param>
        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new InstrumentException("EnableNoiseMarker() is not implemented.");
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            throw new InstrumentException("GetAmplUNIT() is not implemented.");
        }

        /// <summary>
        /// Method to get the attenuation level from
        /// the Instrument currently.
        /// </summary>
        public double GetAttLevel()
        {
            throw new InstrumentException("GetAttLevel() is not implemented.");
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SAAverageType GetAverageType()
        {
            throw new InstrumentException("GetAverageType() is not implemented.");
        }

        public double GetCenterFreq()
        {
            // Returns the cached MHz value and does not query the instrument, so it reflects the
            // last SetCenterFreq call or 0.
            return this.channelCF;
        }

        public DisplayOption GetDisplayType()
        {
            throw new InstrumentException("GetDisplayType() is not implemented.");
        }

        public double GetExtAmpGaindB()
        {
            throw new InstrumentException("GetExtAmpGaindB() is not implemented.");
        }

        public double GetFreqSpan()
        {
            // Computed from the cached MHz bounds. Example: start 2399.5 and stop 2400.5 give 1.0;
            // if start is above stop the result is negative.
            return (this.stopScanFreq - this.startScanFreq);
        }

        public double GetMarkerFreq()
        {
            // Only the PEAK marker, or no marker with no offset, maps onto the sweep's peak
            // result. The initial MANUAL position fails this test until SetMarker has been called.
            if ((this.markerPosition == SAAbsolutePosition.CURRENT_FREQUENCY && this.markerOffset == SAPositionOffset.NONE) || this.markerPosition == SAAbsolutePosition.PEAK)
            {
                // Unlike GetMarkerLevel, this neither checks nor sets sweepOld. It returns the
                // last sweep's peak frequency on every call, even after the level has been
                // consumed.
                if (peakPowerFreq != null)
                {
                    return peakPowerFreq[0];
                }
                else
                {
                    throw new InstrumentException("Please perform StartSweep to get a new measurement");
                }
            }
            else
            {
                throw new InstrumentException("Measurements on marker other than PEAK Marker are not supported!");
            }
        }

        public double GetMarkerLevel()
        {
            // markerOffset is always NONE, so this test passes exactly when a SetMarker call has
            // succeeded with CURRENT_FREQUENCY or PEAK.
            if ((this.markerPosition == SAAbsolutePosition.CURRENT_FREQUENCY && this.markerOffset == SAPositionOffset.NONE) || this.markerPosition == SAAbsolutePosition.PEAK)
            {
                // Requires a sweep whose result has not yet been read, then marks it read. A
                // second call, or a call after GetChannelPower, throws until the next StartSweep.
                if (!sweepOld)
                {
                    sweepOld = true;
                    // Only the first entry of the peak array is reported.
                    return peakPower[0];
                }
                else
                {
                    throw new InstrumentException("Please perform StartSweep to get a new measurement");
                }
            }
            else
            {
                throw new InstrumentException("Measurements on marker other than PEAK Marker are not supported!");
            }
        }

        public int GetNumAverage()
        {
            throw new InstrumentException("GetNumAverage() is not implemented.");
        }

        public int GetNumberPoints()
        {
            throw new InstrumentException("GetNumberPoints() is not implemented.");
        }

        public double GetPeakExcursion()
        {
            throw new InstrumentException("GetPeakExcursion() is not implemented.");
        }

        public double GetPeakThreshold()
        {
            throw new InstrumentException("GetPeakThreshold() is not implemented.");
        }

        public RadioStandard GetRadioStandard()
        {
            throw new InstrumentException("GetRadioStandard() is not implemented.");
        }

        public double GetRefLevel()
        {
            throw new InstrumentException("GetRefLevel() is not implemented.");
        }

        public double GetRefLevelOffset()
        {
            throw new InstrumentException("GetRefLevelOffset() is not implemented.");
        }

        public double GetResBW()
        {
            throw new InstrumentException("GetResBW() is not implemented.");
        }

        public double GetStartFreq()
        {
            throw new InstrumentException("GetStartFreq() is not implemented.");
        }

        public double GetStopFreq()
        {
            throw new InstrumentException("GetStopFreq() is not implemented.");
        }

        public double GetSweepTimeMS()
        {
            throw new InstrumentException("GetSweepTimeMS() is not implemented.");
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            throw new InstrumentException("GetTrace() is not implemented.");
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new InstrumentException("GetTraceAverageResults() is not implemented.");
        }

        public double GetVbwRbwRatio()
        {
            throw new InstrumentException("GetVbwRbwRatio() is not implemented.");
        }

        public double GetVidBW()
        {
            throw new InstrumentException("GetVidBW() is not implemented.");
        }

        public double GetVideoTriggerLevel()
        {
            throw new InstrumentException("GetVideoTriggerLevel() is not implemented.");
        }

        public double GetdBperDivision()
        {
            throw new InstrumentException("GetdBperDivision() is not implemented.");
        }

        public bool IsAverageOn()
        {
            throw new InstrumentException("IsAverageOn() is not implemented.");
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new InstrumentException("IsMarkerSignalTrackingOn() is not implemented.");
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new InstrumentException("LoadCorrectionData() is not implemented.");
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new InstrumentException("MeasureNoiseLikeSignalWMarkerPairs() is not implemented.");
        }

        public void Preset()
        {
            // We don't have to do anything on NI for now
        }

        public bool QueryLLMarginResult()
        {
            throw new InstrumentException("QueryLLMarginResult() is not implemented.");
        }

        public bool QueryLimitLineResult()
        {
            throw new InstrumentException("QueryLimitLineResult() is not implemented.");
        }

        public void Reset()
        {
            // We don't have to do anything on NI for now
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new InstrumentException("SaveScreenToGifFile() is not implemented.");
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new InstrumentException("SaveTraceToCsvFile() is not implemented.");
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new InstrumentException("SelectCorrectionSet() is not implemented.");
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            throw new InstrumentException("SetAmplUNIT() is not implemented.");
        }

        public void SetAttLevel(double attLevel)
        {
            // The value is forwarded without range checks or unit conversion.
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "RFAtt", attLevel));
            niSA.SetConfig("RFAtt", System.Convert.ToString(attLevel));
        }

        public void SetAttLevelAuto()
        {
            // We don't have to do anything on NI for now
        }

        public void SetAverageType(SAAverageType average)
        {
            throw new InstrumentException("SetAverageType() is not implemented.");
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Only cached here; the instrument first sees the new center at the next
                // StartSweep.
                channelCF = ConvertToMHz(Frequency, freqUnit);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetCenterFreq " + e.Source;
                throw e;
            }
        }

        public void SetContinuousSweep()
        {
            throw new InstrumentException("SetContinuousSweep() is not implemented.");
        }

        /// <summary>
        /// The declared order gives SAMPLES = 0, AVERAGING = 1, POSITIVE_PEAK = 2 and NEGATIVE_PEAK
        /// = 3, and these integers are what is sent. Reordering the members changes the values the
        /// device receives.
        /// </summary>
        private enum NI_DetectMode
        {
            SAMPLES,
            AVERAGING,
            POSITIVE_PEAK,
            NEGATIVE_PEAK,
        }
        public void SetDetectorType(DetectionTypeOption value)
        {
            // Every path that does not throw reassigns this initial value.
            NI_DetectMode DetMode = NI_DetectMode.AVERAGING;
            switch (value)
            {
                case DetectionTypeOption.POS: { DetMode = NI_DetectMode.POSITIVE_PEAK; break; }
                case DetectionTypeOption.NEG: { DetMode = NI_DetectMode.NEGATIVE_PEAK; break; }
                case DetectionTypeOption.AVE: { DetMode = NI_DetectMode.AVERAGING; break; }
                case DetectionTypeOption.SMP: { DetMode = NI_DetectMode.SAMPLES; break; }                
                // two functions are added to DetectorType Enum, but need not be used in this instrument.
                case DetectionTypeOption.RMS: { DetMode = NI_DetectMode.AVERAGING; break; }
                case DetectionTypeOption.QPE: { DetMode = NI_DetectMode.AVERAGING; break; }
                default:
                    // This throws a plain Exception, not InstrumentException, so a caller catching
                    // only InstrumentException will not catch it.
                    throw new Exception("Unsupported mode for detector type for this driver");                                    


            }
            // The log records the enum name, for example POSITIVE_PEAK, while SetConfig receives
            // its number, for example "2".
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SpurDetectMode", DetMode));
            int iDetMode = (int)DetMode;
            niSA.SetConfig("SpurDetectMode", iDetMode.ToString());
          }

        public void SetTraceType(TraceTypeOption traceType)
        {
            // NI can argue with WRITE only 
            if (traceType == TraceTypeOption.DEFAULT)
            {
                // DEFAULT is replaced before sending, so the device only ever gets an explicit
                // trace type.
                traceType = TraceTypeOption.WRIT;
            }
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SpurTraceType", traceType));
            // The device receives the integer behind TraceTypeOption, so that enum's numbering is
            // part of the setting.
            int iTraceType = (int)traceType;
            niSA.SetConfig("SpurTraceType", iTraceType.ToString());
         }

        public void SetRBWType(RBWType rbwType)
        {
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SPUR_RBWType", rbwType));
            // The enum value goes through a double before ToString; an integral double prints
            // without a decimal point, for example 2.0 prints as "2".
            double iRBWType = (int)rbwType;
            niSA.SetConfig("SPUR_RBWType", iRBWType.ToString());
        }

        public void SetFFTWidth(double fftWidth)
        {
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SPUR_FFTWidth", fftWidth));
            // Sent exactly as given, with no unit conversion, unlike SetResBW and SetVidBW.
            niSA.SetConfig("SPUR_FFTWidth", System.Convert.ToString(fftWidth));
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SPUR_FFTWindow", fftWindowType));
            // The device receives the numeric value of FFTWindowType.
            int iFFTWindowType = (int)fftWindowType;
            niSA.SetConfig("SPUR_FFTWindow", iFFTWindowType.ToString());
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "SPUR_IFFilter", ifFilterType));
            // The device receives the numeric value of IFFilterType.
            int iIFFilterType = (int)ifFilterType;
            niSA.SetConfig("SPUR_IFFilter", iIFFilterType.ToString());
        }



        public void SetDisplayLineLevel(double value)
        {
            throw new InstrumentException("SetDisplayLineLevel() is not implemented.");
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            throw new InstrumentException("SetDisplayType() is not implemented.");
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new InstrumentException("SetExtAmpGaindB() is not implemented.");
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            // No need to set Span for spur
        }

        public void SetIntoSAMode()
        {
            throw new InstrumentException("SetIntoSAMode() is not implemented.");
        }

        public void SetLLMargin(double margin)
        {
            throw new InstrumentException("SetLLMargin() is not implemented.");
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new InstrumentException("SetLimitLine() is not implemented.");
        }

        public void SetLimitLine(string fileName)
        {
            throw new InstrumentException("SetLimitLine() is not implemented.");
        }

        /// <summary>
        /// This method sets marker position at specified position
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            try
            {
                // The offset is checked before the position, so a bad offset throws while the
                // earlier markerPosition and scan window stay intact.
                switch (offSet)
                {
                    case SAPositionOffset.NONE:
                        break;
                    default:
                        throw new InstrumentException("SA offset " + offSet.ToString() + " not implemented on this driver");
                }

                switch (absolutePosition)
                {
                    // CURRENT_FREQUENCY keeps the current scan window. A window left by an earlier PEAK call or
                    // SetStart/StopFreq stays in force.
                    case SAAbsolutePosition.CURRENT_FREQUENCY:
                        {
                            this.markerPosition = SAAbsolutePosition.CURRENT_FREQUENCY;
                            break;
                        }
                    case SAAbsolutePosition.PEAK:
                        {
                            this.markerPosition = absolutePosition;
                            // The frequency argument is used only in this case, and channelCF is
                            // left unchanged. Example: 2400 MHz with rbwMhz 1 gives a window of
                            // 2399.5 to 2400.5, one RBW wide and centred on the marker.
                            double frequencyInMhz = ConvertToMHz(frequency, unit);
                            //Create a search window of one instrument resolution bandwidth below
                            startScanFreq = frequencyInMhz - 0.5 * rbwMhz; 
                            //Create a search window of one instrument resolution bandwidth above
                            stopScanFreq = frequencyInMhz + 0.5 * rbwMhz;
                            break;
                        }
                    
                    default:
                        // MANUAL and every other position are rejected here. Only CURRENT_FREQUENCY and PEAK
                        // ever reach markerPosition.
                        throw new InstrumentException("SA marker absolute position " + absolutePosition.ToString() + " not implemented on this driver");
                }
            }
            catch (Exception e)
            {
                // InstrumentExceptions thrown above are also caught here and rethrown with
                // "SA_NI5665: SetMarker " added in front of their Source.
                e.Source = Header + "SetMarker " + e.Source;
                throw e;
            }
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new InstrumentException("SetMarkerMode() is not implemented.");
        }

        public void SetMeasOff()
        {
            throw new InstrumentException("SetMeasOff() is not implemented.");
        }

        public void SetNumAverage(int value)
        {
            try
            {
                // This is the same key that EnableAveraging(false) sets to 1, so the later of the
                // two calls decides the count. The value is sent without range checks.
                AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "numberOfAverages_Spur", value));
                niSA.SetConfig("numberOfAverages_Spur", System.Convert.ToString(value));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetNumAverage " + e.Source;
                throw e;
            }
        }

        public void SetNumberPoints(int NumPts)
        {
            throw new InstrumentException("SetNumberPoints() is not implemented.");
        }

        public void SetPeakExcursion(double excursion)
        {
            throw new InstrumentException("SetPeakExcursion() is not implemented.");
        }

        public void SetPeakThreshold(double threshold)
        {
            throw new InstrumentException("SetPeakThreshold() is not implemented.");
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            throw new InstrumentException("SetRadioStandard() is not implemented.");
        }

        public void SetRefLevel(double value)
        {
            // Automatic level is switched off first and the manual level is written second; both
            // keys are sent on every call. bool.ToString sends "False".
            bool autoLevelOn = false;
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "spurAutoLevel_ON", autoLevelOn));
            niSA.SetConfig("spurAutoLevel_ON", autoLevelOn.ToString());

            double refLevel = value;
            AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "spurPowerRefLevel", refLevel));
            niSA.SetConfig("spurPowerRefLevel", refLevel.ToString());
         }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            throw new InstrumentException("SetRefLevelOffset() is not implemented.");
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The cache is updated before SetConfig runs, so if SetConfig throws, later PEAK
                // windows still use the new width. Example: 100 kHz caches 0.1 MHz and sends
                // "100000".
                rbwMhz = ConvertToMHz(rbw, freqUnit);
                AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "RBW", ConvertToHz(rbw, freqUnit)));
                niSA.SetConfig("SPUR_RBW", System.Convert.ToString(ConvertToHz(rbw, freqUnit)));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetResBW " + e.Source;
                throw e;
            }
        }

        public void SetResBWAuto()
        {
            throw new InstrumentException("SetResBWAuto() is not implemented.");
        }

        public void SetSingleSweep()
        {
            // Equivalent to StartSweep: it runs a full measurement and refreshes the result token.
            StartSweep();
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Cached only, and replaced by a later SetMarker(PEAK).
                startScanFreq = ConvertToMHz(Frequency, freqUnit);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetStartFreq " + e.Source;
                throw e;
            }
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Cached only, and replaced by a later SetMarker(PEAK).
                stopScanFreq = ConvertToMHz(Frequency, freqUnit);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetStopFreq " + e.Source;
                throw e;
            }
        }

        public void SetSweepTimeAuto()
        {
            //  No need to do anything here for NI card
        }

        public void SetSweepTimeMS(double time)
        {
            // We don't really have to do anything on NI as the resulting time
            // is made up through the setting of settings such as Span, RBW
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new InstrumentException("SetTraceAverageConfig() is not implemented.");
        }

        public void SetVbwRbwRatio(double ratio)
        {
            throw new InstrumentException("SetVbwRbwRatio() is not implemented.");
        }

        public void SetVbwRbwRatioAuto()
        {
            throw new InstrumentException("SetVbwRbwRatioAuto() is not implemented.");
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            try
            {
                // Converted to Hz before logging and sending. Example: 3 kHz is sent as "3000".
                AddDriverLog("SetConfig", string.Format("key = {0}, keyValue = {1}", "VBW", ConvertToHz(videoBW, unit)));
                niSA.SetConfig("VBW", System.Convert.ToString(ConvertToHz(videoBW, unit)));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVidBW " + e.Source;
                throw e;
            }
        }

        public void SetVidBWAuto()
        {
            throw new InstrumentException("SetVidBWAuto() is not implemented.");
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            throw new InstrumentException("SetVideoTriggerMode() is not implemented.");
        }

        public void SetdBperDivision(double value)
        {
            throw new InstrumentException("SetdBperDivision() is not implemented.");
        }

        public void StartAveraging()
        {
            throw new InstrumentException("StartAveraging() is not implemented.");
        }

        /// <summary>
        /// This method initiates the sweep of the spectrum analyzer
        /// </summary>
        public void StartSweep()
        {
            try
            {
                // The resource name is sent before each measurement, so it never depends on an
                // earlier call having set it.
                NISAConfigSetup();

                AddDriverLog("PRE-CALL, MeasureSpur", string.Format("channelFreq {0}, StartScanFreq {1}, StopScanFreq {2}, chPowerRequest {3}", channelCF, startScanFreq, stopScanFreq, chPowerRequest));
                // The three arrays are replaced by reference with this sweep's results. The cached
                // frequencies are all in MHz, and the literal 1 is passed as is.
                niSA.MeasureSpur(channelCF, 1, startScanFreq, stopScanFreq, ref peakPower, ref peakPowerFreq, chPowerRequest, ref chPowerInBand);
                AddDriverLog("POST-CALL, MeasureSpur", string.Format("peakPower {0}, peakPowerFreq {1}, chPowerInBand {2}", peakPower[0], peakPowerFreq[0], chPowerInBand[0]));
                // sweepOld is cleared only after MeasureSpur and the post-call log both return. If
                // either throws, the flag keeps its earlier value and the arrays may already hold
                // new data.
                sweepOld = false;
            }
            catch (Exception e)
            {
                // The exception is rethrown after its Source is prefixed, for example "SA_NI5665:
                // StartSweep ".
                e.Source = Header + "StartSweep " + e.Source;
                throw e;
            }                                      
        }
        #endregion
        #endregion

        #region IInstrumentDirectDriver Members

        public IHWInterface HWInterface
        {
            // Only stored and returned; no measurement path in this class reads hwInterface.
            get
            {
                return this.hwInterface;
            }
            set
            {
                this.hwInterface = value;
            }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            // Held for callers; nothing else in this class reads or changes the dictionary.
            get
            {
                return this.optionalConfigureInfoList;
            }
            set
            {
                this.optionalConfigureInfoList = value;
            }
        }
        #endregion

        #region Private Data Attributes

        /// <summary>
        /// Backing field for HWInterface, null until a caller assigns it.
        /// </summary>
        private IHWInterface hwInterface;

        /// <summary>
        /// Backing field for OptionalConfigureInfoList, null until a caller assigns it.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;

        #endregion
          #region ISpectrumAnalyzer_OneButtonMeasurement Members

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new InstrumentException("SetMarkerMode() is not implemented.");
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new InstrumentException("SetMarkerWidth() is not implemented.");
        }

        public void SetOptmizedRefLevel()
        {
            throw new InstrumentException("SetOptmizedRefLevel() is not implemented.");
        }

        public void WaitCommandComplete(int timeOutMs)
        {
            throw new Exception("Not implemented yet.");
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new InstrumentException("SetTriggerDelay() is not implemented.");
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new InstrumentException("SetTriggerDelayState() is not implemented.");
        }
        #endregion
    }
}
