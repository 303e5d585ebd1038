/*
 * Controls a spectrum analyzer over an IEEE 488 link by sending SCPI text commands with
 * WriteString and parsing replies read back with ReadString, ReadDouble, ReadInteger or a binary
 * block read. Most getters and setters wrap the exchange in a catch that prefixes the exception
 * Source with Header and the method name, then rethrows. The center, span, start and stop getters
 * divide the instrument's Hz reply by 1E6 and return MHz. Two fields carry state: isCPMode lets
 * ConfigureChannelPower select the channel-power function only once until ConfigureMeasureOff
 * clears it, and currentTriggerMode holds the trigger choice that GetIqCaptureData applies.
 * Measurement methods depend on order: settings are written first, then INIT with *WAI or *OPC
 * runs a sweep, and results are queried only after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using System.Threading;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Implements the general, one-button, TOI, zero-span, peak-table and IQ-capture analyzer
    /// interfaces on top of the IEEE488Instrument transport. Members not listed in the overview
    /// throw NotImplementedException or a plain Exception when called.
    /// </summary>
    public class SA_RS_FSQ26 : IEEE488Instrument, ISpectrumAnalyzer_OneButtonMeasurement, ISpectrumAnalyzer_TOI, ISpectrumAnalyzer_ZeroSpan, ISpectrumAnalyzer_PeakTable, ISpectrumAnalyzer_IqCapture, ISpectrumAnalyzer
    {
        /// <summary>
        /// True after ConfigureChannelPower has sent the CPOW selection. Only ConfigureMeasureOff
        /// sets it back to false, and only when the instrument reports no error. It starts as
        /// false.
        /// </summary>
        bool isCPMode;
        /// <summary>
        /// Written only by SetIqCaptureTriggerMode and read only by GetIqCaptureData. Until it is
        /// set, it holds the enum's default value, and any value other than Immediate yields an
        /// external trigger.
        /// </summary>
        SA_IQ_CAPTURE_TRIGGER_MODE currentTriggerMode;

        public double MinFreqRange
        {
            get { return 20; }
        }

        public double MaxFreqRange
        {
            get { return 3600; }
        }

        public double MaxRefLevel
        {
            get { return 30; }
        }

        /// <summary>
        /// Goes at the front of e.Source in the catch blocks, so a failure in EnableAveraging
        /// reports a Source that begins "SA_RS_FSQ3: EnableAveraging ".
        /// </summary>
        public string Header
        {
            get { return "SA_RS_FSQ3: "; }
        }
        /// <summary>
        /// Maps a frequency unit to its text suffix with a leading space, for example MHZ gives "
        /// MHz". Any enum value without a case falls back to " Hz".
        /// </summary>
        private string getUnitsString(SAFrequencyUnit units)
        {
            string units2 = " Hz";
            switch (units)
            {
                case SAFrequencyUnit.GHZ:
                    units2 = " GHz";
                    break;

                case SAFrequencyUnit.HZ:
                    units2 = " Hz";
                    break;

                case SAFrequencyUnit.KHZ:
                    units2 = " kHz";
                    break;

                case SAFrequencyUnit.MHZ:
                    units2 = " MHz";
                    break;
            }
            return units2;
        }

        #region SPECTRUM_ANALYZER Members

        public void AdjustRefLevel(double refLevel)
        {
            throw new NotImplementedException();
        }

        public void ApplySelectedCorrectionSets(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void DisplayTitle(string title)
        {
            throw new NotImplementedException();
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            throw new NotImplementedException();
        }

        public void DisplayLimitLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void DisplayLimitLIne(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableAveraging(bool onOff)
        {
            try
            {
                // Averaging only switches the averaging state here. The count is sent separately
                // by SetNumAverage or ToiSetAverageCount.
                if (onOff == true)
                {
                    WriteString("AVER ON");
                }
                else
                {
                    WriteString("AVER OFF");
                }
            }
            catch (Exception e)
            {
                // The same catch pattern appears throughout the class: it keeps the original
                // exception, prepends Header and the method name to its Source, and rethrows it.
                e.Source = Header + "EnableAveraging " + e.Source;
                throw e;
            }

        }

        public void EnableDisplayLine(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableIntPreamp(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableLimitLineTesting(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Queries the current power unit and maps the instrument's keyword to SAAmplitudeUnit. The
        /// comparison is exact and case-sensitive, so "DBM" matches but "dBm" falls to the default.
        /// </summary>
        public SAAmplitudeUnit GetAmplUNIT()
        {
            SAAmplitudeUnit ampType;

            try
            {
                WriteString("UNIT:Pow? ");
                string unitString = ReadString().Replace("\\n", "");
                // Short and long forms are both accepted for the linear units, for example "V" and
                // "VOLT" both map to SAAmplitudeUnit.V.
                switch (unitString)
                {
                    case "DBM":
                        ampType = SAAmplitudeUnit.DBM;
                        break;
                    case "DBMV":
                        ampType = SAAmplitudeUnit.DBMV;
                        break;
                    case "V":
                    case "VOLT":
                        ampType = SAAmplitudeUnit.V;
                        break;
                    case "W":
                    case "WATT":
                        ampType = SAAmplitudeUnit.W;
                        break;
                    case "A":
                    case "AMP":
                        ampType = SAAmplitudeUnit.A;
                        break;
                    case "DBUV":
                        ampType = SAAmplitudeUnit.DBUV;
                        break;
                    case "DBUA":
                        ampType = SAAmplitudeUnit.DBUA;
                        break;
                    case "DBUV_M":
                        ampType = SAAmplitudeUnit.dBuV_MHz;
                        break;
                    case "DBUA_M":
                        ampType = SAAmplitudeUnit.dBuA_MHz;
                        break;
                    case "DBPT":
                        ampType = SAAmplitudeUnit.DBPT;
                        break;
                    default:
                        // An unmatched keyword raises InstrumentException. The catch below then
                        // tags its Source like any other failure.
                        throw new InstrumentException("Unknown amplitude type: " + unitString);
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "GetAmplUNIT " + e.Source;
                throw e;
            }

            return ampType;
        }

        public double GetAttLevel()
        {
            try
            {
                WriteString("INP:ATT ?");
                double atten = ReadDouble();

                return atten;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetATTLevel " + e.Source;
                throw e;
            }
        }

        public SAAverageType GetAverageType()
        {

            try
            {
                WriteString("AVER:TYPE ?");
                string average = ReadString();
                // Only a reply containing "VID", in any case, maps to VIDeo. Every other reply,
                // including an unexpected one, is reported as RMS.
                if (average.ToUpper().Contains("VID"))
                    return SAAverageType.VIDeo;
                else
                    return SAAverageType.RMS;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetAverageType " + e.Source;
                throw e;
            }
        }

        public double GetCenterFreq()
        {
            try
            {
                WriteString("FREQ:CENT ?");
                // Converts the Hz reply to MHz. A reply of 2.4E9 returns 2400.
                return ReadDouble() / 1E6;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetCenterFreq " + e.Source;
                throw e;
            }
        }

        public double GetdBperDivision()
        {
            throw new NotImplementedException();
        }

        public DisplayOption GetDisplayType()
        {
            throw new NotImplementedException();
        }

        public double GetExtAmpGaindB()
        {
            throw new NotImplementedException();
        }

        public double GetFreqSpan()
        {
            try
            {
                WriteString("FREQ:SPAN?");
                // Returns MHz, the same as GetCenterFreq, so a 10E6 span returns 10.
                return ReadDouble() / 1E6;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetFreqSpan " + e.Source;
                throw e;
            }
        }

        public double GetMarkerFreq()
        {
            try
            {
                WriteString("CALC:MARK1:X?");
                // Unlike the frequency getters, the marker X value is returned exactly as the
                // instrument reports it, with no scaling.
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetMarkerFreq " + e.Source;
                throw e;
            }
        }

        public double GetMarkerLevel()
        {
            try
            {
                WriteString("CALC:MARK1:Y?");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetMarkerLevel " + e.Source;
                throw e;
            }
        }

        public int GetNumAverage()
        {
            try
            {
                WriteString("AVER:COUN?");
                return ReadInteger();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetNumAverage " + e.Source;
                throw e;
            }
        }

        public int GetNumberPoints()
        {
            try
            {
                WriteString("SWE:POIN?");
                return ReadInteger();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetNumberPoints " + e.Source;
                throw e;
            }
        }

        public double GetPeakExcursion()
        {
            try
            {
                WriteString("CALC:MARK:PEXC?");
                return ReadDouble();
            }

            catch (Exception e)
            {
                e.Source = Header + "GeatPeakExcursion " + e.Source;
                throw e;
            }
        }

        public double GetPeakThreshold()
        {
            throw new NotImplementedException();
        }

        public RadioStandard GetRadioStandard()
        {
            throw new NotImplementedException();
        }

        public double GetRefLevel()
        {
            try
            {
                WriteString("DISP:TRAC:Y:RLEV?");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetRefLEvel " + e.Source;
                throw e;
            }
        }

        public double GetRefLevelOffset()
        {
            string command;
            double amp;
            try
            {
                command = "DISP:TRAC:Y:RLEV:OFFS ?";
                WriteString(command);
                amp = ReadDouble();
                return amp;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetRefLevelOffset " + e.Source;
                throw e;
            }
        }

        public double GetResBW()
        {
            try
            {
                WriteString("BAND ?");
                double dRBW = ReadDouble();

                return dRBW;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetResBW " + e.Source;
                throw e;
            }
        }

        public double GetStartFreq()
        {
            try
            {
                WriteString("FREQ:STAR?");
                double freq = ReadDouble();
                return freq / 1E6;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetStartFreq " + e.Source;
                throw e;
            }
        }

        public double GetStopFreq()
        {
            try
            {
                WriteString("FREQ:STOP?");
                double freq = ReadDouble();
                return freq / 1E6;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetStopFreq " + e.Source;
                throw e;
            }
        }

        public double GetSweepTimeMS()
        {
            try
            {
                WriteString("SWE:TIME?");

                // Converts the seconds reply to milliseconds. A reply of 0.05 returns 50.
                return ReadDouble() * 1000;

            }
            catch (Exception e)
            {
                e.Source = Header + "GetSweepTimeMS " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Reads trace 1 as comma-separated ASCII and builds a matching frequency axis from the
        /// start and stop frequencies. Both of those come from GetStartFreq and GetStopFreq, so
        /// freqList is in MHz.
        /// </summary>
        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            double startFreq;
            double stopFreq;
            double deltaFreq;
            double readBuffSize;
            int numVal;
            string trace;
            string[] traceValues;

            try
            {
                // The read budget is 20 characters per point. With 1001 points, ReadString is
                // asked for 20020 characters.
                readBuffSize = 20;
                int numpoints = GetNumberPoints();

                freqList = new double[numpoints];
                // The caller's numPts must equal the instrument's SWE:POIN setting, or an
                // ArgumentOutOfRangeException is raised before any trace data is requested.
                if (numpoints != numPts)
                {
                    throw new ArgumentOutOfRangeException("Input numPts doesnt match with instruments setting of NumberPoints");
                }

                numVal = numpoints * (int)readBuffSize;

                valueList = new double[numpoints];


                // ASCII format must be selected before the data query so that the reply can be
                // split on commas and parsed as text.
                WriteString(":FORM:DATA ASC");
                WriteString(":TRAC:DATA? TRACE1");
                trace = ReadString(numVal);

                trace = trace.Replace("\\n", "");
                traceValues = trace.Split(',');
                // Both arrays are sized again from the number of values actually received, so the
                // output length follows the reply and not numpoints.
                freqList = new double[traceValues.Length];
                valueList = new double[traceValues.Length];
                startFreq = GetStartFreq();
                stopFreq = GetStopFreq();
                // Points are spaced evenly from start to stop. With start 100, stop 200 and 101
                // values, deltaFreq is 1 and freqList[i] is 100 + i.
                deltaFreq = (stopFreq - startFreq) / Convert.ToDouble(traceValues.Length - 1);

                for (int i = 0; i < traceValues.Length; i++)
                {
                    freqList[i] = startFreq + deltaFreq * i;
                    valueList[i] = Convert.ToDouble(traceValues[i]);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetTrace " + ex.Source;
                throw ex;
            }
        }

        public double GetTraceAverageResults(int traceId)
        {
            throw new NotImplementedException();
        }

        public double GetVbwRbwRatio()
        {

            try
            {
                WriteString("BAND:VID:RAT ?");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetVbwRbwRatio " + e.Source;
                throw e;
            }
        }

        public double GetVidBW()
        {
            try
            {
                WriteString("BAND:VID ?");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetVidBW " + e.Source;
                throw e;
            }
        }


        public double GetVideoTriggerLevel()
        {
            try
            {
                WriteString(":TRIG:LEV:VID ?");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetVideoTriggerLevel " + e.Source;
                throw e;
            }
        }

        public bool IsAverageOn()
        {
            WriteString("AVER ?");

            string average = ReadString();
            // Treats any reply containing "ON", in any case, or the character "1" as enabled.
            // Every other reply returns false.
            if (average.ToUpper().Contains("ON") || average.Contains("1"))
            {
                return true;
            }

            else
            {
                return false;
            }
        }

        public bool IsMarkerSignalTrackingOn()
        {
            throw new NotImplementedException();
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            throw new NotImplementedException();
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            throw new NotImplementedException();
        }

        public void Preset()
        {
            // Sends a system preset and does not wait for it to finish. Follow it with
            // WaitCommandComplete(-1) if later commands depend on the preset state.
            WriteString("SYST:PRES");

        }

        public bool QueryLLMarginResult()
        {
            throw new NotImplementedException();
        }

        public bool QueryLimitLineResult()
        {
            throw new NotImplementedException();
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            throw new NotImplementedException();
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            throw new NotImplementedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            throw new NotImplementedException();
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            string unitString = "";
            try
            {
                // Builds the complete UNIT:POW command for each supported unit. The DBPT case
                // carries a leading colon, which makes it an absolute SCPI path.
                switch (type)
                {
                    case SAAmplitudeUnit.DBM:
                        unitString = "UNIT:POW DBM";
                        break;
                    case SAAmplitudeUnit.DBMV:
                        unitString = "UNIT:POW DBMV";
                        break;
                    case SAAmplitudeUnit.dBmcA:
                        unitString = "UNIT:POW DBMA";
                        break;
                    case SAAmplitudeUnit.V:
                        unitString = "UNIT:POW VOLT";
                        break;
                    case SAAmplitudeUnit.W:
                        unitString = "UNIT:POW WATT";
                        break;
                    case SAAmplitudeUnit.A:
                        unitString = "UNIT:POW AMP";
                        break;
                    case SAAmplitudeUnit.DBUV:
                        unitString = "UNIT:POW DBUV";
                        break;
                    case SAAmplitudeUnit.dBuV_MHz:
                        unitString = "UNIT:POW DBUV_MHz";
                        break;
                    case SAAmplitudeUnit.dBuA_MHz:
                        unitString = "UNIT:POW DBUA_MHz";
                        break;
                    case SAAmplitudeUnit.DBPT:
                        unitString = ":UNIT:POW DBPT";
                        break;
                    default:
                        // An unit not listed here throws before anything is written, so the
                        // instrument setting stays unchanged.
                        throw new ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude Unit");
                }

                WriteString(unitString);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetAmplUnit " + e.Source;
                throw e;
            }
        }

        public void SetAttLevel(double value)
        {
            try
            {
                WriteString("INP:ATT " + value);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetAttLevel " + e.Source;
                throw e;
            }
        }

        public void SetAttLevelAuto()
        {
            try
            {
                WriteString("INP:ATT:AUTO ON");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetAttLevelAuto " + e.Source;
                throw e;
            }
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void SetPeakThreshold(double threshold)
        {
            throw new NotImplementedException();
        }

        public void SetAverageType(SAAverageType average)
        {
            string averageString;

            try
            {
                switch (average)
                {
                    case SAAverageType.VIDeo:
                        averageString = "AVER:TYPE VID";
                        break;
                    case SAAverageType.RMS:
                        averageString = "AVER:TYPE RMS";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Average Type", average, "Unsupported average type");
                }

                WriteString(averageString);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetAveragetype " + e.Source;
                throw e;
            }
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            string command;

            try
            {
                command = "FREQ:CENT ";
                switch (freqUnit)
                {
                    case SAFrequencyUnit.HZ:
                        // Formats the value with the invariant culture so the decimal separator is
                        // always a point. For example, 2412.5 with MHZ sends "FREQ:CENT
                        // 2412.5MHz".
                        WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "Hz");
                        break;
                    case SAFrequencyUnit.KHZ:
                        WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "KHz");
                        break;
                    case SAFrequencyUnit.MHZ:
                        WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "MHz");
                        break;
                    case SAFrequencyUnit.GHZ:
                        WriteString(command + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "GHz");
                        break;
                    default:
                        // Any frequency unit other than the four listed is rejected without
                        // sending a command.
                        throw new ArgumentException("Unit not supported");
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetCenterFreq " + e.Source;
                throw e;
            }
        }

        public void SetContinuousSweep()
        {
            try
            {
                WriteString("INIT:CONT ON");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetContinuousSweep " + e.Source;
                throw e;
            }
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            throw new NotImplementedException();
        }

        public void SetDisplayLineLevel(double value)
        {
            throw new NotImplementedException();
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            throw new NotImplementedException();
        }

        public void SetExtAmpGaindB(double gain)
        {
            throw new NotImplementedException();
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            string command;

            try
            {
                // The unit comes from the enum member name, so 10 with MHZ sends "FREQ:SPAN
                // 10MHZ". SetStartFreq, SetStopFreq and SetVidBW build their commands the same
                // way.
                command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:SPAN {0}{1}", Frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetFreqSpan " + e.Source;
                throw e;
            }
        }

        public void SetIntoSAMode()
        {
            try
            {
                // Selects the spectrum analyzer application. ConfigureMeasureOff and ToiConfigure
                // rely on this same command to leave other measurement modes.
                this.WriteString("INST:SEL SAN");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetIntoSAMode " + e.Source;
                throw e;
            }

        }

        public void SetLLMargin(double margin)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            throw new NotImplementedException();
        }

        public void SetLimitLine(string fileName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Turns on marker 1 with its frequency counter, runs a sweep, and then places the marker
        /// by an absolute rule followed by an optional relative move. This method has no catch
        /// block, so exceptions reach the caller without the Header prefix.
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            string command;
            int channelCnt = 0;

            WriteString("CALC:MARK ON");
            WriteString("CALC:MARK:COUN ON");
            // The sweep is finished before the marker is placed, so peak and minimum searches act
            // on a complete trace.
            WriteString("INIT;*WAI");
            switch (absolutePosition)
            {
                case SAAbsolutePosition.MIN:
                    WriteString("CALC:MARK:MIN:AUTO ON");
                    break;
                case SAAbsolutePosition.CENTER_FREQ:
                    WriteString("CALC:MARK:FUNC:CENT");
                    break;
                case SAAbsolutePosition.PEAK:
                    WriteString("CALC:MARK:MAX:AUTO ON");
                    break;
                case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                    // The frequency is formatted with the invariant culture and the enum name is
                    // appended as the unit, so 1.5 with GHZ sends "CALC:MARK:X 1.5GHZ".
                    command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CALC:MARK:X {0}{1}", frequency, unit);
                    WriteString(command);
                    break;
                case SAAbsolutePosition.FrequencyChannelNumber:
                    // Convert.ToInt32 rounds to the nearest even integer on a tie, so 2.5 becomes
                    // 2 and 3.5 becomes 4. The number is sent with no unit.
                    channelCnt = Convert.ToInt32(frequency);

                    command = string.Format("CALC:MARK:X {0}", channelCnt);

                    WriteString(command);
                    break;
            }

            // An absolute position with no case above sends nothing, and the offset still applies
            // from wherever the marker is.
            switch (offSet)
            {
                case SAPositionOffset.NONE:
                    break;
                case SAPositionOffset.NEXT_PEAK:
                    WriteString(":CALC:MARK:MAX:NEXT");
                    break;
                case SAPositionOffset.LEFT:
                    WriteString("CALC:MARK:MAX:LEFT");
                    break;
                case SAPositionOffset.RIGHT:
                    WriteString("CALC:MARK:MAX:RIGH");
                    break;
                default:
                    // This check runs after the absolute position commands have already been sent,
                    // so a bad offset leaves the marker moved and then throws.
                    throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
            }

            // Makes the instrument complete the marker commands before it accepts any later
            // command.
            WriteString("*WAI");
        }

        public void SetMeasOff()
        {
            throw new NotImplementedException();
        }

        public void SetNumAverage(int value)
        {
            try
            {
                WriteString("AVER:COUN " + value);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetNumAverage " + e.Source;
                throw e;
            }
        }

        public void SetNumberPoints(int NumPts)
        {
            try
            {
                WriteString("SWE:POIN " + NumPts);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetNumberPoints " + e.Source;
                throw e;
            }
        }

        public void SetPeakExcursion(double excursion)
        {
            try
            {
                WriteString("CALC:MARK:PEXC " + excursion);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetPeakExcursion " + e.Source;
                throw e;
            }
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            throw new NotImplementedException();
        }

        public void SetRefLevel(double value)
        {
            try
            {
                WriteString("DISP:TRAC:Y:RLEV " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRefLevel " + e.Source;
                throw e;
            }
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            try
            {
                WriteString("DISP:TRAC:Y:RLEV:OFFS " + refLvlOffset);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRefLevelOffset " + e.Source;
                throw e;
            }
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            string command;
            try
            {
                // A bandwidth of exactly 0 switches to automatic RBW. Any other value is sent as
                // given, so 100 with KHZ sends "BAND:RES 100 KHZ", with a space before the unit
                // name.
                if (rbw == 0)
                {
                    SetResBWAuto();
                }
                else
                {
                    command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND:RES {0} {1}", rbw, freqUnit);
                    WriteString(command);
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRefLevelOffset " + e.Source;
                throw e;
            }

        }

        public void SetResBWAuto()
        {
            try
            {
                WriteString("BAND:AUTO ON");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetResBWAuto " + e.Source;
                throw e;
            }
        }

        public void SetSingleSweep()
        {
            try
            {
                // Continuous sweep must be switched off first. Otherwise the INIT that follows
                // would not give exactly one complete sweep, and the *WAI would not mark its end.
                WriteString("INIT:CONT OFF");
                WriteString("INIT;*WAI");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetSingleSweep " + e.Source;
                throw e;
            }
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            string command;
            try
            {
                command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:STAR {0}{1}", Frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetStartFreq " + e.Source;
                throw e;
            }
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            string command;
            try
            {
                command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:STOP {0}{1}", Frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetStopFreq " + e.Source;
                throw e;
            }
        }

        public void SetSweepTimeAuto()
        {
            try
            {
                WriteString("SWE:TIME:AUTO ON");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetSweepTimeAuto " + e.Source;
                throw e;
            }
        }

        public void SetSweepTimeMS(double time)
        {
            try
            {
                // The value is sent in milliseconds, so 50 sends "SWE:TIME 50ms". This matches the
                // unit that GetSweepTimeMS returns.
                WriteString("SWE:TIME " + time + "ms");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetSweeptimeMS " + e.Source;
                throw e;
            }
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            throw new NotImplementedException();
        }

        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                WriteString("BAND:VID:RAT " + ratio);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVbwRbwRation " + e.Source;
                throw e;
            }
        }

        public void SetVbwRbwRatioAuto()
        {
            try
            {
                WriteString("BAND:VID:RAT AUTO");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVbwRbwRatioAuto " + e.Source;
                throw e;
            }
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            string command;
            try
            {
                command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "BAND:VID {0}{1}", videoBW, unit);
                WriteString(command);

            }
            catch (Exception e)
            {
                e.Source = Header + "SetVidBW " + e.Source;
                throw e;
            }
        }

        public void SetVidBWAuto()
        {
            try
            {
                WriteString("BAND:VID:AUTO ON");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVidBWAuto " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the trigger source and level, then the slope, then checks the error queue. The
        /// percentage is computed first for every mode, so GetRefLevel is called even for FREE and
        /// EXTERNAL.
        /// </summary>
        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            // Clears the instrument's error queue, so the CheckForError calls below report only
            // errors raised by this configuration.
            WriteString("*CLS");
            double reflevel = GetRefLevel();
            // The video level is expressed as a percentage of the display height below the
            // reference level. With reflevel 0 and traceLevel -30.7, the result is 100 - 30.7 =
            // 69.3, and the cast truncates it to 69.
            int traceLevelPercentage = (int)(100 - ((reflevel) - (traceLevel)));

            try
            {
                switch (triggerMode)
                {
                    case VideoTriggerMode.EXTERNAL:
                        // The external level must lie strictly between 0.5 and 3.5. Both boundary
                        // values are rejected.
                        if (traceLevel > 0.5 && traceLevel < 3.5)
                        {
                            WriteString("TRIG:SOUR EXT");
                            WriteString("SWE:EGAT:SOUR EXT");
                            WriteString("TRIG:SEQ:LEV:EXT  " + traceLevel);
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be within diagram height)");
                        }

                        break;
                    case VideoTriggerMode.FREE:
                        WriteString("TRIG:SOUR IMM");
                        CheckForError();
                        break;
                    case VideoTriggerMode.VIDEO:
                        WriteString("TRIG:SOUR VID");
                        // Only 0 to 100 percent is accepted. A traceLevel above the reference
                        // level gives more than 100, for example -10 reference and 0 trace gives
                        // 110, and it throws.
                        if (traceLevelPercentage >= 0 && traceLevelPercentage <= 100)
                        {
                            WriteString("TRIG:LEV:VID " + traceLevelPercentage + " PCT");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be within diagram height)");
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Trigger Mode", triggerMode, "Unsupported trigger mode");
                }

                // The slope is sent only for EXTERNAL and VIDEO. Free run has no trigger edge.
                if (positiveSlope && triggerMode != VideoTriggerMode.FREE)
                {
                    WriteString("TRIG:SLOP POS");
                }
                else if (!positiveSlope && triggerMode != VideoTriggerMode.FREE)
                {
                    WriteString("TRIG:SLOP NEG");
                }

                CheckForError();

            }
            catch (Exception e)
            {
                e.Source = Header + "SetVideoTriggerMode " + e.Source;
                throw e;
            }
        }

        public void SetdBperDivision(double value)
        {
            throw new NotImplementedException();
        }

        public void StartAveraging()
        {
            throw new NotImplementedException();
        }

        public void StartSweep()
        {
            try
            {
                // Starts a sweep with *OPC, which sets the Operation Complete bit in the event
                // status register when the sweep ends. WaitCommandComplete with a positive timeout
                // polls for that bit.
                WriteString("INIT; *OPC");
            }
            catch (Exception e)
            {
                e.Source = Header + "StartSweep " + e.Source;
                throw e;
            }
        }

        public void SetFFTWidth(double fftWindow)
        {
            throw new NotImplementedException();
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            throw new NotImplementedException();
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            throw new NotImplementedException();
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new NotImplementedException();
        }

        public void SetRBWType(RBWType rbwType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Supports four trace modes. Any other option throws before a command is sent, and after a
        /// supported write the error queue is checked.
        /// </summary>
        public void SetTraceType(TraceTypeOption traceType)
        {
            switch (traceType)
            {
                case TraceTypeOption.WRIT:
                    WriteString("DISP:WIND:TRAC:MODE WRIT");
                    break;
                case TraceTypeOption.Fast_Average:
                    WriteString("DISP:WIND:TRAC:MODE AVER");
                    break;
                case TraceTypeOption.MAXH:
                    WriteString("DISP:WIND:TRAC:MODE MAXH");
                    break;
                case TraceTypeOption.MINH:
                    WriteString("DISP:WIND:TRAC:MODE MINH");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Input traceType not supported or not implemented. Check Datasheet");
            }

            CheckForError();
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

        /// <summary>
        /// With -1, the method blocks on an *OPC? reply. Otherwise it polls bit 0 of the event
        /// status register, which is set only after a command that ended with *OPC, such as
        /// StartSweep's "INIT; *OPC".
        /// </summary>
        public void WaitCommandComplete(int timeOutMs)
        {
            if (timeOutMs == -1)
            {
                WriteString("*OPC?");
                ReadString();
                return;
            }

            byte opc = GetESR();
            int cur_to = 0;

            // The counter limits the number of polls, each followed by a 1 ms sleep. With
            // timeOutMs 0, only the first ESR read is made before the check below.
            while (((opc & 0x01) == 0) && cur_to++ < timeOutMs)
            {
                opc = GetESR();
                System.Threading.Thread.Sleep(1);
            }

            // The method throws only if the bit is still clear after the last poll. Any set bit
            // returns immediately.
            if ((opc & 0x01) == 0)
            {
                throw new Exception("Command not completed.");
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the IEEE488Instrument reset. The
        /// class exposes no other Reset of its own.
        /// </summary>
        void ISpectrumAnalyzer.Reset()
        {
            base.Reset();
        }

        #endregion

        #region SPECTRUM_ANALYZER_OneButtonMeasurement

        /// <summary>
        /// Selects the channel-power function once per mode session and then writes averaging,
        /// integration bandwidth, span, RRC filter and, optionally, reference-level settings.
        /// integBW and span are always sent in MHz.
        /// </summary>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {
                // The CPOW selection and the 500 ms pause run only on the first call after
                // construction or after ConfigureMeasureOff, so repeated calls skip the mode
                // switch.
                if (!isCPMode)
                {
                    isCPMode = true;
                    WriteString("CALC:MARK:FUNC:POW:SEL CPOW");
                    Thread.Sleep(500);
                }

                // The averaging state is set on before AVER ON or OFF follows. The count and type
                // are sent only when averageOn is true, and otherwise the earlier count and type
                // stay in effect.
                string cmd = "AVER:STAT ON";
                WriteString(cmd);
                cmd = string.Format("AVER {0}", cppParams.averageOn ? "ON" : "OFF");
                WriteString(cmd);
                if (cppParams.averageOn)
                {
                    cmd = string.Format("AVER:COUNT {0}", cppParams.averageNum);
                    WriteString(cmd);
                    cmd = string.Format("AVER:STAT ON", cppParams.averageOn ? "ON" : "OFF");
                    WriteString(cmd);
                    // Video termination maps to VID. Every other averaging mode is sent as LIN.
                    if (cppParams.averageTerminationControl == AveragingMode.Video)
                        cmd = string.Format("AVER:TYPE VID");
                    else
                        cmd = string.Format("AVER:TYPE LIN");
                    WriteString(cmd);
                }


                cmd = string.Format("SENS:POW:ACH:BWID:CHAN {0} MHZ", cppParams.integBW);
                WriteString(cmd);

                cmd = string.Format("FREQ:SPAN {0} MHZ", cppParams.span);

                WriteString(cmd);

                // The roll-off alpha is sent only when the RRC filter is enabled.
                cmd = string.Format("ESP:FILT:RRC:STAT {0}", cppParams.rrcFilterOn ? "ON" : "OFF");
                WriteString(cmd);
                if (cppParams.rrcFilterOn)
                {
                    cmd = string.Format("ESP:FILT:RRC:ALPH {0}", cppParams.filterAlpha);
                    WriteString(cmd);
                }

                if (cppParams.optRefLevel == true)
                {
                    // The automatic reference-level adjustment is sent twice, with a *WAI between,
                    // so the second pass starts only after the first has finished.
                    WriteString("SENS:POW:ACH:PRES:RLEV");
                    WriteString("*WAI");
                    WriteString("SENS:POW:ACH:PRES:RLEV");
                }

            }
            catch (Exception e)
            {
                e.Source = Header + "ConfigureChannelPower " + e.Source;
                throw e;
            }
        }

        public void ConfigureChannelPowerBW(ChannelPowerBWParams cpbwParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureChannelPowerDetectorTraceType(ChannelPowerDTParams cpdtParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            throw new NotImplementedException();
        }

        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureCodeDomainPower(CodeDomainPowerParams cdpParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureInterModulation(InterModulationParams imParams)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads one entry from the error queue. Any reply without "No error" clears the status
        /// with *CLS and throws InstrumentException carrying the raw reply.
        /// </summary>
        public void CheckForError()
        {
            WriteString("SYST:ERR?");
            string err = ReadString();
            if (!err.ToString().Contains("No error"))
            {
                // Clearing the error queue before throwing means the next CheckForError starts
                // from an empty queue and does not report this error again.
                WriteString("*CLS");
                throw new InstrumentException("Error: " + err);
            }
        }

        /// <summary>
        /// Returns the instrument to the spectrum analyzer application and checks for errors.
        /// </summary>
        public void ConfigureMeasureOff()
        {
            try
            {
                WriteString("INST:SEL SAN");
                CheckForError();
                // isCPMode is cleared only when no error was reported, so the next
                // ConfigureChannelPower selects CPOW again.
                isCPMode = false;
            }
            catch (Exception e)
            {
                e.Source = "RSFSQ-26:ConfigureMeasureOff " + e.Source;
                throw e;
            }

        }

        public void ConfigureMeasureOffMarker()
        {
            try
            {
                // Switches off all markers and checks the error queue. Its Source prefix does not
                // include Header.
                WriteString("CALC:MARK:AOFF");
                CheckForError();
            }
            catch (Exception e)
            {
                e.Source = "ConfigureMeasureOffMarker " + e.Source;
                throw e;
            }
        }

        public void ConfigureModulationAccuracy(ModulationAccuracyParams maParams)
        {
            throw new NotImplementedException();
        }

        public void ConfigureOccupiedBandwidth(OccupiedBandwidthParams obParams)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets up an adjacent-channel power measurement with one main channel and two offset
        /// pairs, then starts continuous sweeping. offsetBW and offsetFreq must each have at least
        /// two entries, and every value is sent in MHz.
        /// </summary>
        public void ConfigureOneButtonACP(SAACPConfig configParam)
        {
            string cmd = "FREQ:CENT " + configParam.ctrFreq + "MHz";
            WriteString(cmd);
            cmd = "POW:ACH:BWID " + configParam.channelIntBW + "MHz";  // CH0 INT BW
            WriteString(cmd);
            cmd = "POW:ACH:BWID:ACH " + configParam.offsetBW[0] + "MHz";       // OFFS1 INT BW
            WriteString(cmd);
            cmd = "POW:ACH:BWID:ALT1 " + configParam.offsetBW[1] + "MHz";    // OFFS2 INT BW
            WriteString(cmd);
            cmd = "POW:ACH:SPAC " + configParam.offsetFreq[0] + "MHz";          // OFFS1 FREQ
            WriteString(cmd);
            cmd = "POW:ACH:SPAC:ALT1 " + configParam.offsetFreq[1] + "MHz";     // OFFS2 FREQ
            WriteString(cmd);

            // Requests two adjacent-channel pairs, which matches the two offset entries above, and
            // relative reporting, which GetOneButtonACP assumes when it adds the offsets to the
            // main power.
            cmd = "POW:ACH:ACP 2";
            WriteString(cmd);
            cmd = "POW:ACH:MODE REL";
            WriteString(cmd);
            cmd = "POW:ACH:PRES ACP";
            WriteString(cmd);

            // Continuous sweep is left running. GetOneButtonACP switches it off before it takes a
            // reading.
            cmd = "INIT:CONT ON";
            WriteString(cmd);
        }

        public void ConfigurePowerVsTime(PowerVsTimeParams pvtParams)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the channel power, then reads it again with per-Hz reporting on to get the power
        /// spectral density. It turns per-Hz reporting off again before either value is parsed.
        /// </summary>
        public ChannelPowerResults GetChannelPower()
        {
            try
            {
                WriteString("CALC:MARK:FUNC:POW:RES? CPOW");
                ChannelPowerResults cpResult;
                string recvMsg = ReadString().Replace("\\n", "");
                WriteString("CALC:MARK:FUNC:POW:RES:PHZ ON");
                WriteString("CALC:MARK:FUNC:POW:RES? CPOW");
                string recvMsg1 = ReadString().Replace("\\n", "");
                WriteString("CALC:MARK:FUNC:POW:RES:PHZ OFF");
                cpResult.channelPower = Convert.ToDouble(recvMsg);
                cpResult.powerSpectralDensity = Convert.ToDouble(recvMsg1);
                return cpResult;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetChannelPower " + e.Source;
                throw e;
            }

        }

        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            throw new NotImplementedException();
        }

        public void GetCodeDomainPower(out CodeDomainPowerResults cdpResults)
        {
            throw new NotImplementedException();
        }

        public void GetInterModulation(out InterModulationResults imResults)
        {
            throw new NotImplementedException();
        }

        public void GetModulationAccuracy(out ModulationAccuracyResults maResults)
        {
            throw new NotImplementedException();
        }

        public void GetOccupiedBandwidth(out OccupiedBandwidthResults obResults)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs one averaged ACP sweep, queries the results and fills relative and absolute offset
        /// powers for two offsets on each side. The 20-sweep count and averaging are written on
        /// every call.
        /// </summary>
        public void GetOneButtonACP(out SAACPResult acpResult)
        {
            acpResult = new SAACPResult();
            string cmd = "INIT:CONT OFF";
            WriteString(cmd);
            cmd = "AVER ON";
            WriteString(cmd);
            cmd = "AVER:COUN 20";
            WriteString(cmd);
            cmd = "AVER:STAT ON";
            WriteString(cmd);
            cmd = "INIT;*WAI";
            WriteString(cmd);
            cmd = "CALC:MARK:FUNC:POW:RES? ACP";
            WriteString(cmd);
            string results = ReadString().Replace("\\n", "");
            string[] resultArray = results.Split(',');
            // At least five comma-separated fields are required: the main power and then four
            // relative offset values.
            if (resultArray.Length < 5)
            {
                throw new Exception("R&S FSQ256 GetOneButtonACP() - Bad result: " + results);
            }
            // Main
            string strValue = resultArray[0];
            try
            {
                // strValue holds the field currently being converted, so the catch can name the
                // text that failed to parse.
                acpResult.mainChannelPower = Convert.ToDouble(resultArray[0]);
                // Only offset relative value for rohde is available
                acpResult.posOffsetRefPwr = new double[2];
                // Field order as read here: [1] is the first positive offset, [2] the first
                // negative, [3] the second positive and [4] the second negative.
                acpResult.posOffsetRefPwr[0] = Convert.ToDouble(strValue = resultArray[1]);
                acpResult.posOffsetRefPwr[1] = Convert.ToDouble(strValue = resultArray[3]);
                acpResult.negOffsetRefPwr = new double[2];
                acpResult.negOffsetRefPwr[0] = Convert.ToDouble(strValue = resultArray[2]);
                acpResult.negOffsetRefPwr[1] = Convert.ToDouble(strValue = resultArray[4]);
                acpResult.posOffsetAbsPwr = new double[2];
                // Absolute power is the main power plus the relative dB offset. Main -10 and
                // relative -45 give -55.
                acpResult.posOffsetAbsPwr[0] = acpResult.mainChannelPower + acpResult.posOffsetRefPwr[0];
                acpResult.posOffsetAbsPwr[1] = acpResult.mainChannelPower + acpResult.posOffsetRefPwr[1];
                acpResult.negOffsetAbsPwr = new double[2];
                acpResult.negOffsetAbsPwr[0] = acpResult.mainChannelPower + acpResult.negOffsetRefPwr[0];
                acpResult.negOffsetAbsPwr[1] = acpResult.mainChannelPower + acpResult.negOffsetRefPwr[1];
            }
            catch (Exception e)
            {
                throw new Exception("R&S FSQ256 GetOneButtonACP() - Error converting: " + strValue + " to double. " + e.Message);
            }
        }

        public void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            throw new NotImplementedException();
        }

        public void GetPowerVsTime(out PowerVsTimeResults pvtResults)
        {
            throw new NotImplementedException();
        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region SPECTRUM_ANALYZER_TOI

        /// <summary>
        /// Selects the spectrum analyzer application, enables the third-order intercept function
        /// and runs one sweep to completion.
        /// </summary>
        public void ToiConfigure()
        {

            SetIntoSAMode();

            string cmd = "CALC:MARK:FUNC:TOI ON";
            WriteString(cmd);

            cmd = "INIT;*WAI";
            WriteString(cmd);
        }
        /// <summary>
        /// True switches to continuous sweeping. False switches continuous sweep off and runs one
        /// complete sweep immediately.
        /// </summary>
        public void ToiContinuousMeasurement(bool offOn)
        {
            if (offOn)
                SetContinuousSweep();
            else
                SetSingleSweep();
        }

        /// <summary>
        /// Places four markers by TOI search and reads their levels and positions. It then derives
        /// lower and upper intercept points and reports the side with the smaller intercept as the
        /// worst case.
        /// </summary>
        public void ToiMeasure(out double worstCaseOutputIntermodPointHz, out double worstCaseOutputIntermodPowerDBm,
                out double worstCaseOutputInterceptPowerDBm, out double lowerBaseFreqHz, out double lowerBasePowerDBm,
                out double upperBaseFreqHz, out double upperBasePowerDBm, out double lowerOutputIntermodPointHz,
                out double lowerOutputIntermodPowerDBm, out double lowerOutputInterceptPowerDBm, out double upperOutputIntermodPointHz,
                out double upperOutputIntermodPowerDBm, out double upperOutputInterceptPowerDBm)
        {
            // Every output starts at -999.99. Any marker reply that fails double.TryParse leaves
            // its output at that value.
            worstCaseOutputIntermodPointHz = worstCaseOutputIntermodPowerDBm = worstCaseOutputInterceptPowerDBm = -999.99;
            lowerBaseFreqHz = lowerBasePowerDBm = upperBaseFreqHz = upperBasePowerDBm = -999.99;
            lowerOutputIntermodPointHz = lowerOutputIntermodPowerDBm = lowerOutputInterceptPowerDBm = -999.99;
            upperOutputIntermodPointHz = upperOutputIntermodPowerDBm = upperOutputInterceptPowerDBm = -999.99;

            // All markers are cleared first, so the four markers used below are the only ones
            // active when the search runs.
            WriteString("CALC:MARK:AOFF");
            WriteString("CALC:MARK1 ON");
            WriteString("CALC:MARK2 ON");

            WriteString("CALC:MARK3 ON");
            WriteString("CALC:MARK4 ON");

            string cmd = "CALC:MARK:FUNC:TOI:MARK SEAR";
            WriteString(cmd);

            // The fixed one-second pause lets the marker search finish before the markers are
            // queried. Nothing else here waits for it.
            System.Threading.Thread.Sleep(1000);

            WriteString("CALC:MARK1:Y?");
            string retMsg1 = ReadString().Replace("\\n", "");
            WriteString("CALC:MARK1:X?");
            string retMsg2 = ReadString().Replace("\\n", "");

            WriteString("CALC:MARK2:Y?");
            string retMsg3 = ReadString().Replace("\\n", "");
            WriteString("CALC:MARK2:X?");
            string retMsg4 = ReadString().Replace("\\n", "");

            WriteString("CALC:MARK3:Y?");
            string retMsg5 = ReadString().Replace("\\n", "");
            WriteString("CALC:MARK3:X?");
            string retMsg6 = ReadString().Replace("\\n", "");

            WriteString("CALC:MARK4:Y?");
            string retMsg7 = ReadString().Replace("\\n", "");
            WriteString("CALC:MARK4:X?");
            string retMsg8 = ReadString().Replace("\\n", "");

            double tempDbl;
            double tempDbl2;
            // Marker 1 feeds the lower base tone, marker 2 the upper base tone, marker 3 the lower
            // intermod product and marker 4 the upper one. Y is the power and X the position.
            if (double.TryParse(retMsg2, out tempDbl))
            {
                lowerBaseFreqHz = tempDbl;
            }
            if (double.TryParse(retMsg1, out tempDbl2))
            {
                lowerBasePowerDBm = tempDbl2;
            }
            if (double.TryParse(retMsg4, out tempDbl))
            {
                upperBaseFreqHz = tempDbl;
            }
            if (double.TryParse(retMsg3, out tempDbl2))
            {
                upperBasePowerDBm = tempDbl2;
            }
            if (double.TryParse(retMsg6, out tempDbl))
            {
                lowerOutputIntermodPointHz = tempDbl;

            }
            if (double.TryParse(retMsg5, out tempDbl2))
            {
                lowerOutputIntermodPowerDBm = tempDbl2;
            }

            if (double.TryParse(retMsg8, out tempDbl))
            {
                upperOutputIntermodPointHz = tempDbl;
            }
            if (double.TryParse(retMsg7, out tempDbl2))
            {
                upperOutputIntermodPowerDBm = tempDbl2;
            }

            // Each intercept is half the gap between the opposite tone and the intermod product,
            // added to the tone on the same side. With both tones at -10 and the lower product at
            // -70, the result is (-10 + 70) / 2 - 10 = 20.
            lowerOutputInterceptPowerDBm = ((upperBasePowerDBm - lowerOutputIntermodPowerDBm) / 2) + lowerBasePowerDBm;
            upperOutputInterceptPowerDBm = ((lowerBasePowerDBm - upperOutputIntermodPowerDBm) / 2) + upperBasePowerDBm;

            // The smaller intercept decides the worst case. When the two are equal, the lower side
            // is reported.
            worstCaseOutputIntermodPointHz = (upperOutputInterceptPowerDBm < lowerOutputInterceptPowerDBm) ? upperOutputIntermodPointHz : lowerOutputIntermodPointHz;
            worstCaseOutputIntermodPowerDBm = (upperOutputInterceptPowerDBm < lowerOutputInterceptPowerDBm) ? upperOutputIntermodPowerDBm : lowerOutputIntermodPowerDBm;
            worstCaseOutputInterceptPowerDBm = (upperOutputInterceptPowerDBm < lowerOutputInterceptPowerDBm) ? upperOutputInterceptPowerDBm : lowerOutputInterceptPowerDBm;
        }

        /// <summary>
        /// Enables TOI, runs a sweep, searches the markers and reads the instrument's own intercept
        /// result as one number, with no local computation.
        /// </summary>
        public void ToiMeasureIP3(out double worstCaseOutputInterceptPowerDBm)
        {
            string cmd = "CALC:MARK:FUNC:TOI ON";
            WriteString(cmd);
            cmd = "INIT;*WAI";
            WriteString(cmd);
            cmd = "CALC:MARK:FUNC:TOI:MARK SEAR";
            WriteString(cmd);
            cmd = "CALC:MARK:FUNC:TOI:RES?";
            WriteString(cmd);
            worstCaseOutputInterceptPowerDBm = ReadDouble();
        }

        public void ToiSetAverageCount(int count)
        {
            SetNumAverage(count);
        }
        public void ToiSetAverageMode(SA_TOI_AVERAGE_MODE mode)
        {
            throw new NotImplementedException();
        }
        public void ToiSetAverageState(bool offOn)
        {
            string cmd = "AVER " + (offOn ? "ON" : "OFF");
            WriteString(cmd);

        }

        public void ToiSetCenterFrequency(double frequency, SAFrequencyUnit units)
        {
            SetCenterFreq(frequency, units);
        }

        public void ToiSetLowerToneFrequency(double frequency, SAFrequencyUnit units)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Accepts only dBm and throws for any other unit, without sending anything.
        /// </summary>
        public void ToiSetRefLevel(double amplitude, SAAmplitudeUnit units)
        {
            try
            {
                if (units != SAAmplitudeUnit.DBM)
                {
                    throw new Exception("ToiSetRefLevel() units must be dBm!");
                }

                SetRefLevel(amplitude);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRefLevel " + e.Source;
                throw e;
            }
        }

        public void ToiSetResBW(double frequency, SAFrequencyUnit units)
        {
            SetResBW(frequency, units);
        }

        public void ToiSetSpan(double frequency, SAFrequencyUnit units)
        {
            SetFreqSpan(frequency, units);
        }

        public void ToiSetSweepPoints(int points)
        {
            throw new NotImplementedException();
        }

        public void ToiSetSweepTime(double time, SATimeUnit units)
        {
            throw new NotImplementedException();
        }

        public void ToiSetUpperToneFrequency(double frequency, SAFrequencyUnit units)
        {
            throw new NotImplementedException();
        }

        public void ToiSetVideoBW(double frequency, SAFrequencyUnit units)
        {
            throw new NotImplementedException();
        }

        public void ToiSetZeroSpan(bool offOn)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region SPECTRUM_ANALYZER_IqCapture

        public void ActivateIqAnalyzer()
        {
            WriteString("TRAC:IQ:STAT ON");
        }

        /// <summary>
        /// Only stores the mode. Nothing is sent until GetIqCaptureData builds its TRAC:IQ:SET
        /// command.
        /// </summary>
        public void SetIqCaptureTriggerMode(SA_IQ_CAPTURE_TRIGGER_MODE mode)
        {
            this.currentTriggerMode = mode;
        }

        public void GetIqCaptureData(double sampleRate, int numSamples, bool attenAutoFlag, double atten, double refLevel, out double[] Idata, out double[] Qdata)
        {
            // Placeholder single-zero arrays. They are replaced only if the whole read and parse
            // succeeds.
            Idata = new double[1] { 0 };
            Qdata = new double[1] { 0 };

            // The sample rate, the trigger source chosen from currentTriggerMode and numSamples go
            // into one settings command. Every mode other than Immediate sends EXT.
            WriteString("TRAC:IQ:SET NORM,0," + sampleRate + " ," + ((this.currentTriggerMode == SA_IQ_CAPTURE_TRIGGER_MODE.Immediate) ? "IMM" : "EXT") + ",POS,-1000," + numSamples);
            WriteString("INP:ATT:AUTO:MODE LNO");

            // Automatic levelling has fixed pauses before and after it. Otherwise the given
            // reference level and attenuation are written directly.
            if (attenAutoFlag)
            {
                System.Threading.Thread.Sleep(1000);
                WriteString("SENSe:ADJust:LEVel;*WAI");
                System.Threading.Thread.Sleep(2000);
            }
            else
            {
                WriteString("DISP:TRAC:Y:RLEV " + refLevel);
                WriteString("INP:ATT " + atten);
            }

            // These settings must come before the acquisition: single sweep, 32-bit real binary
            // output and interleaved I/Q pairs. The parsing loop below depends on that layout.
            WriteString("INIT:CONT OFF");
            WriteString("FORM REAL,32");
            WriteString("TRAC:IQ:DATA:FORM IQP");
            WriteString("INP:SEL RF");
            WriteString("INIT:IMM;*WAI;");

            WriteString("TRAC:IQ:DATA:MEMORY?");

            // The block must hold at least 8 × numSamples bytes. BitConverter throws if an offset
            // runs past the end of the array.
            byte[] bytearray = ReceiveByteArray();
            List<double> ival = new List<double>();
            List<double> qval = new List<double>();
            // IQP sends each sample as an I, Q pair: I0, Q0, I1, Q1, ...
            for (int i = 0; i < numSamples; i++)
            {
                ival.Add(Convert.ToDouble(BitConverter.ToSingle(bytearray, (2 * i * sizeof(float)))));   //Idata
                qval.Add(Convert.ToDouble(BitConverter.ToSingle(bytearray, ((2 * i + 1) * sizeof(float)))));   //Qdata
            }

            Idata = ival.ToArray();
            Qdata = qval.ToArray();

        }
        /// <summary>
        /// Reads an IEEE 488.2 definite-length block. It expects '#', then one digit N, then N
        /// ASCII digits that give the byte count, and then that many data bytes. For "#3100", N is
        /// 3, len is 100, and 100 bytes follow.
        /// </summary>
        protected byte[] ReceiveByteArray()
        {
            byte c = ReadByte();
            if (c != Convert.ToByte('#'))
                throw new Exception("Arbitrary Array Block receive: Unexpected character: " + c);

            byte c2 = ReadByte();
            // Subtracting 0x30 turns an ASCII digit into its value, so '3' becomes 3.
            int N = Convert.ToInt32(c2 - 0x30);

            // More than eight length digits are rejected. A digit of 0 leaves len at 0, so Read(0)
            // is requested.
            if (N > 8) throw new Exception("Arbitrary Array Block receive: Number Length Digits too big: " + N);

            int i;
            int len = 0;
            byte b;
            // Builds the length from its decimal digits one at a time. The digits "100" go 0→1,
            // 1→10 and 10→100.
            for (i = 0; i < N; i++)
            {
                b = ReadByte();
                len *= 10;
                len += Convert.ToInt32(b - 0x30);
            }
            byte[] ret = Read(len);
            return ret;
        }
        #endregion

        #region SPECTRUM_ANALYZER_PeakTable

        /// <summary>
        /// Switches to spectrum analyzer mode and then turns measurements off. If the first attempt
        /// throws, it is tried once more, and a second failure propagates.
        /// </summary>
        public void SetSweptSpecAnMode()
        {
            this.SetIntoSAMode();
            try
            {
                this.ConfigureMeasureOff();
            }
            catch (Exception e)
            {
                // A failed first attempt has already sent *CLS inside CheckForError, so this retry
                // starts with an empty error queue.
                this.ConfigureMeasureOff();
            }
        }

        /// <summary>
        /// Only true does anything: single sweep, markers on trace 1, peaks sorted by level, one
        /// complete sweep and then the peak-list search. False sends no command.
        /// </summary>
        public void EnablePeakTable(bool onOff)
        {
            if (onOff)
            {
                string cmd = "INIT:CONT OFF";
                WriteString(cmd);
                cmd = "CALC:MARK:TRAC 1";
                WriteString(cmd);
                cmd = "CALC:MARK:FUNC:FPE:SORT Y";
                WriteString(cmd);
                cmd = "INIT;*WAI";
                WriteString(cmd);
                cmd = "CALC:MARK:FUNC:FPE 6";
                WriteString(cmd);
            }
        }

        /// <summary>
        /// Reads the peak count and then the X and Y peak lists as comma-separated text. The values
        /// are parsed into parallel arrays, and the power function is switched off afterwards.
        /// </summary>
        public void GetPeakTable(out double[] frequencies, out double[] powerValues)
        {
            frequencies = new double[1] { 0 };
            powerValues = new double[1] { 0 };
            // If no frequency parses, the caller gets single-element arrays holding -998.89.
            frequencies[0] = powerValues[0] = -998.89;
            List<double> frequenciesArr = new List<double>();
            List<double> powerValuesArr = new List<double>();

            char[] comma = new char[1] { ',' };
            //set initial spread of width. 20 characters returned for each peak. pass back # of characters to read
            try
            {
                //Get the number of peaks back
                WriteString("CALC:MARK:FUNC:FPE:COUN?");
                string peaknum = ReadString();
                peaknum = peaknum.Replace("\\n", "");
                int numpeaks = int.Parse(peaknum);
                int ReadBuffSize = 20;
                // The read budget is 20 characters per peak, the same rule as GetTrace, so 6 peaks
                // give 120 characters for each list.
                int numchar = numpeaks * ReadBuffSize; //NumPeaks

                //get the frequency base
                WriteString("CALC:MARK:FUNC:FPE:X?");
                peaknum = ReadString(numchar);
                string peaks = peaknum.Replace("\\n", "");
                string[] freqPeaks = peaks.Split(comma);

                //get the Power levels
                WriteString("CALC:MARK:FUNC:FPE:Y?");
                peaknum = ReadString(numchar);
                string power = peaknum.Replace("\\n", "");
                string[] powerPeaks = power.Split(comma);
                double tempdbl;

                // Each list drops its own unparsable entries, so frequencies and powerValues can
                // end up with different lengths.
                for (int i = 0; i < freqPeaks.Length; i++)
                {
                    if (double.TryParse(freqPeaks[i], out tempdbl))
                    {
                        frequenciesArr.Add(tempdbl);
                    }
                    if (double.TryParse(powerPeaks[i], out tempdbl))
                    {
                        powerValuesArr.Add(tempdbl);
                    }
                }
                if (frequenciesArr.Count > 0)
                {
                    frequencies = frequenciesArr.ToArray();
                    powerValues = powerValuesArr.ToArray();
                }

                // Turns off the channel-power function after the peak list has been read, which
                // returns the marker function to its off state.
                WriteString("CALC:MARK:FUNC:POW:SEL CPOW");
                WriteString("CALC:MARK:FUNC:POW OFF");

            }
            catch (Exception e)
            {
                e.Source = Header + "GetTrace " + e.Source;
                throw e;
            }

        }

        #endregion

        #region ISpectrumAnalyzer_ZeroSpan

        /// <param name="TrigDelayus">Trigger delay in microSeconds</param>
        public void SetupTriggerDelay(double TrigDelayus)
        {
            // Clears the error queue, sets the trigger holdoff in microseconds and checks for
            // errors. A value of 50 sends "TRIG:HOLD 50 US".
            WriteString("*CLS");
            WriteString("TRIG:HOLD " + TrigDelayus + " US");
            CheckForError();
        }

        public void SetVideoTriggerModeRFBurst(double traceLevel, bool positiveSlope)
        {
            // Uses VIDEO mode, so traceLevel follows the same 0 to 100 percent rule below the
            // reference level as SetVideoTriggerMode.
            SetVideoTriggerMode(VideoTriggerMode.VIDEO, traceLevel, positiveSlope);
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
