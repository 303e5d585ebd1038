/*
 * Drives a spectrum analyzer by sending it SCPI text commands. It implements the general analyzer
 * interface and the channel-power and occupied-bandwidth measurement interfaces. Most members
 * write commands through the inherited WriteString and read query replies with ReadString,
 * ReadDouble or ReadInteger. Many setters follow one order: *CLS to empty the error queue, the
 * setting itself, then CheckForError, which queries SYST:ERR? and throws InstrumentException on a
 * nonzero code. After a command that ends in *OPC?, a ReadString consumes its reply before the
 * next command goes out. The isSAMode flag records that SetSAMode has confirmed SA mode, so later
 * calls skip the mode query until Preset or IsSAinSAMode clears it.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public class SA_N9912A : IEEE488Instrument, ISpectrumAnalyzer_ChannelPowerMeasurement, ISpectrumAnalyzer_OBWMeasurement, ISpectrumAnalyzer
    {
        #region Private Variables & Supporting Functions
        /// <summary>
        /// Message text for the exceptions thrown by LoadCorrectionData and QueryLLMarginResult.
        /// </summary>
        private const string not_tested = "Method not tested";

        /// <summary>
        /// Becomes true only after SetSAMode has read back an INST:SEL? reply containing "SA".
        /// Preset clears it, and so does IsSAinSAMode when the reply lacks "SA". It starts false,
        /// so the first SetSAMode call always queries the instrument.
        /// </summary>
        private bool isSAMode;
        #endregion

        #region ISpectrumAnalyzer Members

        /// <summary>
        /// These limits are fixed constants and are returned without any instrument query.
        /// </summary>
        public double MinFreqRange
        {
            get { return 0.005; }
        }

        public double MaxFreqRange
        {
            get { return 6000; }
        }

        public double MaxRefLevel
        {
            get { return 27.0; }
        }

        /// <summary>
        /// Prepended to ex.Source in the catch blocks below. A failure in GetTrace, for example,
        /// gets a Source beginning "SA_N9912A: GetTrace ".
        /// </summary>
        public string Header
        {
            get { return "SA_N9912A: "; }
        }

        /// <summary>
        /// Returns a constant false without contacting the instrument.
        /// </summary>
        private bool IsInWCDMAMode()
        {
            return false;
        }

        //checks whether the instrument is still in SA mode
        private bool IsSAinSAMode()
        {
            // Upper-cases the reply and looks for "SA" as a substring, so any reply containing
            // those letters counts as SA mode. It can clear isSAMode but never sets it, which
            // makes the next SetSAMode run its full query-and-select path.
            WriteString("INST:SEL?");
            string response = ReadString();
            if (!response.ToUpper().Contains("SA"))
            {
                isSAMode = false;
                return false;
            }
            else
                return true;
        }

        //sets the instrument into SA mode; use this only when you need to make sure the instrument is still in that mode
        private void SetSAMode()
        {

            // if this code has already set the unit into SA mode, don't waste time re-checking it
            if ((isSAMode == false))
            {
                // check if unit is in SA mode already
                WriteString("INST:SEL?");
                // The cached flag is trusted only when true; when it is false, this query decides
                // whether a mode switch is needed. Whichever branch runs, the method finishes by
                // calling SetMeasOff, which sends MEAS:CHAN NONE and so ends any channel-power or
                // OBW measurement.
                string response = ReadString();
                // if unit is not in SA mode, then set it that way
                if (!response.ToUpper().Contains("SA"))
                {
                    // The *OPC? reply must be read here so it is not mistaken for the INST:SEL?
                    // answer requested next. Waiting on it also makes sure the mode switch has
                    // finished before the check.
                    WriteString("INST:SEL 'SA';*OPC?");
                    ReadString();
                    // Re-queries to confirm the switch. If the reply still lacks "SA", no
                    // exception is raised and the flag stays false, so the next call tries the
                    // switch again.
                    WriteString("INST:SEL?");
                    response = ReadString();
                    // if it still is not in SA mode, then report it
                    if (response.ToUpper().Contains("SA"))
                        isSAMode = true;
                    else
                        isSAMode = false;
                }
                else
                {
                    isSAMode = true;
                }
            }

            // bug  (CR 179629)
            SetMeasOff();
        }
        #endregion

        #region ISpectrumAnalyzer Members

        public void DisplayTitle(string title)
        {
            if (title != "" || title != null)
            {
                // A null title becomes empty, and each single quote is doubled so the title fits
                // inside the quoted SCPI string. For example, It's is sent as 'It''s'.
                string safeTitle = (title ?? "").Replace("'", "''");
                WriteString(":DISP:TITL:DATA '" + safeTitle + "'");
                // Turns the title display on after its text has been set.
                WriteString(":DISP:TITL 1");
            }
            else
            {
                throw new System.ArgumentOutOfRangeException("Title cannot be NULL");
            }
        }

        /// <summary>
        /// Sends no command, so the argument has no effect on the instrument.
        /// </summary>
        public void EnableAveraging(bool onOff)
        {
        }

        public void EnableIntPreamp(bool onOff)
        {
            // *CLS comes first so the CheckForError after the gain command reports only errors
            // raised by that command.
            WriteString("*CLS");
            try
            {
                if (onOff)
                {
                    WriteString(":POW:GAIN ON");
                    CheckForError();
                }
                else
                {
                    WriteString(":POW:GAIN OFF");
                    CheckForError();
                }
            }
            catch (Exception ex)
            {
                // Adds this driver's Header and the method name in front of the exception source,
                // then rethrows it.
                ex.Source = Header + "EnableIntPreamp " + ex.Source;
                throw ex;
            }
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            // Marker 1's function is set to NOIS or OFF, and the error queue is checked in both
            // branches.
            WriteString("*CLS");
            if (noiseMarker)
            {
                WriteString(":CALC:MARK1:FUNC NOIS");
                CheckForError();
            }
            else
            {
                WriteString(":CALC:MARK1:FUNC OFF");
                CheckForError();
            }
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {

            // The reply is compared exactly and case-sensitively against the listed unit names.
            // Any other text throws InstrumentException with the reply in its message.
            WriteString(":UNIT:Pow? ");
            string returnstr = ReadString().Replace("\\n", "");
            switch (returnstr)
            {
                case "DBM":
                    return SAAmplitudeUnit.DBM;
                case "DBMV":
                    return SAAmplitudeUnit.DBMV;
                case "DBMA":
                    return SAAmplitudeUnit.DBMA;
                case "V":
                    return SAAmplitudeUnit.V;
                case "W":
                    return SAAmplitudeUnit.W;
                case "A":
                    return SAAmplitudeUnit.A;
                case "DBUV":
                    return SAAmplitudeUnit.DBUV;
                case "DBUA":
                    return SAAmplitudeUnit.DBUA;
                case "DBPW":
                    return SAAmplitudeUnit.DBPW;
                case "DBUVM":
                    return SAAmplitudeUnit.DBUVM;
                case "DBUAM":
                    return SAAmplitudeUnit.DBUAM;
                case "DBPT":
                    return SAAmplitudeUnit.DBPT;
                case "DBG":
                    return SAAmplitudeUnit.DBG;
                default:
                    throw new InstrumentException("Unknown amplitude type: " + returnstr);
            }

        }

        public double GetAttLevel()
        {
            // Returns the attenuation value as read, with no unit conversion.
            WriteString(":POW:ATT?");
            return ReadDouble();
        }

        public SAAverageType GetAverageType()
        {
            // Substrings are tested in the order LOG, POW, AUTO on the upper-cased reply. A POW
            // reply maps to SAAverageType.RMS, and anything else throws a plain Exception.
            WriteString(":AVER:TYPE?");
            string response = ReadString();
            if (response.ToUpper().Contains("LOG"))
                return SAAverageType.LOG;
            else if (response.ToUpper().Contains("POW"))
                return SAAverageType.RMS;
            else if (response.ToUpper().Contains("AUTO"))
                return SAAverageType.AUTO;
            else
                throw new Exception("Type not supported\n");
        }

        public double GetCenterFreq()
        {
            WriteString("FREQ:CENT?");
            // The instrument replies in Hz; dividing by 1,000,000 gives MHz, so a reply of 1.5e9
            // becomes 1500.
            return ReadDouble() / 1000000;     // convert to MHz
        }

        public double GetdBperDivision()
        {
            WriteString("DISP:WIND:TRAC:Y:PDIV?");
            return ReadDouble();
        }

        public double GetExtAmpGaindB()
        {
            try
            {
                // The correction gain is read as a double; any failure gets the Header prefix
                // before it is rethrown.
                WriteString(":CORR:SA:GAIN?");
                return ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetExtAmpGaindB " + ex.Source;
                throw ex;
            }
        }

        public double GetFreqSpan()
        {
            WriteString("FREQ:SPAN?");
            return ReadDouble() / 1000000;  // convert to MHz
        }

        public double GetMarkerFreq()
        {
            // Unlike the center, start, stop and span getters, this returns the marker X value
            // exactly as read, without the MHz conversion.
            WriteString("CALC:MARK1:X?");
            return ReadDouble();
        }

        public double GetMarkerLevel()
        {
            // *WAI holds the following query until pending operations have finished, so the level
            // is read after them.
            WriteString("*WAI");

            WriteString(":CALC:MARK1:Y?");
            return ReadDouble();
        }

        public int GetNumAverage()
        {
            // The count is parsed with ReadInteger rather than ReadDouble.
            WriteString("AVER:COUN?");
            return ReadInteger();
        }

        public int GetNumberPoints()
        {
            WriteString("SWE:POIN?");
            return ReadInteger();
        }

        public double GetPeakExcursion()
        {
            WriteString("CALC:MARK:PEAK:EXC?");
            return ReadDouble();
        }

        public double GetPeakThreshold()
        {
            WriteString("CALC:MARK:PEAK:THR?");
            return ReadDouble();
        }


        public RadioStandard GetRadioStandard()
        {
            // The reply is upper-cased before matching, unlike in GetAmplUNIT. This query expects
            // the short forms IS95, TETR and BLUE, while SetRadioStandard sends IS95A, TETRA and
            // BLUE.
            WriteString("RAD:STAN?");
            string radStd = ReadString();
            radStd = radStd.Replace("\\n", "");
            radStd = radStd.ToUpper();
            switch (radStd)
            {
                case "NONE":
                    return RadioStandard.NONE;
                case "JSTD":
                    return RadioStandard.JSTD;
                case "IS95":
                    return RadioStandard.IS95A;
                case "GSM":
                    return RadioStandard.GSM;
                case "W3GPP":
                    return RadioStandard.W3GPP;
                case "C20001X":
                    return RadioStandard.C20001X;
                case "NADC":
                    return RadioStandard.NADC;
                case "PDC":
                    return RadioStandard.PDC;
                case "BLUE":
                    return RadioStandard.BLUETOOTH;
                case "TETR":
                    return RadioStandard.TETRA;
                case "WL802DOT11A":
                    return RadioStandard.WL802DOT11A;
                case "WL802DOT11B":
                    return RadioStandard.WL802DOT11B;
                case "WL802DOT11G":
                    return RadioStandard.WL802DOT11G;
                case "HIPERLAN2":
                    return RadioStandard.HIPERLAN2;
                case "DVBTGPN":
                    return RadioStandard.DVBTGPN;
                case "DVBTIPN":
                    return RadioStandard.DVBTIPN;
                case "FCC15":
                    return RadioStandard.FCC15;
                case "SDMBSE":
                    return RadioStandard.SDMBSE;
                case "UWBINDOOR":
                    return RadioStandard.UWBINDOOR;
                default:
                    throw new InstrumentException("Standard not supported");
            }
        }

        public double GetRefLevel()
        {
            // The reference level is returned as read; it is not converted.
            WriteString(":DISP:WIND:TRAC:Y:RLEV?");
            return ReadDouble();
        }

        public double GetRefLevelOffset()
        {
            WriteString(":DISP:WIND:TRAC:Y:RLEV:OFFS?");
            return ReadDouble();
        }

        public double GetResBW()
        {
            // The resolution bandwidth is returned exactly as the instrument reports it; unlike
            // the frequency getters, it is not divided.
            WriteString(":BAND:RES?");
            return ReadDouble();
        }

        public double GetStartFreq()
        {
            // Divided by 1,000,000 into MHz like GetCenterFreq. GetTrace relies on this to build
            // its frequency axis in MHz.
            WriteString(":FREQ:STAR?");
            return ReadDouble() / 1000000;
        }

        public double GetStopFreq()
        {
            WriteString(":FREQ:STOP?");
            return ReadDouble() / 1000000;
        }


        public double GetSweepTimeMS()
        {
            WriteString(":SWE:TIME?");
            return ReadDouble();
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            try
            {
                // iValuesPerPoint is the number of characters used to represent each trace point
                int iValuesPerPoint = 17;
                // The caller's numPts must equal the instrument's point count, or
                // ArgumentOutOfRangeException is thrown. The catch below then prefixes its Source.
                int numTracePoints = GetNumberPoints();
                freqList = new double[numTracePoints];

                if (numTracePoints != numPts)  //numPts is input.
                {
                    throw new ArgumentOutOfRangeException("Input numPts doesnt match with instruments setting of NumberPoints");
                }


                // figure out how big the return string will be and read that many chars from the visa buffer

                 int outputSize = numTracePoints * iValuesPerPoint;
                // The read length above assumes 17 characters per point, so 401 points ask
                // ReadString for 6817 characters.
                valueList = new double[numTracePoints];
                // ASCII format makes the trace reply a comma-separated list of numbers, which the
                // Split below depends on.
                WriteString(":FORM:DATA ASC");
                // Only trace 1 is read, whatever trace the caller configured.
                WriteString(":TRAC:DATA? TRACE1");

                // read from VISA buffer 
                string result = ReadString(outputSize);

                // strip trailer  (\n)
                string result1 = result.Replace("\\n", "");

                // split off the comma seperated outputs
                string[] result_split;
                // The number of fields after splitting, not numPts, decides the final array
                // lengths.
                result_split = result1.Split(',');
                
                // recreate the arrays based on the newly read size 
                freqList = new double[result_split.Length];
                // Both output arrays are allocated again from the split count, so their length
                // follows the data actually returned.
                valueList = new double[result_split.Length];

                // lookup the frequency span
                double startFreq        = GetStartFreq();
                double stopFreq         = GetStopFreq();
                // Points are spaced evenly between start and stop. With start 100 MHz, stop 200
                // MHz and 401 values, the step is 100 / 400 = 0.25 MHz.
                double freqIncrementBy  = (stopFreq - startFreq) / Convert.ToDouble(result_split.Length - 1);

                for (int i = 0; i < result_split.Length; ++i)
                {
                    // Frequencies are in MHz because GetStartFreq and GetStopFreq convert. Index 0
                    // is the start frequency and the last index is the stop frequency.
                    freqList[i] = startFreq + (freqIncrementBy * i);
                    // Each text field is parsed to a double; a field that cannot be parsed throws,
                    // and the catch below adds the Header prefix.
                    valueList[i] = Convert.ToDouble(result_split[i]);
                }
            }
            catch (Exception ex)
            {
                // Both argument and parse failures reach here and are rethrown with the method
                // name added to Source.
                ex.Source = Header + "GetTrace " + ex.Source;
                throw ex;
            }
        }


        public double GetVbwRbwRatio()
        {
            // The ratio is read back as a plain double.
            WriteString(":BAND:VID:RAT?");
            return ReadDouble(); ;
        }

        public double GetVidBW()
        {
            WriteString(":BAND:VID?");
            return ReadDouble();
        }

        public double GetVideoTriggerLevel()
        {
            WriteString(":TRIG:VID:LEV?");
            return ReadDouble();
        }

        public bool IsAverageOn()
        {
            // Returns true if the reply contains ON in any case or contains the character 1;
            // otherwise it returns false.
            WriteString("CHP:AVER?");
            string isAvg = ReadString();
            if (isAvg.ToUpper().Contains("ON") || isAvg.Contains("1"))
                return true;
            return false;
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            // Always throws, with the not_tested message and a trailing newline.
            throw new Exception(not_tested + "\n");
        }

        public void Preset()
        {
            // Clears status and then resets, waiting on *OPC? after each step so the reset has
            // finished before mode selection starts.
            WriteString("*CLS;*OPC?");
            ReadString();
            WriteString("*RST;*OPC?");
            ReadString();

            // reset the internal flag so that we make sure that SA mode is activated during next instrument access
            isSAMode = false;
            // Because isSAMode was just cleared, SetSAMode queries and reselects SA mode, and then
            // turns off any measurement through SetMeasOff.
            SetSAMode();
        }

        public void Reset()
        {
            /// !!! WARNING !!!
            // Do NOT place here-only in Preset   A huge amount of calibration data is destroyed by this call!

            WriteString("*CLS;*OPC?");
            // The same *CLS and *RST sequence as Preset, but isSAMode is left unchanged. If it was
            // true before, a later SetSAMode skips the mode query.
            ReadString();
            WriteString("*RST;*OPC?");
            ReadString();
        }

        public bool QueryLLMarginResult()
        {
            throw new Exception(not_tested);
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            WriteString("*CLS");

            // The antenna reply is read so it does not stay queued ahead of the replies to later
            // queries.
            WriteString(":CORR:CSET:ANT?");
            string antenna = ReadString();

            // The four field-strength units turn the correction set on and are selected through
            // the antenna unit, not through :UNIT:POW. Every other unit turns the correction set
            // off.
            if (type == SAAmplitudeUnit.DBUVM || type == SAAmplitudeUnit.DBUAM || type == SAAmplitudeUnit.DBPT || type == SAAmplitudeUnit.DBG)
            {
                WriteString(":SENS:CORR:CSET ON");
            }
            else
            {
                WriteString(":SENS:CORR:CSET OFF");
            }

            switch (type)
            {
                case SAAmplitudeUnit.DBM:
                    WriteString(":UNIT:POW DBM");
                    break;
                case SAAmplitudeUnit.DBMV:
                    WriteString(":UNIT:POW DBMV");
                    break;
                case SAAmplitudeUnit.DBMA:
                    WriteString(":UNIT:POW DBMA");
                    break;
                case SAAmplitudeUnit.V:
                    WriteString(":UNIT:POW V");
                    break;
                case SAAmplitudeUnit.W:
                    WriteString(":UNIT:POW W");
                    break;
                case SAAmplitudeUnit.A:
                    WriteString(":UNIT:POW A");
                    break;
                case SAAmplitudeUnit.DBUV:
                    WriteString(":UNIT:POW DBUV");
                    break;
                case SAAmplitudeUnit.DBUA:
                    WriteString(":UNIT:POW DBUA");
                    break;
                case SAAmplitudeUnit.DBUVM:
                    WriteString(":SENS:CORR:CSET:ANT UVM");
                    break;
                case SAAmplitudeUnit.DBUAM:
                    WriteString(":SENS:CORR:CSET:ANT UAM");
                    break;
                case SAAmplitudeUnit.DBPW:
                    WriteString(":UNIT:POW DBPW");
                    break;
                case SAAmplitudeUnit.DBPT:
                    WriteString(":SENS:CORR:CSET:ANT PTES");
                    break;
                case SAAmplitudeUnit.DBG:
                    WriteString(":SENS:CORR:CSET:ANT GAUS");
                    break;

                default:
                    throw new System.ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude Unit");
            }
            // Because *CLS started the method, this check covers the correction, antenna and unit
            // commands together.
            CheckForError();
        }

        public void SetAttLevel(double value)
        {
            // Neither *CLS nor CheckForError is used here, so an instrument error is not reported
            // by this call.
            WriteString(":POW:ATT " + value);
        }

        public void SetAttLevelAuto()
        {
            WriteString("*CLS");
            // Error-checked like the other *CLS setters.
            WriteString("POW:RF:ATT:AUTO ON");
            CheckForError();
        }

        public void SetAverageType(SAAverageType average)
        {
            // Both accepted values, VOLT and RMS, send the same AUTO command. LOG, AUTO and all
            // other values throw before anything is written.
            string rawStr = "";
            switch (average)
            {
                case SAAverageType.VOLT:
                    rawStr = ":AVERAGE:TYPE AUTO";
                    break;
                case SAAverageType.RMS:
                    rawStr = ":AVERAGE:TYPE AUTO";
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("Average Type", average, "Unsupported average type");
            }

            WriteString(rawStr);
        }

        /// <summary>
        /// Sets the center frequency of Spectrum Analyzer.
        /// Pre: Frequency - the center frequency.
        /// Post: Spectrum Analyzer is set to center frequency
        /// </summary>
        /// <param name="Frequency">Center frequency</param>
        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            // The number is formatted with the invariant culture and followed by the unit. For 2.4
            // and GHZ the command is ":FREQ:CENT 2.4 GHz;*OPC?". An unsupported unit throws before
            // any write.
            string rawStr = ":FREQ:CENT ";
            switch (freqUnit)
            {
                case SAFrequencyUnit.HZ:
                    WriteString(rawStr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Hz;*OPC?");
                    break;
                case SAFrequencyUnit.KHZ:
                    WriteString(rawStr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " KHz;*OPC?");
                    break;
                case SAFrequencyUnit.MHZ:
                    WriteString(rawStr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " MHz;*OPC?");
                    break;
                case SAFrequencyUnit.GHZ:
                    WriteString(rawStr + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + " GHz;*OPC?");
                    break;
                default:
                    throw new ArgumentException("Unit not supported");
            }
            // Consumes the *OPC? reply, which also blocks until the new center frequency has been
            // applied.
            ReadString();
        }

        public void SetContinuousSweep()
        {
            // The *OPC? reply is read so the call returns only after continuous sweep is enabled.
            WriteString(":INIT:CONT ON;*OPC?");
            ReadString();
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            // AUTO turns on automatic detector choice; every other listed value selects a fixed
            // detector function. Unlisted values throw before any write.
            DetectionTypeOption option = value;

            switch (option)
            {
                case DetectionTypeOption.AUTO:
                    WriteString(":DET:AUTO ON");
                    break;
                case DetectionTypeOption.AVE:
                    WriteString(":DET:FUNC AVER");
                    break;
                case DetectionTypeOption.NEG:
                    WriteString(":DET:FUNC NEG");
                    break;
                case DetectionTypeOption.NORM:
                    WriteString(":DET:FUNC NORM");
                    break;
                case DetectionTypeOption.POS:
                    WriteString(":DET:FUNC POS");
                    break;
                case DetectionTypeOption.SMP:
                    WriteString(":DET:FUNC SAMP");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Input Detector Type not supported");
            }
            CheckForError();
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            TraceTypeOption option = traceType;

            // MAX_HOLD sends MAXH, while MAXH sends AVER. Unlisted values throw before any write.
            switch (option)
            {
                case TraceTypeOption.WRIT:
                    WriteString("TRAC:TYPE WRIT");
                    break;
                case TraceTypeOption.AVER:
                    WriteString("TRAC:TYPE AVER");
                    break;
                case TraceTypeOption.MAX_HOLD:
                    WriteString("TRAC:TYPE MAXH");
                    break;
                case TraceTypeOption.MAXH:
                    //now use average as default
                    WriteString("TRAC:TYPE AVER");
                    break;
                case TraceTypeOption.MINH:
                    WriteString("TRAC:TYPE MINH");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Input traceType not supported");
            }
            CheckForError();
        }

        public void SetRBWType(RBWType rbwType)
        {
            // Only the 6 dB and 3 dB types send a command; every other value throws, so
            // CheckForError runs only after a write.
            switch (rbwType)
            {
                case RBWType.Six_dB:
                    WriteString(":ACPower:BWIDth:TYPE DB6");
                    break;
                case RBWType.Three_dB:
                    WriteString(":ACPower:BWIDth:TYPE DB3");
                    break;
                case RBWType.BinWidth:
                    throw new System.ArgumentOutOfRangeException("Input rbwType (BidWidth) not supported");
                case RBWType.ENBW:
                    throw new System.ArgumentOutOfRangeException("Input rbwType (ENBW) not supported");
                default:
                    throw new ArgumentOutOfRangeException("Input rbwType not supported");
            }
            CheckForError();

        }

        public void SetFFTWidth(double fftWidth)
        {
            // The input is in Hz. The installed-option list sets the upper limit, and B40 is
            // tested first, so the widest listed option wins. If none of B40, B25 or B10 appears,
            // the limit stays 0, any positive width is clamped to 0, and the command becomes
            // "0kHz".
            double maxAcqBW = 0;

            WriteString("*CLS");

            // limit FFT Width to appropriate Acq BW based on options installed in the analyzer
            string cmdStr = ":SYST:OPT?";
            WriteString(cmdStr);
            string response = ReadString();
            if (response.Contains("B40"))   // B40 opt installed
            {
                maxAcqBW = 40e6;
            }
            else if (response.Contains("B25"))  // B25 opt Installed
            {
                maxAcqBW = 25e6;

            }
            else if (response.Contains("B10"))  // B10 opt Installed
            {
                maxAcqBW = 10e6;
            }

            // am I over this units maximum acqBW?  If so, map the input to the maximum
            if (fftWidth > maxAcqBW)
            {
                fftWidth = maxAcqBW;
            }

            cmdStr = ":SWE:FFT:WIDT ";

            // Widths of 1 MHz and above are sent in MHz, smaller ones in kHz. With B25 installed,
            // 30e6 is clamped to 25e6 and sent as "25MHz", while 500e3 is sent as "500kHz".
            if (fftWidth >= 1e6)
            {
                fftWidth = Convert.ToDouble(fftWidth) / 1e6;
                cmdStr += fftWidth;
                cmdStr += "MHz";
            }
            else    // assumed to be below 1MHz
            {

                fftWidth = Convert.ToDouble(fftWidth) / 1e3;
                cmdStr += fftWidth;
                cmdStr += "kHz";
            }
            WriteString(cmdStr);
            CheckForError();
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            WriteString("*CLS");

            // FlatTop selects FLAT; every other window type falls through to GAUS.
            switch (fftWindowType)
            {
                case FFTWindowType.FlatTop:
                    WriteString(":LIST:BAND:RES:TYPE FLAT");
                    break;
                default:
                    WriteString(":LIST:BAND:RES:TYPE GAUS");
                    break;
            }

            CheckForError();
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                // Always throws. The catch below adds the Header and method name to Source before
                // rethrowing.
                throw new System.Exception("SetIFFilter() Not implemented yet.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetIFFilter " + ex.Source;
                throw ex;
            }
        }

        public void SetDisplayLineLevel(double value)
        {
            // Sent with no *CLS or error check.
            WriteString(":DISP:WIND:TRAC:Y:DLIN " + value);
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            try
            {
                DisplayOption option = DisplayType;

                // WRITE_B and WRITE_C set write mode, start a sweep with INIT, then blank the
                // trace again. WRITE_A leaves trace 1 in write mode. The CLEAR cases set write
                // mode without starting a sweep.
                switch (option)
                {
                    case DisplayOption.BLANK1:	// Trace #1 must be changed to BLANK before this one as both are pointing to PLBLANK
                        WriteString(":TRAC1:MODE BLAN");
                        break;
                    case DisplayOption.BLANK2:	// Trace #2 must be changed to BLANK before this one as both are pointing to PLBLANK
                        WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.BLANK3:	// Trace #3 must be changed to BLANK before this one as both are pointing to PLBLANK
                        WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.WRITE_A:
                        WriteString(":TRAC1:MODE WRIT");
                        WriteString("INIT");
                        break;
                    case DisplayOption.WRITE_B:
                        WriteString(":TRAC2:MODE WRIT");
                        WriteString("INIT");
                        WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.WRITE_C:
                        WriteString(":TRAC3:MODE WRIT");
                        WriteString("INIT");
                        WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.VIEW_A:
                        WriteString("TRAC1:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_B:
                        WriteString("TRAC2:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_C:
                        WriteString("TRAC3:MODE VIEW");
                        break;
                    case DisplayOption.CLEAR_A:
                        WriteString(":TRAC1:MODE WRIT");
                        break;
                    case DisplayOption.CLEAR_B:
                        WriteString(":TRAC2:MODE WRIT");
                        break;
                    case DisplayOption.CLEAR_C:
                        WriteString(":TRAC3:MODE WRIT");
                        break;
                    case DisplayOption.MAX_HOLD_A:
                        WriteString(":TRAC1:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_B:
                        WriteString(":TRAC2:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_C:
                        WriteString(":TRAC3:MODE MAXH");
                        break;
                    case DisplayOption.MIN_HOLD_A:
                        WriteString(":TRAC1:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_B:
                        WriteString(":TRAC2:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_C:
                        WriteString(":TRAC3:MODE MINH");
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("Display Option", DisplayType, "Unsupported display option");
                }
            }
            catch(Exception ex)
            {
                ex.Source = Header + "SetDisplayType " + ex.Source;
                throw ex;
            }
        }

        public void SetExtAmpGaindB(double gain)
        {
            // The gain is sent as given, with no *CLS or error check.
            WriteString(":CORR:SA:GAIN " + gain);
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            // The unit's enum name is appended directly with no space, so 10 and MHZ give
            // ":FREQ:SPAN 10MHZ".
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:SPAN {0}{1}", Frequency, freqUnit);
            WriteString(rawStr);
        }

        public void SetIntoSAMode()
        {
            // Public entry point for the cached SA-mode selection, which also turns any running
            // measurement off.
            SetSAMode();
        }

        public void SetMarkerMode(AnalogDemodModeType AmFmPm, int markerID, MarkerMode mode)
        {
            try
            {
                // Markers 1 through 12 are accepted; any other ID throws before a write.
                if ((markerID < 1) || (markerID > 12))
                    throw new Exception("Invalid markerID! (valid values are 1-12)");

                // NORMAL is sent as POSITION in this overload.
                if (mode == MarkerMode.NORMAL)
                    mode = MarkerMode.POSITION;

                // The enum names are inserted exactly as they are spelled, for example
                // ":CALC:<mode>:MARKer3:MODE POSITION".
                string rawStr = string.Format(":CALC:{0}:MARKer{1}:MODE {2}", AmFmPm, markerID, mode);
                WriteString(rawStr);
            }
            catch(Exception ex) 
            {
                ex.Source = Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }

        public void SetNumAverage(int value)
        {
            WriteString("*CLS");
            // The count is formatted into the command and then error-checked.
            string rawStr = string.Format(":AVER:COUN {0}", value);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetNumberPoints(int NumPts)
        {
            WriteString("*CLS");
            // The point count written here is what GetTrace later compares against its numPts
            // argument.
            string rawStr = string.Format(":SWE:POIN  {0}", NumPts);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetPeakExcursion(double excursion)
        {
            // Sent with no *CLS or error check.
            WriteString(":CALC:MARK:PEAK:EXC " + excursion);
        }

        public void SetPeakThreshold(double threshold)
        {
            // Sent with no *CLS or error check.
            WriteString(":CALC:MARK:PEAK:THR " + threshold);
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            // Each standard maps to a fixed keyword. Unlisted values throw
            // ArgumentOutOfRangeException, and no command is written, error check included.
            string rawStr = ":RAD:STAN ";
            switch (RadioStd)
            {
                case RadioStandard.BLUETOOTH:
                    WriteString(rawStr + "BLUE");
                    break;
                case RadioStandard.C20001X:
                    WriteString(rawStr + "C20001X");
                    break;
                case RadioStandard.DVBTGPN:
                    WriteString(rawStr + "DVBTGPN");
                    break;
                case RadioStandard.DVBTIPN:
                    WriteString(rawStr + "DVBTIPN");
                    break;
                case RadioStandard.FCC15:
                    WriteString(rawStr + "FCC15");
                    break;
                case RadioStandard.GSM:
                    WriteString(rawStr + "GSM");
                    break;
                case RadioStandard.HIPERLAN2:
                    WriteString(rawStr + "HIPERLAN2");
                    break;
                case RadioStandard.IS95A:
                    WriteString(rawStr + "IS95A");
                    break;
                case RadioStandard.JSTD:
                    WriteString(rawStr + "JSTD");
                    break;
                case RadioStandard.NADC:
                    WriteString(rawStr + "NADC");
                    break;
                case RadioStandard.NONE:
                    WriteString(rawStr + "NONE");
                    break;
                case RadioStandard.PDC:
                    WriteString(rawStr + "PDC");
                    break;
                case RadioStandard.TETRA:
                    WriteString(rawStr + "TETRA");
                    break;
                case RadioStandard.UWBINDOOR:
                    WriteString(rawStr + "UWBINDOOR");
                    break;
                case RadioStandard.W3GPP:
                    WriteString(rawStr + "W3GPP");
                    break;
                case RadioStandard.WL802DOT11A:
                    WriteString(rawStr + "WL802DOT11A");
                    break;
                case RadioStandard.WL802DOT11B:
                    WriteString(rawStr + "WL802DOT11B");
                    break;
                case RadioStandard.WL802DOT11G:
                    WriteString(rawStr + "WL802DOT11G");
                    break;
                case RadioStandard.SDMBSE:
                    WriteString(rawStr + "SDMBSE");
                    break;

                default:
                    throw new System.ArgumentOutOfRangeException("Standard not supported");
            }
        }

        public void SetRefLevel(double value)
        {
            // SetSAMode runs first and ends with SetMeasOff, so setting the reference level after
            // ConfigChPwr or ConfigOBW turns that measurement off.
            SetSAMode();
            WriteString("*CLS;*OPC?");
            ReadString();
            // Formatted with the invariant culture, so -10.5 is always sent as "-10.5". The *OPC?
            // reply read next makes the call wait until the level is applied.
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":DISP:WIND:TRAC:Y:RLEV {0};*OPC?", value);
            WriteString(rawStr);
            ReadString();
            CheckForError();
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            SetSAMode();
            WriteString("*CLS");
            // Error-checked against the queue cleared by the *CLS above.
            string rawStr = string.Format(":DISP:WIND:TRAC:Y:RLEV:OFFS {0}", refLvlOffset);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            SetSAMode();
            WriteString("*CLS");
            // A space separates value and unit, so 30 and KHZ give ":BAND:RES 30 KHZ".
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND:RES {0} {1}", rbw, freqUnit);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetResBWAuto()
        {
            SetSAMode();
            WriteString("*CLS");
            // Entering SA mode first also turns off any running measurement.
            WriteString("BAND:AUTO ON");
            CheckForError();
        }

        /// <summary>
        /// Continuous sweep is turned off first, so INIT:IMM runs exactly one sweep. The read after
        /// each *OPC? blocks until the instrument reports that step done.
        /// </summary>
        public void SetSingleSweep()
        {
            WriteString(":INIT:CONT 0;*OPC?");  // Trigger a single sweep and wait until either its complete or an error occurs.
            ReadString();
            WriteString(":INIT:IMM;*OPC?");     // Terminate any sweeps currently in progress, and start a new sweep.
            ReadString();

        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            WriteString("*CLS");
            // The start and stop setters format with the invariant culture and put a space before
            // the unit's enum name.
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STAR {0} {1}", Frequency, freqUnit);
            WriteString(rawStr);
            CheckForError();        
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            WriteString("*CLS");
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STOP {0} {1}", Frequency, freqUnit);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetSweepTimeAuto()
        {
            WriteString("*CLS");
            // Error-checked after the queue is cleared.
            WriteString(":SWE:TIME:AUTO ON");
            CheckForError();
        }

        public void SetSweepTimeMS(double time)
        {
            WriteString("*CLS");
            // The time is taken as milliseconds, and the literal "ms" unit is appended.
            string rawStr = string.Format(":SWE:TIME {0} ms", time);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            WriteString("*CLS");
            // The ratio is sent without a unit and then error-checked.
            string rawStr = string.Format(":BAND:VID:RAT {0}", ratio);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetVbwRbwRatioAuto()
        {
            // Sent with no *CLS or error check.
            WriteString("BAND:VID:RAT:AUTO ON");
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            SetSAMode();
            WriteString("*CLS");
            // Uses the same value-space-unit format as SetResBW.
            string rawStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND:VID {0} {1}", videoBW, unit);
            WriteString(rawStr);
            CheckForError();
        }

        public void SetVidBWAuto()
        {
            SetSAMode();
            WriteString("*CLS");
            // Enters SA mode first, like the other bandwidth setters.
            WriteString("BAND:VID:AUTO ON");
            CheckForError();
        }

        public void SetdBperDivision(double value)
        {
            // Sent with no *CLS or error check.
            WriteString(":DISP:WIND:TRAC:Y:PDIV " + value);
        }

        #region  Marker Commands
        
        public void SetMarkerMode(MarkerMode markerMode)
        {
            try
            {
                string _mode = "";
                // This overload accepts six modes and sends full keywords. NORMAL and any other
                // value throw before a write, unlike the MarkerNumber overload.
                if (markerMode == MarkerMode.POSITION)
                    _mode = "POSITION";
                else if (markerMode == MarkerMode.DELTA)
                    _mode = "DELTA";
                else if (markerMode == MarkerMode.BAND)
                    _mode = "BAND";
                else if (markerMode == MarkerMode.SPAN)
                    _mode = "SPAN";
                else if (markerMode == MarkerMode.OFF)
                    _mode = "OFF";
                else if (markerMode == MarkerMode.FIXed)
                    _mode = "FIX";
                else
                    throw new Exception("Unsupported marker mode: " + markerMode.ToString());


                // No marker number is given, so the command uses the instrument's default marker.
                WriteString(":CALC:MARK:MODE " + _mode);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }

        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet,
            double frequency, SAFrequencyUnit unit)
        {
            // Blocks the calling thread for 300 ms before any command is sent.
            System.Threading.Thread.Sleep(300);

            string _cmd;
            int freq;

            freq = 0;

            WriteString("*CLS");
            // Marker 1 is made a normal marker and placed on trace 1 before positioning, and each
            // step is error-checked.
            WriteString(":CALC:MARK1:STAT NORM");
            CheckForError();
            WriteString(":CALC:MARK1:TRAC 1");
            CheckForError();
            // This switch has no default. An unlisted position sends no positioning command, and
            // the method continues with the offset.
            switch (absolutePosition)
            {
                case SAAbsolutePosition.PEAK:
                    WriteString(":CALC:MARK1:FUNC:MAX");
                    break;
                case SAAbsolutePosition.MIN:
                    WriteString(":CALC:MARK1:MIN");
                    break;
                case SAAbsolutePosition.CENTER_FREQ:
                    // GetCenterFreq returns MHz, so a 1.5 GHz center is sent as ":CALC:MARK1:X
                    // 1500 MHZ".
                    WriteString(":CALC:MARK1:X " + GetCenterFreq().ToString(System.Globalization.CultureInfo.InvariantCulture) + " MHZ");
                    break;
                case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                    _cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":CALC:MARK1:X {0}{1}", frequency, unit);
                    WriteString(_cmd);
                    break;
                case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
                    // Here the frequency argument holds a bin index. Convert.ToInt32 rounds half
                    // to even, so 2.5 becomes bin 2 and 3.5 becomes bin 4.
                    freq = Convert.ToInt32(frequency);
                    _cmd = string.Format(":CALC:MARK1:X:POS {0}", freq);
                    WriteString(_cmd);
                    break;
            }

            // NEXT_PEAK_LEFT sends the same command as LEFT, and NEXT_PEAK_RIGHT the same as
            // RIGHT.
            switch (offSet)
            {
                case SAPositionOffset.NONE:
                    break;
                case SAPositionOffset.NEXT_PEAK:
                    WriteString(":CALC:MARK1:MAX:NEXT");
                    break;
                case SAPositionOffset.LEFT:
                    WriteString(":CALC:MARK1:MAX:LEFT");
                    break;
                case SAPositionOffset.NEXT_PEAK_LEFT:
                    WriteString(":CALC:MARK1:MAX:LEFT");
                    break;
                case SAPositionOffset.RIGHT:
                    WriteString(":CALC:MARK1:MAX:RIGHT");
                    break;
                case SAPositionOffset.NEXT_PEAK_RIGHT:
                    WriteString(":CALC:MARK1:MAX:RIGHT");
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
            }
            // One check covers the positioning and offset commands; *WAI then holds later commands
            // until they complete.
            CheckForError();
            WriteString("*WAI");
        }
        #endregion

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            // The trigger source is written before the level is range-checked. An out-of-range
            // level therefore throws after the source has already changed. Range limits are
            // exclusive, so a level of exactly 5 is rejected for the external triggers.
            WriteString("*CLS");
            try
            {
                switch (triggerMode)
                {
                    case VideoTriggerMode.EXT2:
                        WriteString(":TRIG:SOUR EXT2");
                        if ((traceLevel > -5) && (traceLevel < 5))
                            WriteString(":TRIG:EXT2:LEV " + traceLevel);
                        else
                            throw new System.ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -5 to 5)");

                        if (positiveSlope)
                            WriteString(":TRIG:EXT2:SLOP POS");
                        else
                            WriteString(":TRIG:EXT2:SLOP NEG");
                        break;
                    case VideoTriggerMode.EXTERNAL:
                        WriteString(":TRIG:SOUR EXT1");
                        if ((traceLevel > -5) && (traceLevel < 5))
                            WriteString(":TRIG:EXT1:LEV " + traceLevel);
                        else
                            throw new System.ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -5 to 5)");

                        if (positiveSlope)
                            WriteString(":TRIG:EXT1:SLOP POS");
                        else
                            WriteString(":TRIG:EXT1:SLOP NEG");
                        break;
                    case VideoTriggerMode.FREE:
                        // FREE is the only branch that calls CheckForError.
                        WriteString(":TRIG:SOUR IMM");
                        CheckForError();
                        break;
                    case VideoTriggerMode.LINE:
                        WriteString(":TRIG:SOUR LINE");
                        if (positiveSlope)
                            WriteString(":TRIG:LINE:SLOP POS");
                        else
                            WriteString(":TRIG:LINE:SLOP NEG");
                        break;
                    case VideoTriggerMode.RFBURST:
                        WriteString(":TRIG:SOUR RFB");

                        if ((traceLevel > -200.0) && (traceLevel < 100.0))
                            WriteString(":TRIG:RFB:LEV:ABS " + traceLevel);
                        else
                            throw new System.ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -200 to 100)");

                        if (positiveSlope)
                            WriteString(":TRIG:RFB:SLOP POS");
                        else
                            WriteString(":TRIG:RFB:SLOP NEG");
                        break;
                    case VideoTriggerMode.TV:
                        // TV sets only the source; level and slope are ignored.
                        WriteString(":TRIG:SOUR TV");
                        break;
                    case VideoTriggerMode.VIDEO:
                        WriteString(":TRIG:SOUR VID");
                        // Video levels must lie strictly between -170 and 30 before the level and
                        // slope are sent.
                        if ((traceLevel > -170) && (traceLevel < 30))
                            WriteString(":TRIG:VID:LEV " + traceLevel);
                        else
                            throw new System.ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be -170 to 30)");

                        if (positiveSlope)
                            WriteString(":TRIG:VID:SLOP POS");
                        else
                            WriteString(":TRIG:VID:SLOP NEG");
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("Trigger Mode", triggerMode, "Unsupported trigger mode");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVideoTriggerMode " + ex.Source;
                throw ex;
            }

        }

        public void StartSweep()
        {
            // Restarts the sweep and blocks on the *OPC? reply until the instrument reports it
            // done.
            WriteString("INIT:REST;*OPC?");
            ReadString();
        }

        public void SetMarkerWidth(MarkerNumber marker, double widthKHz)
        {
            // The marker enum name goes straight into the command, and the width is always sent in
            // kHz.
            string tmpStr = string.Format(":CALC:{0}:FUNC:SPAN {1}KHZ",marker,widthKHz);

            WriteString(tmpStr);
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            // This overload sends abbreviated keywords such as NORM and POS.
            string tmpStr = string.Format("CALC:{0}:MODE ",marker);
            switch (markerMode)
            {
                case MarkerMode.NORMAL:
                    tmpStr += "NORM";
                    break;
                case MarkerMode.POSITION:
                    tmpStr += "POS";
                    break;
                case MarkerMode.BAND:
                    tmpStr += "BAND";
                    break;
                case MarkerMode.DELTA:
                    tmpStr += "DELTA";
                    break;
                case MarkerMode.FIXed:
                    tmpStr += "FIX";
                    break;
                case MarkerMode.OFF:
                    tmpStr += "OFF";
                    break;
                case MarkerMode.SPAN:
                    tmpStr += "SPAN";
                    break;
                default:
                    // An unlisted mode first sends CALC:MARK1:MODE NORM. The final write then
                    // sends the prefix with no mode keyword appended.
                    WriteString("CALC:MARK1:MODE NORM");
                    break;
            }

            WriteString(tmpStr);
        }

        public void SetMeasOff()
        {
            // Called at the end of every SetSAMode, so each SA-mode check also ends any active
            // channel measurement.
            WriteString("MEAS:CHAN NONE;*OPC?");
            ReadString();
        }

        public void SetPreAmplifire(bool OnOff)
        {
            // Delegates to EnableIntPreamp, which includes the *CLS and error check.
            EnableIntPreamp(OnOff);
        }

        public bool GetPreAmplifire()
        {
            WriteString(":POW:GAIN?");
            // Trimmed and compared exactly: "1" or ON in any case means on, and any other reply
            // means off.
            string response = ReadString().Replace("\\n", "").Trim();
            return response == "1" || response.ToUpper() == "ON";
        }

        /// <summary>
        /// Waits on *OPC? as the setters of this driver do; the read blocks until the instrument
        /// has finished, so the timeout is left to the interface's I/O timeout.
        /// </summary>
        public void WaitCommandComplete(int timeOutMs)
        {
            // The timeOutMs argument is not passed to the query.
            WriteString("*OPC?");
            ReadString();
        }

        public void AdjustRefLevel(double refLevel)
        {
            // Throws NotImplementedException whenever called, as does every member from here
            // through EnableLLMarginTesting.
            throw new NotImplementedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotImplementedException();
        }

        public void StartAveraging()
        {
            throw new NotImplementedException();
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new NotImplementedException();
        }

        public double GetTraceAverageResults(int traceId)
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

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotImplementedException();
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotImplementedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotImplementedException();
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new NotImplementedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new NotImplementedException();
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            throw new NotImplementedException();
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new NotImplementedException();
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new NotImplementedException();
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public DisplayOption GetDisplayType()
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotImplementedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public bool QueryLimitLineResult()
        {
            throw new NotImplementedException();
        }

        public void SetLLMargin(double margin)
        {
            throw new NotImplementedException();
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region ISpectrumAnalyzer_ChannelPowerMeasurement Members

        // make sure that we take the spectrum analyzer into SA mode when we are using it for NP1 measurement
        // because before the measurement code did not ensure that SA mode is being used
        public void SetIntoCHPMode()
        {
            // When the reply lacks SA, IsSAinSAMode has already cleared isSAMode, so SetIntoSAMode
            // runs a fresh query and selection instead of trusting a stale flag.
            if (IsSAinSAMode() == false)
            {
                SetIntoSAMode();
            }
        }

        public void ConfigChPwr(ChannelPowerParams Param)
        {
            // The channel-power measurement is selected first so the span and
            // integration-bandwidth commands that follow apply to it. Each step waits on its *OPC?
            // reply.
            WriteString("SENS:MEAS:CHAN CHP;*OPC?");
            ReadString();

            // The span and integration bandwidth are taken as MHz.
            string cmdStr = string.Format("FREQ:SPAN {0} MHZ;*OPC?", Param.span);
            WriteString(cmdStr);
            ReadString();

            cmdStr = string.Format("SENS:CME:IBW {0} MHZ;*OPC?", Param.integBW);
            WriteString(cmdStr);
            ReadString();

            // Averaging is enabled or disabled before averageNum is validated. An out-of-range
            // count therefore throws after averaging has already been turned on.
            cmdStr = string.Format("CME:AVER:ENAB {0};*OPC?", (Param.averageOn ? "ON" : "OFF"));
            WriteString(cmdStr);
            ReadString();

            if (Param.averageOn)
            {
                if ((Param.averageNum > 10000) || (Param.averageNum < 1))
                    throw new ArgumentOutOfRangeException("Param averageNum is out of range.  Allowed values are 1 to 10000");
                cmdStr = string.Format(":SENS:AVER:COUN {0};*OPC?", Param.averageNum);
                WriteString(cmdStr);
                ReadString();
            }

            // Restarts the measurement after all settings are in place, ahead of MeasureChPwr.
            WriteString("INIT:REST;*OPC?");
            ReadString();
        }

#pragma warning disable
        public ChannelPowerResults MeasureChPwr()
        {
            // The reply is split on commas: field 0 is channel power and field 1 is power spectral
            // density. A reply with fewer than two fields throws IndexOutOfRangeException.
            WriteString("CALC:MEAS:DATA?");
            ChannelPowerResults ChPwr;
            string response = ReadString().Replace("\\n", "");
            string[] measurements = response.Split(',');
            ChPwr.channelPower = Convert.ToDouble(measurements[0]);
            ChPwr.powerSpectralDensity = Convert.ToDouble(measurements[1]);
            return ChPwr;
        }
#pragma warning restore

        #endregion

        #region ISpectrumAnalyzer_OBWMeasurement Members

        // make sure that we take the spectrum analyzer into SA mode when we are using it for OBW measurement
        // because before the measurement code did not ensure that SA mode is being used
        public void SetIntoOBWMode()
        {
            // Same check-then-select as SetIntoCHPMode.
            if (IsSAinSAMode() == false)
            {
                SetIntoSAMode();
            }
        }

        public void ConfigOBW(OccupiedBandwidthParams Param)
        {
            //Config OBW-specific measurement parameters
            WriteString("MEAS:CHAN OBW;*OPC?");
            ReadString();

            // No space precedes the unit, so a span of 5 is sent as "FREQ:SPAN 5MHZ;*OPC?".
            WriteString("FREQ:SPAN " + Param.span + "MHZ;*OPC?");
            ReadString();

            // Only an averageState of exactly 1 turns averaging on; every other value sends OFF
            // and skips the count.
            String cmdStr = string.Format("CME:AVER:ENAB {0};*OPC?", (Param.averageState == 1 ? "ON" : "OFF"));
            WriteString(cmdStr);
            ReadString();

            if (Param.averageState == 1)
            {
                if ((Param.averageCount > 10000) || (Param.averageCount < 1))
                    throw new ArgumentOutOfRangeException("Param averageNum is out of range.  Allowed values are 1 to 10000");
                cmdStr = string.Format(":SENS:AVER:COUN {0};*OPC?", Param.averageCount);
                WriteString(cmdStr);
                ReadString();
            }
            // Restarts the measurement with the new settings, as ConfigChPwr does.
            WriteString("INIT:REST;*OPC?");
            ReadString();


        }

        public OccupiedBandwidthResults MeasureOBW()
        {
            OccupiedBandwidthResults OBW = new OccupiedBandwidthResults();
            WriteString("CALC:MEAS:DATA?");
            string response = ReadString().Replace("\\n", "");

            string[] measurements = response.Split(',');
            // The bandwidth is converted from Hz to MHz, so 4.5e6 becomes 4.5. The carrier power
            // in field 1 is returned unconverted.
            OBW.occupiedBandwidth = Convert.ToDouble(measurements[0]) / 1000000;
            OBW.absoluteCarrierPower = Convert.ToDouble(measurements[1]);
            return OBW;
        }
        #endregion

        #region ConfigInstrumentDriver Support Functions
        public void CheckForError()
        {
            // Reads only the first queued error.
            WriteString("SYST:ERR?");
            //************* CHECK FOR ERRORS ******************************
            string rawStr = ReadString();

            string[] _split;
            _split = rawStr.Split(',');
            // Field 0 is the error code, and "0" means no error. For a reply -222,"Data out of
            // range", the queue is cleared and the message becomes Error: "Data out of range". A
            // nonzero reply with no comma throws IndexOutOfRangeException instead.
            if (!_split[0].ToString().Equals("0"))
            {
                // *CLS empties any remaining queued errors before the throw, so the next setter's
                // check starts from an empty queue.
                WriteString("*CLS");
                throw new InstrumentException("Error: " + _split[1]);
            }
        }
        #endregion
    }
}
