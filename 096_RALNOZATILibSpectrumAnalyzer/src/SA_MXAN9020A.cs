/*
 * Drives a spectrum analyzer by building SCPI command text, sending it through the base class's
 * WriteString, and reading replies back with ReadString, ReadDouble or ReadInteger. It covers
 * analog demodulation (AM, FM, PM) setup and metrics, markers and audio-frequency spectrum
 * settings, plus channel power, either through the channel power measurement or, for integration
 * bandwidths above 1000, through a band-power marker. Two instance flags, isSAMode and isCPMode,
 * let mode-switch commands go out only once per instance. Only ConfigureMeasureOff clears the
 * channel power flag. Most public methods catch failures, prefix the exception Source with Header
 * and the method name, and rethrow the original exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Adds the AM/FM/PM demodulation, marker and channel power commands to the inherited
    /// instrument I/O. Every command goes through base.WriteString and every reply through the base
    /// read helpers.
    /// </summary>
    public class SA_MXAN9020A : SA_EXAN9010A,
        ISpectrumAnalyzer_OneButtonMeasurement,
        ISpectrumAnalyzer_AnalogDemod,
        ISpectrumAnalyzer
    {
        #region Spectrum Analyzer Members

        private const string not_tested = "Method not tested";
        /// <summary>
        /// Set by SetSAMode after its first run, so later calls skip the INST:SEL? query entirely.
        /// Nothing in this class resets it.
        /// </summary>
        private bool isSAMode = false;
        /// <summary>
        /// Shared by the three channel power configure methods: while false, the next one sends
        /// :CONF:CHP and waits 500 ms; ConfigureMeasureOff clears it after switching back with
        /// CONF:SAN.
        /// </summary>
        private bool isCPMode = false;

        public double MinFreqRange
        {
            get { return 10; }
        }

        public double MaxFreqRange
        {
            get { return (double)26.5e3; }
        }

        public double MaxRefLevel
        {
            get { return 30; }
        }

        /// <summary>
        /// Prepended to exception Source strings so a caller can tell which driver raised the
        /// error, e.g. "SA_MXAN9020A: GetAfResBW ...".
        /// </summary>
        public string Header
        {
            get { return "SA_MXAN9020A: "; }
        }

        /// <summary>
        /// Has a side effect beyond the query: when the INST:SEL? reply contains WCDMA (compared
        /// after ToUpper, so case does not matter), it also sends :RAD:DEV MS before returning
        /// true.
        /// </summary>
        private bool IsInWCDMAMode()
        {
          	base.WriteString("INST:SEL?");
            string result = base.ReadString();
            if(!result.ToUpper().Contains("WCDMA"))
            {
                return false;
            }
            base.WriteString(":RAD:DEV MS");
            return true;
        }

        /// <summary>
        /// Queries the instrument only on the first call; if the reply has no "SA" substring it
        /// selects SA, and either way the flag is set so later calls send nothing.
        /// </summary>
        protected void SetSAMode()
        {
            if(!isSAMode)
            {
              	base.WriteString("INST:SEL?");
                string result = base.ReadString();
                // A substring test, so any reply containing the letters SA anywhere counts as
                // already in SA mode.
                if(!result.ToUpper().Contains("SA"))
                {
              	  base.WriteString("INST:SEL SA");
                }
                isSAMode = true;
            }
        }

        #region One Button measurement

        /// <summary>
        /// Each branch calls CheckForError right after the write, so an instrument-reported error
        /// surfaces here with the method name added to Source.
        /// </summary>
        public void EnableIntPreamp(bool onOff)
        {
            try
            {
              	if(onOff)
                {
                  	base.WriteString(":POW:GAIN ON");
                    CheckForError();
                }
                else
                {
                    base.WriteString(":POW:GAIN OFF");
                    CheckForError();
                }
            }
            catch(Exception e)
            {
                e.Source = Header + "EnableIntPreamp " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Unlike most methods here this one has no catch, so errors from the write or
        /// CheckForError propagate with their Source unchanged.
        /// </summary>
        public void EnableNoiseMarker(bool noiseMarker)
        {
            if(noiseMarker)
            {
              	base.WriteString(":CALC:MARK1:FUNC NOIS");
                CheckForError();
            }
            else
            {
                base.WriteString(":CALC:MARK1:FUNC OFF");
                CheckForError();
            }
        }

        private void ParseAnalogDemodMetrics(string results, out AnalogDemodMetrics Metrics)
        {
            try
            {
                // An empty reply splits into one element and so fails the count check below.
                string[] strElements = results.Split(',');
                int numStrElements = strElements.Length;

                if(numStrElements != 15)
                {
                    throw new Exception("invalid analog metrics result");
                }
                //
                // 15 double values, comma separated.
                //
                Metrics.centerFreq = Convert.ToDouble(strElements[0]);
                Metrics.carrierPower = Convert.ToDouble(strElements[1]);
                Metrics.carrierFrequencyError = Convert.ToDouble(strElements[2]);
                Metrics.modulationRate = Convert.ToDouble(strElements[3]);
                Metrics.sinad = Convert.ToDouble(strElements[4]);
                Metrics.distortionVrmsPct = Convert.ToDouble(strElements[5]);
                Metrics.ThdPct = Convert.ToDouble(strElements[6]);
                Metrics.deviationPkPos = Convert.ToDouble(strElements[7]);
                Metrics.deviationPkNeg = Convert.ToDouble(strElements[8]);
                Metrics.deviationPkPkDiv2 = Convert.ToDouble(strElements[9]);
                Metrics.deviationRMS = Convert.ToDouble(strElements[10]);
                Metrics.deviationMaxHoldPkPos = Convert.ToDouble(strElements[11]);
                Metrics.deviationMaxHoldPkNeg = Convert.ToDouble(strElements[12]);
                Metrics.deviationMaxHoldPkPkDiv2 = Convert.ToDouble(strElements[13]);
                Metrics.deviationMaxHoldRMS = Convert.ToDouble(strElements[14]);
            }
            catch(Exception e)
            {
                e.Source = Header + "Failed ParseAnalogDemodMetrics " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Removes a trailing two-character sequence, a backslash followed by the letter n, not a
        /// real newline character; e.g. "FM\n" typed literally becomes "FM", while other strings
        /// are returned unchanged.
        /// </summary>
        string myTrimCR(string value)
        {
            string cleanedString;

            if(value.EndsWith("\\n"))
            {
                int stringSize = value.Length;
                cleanedString = value.Remove(stringSize - 2);
            }
            else
            {
                cleanedString = value;
            }
            return cleanedString;
        }

        /// <summary>
        /// Sends the INIT command first and then CONF; with AM and UseMeasPreset true the
        /// instrument gets ":INIT:AM" then ":CONF:AM", otherwise the second line is
        /// ":CONF:AM:NDEF".
        /// </summary>
        public void SetAnalogDemodMode(AnalogDemodModeType AmFmPm, bool UseMeasPreset)
        {
            try
            {
                // The enum's ToString name becomes the SCPI mnemonic, so enum member names must
                // match the instrument keywords.
                string request = String.Format(":INIT:{0}", AmFmPm.ToString());
                base.WriteString(request);
                if(UseMeasPreset)
                {
                    request = String.Format(":CONF:{0}", AmFmPm.ToString());
                }
                else
                {
                    request = String.Format(":CONF:{0}:NDEF", AmFmPm.ToString());
                }
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetAnalogDemodMode " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// The trimmed :CONF? reply must be exactly "AM", "FM" or "PM" (case-sensitive); any other
        /// reply, including one for a non-demod measurement, throws and leaves AmFmPm unset for the
        /// caller.
        /// </summary>
        public void GetAnalogDemodMode(out AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":CONF?");
                base.WriteString(request);
                string cleanedString = myTrimCR(base.ReadString());
                string measType = cleanedString;
                
                switch(measType)
                {
                    case "AM":
                        AmFmPm = AnalogDemodModeType.AM;
                        break;
                    case "FM":
                        AmFmPm = AnalogDemodModeType.FM;
                        break;
                    case "PM":
                        AmFmPm = AnalogDemodModeType.PM;
                        break;
                    default:
                        throw new Exception("Invalid AnalogDemodModeType.");
                }
            }
            catch(Exception e)
            {
                e.Source = Header + "GetAnalogDemodMode " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Issues e.g. ":READ:FM1?" for FM and hands the trimmed reply to ParseAnalogDemodMetrics,
        /// so the instrument must return the 15-value list that parser requires. The demodulation
        /// mode should be set up first, e.g. with SetAnalogDemodMode.
        /// </summary>
        public void MeasureAnalogMetrics(AnalogDemodModeType AmFmPm, out AnalogDemodMetrics metrics)
        {
            try
            {
                string request = String.Format(":READ:{0}1?", AmFmPm.ToString());
                base.WriteString(request);
                string cleanedString = myTrimCR(base.ReadString());
                ParseAnalogDemodMetrics(cleanedString, out metrics);
            }
            catch(Exception e)
            {
                e.Source = Header + "MeasureFmMetrics " + e.Source;
                throw;
            }
        }

        public void SetDemodCenterFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // call AM/FM/PM settting option
                string request = String.Format(":FREQ:CENT {0}{1}", frequency, freqUnit);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetDemodCenterFreq " + e.Source;
                throw;
            }
        }

        public void SetAfStartFreq(AnalogDemodModeType AmFmPm, double freq, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The F format writes two decimals by default, so 1.5 in MHZ for FM becomes
                // ":SENS:FM:AFSP:FREQ:STAR 1.50 MHZ"; unlike the center frequency commands, the
                // unit here follows a space.
                string request = String.Format(":SENS:{0}:AFSP:FREQ:STAR {1:F} {2}", AmFmPm, freq, freqUnit);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetAfStartFreq " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Returns the value exactly as ReadDouble parses it from the reply, with no unit
        /// conversion back to the unit used by SetAfStartFreq.
        /// </summary>
        public double GetAfStartFreq(AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:FREQ:STAR?", AmFmPm);
                base.WriteString(request);
                double result = base.ReadDouble();
                return result;
            }
            catch(Exception e)
            {
                e.Source = Header + "GetAfStartFreq " + e.Source;
                throw;
            }
        }

        public void SetAfStopFreq(AnalogDemodModeType AmFmPm, double freq, SAFrequencyUnit freqUnit)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:FREQ:STOP {1:F} {2}", AmFmPm, freq, freqUnit);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetAfStopFreq " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Pairs with SetAfStopFreq; the returned number is whatever unit the instrument reports
        /// in, not necessarily the unit that was sent.
        /// </summary>
        public double GetAfStopFreq(AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:FREQ:STOP?", AmFmPm);
                base.WriteString(request);
                double result = base.ReadDouble();
                return result;
            }
            catch(Exception e)
            {
                e.Source = Header + "GetAfStopFreq " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Uses the same no-space value and unit joining as SetDemodCenterFreq, e.g.
        /// ":FREQ:CENT:STEP 10MHZ".
        /// </summary>
        public void SetCfStepFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string request = String.Format(":FREQ:CENT:STEP {0}{1}", frequency, freqUnit);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetCfStepFreq " + e.Source;
                throw;
            }
        }

        public void RecallSetup(string filename)
        {
            try
            {
                // Embedded double quotes are doubled to stay inside the SCPI quoted string, e.g.
                // a"b becomes "a""b"; a null filename formats as an empty quoted name.
                string request = String.Format(":MMEM:LOAD:STAT \"{0}\"", filename == null ? null : filename.Replace("\"", "\"\""));
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "RecallSetup " + e.Source;
                throw;
            }
        }

        public void SetFmDeemphasis(FmDeemphasisType deemphasis)
        {
            try
            {
                // The FmDeemphasisType member name is sent as the argument text, so its spelling
                // must be a keyword the instrument accepts.
                string request = String.Format(":FM:DEEM {0}", deemphasis);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetFmDeemphasis " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Every marker method here rejects IDs outside 1–12 before building the command; the throw
        /// happens inside the try, so the Source gets this method's prefix.
        /// </summary>
        public void SetMarkerXaxis(AnalogDemodModeType AmFmPm, int markerID, double x, string units)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                // E.g. FM, marker 2, x 1000 with units "Hz" gives ":CALC:FM:MARKer2:X 1000 Hz";
                // units is passed through as given.
                string request = String.Format(":CALC:{0}:MARKer{1}:X {2} {3}",
                    AmFmPm, markerID, x, units);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerXaxis " + e.Source;
                throw;
            }
        }

        public void SetMarkerYaxis(AnalogDemodModeType AmFmPm, int markerID, double y, string units)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:Y {2} {3}",
                    AmFmPm, markerID, y, units);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerYaxis " + e.Source;
                throw;
            }
        }

        public void GetMarkerXaxis(AnalogDemodModeType AmFmPm, int markerID, out double x)
        {
            // The out value is set to 0.0 before the ID check; it is overwritten only when
            // ReadDouble succeeds.
            x = 0.0;
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:X?",
                    AmFmPm, markerID);
                base.WriteString(request);
                x = base.ReadDouble();
            }
            catch(Exception e)
            {
                e.Source = Header + "GetMarkerXaxis " + e.Source;
                throw;
            }
        }

        public void GetMarkerYaxis(AnalogDemodModeType AmFmPm, int markerID, out double y)
        {
            // Same pattern as GetMarkerXaxis: y starts at 0.0 and takes the parsed reply only
            // after a valid ID and a successful read.
            y = 0.0;
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:Y?",
                    AmFmPm, markerID);
                base.WriteString(request);
                y = base.ReadDouble();
            }
            catch(Exception e)
            {
                e.Source = Header + "GetMarkerYaxis " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Both the marker and its reference marker must be in 1–12; the same ID for both passes
        /// the checks and is sent as is.
        /// </summary>
        public void SetDeltaMarkerReference(AnalogDemodModeType AmFmPm, int markerID, int refMarkerID)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                if(refMarkerID < 1 || refMarkerID > 12)
                {
                    throw new Exception("Invalid refMarkerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:REFerence {2}",
                    AmFmPm, markerID, refMarkerID);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetDeltaMarkerReference " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// The MarkerTrace member name is written directly as the trace argument, e.g.
        /// ":CALC:AM:MARKer1:TRACe" followed by that name.
        /// </summary>
        public void SetMarkerTrace(AnalogDemodModeType AmFmPm, int markerID, MarkerTrace trace)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:TRACe {2}",
                    AmFmPm, markerID,
                    trace);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerTrace " + e.Source;
                throw;
            }
        }


        public void SetMarkerTraceAutoInit(AnalogDemodModeType AmFmPm, int markerID /* 1-12 */, bool OnOff)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                // Sends only the marker state, e.g. ":CALC:PM:MARKer4 ON", turning the marker on
                // or off.
                string request = String.Format(":CALC:{0}:MARKer{1} {2}",
                    AmFmPm, markerID,
                    OnOff ? "ON" : "OFF");
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerTraceAutoInit " + e.Source;
                throw;
            }
        }


        /// <summary>
        /// Moves the marker to the highest point of its trace with
        /// ":CALC:&lt;mode&gt;:MARKer&lt;n&gt;:MAX"; SetMarkerNextPeak continues the search from
        /// there.
        /// </summary>
        public void SetMarkerPeakSearch(AnalogDemodModeType AmFmPm, int markerID)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:MAX",
                    AmFmPm, markerID);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerPeakSearch " + e.Source;
                throw;
            }
        }


        public void SetMarkerNextPeak(AnalogDemodModeType AmFmPm, int markerID)
        {
            try
            {
                if(markerID < 1 || markerID > 12)
                {
                    throw new Exception("Invalid markerID! (valid values are 1-12)");
                }
                string request = String.Format(":CALC:{0}:MARKer{1}:MAX:NEXT",
                    AmFmPm, markerID);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetMarkerNextPeak " + e.Source;
                throw;
            }
        }

        public void SetAfResBW(AnalogDemodModeType AmFmPm, double rbw, SAFrequencyUnit freqUnit)
        {
            try
            {
                // RBW uses the same two-decimal F format and spaced unit as the AF start and stop
                // frequencies, e.g. 10 in MHZ gives "10.00 MHZ".
                string request = String.Format(":SENS:{0}:AFSP:BAND {1:F} {2}", AmFmPm, rbw, freqUnit);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetAfResBW " + e.Source;
                throw;
            }
        }


        public double GetAfResBW(AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:BAND?", AmFmPm);
                base.WriteString(request);
                double afResBW = base.ReadDouble();
                return afResBW;
            }
            catch(Exception e)
            {
                e.Source = Header + "GetAfResBW " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Only turns automatic AF resolution bandwidth on; setting an explicit value with
        /// SetAfResBW is how this class sends a manual bandwidth.
        /// </summary>
        public void SetAfResBWAuto(AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:BAND:AUTO 1", AmFmPm);
                base.WriteString(request);
            }
            catch(Exception e)
            {
                e.Source = Header + "SetAfResBWAuto " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Only a reply of integer 1 maps to true; 0 or any other integer maps to false, and a
        /// non-integer reply makes ReadInteger's failure propagate with this method's prefix.
        /// </summary>
        public bool GetAfResBWAuto(AnalogDemodModeType AmFmPm)
        {
            try
            {
                string request = String.Format(":SENS:{0}:AFSP:BAND:AUTO?", AmFmPm);
                base.WriteString(request);
                bool isAuto;
                int rbwAuto = base.ReadInteger();
                if(rbwAuto == 1)
                {
                    isAuto = true;
                }
                else
                {
                    isAuto = false;
                }
                return isAuto;
            }
            catch(Exception e)
            {
                e.Source = Header + "GetAfResBWAuto " + e.Source;
                throw;
            }
        }


        #region ISpectrumAnalyzer_TestMeasurement Members

        /// <summary>
        /// Above 1000 for integBW, which this code treats as MHz, the standard channel power setup
        /// is bypassed for a band-power marker. For example, integBW 1200 sets the span, enables
        /// BPOWer, waits with *WAI and sends ":CALC:MARK:FUNC:BAND:SPAN 1200Mhz"; 1000 or less
        /// calls ConfigureChannelPower instead.
        /// </summary>
        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            try
            {
                if (cppParams.integBW > 1000)
                {
                    // This path does not touch isCPMode; read its result with
                    // GetChannelPowerUpperBand1Ghz, since the CHP measurement is not configured
                    // here.
                    SetFreqSpan(cppParams.span, SAFrequencyUnit.MHZ);
                    base.WriteString(":CALC:MARK:FUNC BPOWer");
                    // *WAI makes the instrument finish the marker function change before the band
                    // span command is processed.
                    base.WriteString("*WAI");
                    base.WriteString(string.Format(":CALC:MARK:FUNC:BAND:SPAN {0}Mhz", cppParams.integBW));
                }
                else
                {
                    ConfigureChannelPower(cppParams);
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "ConfigureChannelPower " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Each call resends the averaging, bandwidth, span, filter and optional range settings;
        /// only the :CONF:CHP switch and its 500 ms pause are skipped after the first call.
        /// </summary>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {

                if (!isCPMode)
                {
                    // The flag is raised before the write, so later calls assume the instrument
                    // already switched to channel power.
                    isCPMode = true;
                    base.WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }
                string request = String.Format(":CHP:AVER {0}", cppParams.averageOn ? "ON" : "OFF");
                base.WriteString(request);
                // Count and termination mode are sent only when averaging is on; any mode other
                // than EXPONENTIAL selects repeat termination.
                if (cppParams.averageOn)
                {
                    request = String.Format(":CHP:AVER:COUNT {0}", cppParams.averageNum);
                    base.WriteString(request);
                    if (cppParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                    {
                        request = String.Format(":CHP:AVER:TCON EXP");
                    }
                    else
                    {
                        request = String.Format(":CHP:AVER:TCON REP");
                    }
                    base.WriteString(request);
                }

                // integBW and span are always sent as MHZ, so callers must supply values in MHz;
                // e.g. 3.84 gives ":CHP:BAND:INT 3.84 MHZ".
                request = String.Format(":CHP:BAND:INT {0} MHZ", cppParams.integBW);
                base.WriteString(request);
                request = String.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span);
                base.WriteString(request);
                request = String.Format(":CHP:FILT {0}", cppParams.rrcFilterOn? "ON":"OFF");
                base.WriteString(request);
                // The filter alpha is sent only when the RRC filter is on; with the filter off,
                // filterAlpha is ignored.
                if (cppParams.rrcFilterOn)
                {
                    request = String.Format("CHP:FILT:ALPHA {0}", cppParams.filterAlpha);
                    base.WriteString(request);
                }

                // Requests a single automatic range adjustment; when optRefLevel is false the
                // current range is left as it was.
                if (cppParams.optRefLevel)
                {
                    base.WriteString(":POW:RANG:AUTO ONCE");
                }

            }
            catch (Exception e)
            {
                e.Source = Header + "ConfigureChannelPower " + e.Source;
                throw;
            }
        }


        /// <summary>
        /// Switches to channel power the same way as ConfigureChannelPower if needed, then sets
        /// resolution and video bandwidths, both in MHz, checking for instrument errors after each
        /// write.
        /// </summary>
        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            try
            {
                if (!isCPMode)
                {
                    isCPMode = true;
                    base.WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }
                string request = String.Format(":CHP:BAND {0} MHZ", cpbwParams.rbw);
                base.WriteString(request);
                CheckForError();

                request = String.Format(":CHP:BAND:VID {0} MHZ", cpbwParams.vbw);
                base.WriteString(request);
                CheckForError();
            }
            catch(Exception e)
            {
                e.Source = Header + "ConfigureChannelPowerBW " + e.Source;
                throw;
            }

        }


        /// <summary>
        /// Translates the library's detector and trace enums into instrument keywords, falling back
        /// to AVER for unmatched values, and checks for errors after each command.
        /// </summary>
        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            try
            {
                if (!isCPMode)
                {
                    isCPMode = true;
                    base.WriteString(":CONF:CHP");
                    Thread.Sleep(500);
                }
                // Can set the detector to NORMAL, SAMPLE, NEGATIVE, POSITIVE OR AVERAGE
                string det = null;
                switch (cpdtParams.detector)
                {
                    case DetectionTypeOption.NORM:
                        det = "NORM";
                        break;
                    case DetectionTypeOption.SMP:
                        det = "SAMP";
                        break;
                    case DetectionTypeOption.NEG:
                        det = "NEG";
                        break;
                    case DetectionTypeOption.POS:
                        det = "POS";
                        break;
                    // RMS has no separate keyword in this mapping and is sent as AVER, the same as
                    // AVE.
                    case DetectionTypeOption.RMS:  // Map RMS to AVERAGE
                    case DetectionTypeOption.AVE:
                        det = "AVER";
                        break;
                    default:
                        det = "AVER";
                        break;
                }
                string request = String.Format("CHP:DET {0}", det);
                base.WriteString(request);
                CheckForError();

                // Can set the display of traces to WRITE, AVERAGE, OR MAXHOLD
                string trace = null;
                switch (cpdtParams.trace)
                {
                    case TraceTypeOption.WRIT:
                        trace = "WRIT";
                        break;
                    case TraceTypeOption.AVER:
                        trace = "AVER";
                        break;
                    case TraceTypeOption.MAXH:
                        trace = "MAXH";
                        break;
                    default:
                        trace = "AVER";
                        break;
                }
                request = String.Format("TRAC:CHP:TYPE {0}", trace);
                base.WriteString(request);
                CheckForError();
            }
            catch(Exception e)
            {
                e.Source = Header + "ConfigureChannelPowerDetectorTraceType " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Formats the time with a "ms" suffix, e.g. 20 gives "CHP:SWE:TIME 20 ms"; there is no
        /// catch, so errors keep their original Source.
        /// </summary>
        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            string request = String.Format("CHP:SWE:TIME {0} ms", time);
            base.WriteString(request);
            CheckForError();
        }

        /// <summary>
        /// Triggers and reads the channel power measurement in one query and takes the first two
        /// comma-separated fields as channel power and power spectral density.
        /// </summary>
        public ChannelPowerResults GetChannelPower()
        {
            ChannelPowerResults cpResults;

            try
            {
                base.WriteString(":READ:CHP?");
                // Removes literal backslash-n sequences anywhere in the reply; e.g. "-10.5,-70.3"
                // gives channelPower -10.5 and powerSpectralDensity -70.3.
                string results = (base.ReadString()).Replace("\\n", "");
                string[] cpresults = results.Split(',');
                // A reply with fewer than two fields throws an index exception here, which is
                // rethrown with the method prefix.
                cpResults.channelPower = Convert.ToDouble(cpresults[0]);
                cpResults.powerSpectralDensity = Convert.ToDouble(cpresults[1]);
            }
            catch (Exception e)
            {
                e.Source = Header + "GetChannelPower " + e.Source;
                throw;
            }

            return cpResults;
        }

        /// <summary>
        /// Reads the band-power marker value set up by ConfigureChannelPowerUpperBand1Ghz; only the
        /// first field is used.
        /// </summary>
        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            ChannelPowerResults cpResults;

            try
            {
                base.WriteString(":CALC:MARK:Y?");
                string results = (base.ReadString()).Replace("\\n", "");
                string[] cpresults = results.Split(',');
                cpResults.channelPower = Convert.ToDouble(cpresults[0]);
                // This marker query yields a single value, so the density field is filled with -1.
                cpResults.powerSpectralDensity = -1;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetChannelPower " + e.Source;
                throw;
            }

            return cpResults;
        }

        #endregion

        #endregion

        /// <summary>
        /// Turns off any marker function, including the BPOWer function used by the upper band
        /// path; its Source prefix omits Header.
        /// </summary>
        public void ConfigureMeasureOffMarker()
        {
            try
            {
                base.WriteString(":CALC:MARK:FUNC Off");
                CheckForError();
            }
            catch (Exception e)
            {
                e.Source = "ConfigureMeasureOffMarker " + e.Source;
                throw;
            }
        }

        /// <summary>
        /// Returns the instrument to swept spectrum analysis with CONF:SAN; isCPMode is cleared
        /// only after CheckForError passes, so the next channel power configure sends :CONF:CHP
        /// again.
        /// </summary>
        public void ConfigureMeasureOff()
        {
            try
            {
                base.WriteString("CONF:SAN");
                CheckForError();
                // isSAMode is left unchanged, so SetSAMode will still not query the instrument
                // after this.
                isCPMode = false;
            }
            catch (Exception e)
            {
                e.Source = "HPE4443A:COnfigureMeasureOff " + e.Source;
                throw;
            }          
        }

        #endregion
    }
}
