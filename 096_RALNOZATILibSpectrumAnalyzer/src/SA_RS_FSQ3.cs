/*
 * Drives a spectrum analyzer over an IEEE 488 link by writing SCPI-style text commands through the
 * inherited WriteString and reading replies with ReadString, ReadDouble and ReadInteger. Setters
 * build a command from their arguments and write it; getters write a query and parse the single
 * reply, scaling frequencies down by 1e6 and sweep time up by 1000. Most members catch any
 * exception, prefix its Source with Header and the method name, and rethrow the same object, so
 * the Source text names the failing method. Many interface members throw NotSupportedException.
 * Sweep completion is handled either by SetSingleSweep, which blocks on an *OPC? reply, or by
 * StartSweep followed by WaitCommandComplete, which polls the event status register.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Inherits the command and reply transport from IEEE488Instrument and fills ISpectrumAnalyzer
    /// with instrument-specific command strings; it keeps no fields of its own, so every value
    /// comes from the instrument on each call.
    /// </summary>
    public class SA_RS_FSQ3: IEEE488Instrument, ISpectrumAnalyzer
    {
        #region Class Property
        /// <summary>
        /// Fixed limits returned as constants; nothing in this class checks arguments against
        /// MinFreqRange, MaxFreqRange or MaxRefLevel before writing commands.
        /// </summary>
        public double MinFreqRange
        {
            get { return 20.0; }
        }

        public double MaxFreqRange
        {
            get { return 3600.0; }
        }

        public double MaxRefLevel
        {
            get { return 30.0; }
        }
        #endregion

        #region ISpectrumAnalyzer Members

        /// <summary>
        /// Prefix added to the exception Source in the catch blocks; for example an exception whose
        /// Source is "X" that passes through GetCenterFreq leaves with Source "SA_RS_FSQ3:
        /// GetCenterFreq X".
        /// </summary>
        public string Header
        {
            get { return "SA_RS_FSQ3: "; }
        }

        /// <summary>
        /// Members whose body only throws NotSupportedException are interface entries this driver
        /// does not carry out, so code calling through ISpectrumAnalyzer must be ready to catch
        /// that exception.
        /// </summary>
        public void AdjustRefLevel(double refLevel)
        {
            throw new NotSupportedException();
        }

        public void ApplySelectedCorrectionSets(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void DisplayTitle(string title)
        {
            throw new NotSupportedException();
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotSupportedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void DisplayLimitLIne(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableAveraging(bool onOff)
        {
            try
            {
                // A single write with no reply read, so a rejected command does not raise an
                // exception here unless WriteString itself fails.
                if (onOff) this.WriteString("AVER ON");
                else this.WriteString("AVER OFF");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableAveraging " + ex.Source;
                throw ex;
            }
        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new NotSupportedException();
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            SAAmplitudeUnit type = SAAmplitudeUnit.DBM;
            try
            {
                // Query and read must stay paired: the reply to this query is the next thing
                // ReadString returns, so another write in between would mix up the replies.
                this.WriteString("UNIT:Pow? ");
                // The replaced text is the two characters backslash and n as written in the
                // literal. Matching below is exact and case-sensitive, so the reply must equal one
                // of the case labels once that text is removed.
                string query_result = this.ReadString().Replace("\\n", "");
                switch (query_result)
                {
                    case "DBM": type = SAAmplitudeUnit.DBM; break;
                    case "DBMV": type = SAAmplitudeUnit.DBMV; break;
                    // Short and long spellings such as W and WATT map to the same enum value, so
                    // either form of the reply is accepted.
                    case "W": type = SAAmplitudeUnit.W; break;
                    case "WATT": type = SAAmplitudeUnit.W; break;
                    case "V": type = SAAmplitudeUnit.V; break;
                    case "VOLT": type = SAAmplitudeUnit.V; break;
                    case "A": type = SAAmplitudeUnit.A; break;
                    case "AMP": type = SAAmplitudeUnit.A; break;
                    case "DBUV": type = SAAmplitudeUnit.DBUV; break;
                    case "DBUA": type = SAAmplitudeUnit.DBUA; break;
                    case "DBUV_M": type = SAAmplitudeUnit.DBUVM; break;
                    case "DBUA_M": type = SAAmplitudeUnit.DBUAM; break;
                    case "DBPT": type = SAAmplitudeUnit.DBPT; break;
                    default:
                        // An unrecognised reply throws InstrumentException, which the catch below
                        // tags with Header and the method name before rethrowing it.
                        throw new InstrumentException("Unknown amplitude type: " + query_result);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAmplUNIT " + ex.Source;
                throw ex;
            }
            return type;
        }

        public double GetAttLevel()
        {
            try
            {
                this.WriteString("INP:ATT ?");
                double level = this.ReadDouble();
                return level;
            }
            catch (Exception ex) { ex.Source = Header + "GetATTLevel " + ex.Source; throw ex; }
        }

        public SAAverageType GetAverageType()
        {
            try
            {
                this.WriteString("AVER:TYPE ?");
                string type = this.ReadString();
                // Only a reply containing VID, compared in upper case, maps to VOLT; any other
                // reply, including an empty one, is reported as RMS.
                if (type.ToUpper().Contains("VID")) return SAAverageType.VOLT;
                else return SAAverageType.RMS;
            }
            catch (Exception ex) { ex.Source = Header + "GetAverageType " + ex.Source; throw ex; }
        }

        public double GetCenterFreq()
        {
            try
            {
                this.WriteString("FREQ:CENT ?");
                // The reply is divided by 1e6, so a reply of 1500000000 returns 1500; GetFreqSpan,
                // GetStartFreq and GetStopFreq scale the same way.
                return this.ReadDouble() / 1e6;
            }
            catch (Exception ex) { ex.Source = Header + "GetCenterFreq " + ex.Source; throw ex; }
        }

        public double GetdBperDivision()
        {
            throw new NotSupportedException();
        }

        public DisplayOption GetDisplayType()
        {
            throw new NotSupportedException();
        }

        public double GetExtAmpGaindB()
        {
            throw new NotSupportedException();
        }

        public double GetFreqSpan()
        {
            try
            {
                this.WriteString("FREQ:SPAN ?");
                return this.ReadDouble() / 1e6;
            }
            catch (Exception ex) { ex.Source = Header + "GetFreqSpan " + ex.Source; throw ex; }

        }

        public double GetMarkerFreq()
        {
            try
            {
                // Reads the marker counter frequency and returns the raw reply without the 1e6
                // scaling used by the other frequency getters; the counter is switched on by
                // SetMarker.
                this.WriteString("CALC:MARK:COUN:FREQ?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetMarkerFreq " + ex.Source; throw ex; }
        }

        public double GetMarkerLevel()
        {
            try
            {
                this.WriteString("CALC:MARK1:Y?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetMarkerLevel " + ex.Source; throw ex; }
        }

        public int GetNumAverage()
        {
            try
            {
                this.WriteString("AVER:COUN?");
                // ReadInteger parses the reply as an integer, unlike the ReadDouble calls used for
                // the level and frequency queries.
                return this.ReadInteger();
            }
            catch (Exception ex) { ex.Source = Header + "GetNumAverage " + ex.Source; throw ex; }
        }

        public int GetNumberPoints()
        {
            try
            {
                this.WriteString("SWE:POIN?");
                return this.ReadInteger();
            }
            catch (Exception ex) { ex.Source = Header + "GetNumberPoints " + ex.Source; throw ex; }
        }

        public double GetPeakExcursion()
        {
            try
            {
                this.WriteString("CALC:MARK:PEXC?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GeatPeakExcursion " + ex.Source; throw ex; }
        }

        public double GetPeakThreshold()
        {
            throw new NotSupportedException();
        }

        public RadioStandard GetRadioStandard()
        {
            throw new NotSupportedException();
        }

        public double GetRefLevel()
        {
            try
            {
                this.WriteString("DISP:TRAC:Y:RLEV ?");
                return  this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetRefLEvel " + ex.Source; throw ex; }
        }

        public double GetRefLevelOffset()
        {
            try
            {
                this.WriteString("DISP:TRAC:Y:RLEV:OFFS ?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetRefLevelOffset " + ex.Source; throw ex; }
        }

        public double GetResBW()
        {
            try
            {
                this.WriteString("BAND ?");
                // The bandwidth reply is returned unscaled, unlike the frequency getters.
                double resulf = this.ReadDouble();
                return resulf;
            }
            catch (Exception ex) { ex.Source = Header + "GetResBW " + ex.Source; throw ex; }
        }

        public double GetStartFreq()
        {
            try
            {
                this.WriteString("FREQ:STAR ?");
                double m_result = this.ReadDouble();
                return m_result / 1e6;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetStartFreq " + ex.Source;
                throw ex;
            }
        }

        public double GetStopFreq()
        {
            try
            {
                this.WriteString("FREQ:STOP ?");
                double m_result = this.ReadDouble();
                return m_result / 1e6;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetStopFreq " + ex.Source;
                throw ex;
            }
        }

        public double GetSweepTimeMS()
        {
            try
            {
                this.WriteString("SWE:TIME ?");
                // The reply is multiplied by 1000, so a reply of 0.05 returns 50; SetSweepTimeMS
                // sends its value with an ms suffix, so the two use the same unit.
                return this.ReadDouble() * 1000;
            }
            catch (Exception ex) { ex.Source = Header + "GetSweepTimeMS " + ex.Source; throw ex; }
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            throw new NotSupportedException();
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new NotSupportedException();
        }

        public double GetVbwRbwRatio()
        {
            try
            {
                this.WriteString("BAND:VID:RAT ?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetVbwRbwRatio " + ex.Source; throw ex; }
        }

        public double GetVidBW()
        {
            try
            {
                this.WriteString("BAND:VID ?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetVidBW " + ex.Source; throw ex; }
        }

        public double GetVideoTriggerLevel()
        {
            try
            {
                this.WriteString(":TRIG:LEV:VID ?");
                return this.ReadDouble();
            }
            catch (Exception ex) { ex.Source = Header + "GetVideoTriggerLevel " + ex.Source; throw ex; }
        }

        public bool IsAverageOn()
        {
            // No try block here, so failures propagate without the Header prefix on Source.
            this.WriteString("AVER ?");
            string result = this.ReadString();

            // True when the upper-cased reply contains ON or the reply contains the digit 1
            // anywhere; every other reply, including OFF or 0, gives false.
            if (result.ToUpper().Contains("ON") || result.Contains("1")) return true;
            return false;
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new NotSupportedException();
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new NotSupportedException();
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotSupportedException();
        }

        public void Preset()
        {
            // Sent without a try block, so a failure keeps its original Source.
            this.WriteString("SYST:PRES");
        }

        public bool QueryLLMarginResult()
        {
            throw new NotSupportedException();
        }

        public bool QueryLimitLineResult()
        {
            throw new NotSupportedException();
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new NotSupportedException();
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new NotSupportedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new NotSupportedException();
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            try
            {
                // Each enum value maps to a fixed unit keyword. Values without a case here, such
                // as DBUA, reach the default and throw, even though GetAmplUNIT can return DBUA.
                switch (type)
                {
                    case SAAmplitudeUnit.DBM: this.WriteString("UNIT:POW DBM"); break;
                    case SAAmplitudeUnit.DBMV: this.WriteString("UNIT:POW DBMV"); break;
                    case SAAmplitudeUnit.DBMA: this.WriteString("UNIT:POW DBMA"); break;
                    case SAAmplitudeUnit.V: this.WriteString("UNIT:POW VOLT"); break;
                    case SAAmplitudeUnit.W: this.WriteString("UNIT:POW WATT"); break;
                    case SAAmplitudeUnit.A: this.WriteString("UNIT:POW AMP"); break;
                    case SAAmplitudeUnit.DBUV: this.WriteString("UNIT:POW DBUV"); break;                 
                    case SAAmplitudeUnit.DBUVM: this.WriteString("UNIT:POW DBUV_MHz"); break;
                    case SAAmplitudeUnit.DBUAM: this.WriteString("UNIT:POW DBUA_MHz"); break;
                    case SAAmplitudeUnit.DBPT: this.WriteString(":UNIT:POW DBPT"); break;
                    default:
                        // The ArgumentOutOfRangeException is caught by the block below and
                        // rethrown with the Header prefix on its Source.
                        throw new ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude Unit");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAmplUnit " + ex.Source;
                throw ex;
            }
        }

        public void SetAttLevel(double value)
        {
            try
            {
                // The value is turned into text by string concatenation, which follows the current
                // thread culture, unlike the InvariantCulture formatting used in SetCenterFreq and
                // the string.Format setters.
                this.WriteString("INP:ATT " + value);
            }
            catch (Exception ex) { ex.Source = Header + "SetAttLevel " + ex.Source; throw ex; }
        }

        public void SetAttLevelAuto()
        {
            try
            {
                this.WriteString("INP:ATT:AUTO ON");
            }
            catch (Exception ex) { ex.Source = Header + "SetAttLevelAuto " + ex.Source; throw ex; }
        }

        public void SetPreAmplifire(bool OnOff)
        {
            // Throws a plain System.Exception rather than NotSupportedException, so a caller that
            // catches only NotSupportedException will not catch this; GetPreAmplifire does the
            // same.
            throw new System.Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void SetPeakThreshold(double threshold)
        {
            throw new NotSupportedException();
        }

        public void SetAverageType(SAAverageType average)
        {
            try
            {
                string setting;
                // The command is chosen first and written once after the switch, so an unsupported
                // value throws before anything reaches the instrument.
                switch (average)
                {
                    case SAAverageType.VOLT: setting = "AVER:TYPE VID"; break;
                    case SAAverageType.RMS: setting = "AVER:TYPE RMS"; break;
                    default:
                        throw new ArgumentOutOfRangeException("Average Type", average, "Unsupported average type");
                }
                this.WriteString(setting);
            }
            catch (Exception ex) { ex.Source = Header + "SetAveragetype " + ex.Source; throw ex; }
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = "FREQ:CENT ";
                switch (freqUnit)
                {
                    case SAFrequencyUnit.HZ:
                        // InvariantCulture keeps the decimal point a dot on any machine locale;
                        // for example SetCenterFreq(2.4, SAFrequencyUnit.GHZ) writes "FREQ:CENT
                        // 2.4GHz".
                        this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "Hz");
                        break;
                    case SAFrequencyUnit.KHZ:
                        this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "KHz");
                        break;
                    case SAFrequencyUnit.MHZ:
                        this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "MHz");
                        break;
                    case SAFrequencyUnit.GHZ:
                        this.WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "GHz");
                        break;
                    default:
                        // An unlisted unit throws before any write, so the instrument keeps its
                        // previous center frequency.
                        throw new ArgumentException("Unit not supported");
                }
            }
            catch (Exception ex) { ex.Source = Header + "SetCenterFreq " + ex.Source; throw ex; }
        }

        public void SetContinuousSweep()
        {
            try
            {
                this.WriteString("INIT:CONT ON");
            }
            catch (Exception ex) { ex.Source = Header + "SetContinuousSweep " + ex.Source; throw ex; }
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            throw new NotSupportedException();
        }

        public void SetDisplayLineLevel(double value)
        {
            throw new NotSupportedException();
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            throw new NotSupportedException();
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new NotSupportedException();
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The unit enum is formatted by its member name, so SetFreqSpan(10,
                // SAFrequencyUnit.MHZ) writes "FREQ:SPAN 10MHZ"; SetStartFreq, SetStopFreq,
                // SetResBW and SetVidBW build their commands the same way.
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:SPAN {0}{1}", Frequency, freqUnit);
                this.WriteString(command);
            }
            catch (Exception ex) { ex.Source = Header + "SetFreqSpan " + ex.Source; throw ex; }
        }

        public void SetIntoSAMode()
        {
            try
            {
                this.WriteString("INST:SEL SAN");
            }
            catch (Exception ex) { ex.Source = Header + "SetIntoSAMode " + ex.Source; throw ex; }
        }

        public void SetLLMargin(double margin)
        {
            throw new NotSupportedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotSupportedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No try block wraps this method, so exceptions keep their original Source. The marker and
        /// its counter are switched on and a sweep is started before the position commands, which
        /// then act on that sweep's trace.
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            string position;
            int x_position = 0;

            this.WriteString("CALC:MARK ON");
            this.WriteString("CALC:MARK:COUN ON");
            // *WAI makes the instrument finish the sweep before it carries out the marker commands
            // that follow.
            this.WriteString("INIT; *WAI");

            switch (absolutePosition)
            {
                case SAAbsolutePosition.PEAK:
                    this.WriteString("CALC:MARK:MAX:AUTO ON");
                    break;
                case SAAbsolutePosition.CENTER_FREQ:
                    this.WriteString("CALC:MARK:FUNC:CENT");
                    break;
                case SAAbsolutePosition.MIN:
                    this.WriteString("CALC:MARK:MIN:AUTO ON");
                    break;
                case SAAbsolutePosition.Absolute:
                    // Places the marker at a frequency, with the unit written by its enum member
                    // name, for example "CALC:MARK:X 900MHZ".
                    position = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CALC:MARK:X {0}{1}", frequency, unit);
                    this.WriteString(position);
                    break;
                case SAAbsolutePosition.MANUAL:
                    // Convert.ToInt32 rounds to the nearest integer with ties going to the even
                    // value, so 2.5 gives 2 and 3.5 gives 4; the result is sent without a unit.
                    x_position = Convert.ToInt32(frequency);
                    position = string.Format("CALC:MARK:X {0}", x_position);
                    this.WriteString(position);
                    break;                   
            }

            // Runs after the absolute placement. An unsupported offset throws only after the
            // marker, counter, sweep and position commands have already been written, so the
            // instrument state has changed by then.
            switch (offSet)
            {               
                case SAPositionOffset.NEXT_PEAK:
                    this.WriteString(":CALC:MARK:MAX:NEXT");
                    this.WriteString("*WAI");
                    break;
                case SAPositionOffset.NEXT_PEAK_LEFT:
                    this.WriteString("CALC:MARK:MAX:LEFT");
                    this.WriteString("*WAI");
                    break;
                case SAPositionOffset.NEXT_PEAK_RIGHT:
                    this.WriteString("CALC:MARK:MAX:RIGH");
                    this.WriteString("*WAI");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
                case SAPositionOffset.NONE:
                    // NONE still sends *WAI, so every supported offset ends with a wait for
                    // pending operations.
                    this.WriteString("*WAI");
                    break;
            }
        }

        public void SetMeasOff()
        {
            throw new NotSupportedException();
        }

        public void SetNumAverage(int value)
        {
            try
            {
                this.WriteString("AVER:COUN " + value);
            }
            catch (Exception ex) { ex.Source = Header + "SetNumAverage " + ex.Source; throw ex; }
        }

        public void SetNumberPoints(int NumPts)
        {
            try
            {
                this.WriteString("SWE:POIN " + NumPts);
            }
            catch (Exception ex) { ex.Source = Header + "SetNumberPoints " + ex.Source; throw ex; }
        }

        public void SetPeakExcursion(double excursion)
        {
            try
            {
                this.WriteString("CALC:MARK:PEXC " + excursion);
            }
            catch (Exception ex) { ex.Source = Header + "SetPeakExcursion " + ex.Source; throw ex; }
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            throw new NotSupportedException();
        }

        public void SetRefLevel(double value)
        {
            const string Command = "DISP:TRAC:Y:RLEV ";
            try
            {
                this.WriteString(Command + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex) { ex.Source = Header + "SetRefLevel " + ex.Source; throw ex; }
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            try
            {
                this.WriteString("DISP:TRAC:Y:RLEV:OFFS " + refLvlOffset);
            }
            catch (Exception ex) { ex.Source = Header + "SetRefLevelOffset " + ex.Source; throw ex; }
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            try
            {
                // A bandwidth of exactly zero is taken as a request for automatic resolution
                // bandwidth instead of a value.
                if (rbw == 0) SetResBWAuto();
                else
                {
                    string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND {0}{1}", rbw, freqUnit);
                    this.WriteString(command);
                }
            }
            catch (Exception ex) { ex.Source = Header + "SetRefLevelOffset " + ex.Source; throw ex; }
        }

        public void SetResBWAuto()
        {
            try
            {
                this.WriteString("BAND:AUTO ON");
            }
            catch (Exception ex) { ex.Source = Header + "SetResBWAuto " + ex.Source; throw ex; }
        }

        public void SetSingleSweep()
        {
            try
            {
                // Continuous sweep is switched off first so the immediate trigger below runs one
                // sweep and then stops.
                this.WriteString("INIT:CONT OFF");
                this.WriteString("INIT:IMM; *OPC?");
                // Blocks until the *OPC? reply arrives, which IEEE 488.2 sends only after pending
                // operations, here the sweep, have completed; the reply text itself is discarded.
                this.ReadString();
            }
            catch (Exception ex) { ex.Source = Header + "SetSingleSweep " + ex.Source; throw ex; }
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:STAR {0}{1}", Frequency, freqUnit);
                this.WriteString(command);
            }
            catch (Exception ex) { ex.Source = Header + "SetStartFreq " + ex.Source; throw ex; }
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:STOP {0}{1}", Frequency, freqUnit);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetStopFreq " + ex.Source;
                throw ex;
            }
        }

        public void SetSweepTimeAuto()
        {
            try
            {
                this.WriteString("SWE:TIME:AUTO ON");
            }
            catch (Exception ex) { ex.Source = Header + "SetSweepTimeAuto " + ex.Source; throw ex; }
        }

        public void SetSweepTimeMS(double time)
        {
            try
            {
                // The value is concatenated with an ms suffix, so SetSweepTimeMS(50) writes
                // "SWE:TIME 50ms".
                this.WriteString("SWE:TIME " + time + "ms");
            }
            catch (Exception ex) { ex.Source = Header + "SetSweeptimeMS " + ex.Source; throw ex; }
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new NotSupportedException();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                this.WriteString("BAND:VID:RAT " + ratio);
            }
            catch (Exception ex) { ex.Source = Header + "SetVbwRbwRation " + ex.Source; throw ex; }
        }

        public void SetVbwRbwRatioAuto()
        {
            try
            {
                this.WriteString("BAND:VID:RAT AUTO");
            }
            catch (Exception ex) { ex.Source = Header + "SetVbwRbwRatioAuto " + ex.Source; throw ex; }
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND:VID {0}{1}", videoBW, unit);
                this.WriteString(command);
            }
            catch (Exception ex) { ex.Source = Header + "SetVidBW " + ex.Source; throw ex; }
        }

        public void SetVidBWAuto()
        {
            try
            {
                this.WriteString("BAND:VID:AUTO ON");
            }
            catch (Exception ex) { ex.Source = Header + "SetVidBWAuto " + ex.Source; throw ex; }
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            throw new NotSupportedException();
        }

        public void SetdBperDivision(double value)
        {
            throw new NotSupportedException();
        }

        public void StartAveraging()
        {
            throw new NotSupportedException();
        }

        public void StartSweep()
        {
            try
            {
                // Starts a sweep and asks the instrument to set the operation complete bit when it
                // is done, without waiting; WaitCommandComplete with a timeout polls for that bit.
                this.WriteString("INIT; *OPC");
            }
            catch (Exception ex) { ex.Source = Header + "StartSweep " + ex.Source; throw ex; }
        }

        /// <summary>
        /// The timeout is a count of polls rather than a measured time: each poll adds a register
        /// read and a sleep of at least 1 ms, so the real wait can be longer than timeOutMs
        /// milliseconds.
        /// </summary>
        public void WaitCommandComplete(int timeOutMs)
        {
            // With -1 the method blocks on an *OPC? reply with no limit of its own, beyond any
            // timeout in ReadString.
            if (timeOutMs == -1)
            {
                this.WriteString("*OPC?");
                this.ReadString();
            }
            else
            {
                // The status register is read once before the loop, so a bit already set returns
                // at once without sleeping.
                byte ESR = GetESR();
                int i = 0;
                // Bit 0 of the event status register is the IEEE 488.2 operation complete bit.
                // With timeOutMs of 3 the loop polls at most three more times; with 0 it never
                // enters and only the first read counts.
                while ((ESR & 0x01) == 0 && i++ < timeOutMs)
                {
                    ESR = GetESR();
                    Thread.Sleep(1);
                }
                // Throws a plain Exception without the Header prefix when the bit is still clear
                // after the last poll.
                if ((ESR & 0x01) == 0) throw new Exception("Command not completed.");
            }
        }

        public void SetFFTWidth(double fftWindow)
        {
            throw new NotSupportedException();
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            throw new NotSupportedException();
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new NotSupportedException();
        }

        public void SetRBWType(RBWType rbwType)
        {
            throw new NotSupportedException();
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new NotSupportedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotSupportedException();
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new NotSupportedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region ISpectrumAnalyzer Members


        /// <summary>
        /// Explicit interface member: calling Reset through an ISpectrumAnalyzer reference runs the
        /// inherited Reset of the instrument base class.
        /// </summary>
        void ISpectrumAnalyzer.Reset()
        {
            base.Reset();
        }

        #endregion
    }
}
