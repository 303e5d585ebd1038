/*
 * Drives an HP 8590-series spectrum analyzer over an IEEE 488 link. Each ISpectrumAnalyzer call
 * becomes a short mnemonic command string sent through the inherited WriteString. Queries write a
 * command ending in "?" and then take a single number from ReadDouble, so each read must directly
 * follow its own write. Setters build commands by formatting a number and appending the name of an
 * enum member as the unit suffix. Frequency getters divide the reply by 1e6, while the other
 * getters return it unscaled. Most catch blocks prefix the model's Header and the method name onto
 * the exception's Source and rethrow the same exception.
 */
using System;
using System.Globalization;
using system=System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// commen HP859XX series instrunmnets base class
    /// General Commands for HP8590 Series
    /// </summary>
    public abstract class SA_HP859XX : IEEE488Instrument, ISpectrumAnalyzer
    {
        #region Members
        /// <summary>
        /// These model limits are supplied by each concrete subclass. The setters in this class
        /// send values without checking them against these bounds, so any range check has to happen
        /// before the call.
        /// </summary>
        public abstract double MaxFreqRange { get; }
        public abstract double MinFreqRange { get; }
        public abstract double MaxRefLevel { get; }
        /// <summary>
        /// Header is prepended to Exception.Source in the catch blocks so an error names the
        /// concrete model as well as the method. It is joined with no separator, so any spacing has
        /// to come from the value itself.
        /// </summary>
        public abstract string Header { get; }
        #endregion

        private Double DoublePrecision(Double number, int digits)
        {
            decimal decimal_digits = (decimal)Math.Pow(10, digits);
            int m = (int)(decimal_digits * Convert.ToDecimal(number));
            return Convert.ToDouble(m / decimal_digits);
        }

        #region Frequency Configuration

        #region New Methods
        /// <summary>
        /// The enum member name of freqUnit is appended directly after the number, so each
        /// SAFrequencyUnit name must be a suffix the instrument accepts. The number is formatted
        /// with the invariant culture.
        /// </summary>
        public void SetCenterFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // For frequency 100.5, the text is "CF 100.5" followed immediately by the unit
                // member's name and then one trailing space. No reply is read, so nothing confirms
                // the instrument accepted the value.
                string cmd = string.Format(CultureInfo.InvariantCulture, "CF {0}{1} ", frequency, freqUnit);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                // Source grows as calls nest. When a helper in this class already tagged the
                // exception, this prefix lands in front of the helper's, so the outermost method's
                // name reads first.
                e.Source = this.Header + "SetCenterFreq " + e.Source;
                throw e;
            }
        }

        public void SetFreqSpan(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // This uses the same pattern as the center-frequency setter but with the SP
                // mnemonic and no trailing space. A span of 20 is sent as "SP 20" immediately
                // followed by the unit member's name.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SP {0}{1}", frequency, freqUnit);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetFreqSpan " + e.Source;
                throw e;
            }
        }

        public void SetStartFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The start frequency uses the FA mnemonic. Start and stop are sent independently,
                // so setting both takes two calls, and each write changes the instrument before
                // the next one is made.
                string cmd = string.Format(CultureInfo.InvariantCulture, "FA {0}{1}", frequency, freqUnit);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetStartFreq " + e.Source;
                throw e;
            }
        }

        public void SetStopFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The stop frequency uses the FB mnemonic, formatted with the invariant culture so
                // a value such as 2.5 always goes out with a dot as its decimal separator.
                string cmd = string.Format(CultureInfo.InvariantCulture, "FB {0}{1}", frequency, freqUnit);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetStopFreq" + e.Source;
                throw e;
            }
        }

        public double GetCenterFreq()
        {
            try
            {
                // string.Format with no arguments returns "CF?" unchanged. The query is written
                // first so that the following ReadDouble consumes the reply to this command and
                // not a leftover one.
                string cmd = string.Format("CF?");
                WriteString(cmd);
                // The reply is divided by 1e6 before it is returned. A reading of 1500000000 comes
                // back as 1500, which puts this getter on a different scale from the setters,
                // since they take an explicit unit.
                double fre = ReadDouble() / 1e6;//1MHz
                return fre;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetCenterFreq " + e.Source;
                throw e;
            }
        }

        public double GetFreqSpan()
        {
            try
            {
                // The span query follows the same write-then-read order. The divide by 1e6 turns a
                // reply of 20000000 into 20.
                string cmd = string.Format("SP?");
                WriteString(cmd);
                double fre = ReadDouble() / 1e6;//1MHz
                return fre;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetFreqSpan " + e.Source;
                throw e;
            }
        }

        public double GetStartFreq()
        {
            try
            {
                // FA? reads the start frequency. It is scaled by 1e6 like the other frequency
                // getters, so start, stop, center and span values can be compared directly with
                // one another.
                string cmd = string.Format("FA?");
                WriteString(cmd);
                double fre = ReadDouble() / 1e6;//1MHz
                return fre;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetStartFreq " + e.Source;
                throw e;
            }
        }

        public double GetStopFreq()
        {
            try
            {
                // FB? reads the stop frequency. For a reply of 3000000000 the method returns 3000.
                string cmd = string.Format("FB?");
                WriteString(cmd);
                double fre = ReadDouble() / 1e6;//1MHz
                return fre;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetStopFreq " + e.Source;
                throw e;
            }
        }

        public void SetNumberPoints(int numPoints)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetNumberPoints " + e.Source;
                throw e;
            }
        }

        public int GetNumberPoints()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetNumberPoints " + e.Source;
                throw e;
            }
        }
        #endregion
        #endregion

        #region AMPLITUDE CONFIGURATION

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            try
            {
                // Both dBm choices send the same log-scale command and differ only in the
                // noise-marker state that follows. The linear mV choice sends LN and turns the
                // noise marker off.
                switch (type)
                {
                    case SAAmplitudeUnit.DBM:
                        WriteString("LG 1DM");
                        // The noise marker is switched after the scale command, and every path
                        // through the switch sets it explicitly. As a result, a previous
                        // DBM_PER_HERTZ selection never leaves it on.
                        EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.DBM_PER_HERTZ:
                        WriteString("LG 1DM");
                        // The per-hertz unit is obtained by keeping the log scale and turning on
                        // the noise marker through EnableNoiseMarker. If that call fails, Source
                        // carries this method's tag in front of EnableNoiseMarker's own tag.
                        EnableNoiseMarker(true);
                        break;
                    case SAAmplitudeUnit.mV:
                        WriteString("LN");
                        EnableNoiseMarker(false);
                        break;
                    default:
                        // Any enum value without a case throws before anything is written. The
                        // catch below then tags it like any other failure.
                        throw new ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude unit");
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetAmplUNIT " + e.Source;
                throw e;
            }
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetAmplUNIT " + e.Source;
                throw e;
            }
        }

        public void SetdBperDivision(double value)
        {
            try
            {
                // A value of 10 is sent as "LG 10DB". This only sets the log scale per division;
                // the noise marker state is not touched.
                string cmd = string.Format("LG {0}DB", value);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetdBperDivision " + e.Source;
                throw e;
            }
        }

        public double GetdBperDivision()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetdBperDivision " + e.Source;
                throw e;
            }
        }

        public void SetRefLevel(double value)
        {
            try
            {
                // The DM suffix is fixed, so -20 is sent as "RL -20DM" whatever unit SetAmplUNIT
                // last selected. MaxRefLevel is not consulted here.
                string cmd = string.Format(CultureInfo.InvariantCulture, "RL {0}DM", value);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRefLevel " + e.Source;
                throw e;
            }
        }

        public void SetRefLevelOffset(double refLevelOffset)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRefLevelOffset " + e.Source;
                throw e;
            }
        }

        public  double GetRefLevel()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetRefLevel " + e.Source;
                throw e;
            }
        }

        public  double GetRefLevelOffset()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetRefLevelOffset " + e.Source;
                throw e;
            }
        }

        public void AdjustRefLevel(double refLevel)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                throw new Exception("AdjustRefLevel failed: " + e.Message);
            }
        }

        #region Attenuation
        public void SetAttLevelAuto()
        {
            try
            {
                // AT AUTO hands attenuation control back to the instrument. A later call to
                // SetAttLevel overrides this.
                WriteString("AT AUTO");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetAttLevelAuto " + e.Source;
                throw e;
            }
        }

        public void SetAttLevel(double value)
        {
            try
            {
                // The cast to int truncates toward zero before formatting. 12.7 is sent as "AT
                // 12DB" and -0.5 as "AT 0DB", so fractional steps never reach the instrument.
                string cmd = string.Format("AT {0}DB", (int)value);
                WriteString(cmd);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetAttLevel " + e.Source;
                throw e;
            }
        }

        public  double GetAttLevel()
        {
            try
            {
                // The attenuation query is written and then read straight back. The reply is
                // returned exactly as read, without the 1e6 scaling the frequency getters apply.
                string cmd = string.Format("AT?");
                WriteString(cmd);
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetAttLevel " + e.Source;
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
        #endregion
        #endregion

        #region Bandwidth Configuration
        public void SetResBWAuto()
        {
            try
            {
                // RB AUTO lets the instrument choose the resolution bandwidth again. SetResBW also
                // routes here when it is given zero.
                WriteString("RB AUTO");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetResBWAuto " + e.Source;
                throw e;
            }
        }

        public void SetResBW(double bandwidth, SAFrequencyUnit unit)
        {
            try
            {
                // A bandwidth of exactly zero is treated as a request for automatic resolution
                // bandwidth. Any other value, including a negative one, is formatted and sent as
                // given.
                if (bandwidth == 0)
                    SetResBWAuto();
                else
                {
                    // A bandwidth of 3 is sent as "RB 3" immediately followed by the unit member's
                    // name, using the invariant culture like the frequency setters.
                    string cmd = string.Format(CultureInfo.InvariantCulture, "RB {0}{1}", bandwidth, unit);
                    WriteString(cmd);
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetResBW " + e.Source;
                throw e;
            }
        }
        public double GetResBW()
        {
            try
            {
                // The resolution bandwidth reply is returned exactly as read. Unlike the frequency
                // getters it is not divided by 1e6, so its scale differs from theirs.
                string cmd = string.Format("RB?");
                WriteString(cmd);
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetResBW " + e.Source;
                throw e;
            }
        }

        public void SetVidBW(double bandwidth, SAFrequencyUnit unit)
        {
            try
            {
                // As with resolution bandwidth, zero means automatic. On that path the auto helper
                // tags the exception first, and this method's tag then goes in front of it.
                if (bandwidth == 0)
                    SetVidBWAuto();
                else
                {
                    // The video bandwidth uses the VB mnemonic; for example, 300 is sent as "VB
                    // 300" immediately followed by the unit member's name.
                    string cmd = string.Format(CultureInfo.InvariantCulture, "VB {0}{1}", bandwidth, unit);
                    WriteString(cmd);
                }
            }
            catch (Exception e)
            {
                // The Source tag uses the text SetVideoBandwidth rather than the method name. Logs
                // searched by method name need to look for this text instead.
                e.Source = this.Header + "SetVideoBandwidth " + e.Source;
                throw e;
            }
        }
        public void SetVidBWAuto()
        {
            try
            {
                // VB AUTO returns video bandwidth to automatic. The Source tag here reads
                // SetVideoBandwidthAuto.
                WriteString("VB AUTO");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVideoBandwidthAuto " + e.Source;
                throw e;
            }
        }

        public double GetVidBW()
        {
            try
            {
                // The video bandwidth is read back unscaled, just like the resolution bandwidth,
                // so the two can be compared with each other directly.
                string cmd = string.Format("VB?");
                WriteString(cmd);
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVideoBandwidth " + e.Source;
                throw e;
            }
        }

        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVbwRbwRatio " + e.Source;
                throw e;
            }
        }

        public void SetVbwRbwRatioAuto()
        {
            try
            {
                // VBR AUTO hands the video-to-resolution bandwidth ratio back to the instrument
                // with a single write; nothing is read back.
                WriteString("VBR AUTO");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVbwRbwRatioAuto " + e.Source;
                throw e;
            }
        }

        public double GetVbwRbwRatio()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVbwRbwRatio " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Average Configuration/Control
        public void SetAverageType(SAAverageType value)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetAverageType " + e.Source;
                throw e;
            }
        }

        public void SetNumAverage(int value)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetNumAverage " + e.Source;
                throw e;
            }
        }

        public void EnableAveraging(bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableAveraging " + e.Source;
                throw e;
            }
        }

        public SAAverageType GetAverageType()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetAverageType " + e.Source;
                throw e;
            }
        }

        public int GetNumAverage()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetNumAverage " + e.Source;
                throw e;
            }
        }

        public bool IsAverageOn()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsAverageOn " + e.Source;
                throw e;
            }
        }

        public void StartAveraging()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "StartAveraging " + e.Source;
                throw e;
            }
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetTraceAverageConfig " + e.Source;
                throw e;
            }
        }

        public double GetTraceAverageResults(int traceId)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetTraceAverageResults " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Maker Operation
        #region Marker Assignation
        public void AssignMarkerToTrace(int trace, int marker)
        {
            try
            {
                // Both ranges are checked before anything is written, so an out-of-range trace or
                // marker leaves the instrument untouched. Trace must be 1 to 3 and marker 1 to 4.
                if (trace < 1 || trace > 3)
                    throw new ArgumentOutOfRangeException("Trace", trace, "Range of Trace varies is 1 ~ 3");
                if (marker < 1 || marker > 4)
                    throw new ArgumentOutOfRangeException("Marker", marker, "Range of marker varies is 1 ~ 4");
                // After the range checks exactly one of these three branches runs. Traces 1, 2 and
                // 3 map to TRA, TRB and TRC. Trace 2 with marker 3 sends "MKACT 3;MKTRACE TRB" as
                // a single write.
                if (trace == 1)
                {
                    // The marker number is sent first, and the trace assignment then applies to
                    // that marker. Later marker commands such as SetMarker and the marker queries
                    // act on the marker made active here.
                    string cmd = string.Format("MKACT {0};MKTRACE TRA", marker);
                    WriteString(cmd);
                }
                if (trace == 2)
                {
                    string cmd = string.Format("MKACT {0};MKTRACE TRB", marker);
                    WriteString(cmd);
                }
                if (trace == 3)
                {
                    string cmd = string.Format("MKACT {0};MKTRACE TRC", marker);
                    WriteString(cmd);
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "AssignMarkerToTrace " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Absolute Trace Setting
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet,
            double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                
                // bin only matters in the trace-bin case, where the frequency argument is
                // converted into the bin number sent with MKP.
                int bin=0;
                string cmd;
                // Marker placement happens in two stages. This first switch moves the marker to an
                // absolute position, and the second switch then applies a peak-search offset
                // starting from where the first one left it.
                switch (absolutePosition)
                {

                    case SAAbsolutePosition.MIN:
                        WriteString("MKMIN");
                        break;
                    case SAAbsolutePosition.CENTER_FREQ:
                        WriteString("MKN");
                        break;
                    case SAAbsolutePosition.PEAK:
                        WriteString("MKPK HI");
                        break;
                    case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                        // For a user frequency of 850, the text is "MKN 850" immediately followed
                        // by the unit member's name, with the invariant culture keeping the
                        // decimal point a dot.
                        cmd = string.Format(CultureInfo.InvariantCulture, "MKN {0}{1}", frequency, freqUnit);
                        WriteString(cmd);
                        break;
                    case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
                        // In this case the frequency argument carries a bin number and freqUnit is
                        // ignored. Convert.ToInt32 rounds to the nearest integer, with halves
                        // going to the even neighbour, so 10.5 becomes 10 and 11.5 becomes 12.
                        bin = System.Convert.ToInt32(frequency);
                        cmd = string.Format("MKP {0}", bin);
                        WriteString(cmd);
                        break;
                }
                
                // The offset runs after the absolute move, so a next-peak search starts from the
                // marker position just set. The absolute command has already been written before
                // this switch can throw, so a rejected offset still leaves the marker moved.
                switch (offSet)
                {
                    case SAPositionOffset.NEXT_PEAK:
                        WriteString("MKPK NH");
                        break;
                    case SAPositionOffset.NEXT_PEAK_LEFT:
                        WriteString("MKPK NL");
                        break;
                    case SAPositionOffset.NEXT_PEAK_RIGHT:
                        WriteString("MKPK NR");
                        break;
                    // NONE sends nothing, which leaves the marker wherever the first switch put
                    // it.
                    case SAPositionOffset.NONE: 
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
                }
                // WAIT 2SC is sent last, and only when neither switch threw. Any command sent
                // after SetMarker therefore queues behind it.
                WriteString("WAIT 2SC");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetMarker " + e.Source;
                throw e;
            }
        }
        #endregion

        public double GetMarkerLevel()
        {
            try
            {
                // MKA? reads the amplitude of the active marker, which is the one chosen by
                // AssignMarkerToTrace. The value is returned exactly as read.
                WriteString("MKA?");
                double value = ReadDouble();
                return value;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetMarkerLevel " + e.Source;
                throw e;
            }
        }

        public double GetMarkerFreq()
        {
            try
            {
                WriteString("MKF?");
                // The marker frequency is divided by 1e6 like the other frequency getters. A reply
                // of 2400000000 returns 2400.
                double value = ReadDouble() / 1e6;//1MHz
                return value;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetMarkerFreq " + e.Source;
                throw e;
            }
        }
 
        public void EnableMarkerSignalTracking(bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableSignalTracking " + e.Source;
                throw e;
            }
        }

        public bool IsMarkerSignalTrackingOn()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsSignalTrackingOn " + e.Source;
                throw e;
            }
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetMarkerMode " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Data Correction
        public bool LoadCorrectionData(int id, string fname)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "LoadCorrectionData " + e.Source;
                throw e;
            }
        }

        public void SelectCorrectionSet(int id, bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SelectCorrectionSet " + e.Source;
                throw e;
            }
        }

        public void ApplySelectedCorrectionSets(bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "ApplySelectedCorrectionSets " + e.Source;
                throw e;
            }
        }
        #endregion

        #region SweepControl
        
        public double GetSweepTimeMS()
        {
            try
            {
                // ST? reads the sweep time, which is returned as read with no scaling applied.
                WriteString("ST?");
                double value = ReadDouble();
                return value;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetSweepTimeMS " + e.Source;
                throw e;
            }
        }
        public void SetSweepTimeAuto()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetSweepTimeAuto " + e.Source;
                throw e;
            }
        }

        public void SetSweepTimeMS(double time)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetSweepTimeMS " + e.Source;
                throw e;
            }
        }

        public void SetSingleSweep()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetSingleSweep " + e.Source;
                throw e;
            }
        }

        public void SetContinuousSweep()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetContinuousSweep " + e.Source;
                throw e;
            }
        }

        public void StartSweep()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "StartSweep " + e.Source;
                throw e;
            }
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVideoTriggerMode " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Save/Load Operation

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SaveTraceToCsvFile " + e.Source;
                throw e;
            }
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetTrace " + e.Source;
                throw e;
            }
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SaveScreenToGifFile " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Control/Setting

        public double GetTriggerLevel()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetTriggerLevel " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Command Complete
        
        private void WaitForCommandComplete(int timeOutMs)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "WaitForCommandComplete" + e.Source;
                throw e;
            }
        }
        public void WaitCommandComplete(int timeOutMs)
        {
            throw new Exception("Not implemented yet.");
        }
         
        #endregion

        #region Spectrum Analyzer Mode Switching
        
        private bool IsSAinSAMode()
        {
            try
            {
                 throw new Exception("Not implemented yet.");
                }
            catch (Exception e)
            {
                e.Source = this.Header + "IsSAinSAMode" + e.Source;
                throw e;
            }
        }
       
        public void SetIntoSAMode()
        {
            try
            {
                // MODE 0 is written with no read-back, so the method returns as soon as the write
                // completes.
                WriteString("MODE 0");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetIntoSAMode " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Radio Standard
        public void SetRadioStandard(RadioStandard radioStandard)
        {
            try
            {
                throw new  Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRadioStandard " + e.Source;
                throw e;
            }
        }

        public RadioStandard GetRadioStandard()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetRadioStandard " + e.Source;
                throw e;
            }
        }
        #endregion

        #region Limit Lines
        public void SetDisplayLineLevel(double value)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetDisplayLineLevel " + e.Source;
                throw e;
            }
        }

        public void EnableDisplayLine(bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableDisplayLine " + e.Source;
                throw e;
            }
        }

        public void SetLimitLine(string filename)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetLimitLine " + e.Source;
                throw e;
            }

        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetLimitLine " + e.Source;
                throw e;
            }
        }

        public void DisplayLimitLine(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "DisplayLimitLine " + e.Source;
                throw e;
            }

        }

        public void EnableLimitLineTesting(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableLimitLineTesting " + e.Source;
                throw e;
            }

        }

        public bool QueryLimitLineResult()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "QueryLimitLineResult " + e.Source;
                throw e;
            }

        }

        public void SetLLMargin(double margin)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetLLMargin " + e.Source;
                throw e;
            }

        }

        public void EnableLLMarginTesting(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableLLMarginTesting " + e.Source;
                throw e;
            }
        }


        public bool QueryLLMarginResult()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "QueryLLMarginResult " + e.Source;
                throw e;
            }
        }
        #endregion


        #region Other

        public void Reset()
        {
            try
            {
                // IP is written with nothing read back and no wait. Commands sent right after
                // Reset are queued behind it on the same link.
                WriteString("IP");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "Reset" + e.Source;
                throw e;
            }
        }

        public void SetDisplayType(DisplayOption displayType)
        {
            try
            {
                // The chain maps twelve display options, combining four verbs (CLRW, MXMH, MINH,
                // VIEW) with three traces (TRA, TRB, TRC). For example, MAX_HOLD_B sends "MXMH
                // TRB". Each call changes one trace only, and any other value throws a plain
                // Exception naming the option.
                if (displayType == DisplayOption.CLEAR_A)
                    WriteString("CLRW TRA");
                else if (displayType == DisplayOption.CLEAR_B)
                    WriteString("CLRW TRB");
                else if (displayType == DisplayOption.CLEAR_C)
                    WriteString("CLRW TRC");

                else if (displayType == DisplayOption.MAX_HOLD_A)
                    WriteString("MXMH TRA");
                else if (displayType == DisplayOption.MAX_HOLD_B)
                    WriteString("MXMH TRB");
                else if (displayType == DisplayOption.MAX_HOLD_C)
                    WriteString("MXMH TRC");

                else if (displayType == DisplayOption.MIN_HOLD_A)
                    WriteString("MINH TRA");
                else if (displayType == DisplayOption.MIN_HOLD_B)
                    WriteString("MINH TRB");
                else if (displayType == DisplayOption.MIN_HOLD_C)
                    WriteString("MINH TRC");

                else if (displayType == DisplayOption.VIEW_A)
                    WriteString("VIEW TRA");
                else if (displayType == DisplayOption.VIEW_B)
                    WriteString("VIEW TRB");
                else if (displayType == DisplayOption.VIEW_C)
                    WriteString("VIEW TRC");
                else 
                    throw new Exception("Unsupported display type: " + displayType.ToString());
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetDisplayType " + e.Source;
                throw e;
            }
        }

        public DisplayOption GetDisplayType()
        {
            try
            {
                throw new NotImplementedException("GetDisplayType is not implemented");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetDisplayType " + e.Source;
                throw e;
            }
        }

        public void DisplayTitle(string title)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "DisplayTitle " + e.Source;
                throw e;
            }

        }

        public void SetDetectorType(DetectionTypeOption detection)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetDetect " + e.Source;
                throw e;
            }
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetTraceType " + e.Source;
                throw e;
            }
        }

        public void SetRBWType(RBWType rbwType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRBWType " + e.Source;
                throw e;
            }

        }

        public void SetFFTWidth(double fftWidth)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetFFTWidth " + e.Source;
                throw e;
            }

        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetFFTWindowType " + e.Source;
                throw e;
            }
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetIFFilter " + e.Source;
                throw e;
            }

        }

        public void Preset()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "Preset " + e.Source;
                throw e;
            }

        }

        public void SetMeasOff()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetMeasOff " + e.Source;
                throw e;
            }
        }

        public void DisposeAll()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "DisposeAll " + e.Source;
                throw e;
            }

        }

        public void SetClearAll()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetClearAll " + e.Source;
                throw e;
            }
        }

        public void EnableIntPreamp(bool onOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableIntPreamp " + e.Source;
                throw e;
            }

        }

        public void SetScaleType(SAAmplitudeScaleType scaletype)
        {
            try
            {
                // This sends the bare LG or LN command. Unlike SetAmplUNIT, it does not change the
                // noise marker, so a per-hertz setting stays active after switching to dB here.
                switch (scaletype)
                {
                    case SAAmplitudeScaleType.dB:
                        WriteString("LG");
                        break;
                    case SAAmplitudeScaleType.mV:
                        WriteString("LN");
                        break;
                    default:
                        // An unknown scale type throws before any write and is tagged by the catch
                        // below.
                        throw new ArgumentOutOfRangeException("Amplitude Scale Type", scaletype, "Unsupported amplitude scale type");
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetScaleType " + e.Source;
                throw e;
            }
        }

        public void SetPeakExcursion(double excursion)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetPeakExcursion " + e.Source;
                throw e;
            }
        }

        public double GetPeakExcursion()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetPeakExcursion " + e.Source;
                throw e;
            }
        }

        public void SetPeakThreshold(double threshold)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetPeakThreshold " + e.Source;
                throw e;
            }

        }

        public double GetPeakThreshold()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetPeakThreshold " + e.Source;
                throw e;
            }

        }

        public double GetVideoTriggerLevel()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVideoTriggerLevel " + e.Source;
                throw e;
            }

        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            try
            {
                // True sends MKNOISE ON and false sends MKNOISE OFF. SetAmplUNIT calls this after
                // its scale command, so a failure raised here carries both method tags in Source.
                if (noiseMarker == true)
                    WriteString("MKNOISE ON");
                else
                    WriteString("MKNOISE OFF");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableNoiseMarker " + e.Source;
                throw e;
            }
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureNoiseLikeSignalWMarkerPairs " + e.Source;
                throw e;
            }
        }

        public void SetExtAmpGaindB(double gain)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetExtAmpGaindB " + e.Source;
                throw e;
            }
        }
        public double GetExtAmpGaindB()
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetExtAmpGaindB " + e.Source;
                throw e;
            }
        }
        #endregion


        #region ISpectrumAnalyzer 成员

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetMarkerWidth(MarkerNumber marker, double width)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetOptmizedRefLevel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }
}
