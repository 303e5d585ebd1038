/*
 * Wraps a SCPI spectrum analyzer behind the library's analyzer interfaces. Each public method
 * formats a command string and sends it with the base instrument's WriteString; queries then parse
 * the reply with ReadString, ReadDouble or ReadInteger. Most methods catch any exception, put
 * Header and the method name in front of its Source and rethrow the same object, so a caller's log
 * shows which model and call failed. The center, span, start and stop getters turn the
 * instrument's Hz replies into MHz, and GetTrace builds its frequency axis from those MHz values.
 * Several operations chain calls in a set order: AdjustRefLevel's wait, peak-search and level-read
 * loop, GetChannelPower's single sweep followed by a return to continuous sweep, and the file
 * transfers that store, list, read and delete a file on the instrument. The only fields declared
 * here are numberOfTest and the public keyword tables that the measurement configure methods index
 * by enum value.
 */
using System;
using System.IO;
using System.Threading;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Abstract base for one analyzer family. A concrete subclass supplies the limits and the
    /// Header text and inherits all the command logic below. Bus I/O, the I/O timeout, the
    /// status-register read and Reset come from IEEE488Instrument.
    /// </summary>
    public abstract class SA_RS_FSVxx : RALNOZA.TILib.Instrument.IEEE488Instrument, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalzyer_FrequencyCounterMarker, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_ChannelPowerMeasurement, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OBWMeasurement, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_OneButtonMeasurement, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer_ExtMixer, RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer
    {
        /// <summary>
        /// Model-specific limits supplied by each concrete subclass. The setters in this class send
        /// values as given and do not check them against these limits.
        /// </summary>
        public abstract double MaxFreqRange{get;}
        public abstract double MinFreqRange{get;}
        public abstract double MaxRefLevel{get;}
        /// <summary>
        /// Text put in front of the method name on the Source of exceptions rethrown by most
        /// methods here. A few ACP methods and ConfigureMeasureOff use a fixed prefix instead of
        /// Header.
        /// </summary>
        public abstract string Header{ get;}

        #region Set Basic Stuff

        /// <summary>
        /// Sets the center frequency in the given unit. Nothing here checks the value against
        /// MinFreqRange or MaxFreqRange, so an out-of-range request reaches the instrument
        /// unchanged.
        /// </summary>
        public void SetCenterFreq(double frequency, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit freqUnit)
        {
            try
            {
                // The value goes out with the invariant culture's number format and the enum name as
                // the unit suffix, so an enum name such as MHz becomes ":FREQ:CENT 900MHz".
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:CENT {0}{1}", frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                // Assigning Source and rethrowing the caught object keeps its exception type, so
                // callers can still catch by type. Source then reads as Header, then
                // "SetCenterFreq ", then whatever source the exception already had.
                ex.Source = Header + "SetCenterFreq " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Sets the span with the same invariant-culture formatting as SetCenterFreq. For example,
        /// 10 with SAFrequencyUnit.MHZ sends ":FREQ:SPAN 10MHZ".
        /// </summary>
        public void SetFreqSpan(double frequency, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:SPAN {0}{1}", frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetFreqSpan " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the start frequency. Together with SetStopFreq this defines the sweep range that
        /// GetTrace later reads back to build its frequency axis.
        /// </summary>
        public void SetStartFreq(double frequency, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STAR {0}{1}", frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetStartFreq " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Sets the stop frequency using the same command format as the other frequency setters;
        /// the unit suffix is the enum name.
        /// </summary>
        public void SetStopFreq(double frequency, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit freqUnit)
        {
            try
            {
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STOP {0}{1}", frequency, freqUnit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetStopFreq " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Returns the center frequency in MHz, whatever unit was used to set it.
        /// </summary>
        public double GetCenterFreq()
        {
            try
            {
                WriteString(":FREQ:CENT?");
                // The reply is taken as Hz and divided by 1e6, so a reply of 9.0E8 returns 900.
                return (ReadDouble() / 1e6);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCenterFreq " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Returns the span in MHz, using the same Hz-to-MHz division as GetCenterFreq; a 2.0E7
        /// reply returns 20.
        /// </summary>
        public double GetFreqSpan()
        {
            try
            {
                WriteString(":FREQ:SPAN?");

                return (ReadDouble() / 1e6);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetFreqSpan " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Returns the start frequency in MHz. GetTrace uses it as the first point of its frequency
        /// axis.
        /// </summary>
        public double GetStartFreq()
        {
            try
            {
                // The long-form keywords used here and in GetStopFreq address the same setting as
                // the short ":FREQ:STAR" form, since SCPI accepts either spelling.
                WriteString(":FREQuency:STARt?");

                double Freq = ReadDouble();
                // For example, a reply of 8.95E8 returns 895.
                return Freq / 1e6;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetStartFreq " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Returns the stop frequency in MHz. GetTrace uses it as the last point of its frequency
        /// axis.
        /// </summary>
        public double GetStopFreq()
        {
            try
            {
                WriteString(":FREQuency:STOP?");

                double Freq = ReadDouble();
                return Freq / 1e6;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetStopFreq " + ex.Source;
                throw ex;
            }
        }

        //This method sets no. of points for SCPI command :SENSe:SWEep:POINts <numPoints>
        public void SetNumberPoints(int numPoints)
        {
            // Sends the count with no range check. Other methods read it back through
            // GetNumberPoints rather than from any cached copy.
            try
            {
                string command = string.Format(":SWE:POIN {0}", numPoints);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetNumberPoints " + ex.Source;
                throw ex;
            }
        }

        //This method gets no. of points for SCPI command ::SENSe:SWEep:POINts?   
        public int GetNumberPoints()
        {
            // Queries the number of sweep points. SaveTraceToCsvFile sizes its fixed wait from
            // this count, and GetTrace rejects a caller whose point count differs from it.
            try
            {
                WriteString(":SWE:POINTS?");
                int num = ReadInteger();
                return num;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetNumberPoints " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region Set Amplitude vals
        /// <summary>
        /// Truncates toward zero, without rounding, to the given number of decimal places, working
        /// in decimal. For example, -30.1234567 with 6 digits scales to -30123456.7, the int cast
        /// gives -30123456, and the result is -30.123456.
        /// </summary>
        private double DoublePrecision(double number, int digits)
        {
            decimal divRef = (decimal)Math.Pow(10, digits);
            // The explicit decimal-to-int cast throws OverflowException when the scaled value
            // leaves the int range. With 6 digits, the input magnitude must therefore stay below
            // about 2147.48.
            int quotient = (int)(divRef * Convert.ToDecimal(number));
            return Convert.ToDouble((decimal)quotient / divRef);
        }
        /// <summary>
        /// Selects the amplitude unit in three steps per case: the display scale (logarithmic for
        /// the dB units, linear for V, W and A), then the unit command, then marker 1's noise
        /// function. Only DBM_NoiseMarker turns the noise function on; every other listed case
        /// turns it off, which is the state GetAmplUNIT reads back.
        /// </summary>
        public void SetAmplUNIT(RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeUnit type)
        {
            try
            {
                switch (type)
                {
                    case SAAmplitudeUnit.DBM:
                        this.SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        // The log units also reset the scale to 10 dB per division within the same
                        // command string; the linear cases leave the division setting alone.
                        this.WriteString(@";UNIT:POW DBM;:DISP:WIND:TRAC:Y:PDIV 10");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.DBM_NoiseMarker:
                        this.SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        this.WriteString(@";UNIT:POW DBM;:DISP:WIND:TRAC:Y:PDIV 10");
                        this.EnableNoiseMarker(true);
                        break;
                    case SAAmplitudeUnit.DBMV:
                        this.SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        this.WriteString(@";UNIT:POW DBMV;:DISP:WIND:TRAC:Y:PDIV 10");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.DBUV:
                        this.SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        this.WriteString(@";UNIT:POW DBUV;:DISP:WIND:TRAC:Y:PDIV 10");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.DBUA:
                        this.SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        this.WriteString(@";UNIT:POW DBUA;:DISP:WIND:TRAC:Y:PDIV 10");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.V:
                        this.SetScaleType(SAAmplitudeScaleType.LINEAR);
                        this.WriteString(":UNIT:POW V");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.W:
                        this.SetScaleType(SAAmplitudeScaleType.LINEAR);
                        this.WriteString(":UNIT:POW W");
                        this.EnableNoiseMarker(false);
                        break;
                    case SAAmplitudeUnit.A:
                        this.SetScaleType(SAAmplitudeScaleType.LINEAR);
                        this.WriteString(":UNIT:POW A");
                        this.EnableNoiseMarker(false);
                        break;
                    default:
                        // An enum value with no case is rejected here before anything has been
                        // sent, so the instrument is left untouched.
                        throw new System.ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude unit");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAmplUNIT " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds the unit from two queries: marker 1's function first, then the power unit. DBM
        /// with the noise function on maps to DBM_NoiseMarker, while DBM with it off maps to DBM.
        /// </summary>
        public RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeUnit GetAmplUNIT()
        {
            try
            {
                this.WriteString(":CALC:MARK1:FUNC?");
                // Replace removes the two-character text backslash followed by n, not a newline
                // character.
                string noiseM = (this.ReadString()).Replace("\\n", "");

                // A function reply containing OFF means no noise marker, and one containing NOIS
                // means it is on. Any other reply, such as a different marker function, throws
                // InstrumentException before the unit is queried.
                bool noiseMarker;
                //return if it has noise marker on
                if (noiseM.Contains("OFF"))
                {
                    noiseMarker = false;
                }
                else if (noiseM.Contains("NOIS"))
                {
                    noiseMarker = true;
                }
                else
                    throw new RALNOZA.TILib.CustomException.InstrumentException("Unknown marker function: " + noiseM);

                this.WriteString(":UNIT:POW?");
                string type = (this.ReadString()).Replace("\\n", "");

                // With the noise marker on, DBM is the only accepted unit. With it off, the seven
                // unit keywords below are matched exactly, and any other reply throws
                // InstrumentException.
                if (noiseMarker)
                {
                    switch (type)
                    {
                        case ("DBM"):
                            return SAAmplitudeUnit.DBM_NoiseMarker;
                        default:
                            throw new RALNOZA.TILib.CustomException.InstrumentException("Unknown amplitude type (noise marker is on): " + type);
                    }
                }
                else
                {
                    switch (type)
                    {
                        case ("DBM"):
                            return SAAmplitudeUnit.DBM;
                        case ("V"):
                            return SAAmplitudeUnit.V;
                        case ("DBMV"):
                            return SAAmplitudeUnit.DBMV;
                        case ("W"):
                            return SAAmplitudeUnit.W;
                        case ("A"):
                            return SAAmplitudeUnit.A;
                        case ("DBUV"):
                            return SAAmplitudeUnit.DBUV;
                        case ("DBUA"):
                            return SAAmplitudeUnit.DBUA;
                        default:
                            throw new RALNOZA.TILib.CustomException.InstrumentException("Unknown amplitude type (noise marker is off): " + type);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAmplUNIT " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the scale per division with a DB suffix; for example, 5 sends
        /// ":DISP:WIND:TRAC:Y:PDIV 5DB". SetAmplUNIT overwrites this with 10 whenever it selects a
        /// dB unit.
        /// </summary>
        public void SetdBperDivision(double value)
        {
            try
            {
                string command = string.Format(":DISP:WIND:TRAC:Y:PDIV {0}DB", value);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetdBperDivision " + ex.Source;
                throw ex;
            }
        }
        public double GetdBperDivision()
        {
            try
            {
                // Returns the per-division value as the instrument reports it, with no conversion.
                this.WriteString(":DISP:WIND:TRAC:Y:PDIV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetdBperDivision " + ex.Source;
                throw ex;
            }
        }

        public void SetRefLevel(double value)
        {
            try
            {
                // Sends the reference level as a bare number in invariant format, without checking
                // it against MaxRefLevel. AdjustRefLevel calls this in 10 dB steps.
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":DISP:WIND:TRAC:Y:RLEV {0}", value);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRefLevel " + ex.Source;
                throw ex;
            }

        }

        public void SetRefLevelOffset(double refLevelOffset)
        {
            try
            {
                // Magnitudes up to and including 327.6 pass, so -327.6 is sent, while 327.7 or
                // -400 throw before anything is written.
                if (Math.Abs(refLevelOffset) > 327.6)
                {
                    throw (new ArgumentOutOfRangeException("Ref level offset is out of range"));
                }
                string command = string.Format(":DISPLAY:WINDOW:TRACE:Y:RLEVEL:OFFSET {0}", refLevelOffset);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRefLevelOffset " + ex.Source;
                throw ex;
            }
        }

        public double GetRefLevel()
        {
            try
            {
                // Returns the reference level as reported. AdjustRefLevel does not use this; it
                // works from the value passed to it instead.
                this.WriteString(":DISP:WIND:TRAC:Y:RLEV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetRefLevel " + ex.Source;
                throw ex;
            }

        }
        public double GetRefLevelOffset()
        {
            try
            {
                // Reads back the offset that SetRefLevelOffset sends.
                this.WriteString(":DISP:WIND:TRAC:Y:RLEV:OFFS?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetRefLevelOffset " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Steps the reference level by 10 dB until the trace peak sits within 70 dB below it. It
        /// starts from the caller's refLevel rather than from the instrument's current setting, and
        /// each pass waits, moves marker 1 to the peak and compares that level with refLevel.
        /// </summary>
        public void AdjustRefLevel(double refLevel)
        {
            try
            {
                bool done = true;
                double tmpLevel = -100;
                do
                {
                    // The wait is sweep time × 1.1 × average count, rounded to the nearest
                    // millisecond. A 20 ms sweep with 10 averages gives (int)(220 + 0.5) = 220 ms,
                    // so the peak read below comes from sweeps made after the previous level
                    // change.
                    Thread.Sleep((int)(GetSweepTimeMS() * 1.1 * GetNumAverage() + .5));
                    done = true;
                    SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 0, SAFrequencyUnit.HZ);
                    tmpLevel = GetMarkerLevel();
                    // Example: refLevel 0 with a peak of -85 gives a difference of 85, above 70,
                    // so refLevel becomes -10. The next pass sees 75 and moves to -20; at 65 the
                    // loop ends.
                    if ((refLevel - tmpLevel) > 70)
                    {
                        refLevel -= 10;
                        this.SetRefLevel(refLevel);
                        done = false;
                    }
                    else if ((refLevel - tmpLevel) < 0 && refLevel <= 20)
                    {
                        refLevel += 10;
                        this.SetRefLevel(refLevel);
                        done = false;
                    }
                } while (!done);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is rethrown as a new plain Exception
                // whose message carries the original message. The original exception type
                // therefore does not reach the caller.
                throw new Exception("AdjustRefLevel failed: " + ex.Message);
            }
        }

        // This method sets the reference level for the current measurement depending on the frequency span and
        // the selected radio type.
        public void SetOptmizedRefLevel()
        {
            try
            {
                // Sends a one-time automatic range command. The resulting level is not read back
                // here.
                this.WriteString("POW:RANG:AUTO ONCE");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "HPE44XXB:SetOptmizedRefLevel " + ex.Source;
                throw ex;
            }
        }


        public void SetAttLevelAuto()
        {

            try
            {
                // Returns attenuation to automatic. SetAttLevel falls back to this for negative
                // input.
                WriteString(":POW:ATT:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAttLevelAuto " + ex.Source;
                throw ex;
            }
        }
        public void SetAttLevel(double value)
        {

            try
            {
                // Any negative value means automatic attenuation, and the method returns without
                // sending a fixed value. Zero is sent as ":INP:ATT 0DB".
                if (value < 0)
                {
                    SetAttLevelAuto();
                    return;
                }
                string command = string.Format(":INP:ATT {0}DB", value);
                WriteString(command);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAttLevel " + ex.Source;
                throw ex;
            }
        }
        public double GetAttLevel()
        {
            try
            {
                // Queries the attenuation and returns it as reported.
                WriteString(":POW:ATT?");
                double val = ReadDouble();
                return val;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAttLevel " + ex.Source;
                throw ex;
            }
        }
        public void SetPreAmplifire(bool  OnOff)
        {
            try
            {
              // Switches the preamplifier through INP:GAIN:STATe. EnableIntPreamp sends the
              // separate :POW:GAIN command instead.
              WriteString("INP:GAIN:STATe "+(OnOff?"ON":"OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetPreAmplifire " + ex.Source;
                throw ex;
            }
        }
        public bool GetPreAmplifire()
        {
            try
            {
               WriteString("INP:GAIN:STATe?");
                string stateStr = (ReadString()).Replace("\\n", "");
               
              // Only a reply that equals "1" after the backslash-n text is removed counts as on;
              // any other text, including "ON", returns false.
              if(stateStr=="1")
              {
                  return true;
              }
              else
              {
                  return false;

              }
                
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPreAmplifire " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region Set Bandwidth
        public void SetResBWAuto()
        {
            try
            {
                // Lets the instrument couple the resolution bandwidth automatically. SetResBW and
                // ConfigureChannelPowerBW reach this when given zero.
                this.WriteString(":BAND:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetResBWAuto " + ex.Source;
                throw ex;
            }
        }
        public void SetResBW(double bandwidth, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit unit)
        {
            try
            {
                // Zero is a request for automatic coupling rather than a bandwidth, so no :BAND
                // value is sent.
                if (bandwidth == 0)
                {
                    SetResBWAuto();
                    return;
                }

                // For example, 30 with SAFrequencyUnit.KHZ sends ":BAND 30KHZ".
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND {0}{1}", bandwidth, unit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetResBW " + ex.Source;
                throw ex;
            }
        }

        /// <returns> Resolution BW in Hz</returns>
        public double GetResBW()
        {
            try
            {
                // Unlike the frequency getters, the bandwidth is returned in Hz without scaling.
                // MeasureNoiseLikeSignalWMarkerPairs divides it by 1e6 itself before sending it
                // back in MHz.
                this.WriteString(":BWID?");
                double resBW = this.ReadDouble();
                return (resBW);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetResBW " + ex.Source;
                throw ex;
            }
        }

        public void SetVidBW(double bandwidth, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit unit)
        {
            try
            {
                // Zero selects automatic video bandwidth, matching SetResBW's convention.
                if (bandwidth == 0)
                {
                    SetVidBWAuto();
                    return;
                }

                // For example, 300 with SAFrequencyUnit.KHZ sends ":BAND:VID 300KHZ".
                string command = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND:VID {0}{1}", bandwidth, unit);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVideoBandwidth " + ex.Source;
                throw ex;
            }
        }

        public void SetVidBWAuto()
        {
            try
            {
                // Re-couples the video bandwidth to automatic. ConfigureChannelPowerBW calls this
                // right after setting a fixed RBW.
                this.WriteString(":BAND:VID:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVideoBandwidthAuto " + ex.Source;
                throw ex;
            }
        }

        /// <returns> BW in Hz</returns>
        public double GetVidBW()
        {
            try
            {
                // Returned in Hz, with no conversion.
                this.WriteString(":BWID:VIDEO?");
                double vidBW = this.ReadDouble();
                return vidBW;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVideoBandwidth " + ex.Source;
                throw ex;
            }
        }

        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                // Sends the ratio as a bare number; for example, 3 sends ":BAND:VID:RAT 3".
                string command = string.Format(":BAND:VID:RAT {0}", ratio);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVbwRbwRatio " + ex.Source;
                throw ex;
            }
        }

        public void SetVbwRbwRatioAuto()
        {
            try
            {
                // Returns the video-to-resolution bandwidth ratio to automatic.
                this.WriteString(":BAND:VID:RAT:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVbwRbwRatioAuto " + ex.Source;

                throw ex;
            }
        }

        public double GetVbwRbwRatio()
        {
            try
            {
                // Returns the ratio as reported.
                this.WriteString(":BAND:VID:RAT?");
                double ratio = this.ReadDouble();
                return ratio;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVbwRbwRatio " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Set Average
        public void SetAverageType(RALNOZA.TILib.SpectrumAnalyzer.SAAverageType value)
        {
            try
            {
                string command;

                // Maps the library's average types onto instrument keywords: LOG is sent as the
                // VID keyword and RMS as RMS. Any other value throws before anything is written.
                switch (value)
                {
                    case (SAAverageType.LOG):
                        command = ":AVERAGE:TYPE VID";
                        break;
                    case (SAAverageType.RMS):
                        command = ":AVERAGE:TYPE RMS";
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("Average Type", value, "Unsupported average type");
                }
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAverageType " + ex.Source;
                throw ex;
            }
        }
        public void SetNumAverage(int value)
        {
            try
            {
                // Writes the count first. Then, for counts above 50, it widens the I/O timeout to
                // one second per average, so 120 averages give a 2-minute timeout. Counts of 50 or
                // less leave whatever timeout was set before, including one widened by an earlier
                // call.
                string command = string.Format(":AVER:COUN {0}", value);
                WriteString(command);
                if (value > 50)
                {
                    // The longer timeout gives blocking reads, such as the *OPC? reply in
                    // SetSingleSweep, room to wait for a whole averaged sweep.
                    this.IOTimeout = new System.TimeSpan(0, 0, value);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetNumAverage " + ex.Source;
                throw ex;
            }
        }

        public void EnableAveraging(bool onOff)
        {
            try
            {
                // Turns trace averaging on or off without touching the count or type.
                if (onOff)
                {
                    this.WriteString(":AVER ON");
                }
                else
                {
                    this.WriteString(":AVER OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableAveraging " + ex.Source;
                throw ex;
            }
        }

        public RALNOZA.TILib.SpectrumAnalyzer.SAAverageType GetAverageType()
        {
            try
            {
                this.WriteString(":AVER:TYPE?");
                string avgtype = this.ReadString();

                // Any reply without VID, including an unexpected one, is reported as RMS, so this
                // getter never throws on unknown text.
                if (avgtype.ToUpper().Contains("VID"))
                {
                    return RALNOZA.TILib.SpectrumAnalyzer.SAAverageType.LOG;
                }
                else //ie RMS
                {
                    return RALNOZA.TILib.SpectrumAnalyzer.SAAverageType.RMS;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAverageType " + ex.Source;
                throw ex;
            }
        }
        public int GetNumAverage()
        {
            try
            {
                // Returns the configured count even when averaging is off. AdjustRefLevel
                // multiplies its wait by this value in either case.
                this.WriteString(":AVER:COUN?");
                int iAverageNo = this.ReadInteger();
                return iAverageNo;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetNumAverage " + ex.Source;
                throw ex;
            }
        }

        public bool IsAverageOn()
        {
            try
            {
                this.WriteString(":AVER?");
                string avgon = this.ReadString();

                // A reply containing ON in any case, or the digit 1, counts as on; every other
                // reply counts as off.
                if (avgon.ToUpper().Contains("ON") || avgon.Contains("1"))
                {
                    return true;
                }
                else //ie OFF or 0
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsAverageOn " + ex.Source;
                throw ex;
            }
        }

        //This method is used to setup the average setting. 
        public void StartAveraging()
        {
            try
            {
                this.SetDisplayType(RALNOZA.TILib.SpectrumAnalyzer.DisplayOption.TRACE1_VIEW_TRACE2_WRITE);
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "StartAveraging " + ex.Source;
                throw ex;
            }
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin,
                                                                        bool useSigmaLimit, double sigmaLimit)
        {
            try
            {
                throw new NotImplementedException("SetTraceAverageConfig is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetTraceAverageConfig " + ex.Source;
                throw ex;
            }

        }

        public double GetTraceAverageResults(int traceId)
        {
            try
            {
                throw new NotImplementedException("GetTraceAverageResults is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetTraceAverageResults " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Sweep

        // This method automatically selects a sweep time that is appropriate for the selected data point.
        // It is always like to get the best results with most sensitive setting. Therefore this method is called
        // after a preset to leave the system in the most sensitive setting.
        public void SetSweepTimeAuto()
        {
            try
            {
                // Also switches to continuous sweep, so after this call the instrument keeps
                // sweeping on its own.
                this.WriteString(":SWE:TIME:AUTO ON");
                this.WriteString(":INIT:CONT ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetSweepTimeAuto " + ex.Source;
                throw ex;
            }
        }

        // This method sets the sweep time to the given time. Once the sweep time is set the system continues the
        // sweep after the settlement of such time.
        public void SetSweepTimeMS(double time)
        {
            try
            {
                // Zero and negative times are rejected before any command is sent.
                if (time <= 0)
                {
                    throw new System.ArgumentOutOfRangeException("Time", time, "Value of 'time' cannot be less than or equal to zero");
                }
                // For example, 50 sends ":SWE:TIME 50MS", followed by a switch to continuous
                // sweep.
                string command = string.Format(":SWE:TIME {0}MS", time);
                this.WriteString(command);
                this.WriteString(":INIT:CONT ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetSweepTimeMS " + ex.Source;
                throw ex;
            }
        }

        //This function returns the SweepTimeMS.
        public double GetSweepTimeMS()
        {
            try
            {
                this.WriteString(":SWEep:TIME?");
                double val = this.ReadDouble();
                // The reply is in seconds and is scaled to milliseconds, so 0.02 returns 20.
                // AdjustRefLevel builds its wait from this value.
                return (val * 1000);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetSweepTimeMS " + ex.Source;
                throw ex;
            }
        }

        //This method is used to enable a single sweep.
        public void SetSingleSweep()
        {
            try
            {
                // Continuous sweep is stopped first so that the immediate trigger below starts one
                // sweep.
                this.WriteString(":INIT:CONT OFF");
                this.WriteString(":INIT:IMM;*OPC?");
                // *OPC? answers only when the sweep has finished, so this read blocks until then
                // and its text is discarded. How long it may wait depends on IOTimeout, which
                // SetNumAverage widens for large counts.
                string response = this.ReadString(); //wait until sweep is complete
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetSingleSweep " + ex.Source;
                throw ex;
            }

        }

        public void SetContinuousSweep()
        {
            try
            {
                // Returns to free-running sweeps. GetChannelPower calls this after its
                // single-sweep readings.
                this.WriteString(":INIT:CONT ON");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetContinuousSweep " + ex.Source;
                throw ex;
            }
        }

        public void StartSweep()
        {
            try
            {
                // *OPC without a question mark sets the operation-complete bit of the event status
                // register when the sweep ends. WaitCommandComplete polls for that bit; this
                // method does not wait itself.
                this.WriteString("INIT;*OPC");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "StartSweep " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Trigger
        public void SetVideoTriggerMode(RALNOZA.TILib.SpectrumAnalyzer.VideoTriggerMode triggerMode,
            double traceLevel, bool positiveSlope)
        {
            try
            {
                // Sets the trigger source, plus at most one extra parameter: traceLevel is used
                // only in VIDEO mode, and positiveSlope only in EXTERNAL and EXT2. An enum value
                // with no case sends nothing and does not throw.
                string command;

                switch (triggerMode)
                {
                    case VideoTriggerMode.FREE://Immediate
                        WriteString(":TRIG:SOUR IMM;");
                        break;
                    case VideoTriggerMode.LINE:
                        WriteString(":TRIG:SOUR LINE;");
                        break;
                    case VideoTriggerMode.VIDEO:
                        {
                            WriteString(":TRIG:SOUR VID;");
                            // The level is truncated, not rounded, to 6 decimals through
                            // DoublePrecision, so -30.1234567 is sent as -30.123456.
                            double rounded = DoublePrecision(traceLevel, 6);
                            command = string.Format(":TRIG:VID:LEV {0};", rounded);
                            WriteString(command);
                            break;
                        }
                    case VideoTriggerMode.EXTERNAL:
                        WriteString(":TRIG:SOUR EXT;");
                        // EXTERNAL sets the slope under the external-trigger subtree, whereas EXT2
                        // below uses the general :TRIG:SLOP command.
                        if (positiveSlope)
                        {
                            WriteString(":TRIG:EXT:SLOP POS");
                        }
                        else
                        {
                            WriteString(":TRIG:EXT:SLOP NEG");
                        }
                        break;
                    case VideoTriggerMode.TV:
                        WriteString(":TRIG:SOUR TV;");
                        break;
                    case VideoTriggerMode.EXT2:
                        {
                            WriteString(":TRIG:SOUR EXT2;");
                            if (positiveSlope)
                            {
                                command = string.Format(":TRIG:SLOP POS");
                            }
                            else
                            {
                                command = string.Format(":TRIG:SLOP NEG");
                            }
                            this.WriteString(command);
                            break;
                        }
                    case VideoTriggerMode.RFBURST:  //RF Burst trigger mode
                        {
                            // RF burst mode sends only the source; traceLevel and positiveSlope
                            // are ignored.
                            command = (":TRIG:SOUR RFB;");
                            this.WriteString(command);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVideoTriggerMode " + ex.Source;
                throw ex;
            }


        }

        /// <summary>
        /// This method gets the video trigger level for both SA and LTE analyzer.
        /// FSP command tested: TRIG:VIDEO:LEVEL?
        /// </summary>
        /// <returns>trigger level set in dBm.</returns>
        public double GetTriggerLevel()
        {
            try
            {
                //FSPhas :TRIG? but it only gives trigger mode not trigger level.

                //prior to IEE FSU/FSQ
                this.WriteString("TRIG:VIDEO:LEVEL?");
                // Reads the video trigger level with the long form of the query that
                // GetVideoTriggerLevel sends in short form.
                double value = this.ReadDouble();
                return value;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetTriggerLevel " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Marker
        public void AssignMarkerToTrace(int trace, int marker)
        {
            try
            {
                // Accepts traces 1 to 3 and markers 1 to 4; for example, marker 2 on trace 3 sends
                // ":CALC:MARK2:TRAC 3".
                if (trace < 1 || trace > 3)
                {
                    throw (new ArgumentOutOfRangeException("Trace", trace, "Range of Trace varies is 1 ~ 3"));
                }
                if (marker < 1 || marker > 4)
                {
                    throw (new ArgumentOutOfRangeException("Marker", marker, "Range of marker varies is 1 ~ 4"));
                }
                string command = string.Format(":CALC:MARK{0}:TRAC {1}", marker, trace);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "AssignMarkerToTrace " + ex.Source;
                throw ex;
            }

        }

        public void SetMarker(RALNOZA.TILib.SpectrumAnalyzer.SAAbsolutePosition absolutePosition, RALNOZA.TILib.SpectrumAnalyzer.SAPositionOffset offSet,
                                                                    double frequency, RALNOZA.TILib.SpectrumAnalyzer.SAFrequencyUnit freqUnit)
        {
            // Places marker 1 in two stages: an absolute placement, then an optional relative peak
            // search. It ends with *WAI so that commands sent after this call wait for the search.
            // The frequency argument is a frequency for USER_DEFINED_FREQUENCY and a bin index for
            // USER_DEFINED_TRACE_BIN; other positions ignore it.
            try
            {
                string com;
                int bin = 0;
                this.WriteString(":CALC:MARK:STAT ON");
                // An absolutePosition with no case leaves the marker where it was and carries on
                // to the offset step.
                switch (absolutePosition)
                {
                    case SAAbsolutePosition.MIN:
                        this.WriteString(":CALC:MARK1:MIN");
                        break;
                    case SAAbsolutePosition.Max:
                        this.WriteString(":CALC:MARK1:MODE POS");
                        break;
                    case SAAbsolutePosition.PEAK:
                        this.WriteString(":CALC:MARK1:MAX");
                        break;

                    case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                        {
                            // Uses the same invariant formatting and enum-name suffix as the
                            // frequency setters; for example, 1.5 with GHZ would send
                            // ":CALC:MARK1:X 1.5GHZ" if that enum member exists.
                            com = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":CALC:MARK1:X {0}{1}", frequency, freqUnit);
                            this.WriteString(com);
                            break;
                        }
                    case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
                        {
                            // Convert.ToInt32 rounds halves to the nearest even number, so 10.5
                            // selects bin 10 and 11.5 selects bin 12.
                            bin = Convert.ToInt32(frequency);
                            com = string.Format(":CALC:MARK1:X:POS {0}", bin);
                            this.WriteString(com);
                            break;
                        }
                }
                // LEFT and NEXT_PEAK_LEFT send the same search, as do RIGHT and NEXT_PEAK_RIGHT,
                // and NONE skips the search. An unlisted offset throws after the absolute
                // placement has already gone out, and *WAI is then not sent.
                switch (offSet)
                {
                    case SAPositionOffset.NEXT_PEAK:
                        {
                            this.WriteString(":CALC:MARK1:MAX:NEXT");
                            break;
                        }
                    case SAPositionOffset.LEFT:
                        {
                            this.WriteString(":CALC:MARK1:MAX:LEFT");
                            break;
                        }
                    case SAPositionOffset.NEXT_PEAK_LEFT:
                        {
                            this.WriteString(":CALC:MARK1:MAX:LEFT");
                            break;
                        }
                    case SAPositionOffset.NEXT_PEAK_RIGHT:
                        {
                            this.WriteString(":CALC:MARK1:MAX:RIGHT");
                            break;
                        }
                    case SAPositionOffset.RIGHT:
                        {
                            this.WriteString(":CALC:MARK1:MAX:RIGHT");
                            break;
                        }
                    default:
                        throw new System.ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
                    case SAPositionOffset.NONE:
                        {
                            break;
                        }
                }
                // *WAI holds later commands on the instrument until the search is done, so a
                // GetMarkerLevel call made right after reads the new position.
                this.WriteString("*WAI");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMarker " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// This method gets the value of marker on the frequency axis
        /// </summary>
        /// <returns> level in dBm</returns>
        public double GetMarkerLevel()
        {
            try
            {
                // Reads marker 1 only. AdjustRefLevel compares this value directly with its
                // reference level.
                this.WriteString(":CALC:MARK1:Y?");
                double val = this.ReadDouble();
                return val;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetMarkerLevel " + ex.Source;
                throw ex;
            }
        }

        //This method gets the value of marker on the frequency axis
        public double GetMarkerFreq()
        {
            try
            {
                // The X readout is switched to frequency before the query. The value is returned
                // as reported, without the MHz conversion that the frequency getters apply.
                this.WriteString(":CALC:MARK1:X:READ FREQ");
                this.WriteString(":CALC:MARK1:X?");
                double val = this.ReadDouble();
                return val;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetMarkerFreq " + ex.Source;
                throw ex;
            }
        }

        /// <param name="excursion">unit in dB</param>
        /// <remarks>minimum difference between consecutive rises and falls, for a maximum to be 
        /// accepted as a peak value.</remarks>
        public void SetPeakExcursion(double excursion)
        {
            try
            {
                // For example, 6 sends ":CALC:MARK:PEAK:EXC 6 dB".
                string command = string.Format(":CALC:MARK:PEAK:EXC {0} dB", excursion);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetPeakExcursion " + ex.Source;
                throw ex;
            }

        }
        public double GetPeakExcursion()
        {
            try
            {
                // Returns the excursion as reported.
                this.WriteString(":CALC:MARK:PEAK:EXC?");
                double val = this.ReadDouble();
                return val;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPeakExcursion " + ex.Source;
                throw ex;
            }
        }
        public void SetPeakThreshold(double threshold)
        {
            try
            {
                // The threshold is sent with a dBm suffix; for example, -60 sends
                // ":CALC:MARK:PEAK:THR -60 dBm".
                string command = string.Format(":CALC:MARK:PEAK:THR {0} dBm", threshold);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetPeakThreshold " + ex.Source;
                throw ex;
            }

        }
        public double GetPeakThreshold()
        {
            try
            {
                // Returns the peak threshold as reported.
                this.WriteString(":CALC:MARK:PEAK:THR?");
                double val = this.ReadDouble();
                return val;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPeakThreshold " + ex.Source;
                throw ex;
            }

        }
        public double GetVideoTriggerLevel()
        {
            try
            {
                // Short-form query of the level that SetVideoTriggerMode sets in VIDEO mode.
                this.WriteString(":TRIG:VID:LEV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVideoTriggerLevel " + ex.Source;
                throw ex;
            }
        }
        public void EnableNoiseMarker(bool noiseMarker)
        {
            try
            {
                // Sets marker 1's function. GetAmplUNIT reads this same setting to tell DBM from
                // DBM_NoiseMarker, and SetAmplUNIT calls this on every unit change.
                if (noiseMarker)
                {
                    this.WriteString(":CALC:MARK1:FUNC NOIS");
                }
                else
                {
                    this.WriteString(":CALC:MARK1:FUNC OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableNoiseMarker " + ex.Source;
                throw ex;
            }
        }

        // This method measures random noise like signals using a marker pair. The
        // function has a different implementation that the MarkerFunctions method because it also performes a
        // measurement. The function is finding three markers: Two markers in special mode noise followed by
        // channel power marker. The function respects  filter bandwidth ratio specified by the marker mode.
        // This method is useful for measuring TV and other similar broadcast channels.
        // The noise is determined by placing the analyzer in 
        //",RMSaverage and then placing a marker pair at the edges of
        // the channel bandwith you are interested in measuring and then the analyzer will display the 
        //PSD at that marker location where the power added from the two markers placed at the edges 
        //of the channel of interest is integrated.
        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            try
            {
                // Sets the detector and the marker span first. RBW is then narrowed to 1% of the
                // marker span and VBW set to ten times that, band power is switched on, and
                // finally RBW and VBW are restored from the values saved below.
                this.WriteString(":DET AVER");
                this.WriteString(":AVER:TYPE:RMS");
                this.WriteString(":CALC:MARK:MODE SPAN");
                // Marker center and span are both sent in MHz.
                string command = string.Format(":CALC:MARK:X:CENT {0} MHz", markerCenterFreq);
                this.WriteString(command);
                command = string.Format(":CALC:MARK:X:SPAN {0} MHz", markerSpan);
                this.WriteString(command);

                // The current RBW and VBW are read in Hz so they can be put back; each restore
                // divides them by 1e6 because it sends them in MHz.
                double orgRBW = this.GetResBW();//in Hz
                double orgVBW = this.GetVidBW();//in Hz

                // For example, a 6 MHz marker span gives an RBW of 0.06 MHz and a VBW of 0.6 MHz.
                double newValRBW = markerSpan * 0.01;
                double newValVBW = newValRBW * 10.0;

                this.SetResBW(newValRBW, SAFrequencyUnit.MHZ);
                this.SetVidBW(newValVBW, SAFrequencyUnit.MHZ);

                this.WriteString(":CALC:MARK:FUNC BPOW");

                this.WriteString(":CALC:MARK:MODE POS");

                // RBW is restored here, before the power read, while VBW stays at the narrowed
                // value until the final restore below.
                this.SetResBW(orgRBW / 1e6, SAFrequencyUnit.MHZ);
                this.SetVidBW(newValVBW, SAFrequencyUnit.MHZ);

                this.WriteString(":CALC:MARK:Y?");
                double channelPwr = this.ReadDouble();

                this.WriteString(":CALC:MARK:MODE POS");

                //reset the bandwidths for display purpose
                this.SetResBW(orgRBW / 1e6, SAFrequencyUnit.MHZ);
                // orgVBW was read in Hz and goes back in MHz, so 3e6 Hz is sent as 3 MHZ.
                this.SetVidBW(orgVBW / 1e6, SAFrequencyUnit.MHZ);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureNoiseLikeSignalWMarkerPairs " + ex.Source;
                throw ex;
            }
        }
        public void EnableMarkerSignalTracking(bool onOff)
        {
            try
            {
                // Tracking on and off are sent as 1 and 0.
                if (onOff)
                {
                    this.WriteString(":CALC:MARK:TRCK 1");
                }
                else
                {
                    this.WriteString(":CALC:MARK:TRCK 0");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableSignalTracking " + ex.Source;
                throw ex;
            }
        }

        public bool IsMarkerSignalTrackingOn()
        {
            try
            {
                // A reply containing ON in any case, or the digit 1, counts as tracking on.
                this.WriteString(":CALC:MARK1:TRACK?");
                string markerTracking = this.ReadString();

                if (markerTracking.ToUpper().Contains("ON") || markerTracking.Contains("1"))
                {
                    return true;
                }
                else //ie OFF or 0
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsSignalTrackingOn " + ex.Source;
                throw ex;
            }
        }

        public void SetMarkerMode(RALNOZA.TILib.SpectrumAnalyzer.MarkerMode markerMode)
        {
            try
            {
                string command = "";
                // Five marker modes map to instrument keywords; for example, DELTA sends
                // ":CALC:MARK:MODE DELTA". Any other value throws before a command is sent.
                if (markerMode == MarkerMode.POSITION)
                {
                    command = "POSITION";
                }
                else if (markerMode == MarkerMode.DELTA)
                {
                    command = "DELTA";
                }
                else if (markerMode == MarkerMode.BAND)
                {
                    command = "BAND";
                }
                else if (markerMode == MarkerMode.SPAN)
                {
                    command = "SPAN";
                }
                else if (markerMode == MarkerMode.OFF)
                {
                    command = "OFF";
                }
                else
                {
                    throw new Exception("Unsupported marker mode: " + markerMode.ToString());
                }

                this.WriteString(":CALC:MARK:MODE " + command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }

        public void SetMarkerMode(RALNOZA.TILib.SpectrumAnalyzer.MarkerNumber marker, RALNOZA.TILib.SpectrumAnalyzer.MarkerMode markerMode)
        {
            throw new System.NotImplementedException();
        }

        public void SetMarkerWidth(RALNOZA.TILib.SpectrumAnalyzer.MarkerNumber marker, double widthKHz)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region Misc
        public bool LoadCorrectionData(int id, string fname)
        {
            try
            {
                throw new NotImplementedException("LoadCorrectionData is not implemented");
            } 
            catch (Exception ex)
            {
                ex.Source = Header + "LoadCorrectionData " + ex.Source;
                throw ex;
            }
            
            
        }
        public void SelectCorrectionSet(int id, bool onOff)
        {
            try
            {
                // Accepts IDs 1 to 4; for example, id 3 with onOff true sends ":CORR:CSET3 1".
                if (id < 1 || id > 4)
                {
                    throw new ArgumentOutOfRangeException("ID ", id, " Range of valid IDs is 1 ~ 4");
                }
                string command;
                if (onOff)
                {
                    command = string.Format(":CORR:CSET{0} 1", id);
                }
                else
                {
                    command = string.Format(":CORR:CSET{0} 0", id);
                }
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SelectCorrectionSet " + ex.Source;
                throw ex;
            }

        }

        public void ApplySelectedCorrectionSets(bool onOff)
        {
            try
            {
                // Switches all correction sets together in one command, while SelectCorrectionSet
                // switches them one at a time.
                if (onOff)
                {
                    WriteString(":CORR:CSET:ALL ON");
                }
                else
                {
                    WriteString(":CORR:CSET:ALL OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ApplySelectedCorrectionSets " + ex.Source;
                throw ex;
            }

        }
        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            // Copies a trace to the PC in five steps: store it on the instrument's C: drive, wait,
            // list the drive to confirm TRACE.CSV exists, read the file back as a definite-length
            // block, then delete it on the instrument. The data part is written to namePC with
            // ".txt" appended.
            try
            {
               
                // Upper bound, in characters, on each reply read below. Both the directory listing
                // and the file contents are read with this limit.
                int length = 500000;
                // Trace IDs 1 to 3 store one trace each, and ID 4 stores all traces in one file.
                if (traceId < 1 || traceId > 4)
                {
                    throw new ArgumentOutOfRangeException("TraceID", traceId, "Range of trace id is 1 ~ 4");
                }
                char[] data = new char[length];
                string scpiCommand;

                string fileSavePath = "\"C:\\TRACE.CSV\"";
                string file = "TRACE.CSV";
                int numPts = this.GetNumberPoints();
                // The fixed wait grows with the point count: 1001 points give 1001 × 4 + 1000 =
                // 5004 ms, and storing all traces triples that to 15012 ms.
                int waitTimeMS = (Convert.ToInt32(numPts * 4) + 1000);

                // Save Trace on analyzer
                switch (traceId)
                {
                    case (1):
                    case (2):
                    case (3):
                        {
                            scpiCommand = string.Format(":MMEM:STOR:TRAC TRACE{0},{1}", traceId, fileSavePath);
                            break;
                        }
                    case (4):
                        {
                            scpiCommand = string.Format(":MMEM:STOR:TRAC ALL,{0}", fileSavePath);
                            waitTimeMS *= 3;
                            break;
                        }
                    default:
                        {
                            scpiCommand = string.Format(":MMEM:STOR:TRAC TRACE1,{0}", fileSavePath);
                            break;
                        }

                }

                this.WriteString(scpiCommand);
                // The store command returns no reply, so the code sleeps for the estimated time
                // before listing the drive.
                Thread.Sleep(waitTimeMS);

                scpiCommand = ":MMEM:CAT? \"C:\\\"";

                this.WriteString(scpiCommand);
                string dataStr = this.ReadString(length);
                data = dataStr.ToCharArray();

                Thread.Sleep(1000);

                // If the listing does not mention TRACE.CSV, the method throws before reading or
                // deleting anything.
                if (!dataStr.Contains(file))
                {
                     throw new Exception("No file is present");
                }

                this.WriteString(string.Format(":MMEM:DATA? {0}", fileSavePath));
                dataStr = this.ReadString(length);
                data = dataStr.ToCharArray();
                Thread.Sleep(5000);

                // The instrument's copy is deleted only after its contents are already held in
                // dataStr.
                this.WriteString(string.Format(":MMEM:DEL {0}", fileSavePath));

                // Turns the display annotations back on once the transfer is done.
                this.WriteString(":DISP:WIND:ANN:ALL ON");

                char[] countBytes = new char[10];
                int count;

                // The local file is created, or emptied if it already exists, before the reply
                // format is checked. A reply that does not start with '#' therefore leaves an
                // empty file.
                FileStream fileStream = new FileStream(namePC + ".txt", FileMode.Create, FileAccess.ReadWrite);

                // Character '#' represents that the data is binary instead of ASCII. It seems that FSEA20 always
                // sends back Binary data. The next item in the array represents number of characters to follow
                // (ie. represents number of bytes to compute the length of file)

                if (data[0] == '#')
                {
                    // Number count determines the number of bytes in the outgoing stream.
                    int singleNumCount = Convert.ToInt32(data[1] - 48);

                    // The reply is an IEEE 488.2 definite-length block: '#', one digit n, then n
                    // digits giving the data length, then the data. For "#3512...", n is 3, the
                    // length text is "512", the data starts at index 5, and 512 characters are
                    // written.
                    int k;
                    for (k = 0; k < singleNumCount; k++)
                    {
                        countBytes[k] = data[k + 2];
                    }

                    countBytes[k] = '0';
                    // offset skips the '#', the digit n and the n length digits, landing on the
                    // first data character.
                    int offset = k + 2;

                    count = Convert.ToInt32(new string(countBytes, 0, k));

                    // Now that I know the length of the incoming stream, I can pass the data directly to
                    // the file.
                    StreamWriter fileWriter = new StreamWriter(fileStream);
                    // Writes count characters starting after the header, then closes the writer
                    // and the underlying file stream.
                    fileWriter.Write(data, offset, count);
                    fileWriter.Close();
                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SaveTraceToCsvFile " + ex.Source;
                throw ex;
            }
        }
        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            // Reads trace 1 as comma-separated ASCII and pairs each value with a frequency spread
            // linearly between the current start and stop frequencies. The caller's numPts must
            // equal the instrument's point count, or the method throws before reading. The
            // returned arrays are then sized by the number of values actually parsed.
            try
            {
                // Each point is budgeted 13 characters of reply, so 1001 points allow a
                // 13013-character read.
                int digits = 13; //per point in string    
                int numPtsInAnalyzer = GetNumberPoints();
                freqList = new double[numPtsInAnalyzer];

                if (numPtsInAnalyzer != numPts)
                {
                    throw new ArgumentOutOfRangeException("Input numPts doesnt match with instruments setting of NumberPoints");
                }
                int length = numPts * digits;

                valueList = new double[numPtsInAnalyzer];

                // ASCII format is selected before the data query so that the reply can be split on
                // commas.
                this.WriteString(":FORM:DATA ASC");
                this.WriteString(":TRAC:DATA? TRACE1");

                string dataStr = this.ReadString(length);

                string dataStrWOnslash = dataStr.Replace("\\n", "");

                string[] splits = dataStrWOnslash.Split(new char[] { ',' });

                freqList = new double[splits.Length];
                valueList = new double[splits.Length];

                double sfreq = this.GetStartFreq();
                double efreq = this.GetStopFreq();
                // The step, held in spanHz, is in MHz because GetStartFreq and GetStopFreq return
                // MHz. Start 900, stop 910 and 11 values give a step of 1 and frequencies 900,
                // 901, … 910.
                double spanHz = (efreq - sfreq) / Convert.ToDouble(splits.Length - 1);

                for (int i = 0; i < splits.Length; i++)
                {
                    freqList[i] = sfreq + (spanHz * i);
                    valueList[i] = Convert.ToDouble(splits[i]);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetTrace " + ex.Source;
                throw ex;
            }
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            // Copies a screenshot to the PC: store SCREEN.GIF on the instrument's C: drive, wait a
            // fixed 8.5 s, confirm the file in the drive listing, read it back as a
            // definite-length block, delete it on the instrument, and write the data to namePC
            // with ".txt" appended. A missing file throws before anything is read or deleted.
            try
            {
                // Each reply read below is limited to 30000 characters.
                int length = 30000;
                char[] data = new char[30000];
                string scpiCommand;

                char[] countBytes = new char[10];
                int count = 0;

                string fileSavePath = "\"C:\\SCREEN.GIF\"";
                string file = "SCREEN.GIF";

                scpiCommand = string.Format(":MMEM:STOR:SCR {0}", fileSavePath);
                this.WriteString(scpiCommand);

                // The wait is fixed and does not depend on any instrument setting.
                Thread.Sleep(8500);
                scpiCommand = ":MMEM:CAT? \"C:\\\"";

                this.WriteString(scpiCommand);
                string dataStr = this.ReadString(length);
                data = dataStr.ToCharArray();

                if (dataStr.Contains(file))
                {
                    scpiCommand = string.Format(":MMEM:DATA? {0}", fileSavePath);
                    this.WriteString(scpiCommand);

                    dataStr = this.ReadString(length);

                    data = dataStr.ToCharArray();

                    scpiCommand = string.Format(":MMEM:DEL {0}", fileSavePath);
                    this.WriteString(scpiCommand);

                    this.WriteString(":DISP:WIND:ANN:ALL ON");

                    // The local file is created, or emptied, before the reply format is checked.
                    FileStream fileStream = new FileStream(namePC + ".txt", FileMode.Create, FileAccess.ReadWrite);

                    // Character '#' represents that the data is binary instead of ASCII. It seems that FSP always
                    // sends back Binary data. The next item in the array represents number of characters to follow
                    // (ie. represents number of bytes to compute the length of file)
                    if (data[0] == '#')
                    {
                        // Number count determines the number of bytes in the outgoing stream.
                        int num = Convert.ToInt32(data[1] - 48);

                        // Uses the same block header layout as SaveTraceToCsvFile: num is the
                        // count of length digits, and those digits are copied into countBytes.
                        int j;
                        for (j = 0; j < num; j++)
                        {
                            countBytes[j] = data[j + 2];
                        }

                        countBytes[j] = '0';
                        // count holds the header length, num + 2, only for the patch below;
                        // afterwards it is replaced by the data length.
                        count = j + 2;

                        // With reverseBitmap set, the 48 characters at positions 13 to 60 after
                        // the header are overwritten with fixed values before writing. The reply
                        // must be at least header + 61 characters long, or the indexing throws.
                        if (reverseBitmap)
                        {
                            data[count + 13] = Convert.ToChar(255);
                            data[count + 14] = Convert.ToChar(255);
                            data[count + 15] = Convert.ToChar(255);

                            data[count + 16] = '0';
                            data[count + 17] = '0';
                            data[count + 18] = '0';

                            data[count + 19] = '0';
                            data[count + 20] = '0';
                            data[count + 21] = Convert.ToChar(255);

                            data[count + 22] = Convert.ToChar(255);
                            data[count + 23] = '0';
                            data[count + 24] = '0';

                            data[count + 25] = Convert.ToChar(255);
                            data[count + 26] = '0';
                            data[count + 27] = Convert.ToChar(255);

                            data[count + 28] = Convert.ToChar(255);
                            data[count + 29] = '0';
                            data[count + 30] = '0';

                            data[count + 31] = '0';
                            data[count + 32] = '0';
                            data[count + 33] = '0';

                            data[count + 34] = Convert.ToChar(128);
                            data[count + 35] = Convert.ToChar(128);
                            data[count + 36] = Convert.ToChar(128);

                            data[count + 37] = Convert.ToChar(255);
                            data[count + 38] = Convert.ToChar(0);
                            data[count + 39] = Convert.ToChar(0);

                            data[count + 40] = Convert.ToChar(224);
                            data[count + 41] = Convert.ToChar(224);
                            data[count + 42] = Convert.ToChar(224);

                            data[count + 43] = Convert.ToChar(240);
                            data[count + 44] = Convert.ToChar(240);
                            data[count + 45] = Convert.ToChar(240);

                            data[count + 46] = '0';
                            data[count + 47] = '0';
                            data[count + 48] = Convert.ToChar(255);

                            data[count + 49] = Convert.ToChar(128);
                            data[count + 50] = Convert.ToChar(128);
                            data[count + 51] = Convert.ToChar(128);

                            data[count + 52] = '0';
                            data[count + 53] = Convert.ToChar(255);
                            data[count + 54] = '0';

                            data[count + 55] = Convert.ToChar(255);
                            data[count + 56] = '0';
                            data[count + 57] = '0';

                            data[count + 58] = Convert.ToChar(112);
                            data[count + 59] = Convert.ToChar(112);
                            data[count + 60] = Convert.ToChar(112);
                        }

                        // Parses the length digits; for example, a header "#41234" gives num 4 and
                        // a data length of 1234.
                        count = Convert.ToInt32(new string(countBytes, 0, j));

                        // Now that I know the length of the incoming stream, I can pass the data directly to
                        // the file.
                        StreamWriter fileWriter = new StreamWriter(fileStream);
                        // Writing starts at num + 2, the first data character, and copies count
                        // characters.
                        fileWriter.Write(data, num + 2, count);
                        fileWriter.Close();
                    }

                    // Closed on both paths; when the reply had no '#' header, the file stays
                    // empty.
                    fileStream.Close();
                }
                else
                {
                    throw new Exception("File not found!!");
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SaveScreenToGifFile " + ex.Source;
                throw ex;
            }
        }
        private void WaitForCommandComplete(int timeOutMs)
        {
            // Polls bit 0 of the event status register, the IEEE 488.2 operation-complete bit,
            // with a 1 ms sleep per poll, and throws if the bit is still clear at the end. Each
            // poll is also a bus round-trip, so the real wait is longer than timeOutMs
            // milliseconds. SetMeasOff calls this after sending *OPC.
            byte resultESR = GetESR();
            int cycleCnt = 0;
            // The post-increment lets the body run at most timeOutMs times; with 0, only the first
            // read is checked.
            while ((resultESR & 0x01) == 0 && cycleCnt++ < timeOutMs)
            {
                resultESR = GetESR();
                Thread.Sleep(1);
            }
            if ((resultESR & 0x01) == 0) //not complete
                throw new Exception("Command not completed.");
        }

        public void WaitCommandComplete(int timeOutMs)
        {
            // -1 sends *OPC? and blocks on its reply. Any other value polls the status register as
            // WaitForCommandComplete does, and that bit is set only after an *OPC has been sent,
            // as StartSweep does.
            if (timeOutMs == -1)
            {
                this.WriteString("*OPC?");
                this.ReadString();
            }
            else
            {
                byte resultESR = GetESR();
                int cycleCnt = 0;
                // A negative value other than -1 fails the loop test at once, so only the first
                // read is checked before the throw.
                while ((resultESR & 0x01) == 0 && cycleCnt++ < timeOutMs)
                {
                    resultESR = GetESR();
                    Thread.Sleep(1);
                }
                if ((resultESR & 0x01) == 0) //not complete
                    throw new Exception("Command not completed.");
            }
        }

        private bool IsSAinSAMode()
        {
            this.WriteString("INST:SEL?");
            string response = this.ReadString();
            // Any reply containing SA, in any case, counts as spectrum-analyzer mode.
            if (!response.ToUpper().Contains("SA"))
            {
                return false;
            }
            return true;
        }
        public void SetIntoSAMode()
        {
            try
            {
                // Polls every 100 ms for up to 10000 ms, which is at most 100 checks; each check
                // is followed by a sleep, even the one that succeeds.
                int loopCount = 10000;
                int loopStep = 100;
                int loopTtl = 0;
                bool b_SA = false;

                this.WriteString(":INSTRUMENT:SELECT SA");

                while (loopTtl < loopCount && !b_SA)
                {
                    b_SA = this.IsSAinSAMode();
                    Thread.Sleep(loopStep);
                    loopTtl += loopStep;
                }
                if (b_SA == false)
                {
                    throw new Exception("The instrument has not been set to SA mode.");
                }
                // *CLS clears the status registers and error queue once the mode is confirmed.
                this.WriteString("*CLS");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetIntoSAMode " + ex.Source;
                throw ex;
            }

        }

        public void SetRadioStandard(RALNOZA.TILib.SpectrumAnalyzer.RadioStandard radioStandard)
        {
            try
            {
                // The enum member's name is sent as the argument.
                string command = string.Format(":RADIO:STANDARD {0}", radioStandard);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRadioStandard " + ex.Source;
                throw ex;
            }
        }
        public RALNOZA.TILib.SpectrumAnalyzer.RadioStandard GetRadioStandard()
        {
            try
            {
                throw new NotImplementedException("GetRadioStandard is not implemented");
            }
            catch (Exception ex){
                ex.Source = Header + "GetRadioStandard " + ex.Source;
                throw ex;
            }
            
        }

        public void SetDisplayLineLevel(double value)
        {
            try
            {
                // Sends the display line level as a bare number; EnableDisplayLine decides whether
                // the line is shown.
                string command = string.Format(":DISP:WIND:TRAC:Y:DLIN {0}", value);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDisplayLineLevel " + ex.Source;
                throw (ex);
            }
        }

        public void EnableDisplayLine(bool onOff)
        {
            try
            {
                // Turns the display line on or off at the level last set by SetDisplayLineLevel.
                if (onOff)
                {
                    this.WriteString(":DISP:WIND:TRAC:Y:DLIN:STAT ON");
                }
                else
                {
                    this.WriteString(":DISP:WIND:TRAC:Y:DLIN:STAT OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableDisplayLine " + ex.Source;
                throw (ex);
            }
        }

        public void SetLimitLine(string filename)
        {
            try
            {
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetLimitLine " + ex.Source;
                throw (ex);
            }
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            try
            {
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetLimitLine " + ex.Source;
                throw (ex);
            }
        }

        public void DisplayLimitLine(bool OnOff)
        {
            try
            {
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DisplayLimitLine " + ex.Source;
                throw (ex);
            }
        }

        public void EnableLimitLineTesting(bool OnOff)
        {
            try
            {
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableLimitLineTesting " + ex.Source;
                throw (ex);
            }
        }

        public bool QueryLimitLineResult()
        {
            try
            {
                throw new NotImplementedException("GetRadioStandard is not implemented");

            }
            catch (Exception ex){
                ex.Source=Header+"QueryLimitLineResult " + ex.Source;
                throw ex;
            }
            
        }

        public void SetLLMargin(double margin)
        {
            try
            {
                throw new NotImplementedException("SetLLMargin is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetLLMargin " + ex.Source;
                throw (ex);
            }
        }

        public void EnableLLMarginTesting(bool OnOff)
        {
            try
            {
                throw (new Exception("Not implemented yet."));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableLLMarginTesting " + ex.Source;
                throw (ex);
            }
        }

        public bool QueryLLMarginResult()
        {
            try
            {
                throw new NotImplementedException("QueryLLMarginResult Not Implemented");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "QueryLLMarginResult " + ex.Source;
                throw ex;
            }
            
        }
        #endregion

        #region Display Option
        public void SetDisplayType(RALNOZA.TILib.SpectrumAnalyzer.DisplayOption displayType)
        {
            try
            {
                // VIEW_A/B/C send BLAN to trace 1, 2 or 3. WRITE_A sets trace 1 to write and
                // starts a measurement with INIT, while WRITE_B and WRITE_C start one in write
                // mode and then blank the trace again. The combined options send one command, for
                // the first-named trace only.
                switch (displayType)
                {
                    case DisplayOption.VIEW_A:
                        this.WriteString(":TRAC1:MODE BLAN");
                        break;
                    case DisplayOption.VIEW_B:
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.VIEW_C:
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.WRITE_A:
                        this.WriteString(":TRAC1:MODE WRIT");
                        // INIT starts a measurement right after the mode change.
                        this.WriteString("INIT");
                        break;
                    case DisplayOption.WRITE_B:
                        this.WriteString(":TRAC2:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.WRITE_C:
                        this.WriteString(":TRAC3:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    // For display settings that need 3 traces .setThreeTraceConfig. This functions
                    // does not need modification for FSQ and FSU as it always uses the same trace.
                    case DisplayOption.TRACE1_VIEW_TRACE2_WRITE:
                        // Only trace 1 is set to VIEW; the mode of the other trace named in the
                        // option is left as it was.
                        this.WriteString("TRAC1:MODE VIEW");
                        break;
                    case DisplayOption.TRACE1_VIEW_TRACE3_WRITE:
                        this.WriteString("TRAC2:MODE VIEW");
                        break;
                    case DisplayOption.TRACE2_VIEW_TRACE3_WRITE:
                        this.WriteString("TRAC3:MODE VIEW");
                        break;
                    // Write traces order 1-3
                    case DisplayOption.TRACE1_WRITE_TRACE2_VIEW:
                        this.WriteString(":TRAC1:MODE WRIT");
                        break;
                    case DisplayOption.TRACE2_WRITE_TRACE3_VIEW:
                        this.WriteString(":TRAC2:MODE WRIT");
                        break;
                    case DisplayOption.TRACE3_WRITE_TRACE1_VIEW:
                        this.WriteString(":TRAC3:MODE WRIT");
                        break;
                    // Maximum hold traces order 1-3
                    case DisplayOption.MAX_HOLD_A:
                        this.WriteString(":TRAC1:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_B:
                        this.WriteString(":TRAC2:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_C:
                        this.WriteString(":TRAC3:MODE MAXH");
                        break;
                    // Minimum Hold traces order 1-3
                    case DisplayOption.MIN_HOLD_A:
                        this.WriteString(":TRAC1:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_B:
                        this.WriteString(":TRAC2:MODE MINH");
                        break;
                    case DisplayOption.MIN_HOLD_C:
                        this.WriteString(":TRAC3:MODE MINH");
                        break;
                    default:
                        // Unlisted options throw before any command is sent.
                        throw new System.ArgumentOutOfRangeException("Display Option", displayType, "Unsupported display option");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDisplayType " + ex.Source;
                throw ex;
            }
        }

        public RALNOZA.TILib.SpectrumAnalyzer.DisplayOption GetDisplayType()
        {
            try
            {
                throw new NotImplementedException("GetDisplayType is not implemented");
            } catch (Exception ex)
            {
                ex.Source = Header + "GetDisplayType " + ex.Source;
                throw ex;
            }
            
        }

        #endregion

        #region Detection
        public void DisplayTitle(string title)
        {
            try
            {
                if ((title != "") || (title != null))
                {
                    // The title is put inside double quotes as a SCPI string parameter.
                    string command = string.Format(":DISP:ANN:TITL:DATA \"{0}\"", title);
                    WriteString(command);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Title", title, "Input string Title cannot be null");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DisplayTitle " + ex.Source;
                throw ex;
            }

        }

        public void SetDetectorType(RALNOZA.TILib.SpectrumAnalyzer.DetectionTypeOption detection)
        {
            try
            {
                string command;

                // Eight detector options are sent by enum name; for example, RMS sends ":DET RMS".
                // SMP, AVE and AUTO need different keywords and are spelled out below.
                switch (detection)
                {
                    case (DetectionTypeOption.MINIMUM_PEAK):
                    case (DetectionTypeOption.MQ_P_DETECTOR):
                    case (DetectionTypeOption.NEG):
                    case (DetectionTypeOption.POS):
                    case (DetectionTypeOption.RMS):
                    case (DetectionTypeOption.LINEAR_AVERAGE):
                    case (DetectionTypeOption.LOG_AVERAGE):
                    case (DetectionTypeOption.QPE):
                        command = string.Format(":DET {0}", detection);
                        this.WriteString(command);
                        break;
                    case (DetectionTypeOption.SMP):
                        this.WriteString(":DET SAMP");
                        break;
                    case (DetectionTypeOption.AVE):
                        this.WriteString(":DET AVER");
                        break;
                    case (DetectionTypeOption.AUTO):
                        this.WriteString(":DET AUTO ON");
                        break;
                    default:
                        // Unlisted options throw; the Source prefix here reads "SetDetect".
                        throw new Exception("The value for detection doesnt take the acceptable values");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetDetect " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region Trace
        public void SetTraceType(RALNOZA.TILib.SpectrumAnalyzer.TraceTypeOption traceType)
        {
        }
        #endregion

        #region RBW
        public void SetRBWType(RALNOZA.TILib.SpectrumAnalyzer.RBWType rbwType)
        {
        }
        #endregion

        #region FFT
        public void SetFFTWidth(double fftWidth)
        {
        }

        public void SetFFTWindowType(RALNOZA.TILib.SpectrumAnalyzer.FFTWindowType fftWindowType)
        {
        }
        #endregion

        #region Filter
        public void SetIFFilter(RALNOZA.TILib.SpectrumAnalyzer.IFFilterType ifFilterType)
        {
        }
        #endregion

        #region Other Controls
        public void EnableIntPreamp(bool onOff)
        {
            try
            {
                // Switches the preamplifier through :POW:GAIN; SetPreAmplifire uses INP:GAIN:STATe
                // instead.
                if (onOff)
                {

                    this.WriteString(":POW:GAIN ON");
                }
                else
                {
                    this.WriteString(":POW:GAIN OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableIntPreamp " + ex.Source;
                throw ex;
            }
        }

        public void SetExtAmpGaindB(double gain)
        {
            try
            {
                // The range is inclusive at both ends: ±81.9 passes and 82 throws before anything
                // is sent. For example, 20 sends ":CORR:OFFS 20".
                if (gain < -81.9 || gain > 81.9)
                {
                    throw (new ArgumentOutOfRangeException("Valid range of ext amp gain is [-81.9, 81.9]"));
                }
                string command = string.Format(":CORR:OFFS {0}", gain);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetExtAmpGaindB " + ex.Source;
                throw (ex);
            }
        }

        public double GetExtAmpGaindB()
        {
            try
            {
                // Reads back the offset sent by SetExtAmpGaindB.
                this.WriteString(":CORR:OFFS?");
                double gain = this.ReadDouble();
                return gain;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetExtAmpGaindB " + ex.Source;
                throw (ex);
            }
        }

        public void Preset()
        {
            try
            {
                // Presets the instrument. Settings made by earlier calls in this class are not
                // reapplied afterwards.
                this.WriteString(":SYST:PRES");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "Preset " + ex.Source;
                throw (ex);
            }
        }

        public void SetMeasOff()
        {
            try
            {
                // Reconfigures to plain spectrum analysis only when the configuration reply lacks
                // "SAN", so an analyzer mode that is already active is left as it is.
                this.WriteString("CONF?");
                string instVal = ReadString();
                if (!instVal.Contains("SAN"))
                {
                    // *OPC goes out before CONF:SAN so that the operation-complete bit is set when
                    // the reconfiguration ends; WaitForCommandComplete then polls for it up to
                    // 15000 times.
                    this.WriteString("*OPC");
                    this.WriteString("CONF:SAN");
                    WaitForCommandComplete(15000);
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetMeasOff " + ex.Source;
                throw (ex);
            }

        }

        public void DisposeAll()
        {
        }

        #endregion

        #region Reset
        public void SetClearAll()
        {
            try
            {
                // Clears in a fixed order: tracking off, trace 1 to write, averaging off, then
                // DBM. Through SetAmplUNIT, DBM also selects log scale and 10 dB per division and
                // turns marker 1's noise function off.
                this.EnableMarkerSignalTracking(false);
                this.SetDisplayType(RALNOZA.TILib.SpectrumAnalyzer.DisplayOption.TRACE1_WRITE_TRACE2_VIEW);
                this.EnableAveraging(false);
                this.SetAmplUNIT(RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeUnit.DBM);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetClearAll " + ex.Source;
                throw ex;
            }
        }

        #endregion
        #region User Experience

        public RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            // Same result as GetChannelPower; no band-specific setup is done here.
            RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults res = this.GetChannelPower();

            return res;
        }

        //This method passes the required parameter settings before the power
        //vs time measurement command is called.  After measurement the power vs
        //time data is available via a output buffer that can be queried.

        public void ConfigurePowerVsTime(RALNOZA.TILib.SpectrumAnalyzer.PowerVsTimeParams pvtParams)
        {
            // Sends the power-versus-time setup as a long series of single commands in the order
            // written, so a failure partway leaves the earlier commands applied. Several fields
            // become keywords by indexing the class's string tables with the enum's integer value,
            // so a value past a table's end throws IndexOutOfRangeException.
            try
            {
                string command;
                command = string.Format(":PVT:AVER:COUNT {0}", pvtParams.numberOfBurstsAveraged);
                WriteString(command);
                // averagingState 0 means off, and any other value means on.
                if (pvtParams.averagingState == 0)
                {
                    WriteString(":PVT:AVER:STAT OFF");
                }
                else
                {
                    WriteString(":PVT:AVER:STAT ON");
                }
                if (pvtParams.averagingMode == AveragingMode.EXPONENTIAL)
                {
                    WriteString(":PVT:AVER:TCON EXP");
                }
                else
                {
                    WriteString(":PVT:AVER:TCON REP");
                }
                // For example, an averagingType with value 1 selects "PEAK".
                command = string.Format(":PVT:AVER:TYPE {0}", pvtAveragingTypeStr[Convert.ToInt32(pvtParams.averagingType)]);
                WriteString(command);
                // RBW goes out in MHz.
                command = string.Format(":PVT:BAND:RES {0} MHZ", pvtParams.resolutionBW);
                WriteString(command);
                if (pvtParams.rbwFilterType == PvtRBWFilterType.RBW_FLATTOP)
                {
                    WriteString(":PVT:BAND:RES:TYPE FLAT");
                }
                else
                {
                    WriteString(":PVT:BAND:RES:TYPE GAUS");
                }
                command = string.Format(":PVT:BURS:STHR {0}", pvtParams.burstSearchThreshold);
                WriteString(command);
                command = string.Format(":PVT:BURS:SLOP {0}", pvtParams.burstSearchSlope);
                WriteString(command);
                command = string.Format(":PVT:BURS:SLOP:INT:TIME {0}", pvtParams.burstSearchSlopeTime);
                WriteString(command);
                if (pvtParams.limitMaskDisplay == 0)
                {
                    command = string.Format(":PVT:LIM:MASK OFF");
                }
                else
                {
                    command = string.Format(":PVT:LIM:MASK ON");
                }
                WriteString(command);

                command = string.Format(":PVT:MASK:ASL:LOW:REL {0}", pvtParams.lowerActiveSlotMaskRelativeLevel);
                WriteString(command);
                if (pvtParams.activeSlotMaskLowerLimitTestMode == PvtMaskLimitTestMode.MLT_NONE)
                {
                    WriteString(":PVT:MASK:ASL:LOW:TEST NONE");
                }
                else
                {
                    WriteString(":PVT:MASK:ASL:LOW:TEST REL");
                }

                command = string.Format(":PVT:MASK:ASL:SWE:TIME {0} ms", pvtParams.activeSlotMaskTimeInterval);
                WriteString(command);
                if (pvtParams.activeSlotMaskUpperLimitTestMode == PvtMaskLimitTestMode.MLT_NONE)
                {
                    WriteString(":PVT:MASK:ASL:UPP:TEST NONE");
                }
                else
                {
                    WriteString(":PVT:MASK:ASL:UPP:TEST REL");
                }
                command = string.Format(":PVT:MASK:ASL:UPP:REL {0}", pvtParams.upperActiveSlotMaskRelativeLevel);
                WriteString(command);

                // The mask arrays are read at indices 0 to 4, so each must hold at least five
                // entries or the indexing throws.
                command = string.Format(":PVT:MASK:LIST:LOW:REL {0},{1},{2},{3},{4}",
                                            pvtParams.lowerMaskRelativeAmplitudeLevels[0],
                                            pvtParams.lowerMaskRelativeAmplitudeLevels[1],
                                            pvtParams.lowerMaskRelativeAmplitudeLevels[2],
                                            pvtParams.lowerMaskRelativeAmplitudeLevels[3],
                                            pvtParams.lowerMaskRelativeAmplitudeLevels[4]);
                WriteString(command);

                //Only 1xEV has mask testing on
                string maskTest1, maskTest2, maskTest3, maskTest4, maskTest5;

                // Each segment becomes NONE when its test mode is MLT_NONE, and REL for any other
                // mode.
                if (pvtParams.maskLowerLimitTestMode[0] == PvtMaskLimitTestMode.MLT_NONE) maskTest1 = "NONE";
                else maskTest1 = "REL";
                if (pvtParams.maskLowerLimitTestMode[1] == PvtMaskLimitTestMode.MLT_NONE) maskTest2 = "NONE";
                else maskTest2 = "REL";
                if (pvtParams.maskLowerLimitTestMode[2] == PvtMaskLimitTestMode.MLT_NONE) maskTest3 = "NONE";
                else maskTest3 = "REL";
                if (pvtParams.maskLowerLimitTestMode[3] == PvtMaskLimitTestMode.MLT_NONE) maskTest4 = "NONE";
                else maskTest4 = "REL";
                if (pvtParams.maskLowerLimitTestMode[4] == PvtMaskLimitTestMode.MLT_NONE) maskTest5 = "NONE";
                else maskTest5 = "REL";

                command = string.Format(":PVT:MASK:LIST:LOW:TEST {0},{1},{2},{3},{4}",
                            maskTest1, maskTest2, maskTest3, maskTest4, maskTest5);

                WriteString(command);

                // The reference number becomes a letter by adding 0x41, the ASCII code of 'A': 0
                // sends A, 1 sends B, 2 sends C.
                command = string.Format(":PVT:MASK:PREF {0}", Convert.ToChar(pvtParams.maskPowerReference + 0x41));
                WriteString(command);

                // Mask intervals are divided by 1000 before sending, so 250 goes out as 0.25.
                command = string.Format(":PVT:MASK:LIST:SWE:TIME {0},{1},{2},{3},{4}",
                                    pvtParams.maskInterval[0] / 1000.0,
                                    pvtParams.maskInterval[1] / 1000.0,
                                    pvtParams.maskInterval[2] / 1000.0,
                                    pvtParams.maskInterval[3] / 1000.0,
                                    pvtParams.maskInterval[4] / 1000.0);
                WriteString(command);

                // Mask times use the same scaling as the intervals, so 1000 goes out as 1.
                command = string.Format(":PVT:MASK:LIST:TIME {0},{1},{2},{3},{4}",
                            pvtParams.maskTime[0] / 1000.0,
                            pvtParams.maskTime[1] / 1000.0,
                            pvtParams.maskTime[2] / 1000.0,
                            pvtParams.maskTime[3] / 1000.0,
                            pvtParams.maskTime[4] / 1000.0);
                WriteString(command);


                command = string.Format(":PVT:MASK:LIST:UPP:REL {0},{1},{2},{3},{4}",
                            pvtParams.upperMaskRelativeAmplitudeLevels[0],
                            pvtParams.upperMaskRelativeAmplitudeLevels[1],
                            pvtParams.upperMaskRelativeAmplitudeLevels[2],
                            pvtParams.upperMaskRelativeAmplitudeLevels[3],
                            pvtParams.upperMaskRelativeAmplitudeLevels[4]);
                WriteString(command);


                if (pvtParams.maskUpperLimitTestMode[0] == PvtMaskLimitTestMode.MLT_NONE) maskTest1 = "NONE";
                else maskTest1 = "REL";
                if (pvtParams.maskUpperLimitTestMode[1] == PvtMaskLimitTestMode.MLT_NONE) maskTest2 = "NONE";
                else maskTest2 = "REL";
                if (pvtParams.maskUpperLimitTestMode[2] == PvtMaskLimitTestMode.MLT_NONE) maskTest3 = "NONE";
                else maskTest3 = "REL";
                if (pvtParams.maskUpperLimitTestMode[3] == PvtMaskLimitTestMode.MLT_NONE) maskTest4 = "NONE";
                else maskTest4 = "REL";
                if (pvtParams.maskUpperLimitTestMode[4] == PvtMaskLimitTestMode.MLT_NONE) maskTest5 = "NONE";
                else maskTest5 = "REL";

                command = string.Format(":PVT:MASK:LIST:UPP:TEST {0},{1},{2},{3},{4}",
                            maskTest1, maskTest2, maskTest3, maskTest4, maskTest5);
                WriteString(command);


                // For example, a maskReferencePoint with value 2 selects "TAB".
                command = string.Format(":PVT:MASK:REF {0}", pvtMaskReferencePointStr[Convert.ToInt32(pvtParams.maskReferencePoint)]);
                WriteString(command);

                command = string.Format(":PVT:MASK:REF:TIME {0}", pvtParams.maskReferencePointOffset);
                WriteString(command);

                // maskTest1 is reused here for the slot keyword: 0 gives IDLE, and any other value
                // gives ACT.
                if (Convert.ToInt32(pvtParams.slotTypeSelection) == 0)
                {
                    maskTest1 = "IDLE";
                }
                else maskTest1 = "ACT";
                command = string.Format(":PVT:SLOT {0}", maskTest1);
                WriteString(command);

                // Trigger source 0 gives IMM and 3 gives EXT, following the order of
                // triggerSourceStr.
                command = string.Format(":PVT:TRIG:SOUR {0}",
                    triggerSourceStr[Convert.ToInt32(pvtParams.triggerSource)]);
                WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigurePowerVsTime " + ex.Source;
                throw ex;
            }

        }

        public void ConfigureChannelPowerUpperBand1Ghz(RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams cppParams)
        {
            // Delegates to ConfigureChannelPower with no band-specific setup.
            this.ConfigureChannelPower(cppParams);
        }

        public void ConfigureChannelPower(RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams cppParams)
        {
            try
            {
                // Selects channel power as the marker power function, then pauses 500 ms before
                // sending the rest of the setup.
                this.WriteString("CALC:MARK:FUNC:POW:SEL CPOW");
                System.Threading.Thread.Sleep(500);

                string temp = string.Format("AVER:STAT {0}", cppParams.averageOn ? "ON" : "OFF");
                this.WriteString(temp);

                // The count is sent only when averaging is on, so with averaging off the
                // instrument keeps whatever count it had.
                if (cppParams.averageOn)
                {
                    temp = string.Format("AVER:COUNT {0}", cppParams.averageNum);
                    this.WriteString(temp);
                }

                // Integration bandwidth and span both go out in MHz.
                temp = string.Format("POWer:ACHannel:BANDwidth {0} MHZ", cppParams.integBW);
                this.WriteString(temp);

                temp = string.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span);
                this.WriteString(temp);

                temp = string.Format("POWer:ACHannel:FILTer:ALPHa:ACH {0}", cppParams.rrcFilterOn ? "ON" : "OFF");
                this.WriteString(temp);

                // The filter alpha is sent only when the RRC filter is switched on.
                if (cppParams.rrcFilterOn)
                {
                    temp = string.Format("POWer:ACHannel:FILTer:ALPHa:CHannel {0}", cppParams.filterAlpha);
                    this.WriteString(temp);
                }

                // When optRefLevel is set, the channel reference level is adjusted automatically
                // once.
                if (cppParams.optRefLevel)
                {
                    this.WriteString("POW:ACH:REF:AUTO ONCE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureModulationAccuracy(RALNOZA.TILib.SpectrumAnalyzer.ModulationAccuracyParams maParams)
        {
            try
            {
                string command;
                // Channel type, data type, ADC range and trigger source are looked up in the
                // string tables by enum integer value; values past a table's end throw.
                command = string.Format(":CALC:RHO:TYPE {0}", channelTypeString[Convert.ToInt32(maParams.channelType)]);
                this.WriteString(command);

                command = string.Format(":CALC:RHO:TYPE:DATA {0}", rhoDataTypeStr[Convert.ToInt32(maParams.dataType)]);
                this.WriteString(command);

                command = string.Format(":RHO:ADC:RANGE {0}", adcRangeStr[Convert.ToInt32(maParams.ADCRange)]);
                this.WriteString(command);

                command = string.Format(":RHO:AVER:COUN {0}", maParams.averageCount);
                this.WriteString(command);

                command = string.Format(":RHO:AVER:STAT {0}", maParams.averageState);
                this.WriteString(command);

                string termination;
                // Termination control 0 gives EXP, and anything else gives REP.
                if (Convert.ToInt32(maParams.averageTerminationControl) == 0)
                {
                    termination = "EXP";
                }
                else
                {
                    termination = "REP";
                }
                command = string.Format(":RHO:AVER:TCON {0}", termination);
                this.WriteString(command);

                // Chip rate goes out in MHz.
                command = string.Format(":RHO:CRAT {0} MHZ", maParams.chipRate);
                this.WriteString(command);

                command = string.Format(":RHO:MCES {0}", maParams.multiCarrierEstimator);
                this.WriteString(command);

                command = string.Format(":RHO:PNOF {0}", maParams.PNOffset);
                this.WriteString(command);

                string invert;
                // Spectrum setting 0 gives NORM, and anything else gives INV.
                if (Convert.ToInt32(maParams.spectrumNormalOrInvert) == 0)
                {
                    invert = "NORM";
                }
                else
                {
                    invert = "INV";
                }
                command = string.Format(":RHO:SPEC {0}", invert);
                this.WriteString(command);

                command = string.Format(":RHO:TRIG:SOUR {0}", triggerSourceStr[Convert.ToInt32(maParams.triggerSource)]);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureModulationAccuracy " + ex.Source;
                throw ex;
            }

        }

        public void ConfigureOccupiedBandwidth(RALNOZA.TILib.SpectrumAnalyzer.OccupiedBandwidthParams obParams)
        {
            try
            {
                string command;
                // limitTest, averageCount and averageState are sent as their formatted values
                // without any mapping.
                command = string.Format(":CALC:OBW:LIM:TEST {0}", obParams.limitTest);
                this.WriteString(command);

                command = string.Format(":OBW:AVER:COUN {0}", obParams.averageCount);
                this.WriteString(command);

                command = string.Format(":OBW:AVER:STAT {0}", obParams.averageState);
                this.WriteString(command);

                string termination;
                // EXPONENTIAL gives EXP, and any other mode gives REP.
                if (obParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                {
                    termination = "EXP";
                }
                else
                {
                    termination = "REP";
                }
                command = string.Format(":OBW:AVER:TCON {0}", termination);
                this.WriteString(command);

                // RBW goes out in kHz, and the span below in MHz.
                command = string.Format(":OBW:BAND:RES {0} kHZ", obParams.resolutionBandwidth);
                this.WriteString(command);

                command = string.Format(":OBW:FFT:WIND {0}", obFFTWindowStr[Convert.ToInt32(obParams.triggerSource)]);
                this.WriteString(command);

                command = string.Format(":OBW:FREQ:SPAN {0} MHZ", obParams.span);
                this.WriteString(command);

                command = string.Format(":OBW:TRIG:SOUR {0}", triggerSourceStr[Convert.ToInt32(obParams.triggerSource)]);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureOccupiedBandwidth " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureCodeDomainPower(RALNOZA.TILib.SpectrumAnalyzer.CodeDomainPowerParams cdpParams)
        {
            try
            {
                string command;
                //Full config
                command = string.Format(":CALC:CDP:CHAN:TYPE {0}", channelTypeString[Convert.ToInt32(cdpParams.channelType)]);
                this.WriteString(command);

                string temp;
                // computationType 0 gives ABS, and any other value gives REL.
                if (cdpParams.computationType == 0)
                {
                    temp = "ABS";
                }
                else
                {
                    temp = "REL";
                }
                command = string.Format(":CALC:CDP:TYPE {0}", temp);
                this.WriteString(command);

                command = string.Format(":CALC:CDP:WCOD {0}", cdpParams.walshCode);
                this.WriteString(command);

                command = string.Format(":CDP:ADC:RANG {0}", adcRangeStr[Convert.ToInt32(cdpParams.ADCRange)]);
                this.WriteString(command);

                command = string.Format(":CDP:CAPT:TIME {0}", cdpParams.dataCaptureTime);
                this.WriteString(command);

                command = string.Format(":CDP:CRAT {0} MHZ", cdpParams.chipRate);
                this.WriteString(command);

                command = string.Format(":CDP:PNOF {0}", cdpParams.PNOffset);
                this.WriteString(command);

                string inverted;
                // 0 gives NORM, and any other value gives INV.
                if (cdpParams.spectrumNormalOrInvert == 0)
                {
                    inverted = "NORM";
                }
                else
                {
                    inverted = "INV";
                }
                command = string.Format(":CDP:SPEC {0}", inverted);
                this.WriteString(command);

                command = string.Format(":CDP:TRIG:SOUR {0}", triggerSourceStr[Convert.ToInt32(cdpParams.triggerSource)]);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureCodeDomainPower " + ex.Source;
                throw ex;
            }

        }

        public void ConfigureInterModulation(RALNOZA.TILib.SpectrumAnalyzer.InterModulationParams imParams)
        {
            try
            {
                string command;
                command = string.Format(":IM:AVER:COUN {0}", imParams.averageCount);
                this.WriteString(command);

                command = string.Format(":IM:AVER:STAT {0}", imParams.averageState);
                this.WriteString(command);

                string termination;
                // Termination control 0 gives EXP, and anything else gives REP.
                if (Convert.ToInt32(imParams.averageTerminationControl) == 0)
                {
                    termination = "EXP";
                }
                else
                {
                    termination = "REP";
                }
                command = string.Format(":IM:AVER:TCON {0}", termination);
                this.WriteString(command);

                // Integration bandwidth, the base frequencies and the span go out in MHz, and RBW
                // in kHz.
                command = string.Format(":IM:BAND:INT {0} MHZ", imParams.integrationBandwidth);
                this.WriteString(command);

                command = string.Format(":IM:BAND {0} kHz", imParams.resolutionBandwidth);
                this.WriteString(command);

                command = string.Format(":IM:BAND:AUTO {0}", imParams.resBandwidthState);
                this.WriteString(command);

                command = string.Format(":IM:FREQ:AUTO {0}", imParams.baseFrequencyAutoSearch);
                this.WriteString(command);

                command = string.Format(":IM:FREQ:BASE:DELT {0} MHZ", imParams.baseFreqDelta);
                this.WriteString(command);

                command = string.Format(":IM:FREQ:BASE:LOW {0} MHZ", imParams.baseLowFreq);
                this.WriteString(command);

                command = string.Format(":IM:FREQ:BASE:UPP {0} MHZ", imParams.baseUpFreq);
                this.WriteString(command);

                command = string.Format(":IM:FREQ:SPAN {0} MHZ", imParams.span);
                this.WriteString(command);

                // Mode and reference use imMeasureModeStr and imMeasureRefStr; for example,
                // measureMode 1 gives DUAL and measureRef 3 gives MEAN.
                command = string.Format(":IM:MODE {0}", imMeasureModeStr[Convert.ToInt32(imParams.measureMode)]);
                this.WriteString(command);

                command = string.Format(":IM:REF {0}", imMeasureRefStr[Convert.ToInt32(imParams.measureRef)]);
                this.WriteString(command);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ConfigureInterModulation " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureChannelPowerSweepTimeMS(double time)
        {
            // Goes through SetSweepTimeMS, so zero or negative times are rejected and continuous
            // sweep is switched on.
            this.SetSweepTimeMS(time);
        }

        public void GetPowerVsTime(out RALNOZA.TILib.SpectrumAnalyzer.PowerVsTimeResults pvtResults)
        {
            try
            {
                // Sends :READ:PVT? and fills pvtResults from fixed token positions in the reply.
                pvtResults = new RALNOZA.TILib.SpectrumAnalyzer.PowerVsTimeResults();
                string[] results = new string[50];
                string[] splitDelimiter = new string[1];
                // The reply is split only on comma followed by newline, so tokens separated by a
                // comma alone stay joined.
                splitDelimiter[0] = ",\n";

                this.WriteString(":READ:PVT?");
                string stringResult = this.ReadString().Replace("\\n", "");

                // Only values 1 and 10 are parsed, and numberOfTest is a fixed 1 in this class.
                // For any other value pvtResults is left at its defaults.
                if (numberOfTest == 1 || numberOfTest == 10)
                {
                    results = stringResult.Split(splitDelimiter, System.StringSplitOptions.None);
                    // Token 0 is scaled by 1e9, so 2e-7 gives 200; tokens 1 to 10 are converted
                    // without scaling.
                    pvtResults.sampleTime = Convert.ToDouble(results[0]) * 1e9;
                    pvtResults.powerOfSingleBurst = Convert.ToDouble(results[1]);
                    pvtResults.powerAveraged = Convert.ToDouble(results[2]);
                    pvtResults.numberOfSamples = Convert.ToInt32(results[3]);
                    pvtResults.indexStart = Convert.ToInt32(results[4]);
                    pvtResults.indexStop = Convert.ToInt32(results[5]);
                    pvtResults.indexT0 = Convert.ToInt32(results[6]);
                    pvtResults.burstWidth = Convert.ToDouble(results[7]);
                    pvtResults.maxValue = Convert.ToDouble(results[8]);
                    pvtResults.minValue = Convert.ToDouble(results[9]);
                    pvtResults.burstSearchThreshold = Convert.ToDouble(results[10]);

                    //Test to determine whether in IS-866 , J-STD or PCS-NONE.
                    this.WriteString("INST:SEL?");
                    // The selected instrument mode decides the rest of the layout. A reply without
                    // 1XEV, or numberOfTest 10, reads token 11; a 1XEV mode reads token 12 and
                    // region powers from tokens 16 to 45.
                    string boardSelected = this.ReadString();

                    if ((!boardSelected.ToUpper().Contains("1XEV")) || numberOfTest == 10)
                    {
                        pvtResults.IQPointDelta = Convert.ToInt32(results[11]);
                    }
                    else //For IS-866.
                    {
                        // Tokens 13 to 15 are not read.
                        pvtResults.averagedNumber = Convert.ToDouble(results[12]);
                        //'Skip 13, 14, 15 for the IQ points peak '
                        pvtResults.regionAAbsPwr = Convert.ToDouble(results[16]);
                        // The 30 region values come in six groups of five, for regions A to E:
                        // absolute, relative, max absolute, max relative, min absolute, then min
                        // relative.
                        pvtResults.regionBAbsPwr = Convert.ToDouble(results[17]);
                        pvtResults.regionCAbsPwr = Convert.ToDouble(results[18]);
                        pvtResults.regionDAbsPwr = Convert.ToDouble(results[19]);
                        pvtResults.regionEAbsPwr = Convert.ToDouble(results[20]);
                        pvtResults.regionARelPwr = Convert.ToDouble(results[21]);
                        pvtResults.regionBRelPwr = Convert.ToDouble(results[22]);
                        pvtResults.regionCRelPwr = Convert.ToDouble(results[23]);
                        pvtResults.regionDRelPwr = Convert.ToDouble(results[24]);
                        pvtResults.regionERelPwr = Convert.ToDouble(results[25]);
                        pvtResults.regionAMaxAbsPwr = Convert.ToDouble(results[26]);
                        pvtResults.regionBMaxAbsPwr = Convert.ToDouble(results[27]);
                        pvtResults.regionCMaxAbsPwr = Convert.ToDouble(results[28]);
                        pvtResults.regionDMaxAbsPwr = Convert.ToDouble(results[29]);
                        pvtResults.regionEMaxAbsPwr = Convert.ToDouble(results[30]);
                        pvtResults.regionAMaxRelPwr = Convert.ToDouble(results[31]);
                        pvtResults.regionBMaxRelPwr = Convert.ToDouble(results[32]);
                        pvtResults.regionCMaxRelPwr = Convert.ToDouble(results[33]);
                        pvtResults.regionDMaxRelPwr = Convert.ToDouble(results[34]);
                        pvtResults.regionEMaxRelPwr = Convert.ToDouble(results[35]);
                        pvtResults.regionAMinAbsPwr = Convert.ToDouble(results[36]);
                        pvtResults.regionBMinAbsPwr = Convert.ToDouble(results[37]);
                        pvtResults.regionCMinAbsPwr = Convert.ToDouble(results[38]);
                        pvtResults.regionDMinAbsPwr = Convert.ToDouble(results[39]);
                        pvtResults.regionEMinAbsPwr = Convert.ToDouble(results[40]);
                        pvtResults.regionAMinRelPwr = Convert.ToDouble(results[41]);
                        pvtResults.regionBMinRelPwr = Convert.ToDouble(results[42]);
                        pvtResults.regionCMinRelPwr = Convert.ToDouble(results[43]);
                        pvtResults.regionDMinRelPwr = Convert.ToDouble(results[44]);
                        pvtResults.regionEMinRelPwr = Convert.ToDouble(results[45]);
                    }

                    if (numberOfTest == 10)
                    {
                        // Token 46 is read only when numberOfTest is 10.
                        pvtResults.triggerToT0Time = Convert.ToDouble(results[46]);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetPowerVsTime " + ex.Source;
                throw ex;
            }
        }

        public RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults GetChannelPower()
        {
            try
            {
                // Reads two values from one single sweep. First comes the channel power with the
                // per-Hz readout off; then, after that readout is switched on, the power spectral
                // density, without sweeping again.
                this.WriteString("CALC:MARK:FUNC:POW:RES:PHZ OFF");
                // SetSingleSweep blocks on *OPC? until the sweep ends, so both reads below come
                // from a finished sweep.
                this.SetSingleSweep();
                this.WriteString("CALC:MARK:FUNC:POW:RES? CPOW");
                RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults results;
                string res = this.ReadString().Replace("\\n", "");
                results.channelPower = Convert.ToDouble(res);

                this.WriteString("CALC:MARK:FUNC:POW:RES:PHZ ON");
                this.WriteString("CALC:MARK:FUNC:POW:RES? CPOW");
                res = this.ReadString().Replace("\\n", "");
                results.powerSpectralDensity = Convert.ToDouble(res);
                // Continuous sweep is switched back on before returning. If an exception occurs
                // first, the instrument stays in single-sweep mode.
                this.SetContinuousSweep();
                return results;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetChannelPower " + ex.Source;
                throw ex;
            }
        }

        public void GetModulationAccuracy(out RALNOZA.TILib.SpectrumAnalyzer.ModulationAccuracyResults maResults)
        {
            try
            {
                maResults = new RALNOZA.TILib.SpectrumAnalyzer.ModulationAccuracyResults();
                string[] splitDelimiter = new string[1];
                splitDelimiter[0] = ",\n";

                string command = string.Format(":READ:RHO?");
                // Reads :READ:RHO? and fills fields by token position; the reply needs at least 14
                // tokens, split on comma plus newline, or the indexing throws.
                this.WriteString(command);
                string stringResult = this.ReadString();

                string[] results = new string[15];
                results = stringResult.Split(splitDelimiter, System.StringSplitOptions.None);

                maResults.RMS_EVM = Convert.ToDouble(results[0]);
                maResults.peakEVM = Convert.ToDouble(results[1]);
                maResults.magnitudeError = Convert.ToDouble(results[2]);
                maResults.phaseError = Convert.ToDouble(results[3]);
                maResults.IQ_OriginOffset = Convert.ToDouble(results[4]);
                maResults.frequencyError = Convert.ToDouble(results[5]);
                maResults.rho = Convert.ToDouble(results[6]);

                // The fields ending in 2 are read from tokens 4 to 10, and tokens 11 to 13 give
                // the active channel counts.
                maResults.RMS_EVM2 = Convert.ToDouble(results[4]);
                maResults.peakEVM2 = Convert.ToDouble(results[5]);
                maResults.magnitudeError2 = Convert.ToDouble(results[6]);
                maResults.phaseError2 = Convert.ToDouble(results[7]);
                maResults.IQ_OriginOffset2 = Convert.ToDouble(results[8]);
                maResults.frequencyError2 = Convert.ToDouble(results[9]);
                maResults.rho2 = Convert.ToDouble(results[10]);
                maResults.numActiveChInPilot = Convert.ToDouble(results[11]);
                maResults.numActiveChInMac = Convert.ToDouble(results[12]);
                maResults.numActiveChInData = Convert.ToDouble(results[13]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetModulationAccuracy " + ex.Source;
                throw ex;
            }
        }

        public void GetOccupiedBandwidth(out RALNOZA.TILib.SpectrumAnalyzer.OccupiedBandwidthResults obResults)
        {
            try
            {
                // Split ignores null entries in the separator array, so only comma plus newline
                // separates tokens.
                string[] splitDelimiter = new string[5];
                splitDelimiter[0] = ",\n";

                string command = string.Format(":READ:OBW?");
                this.WriteString(command);
                string stringResult = this.ReadString();

                string[] results = new string[15];
                results = stringResult.Split(splitDelimiter, System.StringSplitOptions.None);

                // Occupied bandwidth and span are divided by 1e6, so 1.23e6 becomes 1.23, and RBW
                // by 1000; carrier power and point count are taken as they are.
                obResults.occupiedBandwidth = Convert.ToDouble(results[0]) / 1e6;
                obResults.absoluteCarrierPower = Convert.ToDouble(results[1]);
                obResults.span = Convert.ToDouble(results[2]) / 1e6;
                obResults.spectrumTracePoints = Convert.ToInt32(results[3]);
                obResults.resBW = Convert.ToDouble(results[4]) / 1000;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOccupiedBandwidth " + ex.Source;
                throw ex;
            }
        }

        public void GetCodeDomainPower(out RALNOZA.TILib.SpectrumAnalyzer.CodeDomainPowerResults cdpResults)
        {
            try
            {
                // This array is replaced below by the split reply tokens.
                string[] splitDelimiter = new string[15];
                splitDelimiter[0] = ",\n";

                this.WriteString(":READ:CDP?");
                string temp = this.ReadString().Replace("\\n", "");
                // Tokens 0 to 10 are read, so the reply needs at least 11.
                splitDelimiter = temp.Split(new string[1] { String.Format(",\n") }, System.StringSplitOptions.None);

                cdpResults.totalPower = Convert.ToDouble(splitDelimiter[0]);
                cdpResults.totalActivePower = Convert.ToDouble(splitDelimiter[1]);
                cdpResults.maxActivePower = Convert.ToDouble(splitDelimiter[2]);
                cdpResults.aveActivePower = Convert.ToDouble(splitDelimiter[3]);
                cdpResults.maxInactivePower = Convert.ToDouble(splitDelimiter[4]);
                cdpResults.aveInactivePower = Convert.ToDouble(splitDelimiter[5]);
                cdpResults.numActiveChans = Convert.ToInt32(splitDelimiter[6]);
                cdpResults.IChanAveActivePower = Convert.ToDouble(splitDelimiter[7]);
                cdpResults.IChanMaxInactivePower = Convert.ToDouble(splitDelimiter[8]);
                cdpResults.QChanAveActivePower = Convert.ToDouble(splitDelimiter[9]);
                cdpResults.QChanMaxInactiverPower = Convert.ToDouble(splitDelimiter[10]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCodeDomainPower " + ex.Source;
                throw ex;
            }
        }
        public void GetInterModulation(out RALNOZA.TILib.SpectrumAnalyzer.InterModulationResults imResults)
        {
            try
            {
                string[] splitDelimiter = new string[25];
                splitDelimiter[0] = ",\n";

                // Reads :READ:IM?; tokens 0 to 22 are read, so the reply needs at least 23.
                this.WriteString(":READ:IM?");
                string temp = this.ReadString().Replace("\\n", "");

                imResults.absRefPwr = 1.5;
                splitDelimiter = temp.Split(new string[1] { String.Format(",\n") }, System.StringSplitOptions.None);

                imResults.absRefPwr = Convert.ToDouble(splitDelimiter[0]);

                // Each tone's frequency is divided by 1e6 and is followed by its absolute and
                // relative power.
                imResults.baseLowFreq = Convert.ToDouble(splitDelimiter[1]) / 1e6;
                imResults.baseLowAbsPwr = Convert.ToDouble(splitDelimiter[2]);
                imResults.baseLowRelPwr = Convert.ToDouble(splitDelimiter[3]);

                imResults.baseUpFreq = Convert.ToDouble(splitDelimiter[4]) / 1e6;
                imResults.baseUpAbsPwr = Convert.ToDouble(splitDelimiter[5]);
                imResults.baseUpRelPwr = Convert.ToDouble(splitDelimiter[6]);

                // Third- and fifth-order tones each carry a fourth value, the power spectral
                // density.
                imResults.thirdOrderLowFreq = Convert.ToDouble(splitDelimiter[7]) / 1e6;
                imResults.thirdOrderLowAbsPwr = Convert.ToDouble(splitDelimiter[8]);
                imResults.thirdOrderLowRelPwr = Convert.ToDouble(splitDelimiter[9]);
                imResults.thirdOrderLowPwrSpecDensity = Convert.ToDouble(splitDelimiter[10]);

                imResults.thirdOrderUpFreq = Convert.ToDouble(splitDelimiter[11]) / 1e6;
                imResults.thirdOrderUpAbsPwr = Convert.ToDouble(splitDelimiter[12]);
                imResults.thirdOrderUpRelPwr = Convert.ToDouble(splitDelimiter[13]);
                imResults.thirdOrderUpPwrSpecDensity = Convert.ToDouble(splitDelimiter[14]);

                imResults.fifthOrderLowFreq = Convert.ToDouble(splitDelimiter[15]) / 1e6;
                imResults.fifthOrderLowAbsPwr = Convert.ToDouble(splitDelimiter[16]);
                imResults.fifthOrderLowRelPwr = Convert.ToDouble(splitDelimiter[17]);
                imResults.fifthOrderLowPwrSpecDensity = Convert.ToDouble(splitDelimiter[18]);

                imResults.fifthOrderUpFreq = Convert.ToDouble(splitDelimiter[19]) / 1e6;
                imResults.fifthOrderUpAbsPwr = Convert.ToDouble(splitDelimiter[20]);
                imResults.fifthOrderUpRelPwr = Convert.ToDouble(splitDelimiter[21]);
                imResults.fifthOrderUpPwrSpecDensity = Convert.ToDouble(splitDelimiter[22]);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetInterModulation " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureOneButtonACP(RALNOZA.TILib.SpectrumAnalyzer.SAACPConfig configParam)
        {
            try
            {
                // Switches to ACP and waits 500 ms. It then clears the radio standard and sets the
                // ACP type and method before any frequency is sent.
                this.WriteString(":CONF:ACP");
                System.Threading.Thread.Sleep(500);
                this.WriteString(":SENS:RAD:STAN:SEL NONE");
                this.WriteString(":SENS:ACP:TYPE TPR");
                this.WriteString(":SENS:ACP:METH IBW");
                // Center frequency and integration bandwidth go out in MHz.
                string command = string.Format(":FREQ:CENT {0} MHZ", configParam.ctrFreq);
                this.WriteString(command);
                command = string.Format(":ACP:BWID:INT {0} MHZ", configParam.channelIntBW);
                this.WriteString(command);
                // Six offsets are joined with commas; offsets 1 to 6 give ":ACP:OFFS:LIST
                // 1MHz,2MHz,3MHz,4MHz,5MHz,6MHz". offsetFreq, offsetOnOff and offsetBW each need
                // at least six entries.
                command = string.Format(":ACP:OFFS:LIST {0}MHz", configParam.offsetFreq[0]);
                for (int i = 1; i < 6; i++)
                    command += string.Format(",{0}MHz", configParam.offsetFreq[i]);
                this.WriteString(command);
                // Each offset's on/off flag becomes 1 or 0, in the same order as the offsets.
                command = string.Format(":ACP:OFFS:LIST:STATE {0}", configParam.offsetOnOff[0] ? 1 : 0);
                for (int i = 1; i < 6; i++)
                    command += string.Format(",{0}", configParam.offsetOnOff[i] ? 1 : 0);
                this.WriteString(command);
                command = string.Format(":ACP:OFFS:LIST:BWID {0}MHz", configParam.offsetBW[0]);
                for (int i = 1; i < 6; i++)
                    command += string.Format(",{0}MHz", configParam.offsetBW[i]);
                this.WriteString(command);

                // INIT:IMM starts the measurement after the setup is complete; GetOneButtonACP
                // later reads the result.
                this.WriteString(":INIT:IMM");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "HPE4443A:ConfigureOneButtonACP " + ex.Source;
                throw ex;
            }

        }

        public void SetOneButtonACPNoiseCorrection(bool onOff)
        {
            throw new System.NotImplementedException();
        }

        public void SetOneButtonACPAvgNum(bool onOff, int number, AveragingMode mode)
        {
            try
            {
                // Averaging goes out as 1 or 0. Count and termination control follow only when it
                // is on, with the enum name as the keyword, such as REPEAT.
                string command = string.Format(":ACP:AVER {0}", (onOff ? 1 : 0));
                this.WriteString(command);
                if (onOff)
                {
                    command = string.Format(":ACP:AVER:COUN {0}", number);
                    this.WriteString(command);
                    this.WriteString(":ACP:AVER:TCON " + mode.ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:SetOneButtonACPAvgNum " + ex.Source;
                throw ex;
            }
        }

        public void GetOneButtonACPAvgNum(out bool onOff, out int number)
        {
            onOff = false;
            number = 0;
            try
            {
                this.WriteString(":ACP:AVER?");
                int iOnOff = this.ReadInteger();
                // Any positive reply counts as on.
                onOff = (iOnOff > 0);
                this.WriteString(":ACP:AVER:COUN?");
                number = this.ReadInteger();
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:GetOneButtonACPAgNum " + ex.Source;
                throw ex;
            }
        }

        public void GetOneButtonACP(out RALNOZA.TILib.SpectrumAnalyzer.SAACPResult acpResult)
        {
           acpResult = new RALNOZA.TILib.SpectrumAnalyzer.SAACPResult();          

            try
            {
                // Sweep time is read in seconds before the measurement is started.
                this.WriteString(":SWE:TIME?");
                // The wait is sweep time × (averages + 1) in milliseconds, plus 200 ms.
                // Averaging off counts as 1 average, so the sweep time is doubled.
                double sweepTime = this.ReadDouble();

                bool avgOn;
                int avgNum;
                this.GetOneButtonACPAvgNum(out avgOn, out avgNum);
                // Example: a 0.1 s sweep with 10 averages gives 0.1 × 11 × 1000 + 200 = 1300 ms.
                if (!avgOn) avgNum = 1;
                sweepTime *= (avgNum + 1) * 1000;

                // READ:ACP? is sent before the sleep, and the reply is read only after it.
                this.WriteString("READ:ACP?");

                sweepTime += 200;
                Thread.Sleep((int)sweepTime); //milliseconds to wait for result to be ready

                string stringResult = this.ReadString();

                // Removes the backslash-n and backslash-r text, then splits on plain commas.
                stringResult = stringResult.Replace("\\n", "").Replace("\\r", "");

                string[] tokens = stringResult.Split(',');
                // A 28-token reply holds the full six-offset layout and a 3-token reply a single
                // offset. Other counts below 28 throw, while counts above 28 pass but fill
                // nothing.
                if (tokens.GetLength(0) < 28 && tokens.GetLength(0) != 3)
                    throw new RALNOZA.TILib.CustomException.InstrumentException("Incomplete response string from HPE4443A.");

                if (tokens.GetLength(0) == 28)
                {
                    acpResult.mainChannelPower = Convert.ToDouble(tokens[1]);
                    // Offset i reads four tokens starting at 4 + 4i, so offset 5 uses tokens 24 to
                    // 27.
                    for (int i = 0; i < 6; i++)
                    {
                        acpResult.negOffsetRefPwr[i] = Convert.ToDouble(tokens[4 + 4 * i]);
                        acpResult.negOffsetAbsPwr[i] = Convert.ToDouble(tokens[5 + 4 * i]);
                        acpResult.posOffsetRefPwr[i] = Convert.ToDouble(tokens[6 + 4 * i]);
                        acpResult.posOffsetAbsPwr[i] = Convert.ToDouble(tokens[7 + 4 * i]);
                    }
                }
                // In the 3-token layout the same two tokens fill both the relative and absolute
                // values of the first offset, and offsets 1 to 5 are set to 999.
                if (tokens.GetLength(0) == 3)
                {
                    acpResult.mainChannelPower = Convert.ToDouble(tokens[0]);
                    acpResult.negOffsetRefPwr[0] = Convert.ToDouble(tokens[1]);
                    acpResult.posOffsetRefPwr[0] = Convert.ToDouble(tokens[2]);
                    acpResult.negOffsetAbsPwr[0] = Convert.ToDouble(tokens[1]);
                    acpResult.posOffsetAbsPwr[0] = Convert.ToDouble(tokens[2]);
                    for (int i = 1; i < 6; i++)
                    {
                        acpResult.negOffsetRefPwr[i] = 999;
                        acpResult.negOffsetAbsPwr[i] = 999;
                        acpResult.posOffsetRefPwr[i] = 999;
                        acpResult.posOffsetAbsPwr[i] = 999;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:GetOneButtonACP " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureMeasureOffMarker()
        {
            throw new System.NotImplementedException();
        }

        public void ConfigureMeasureOff()
        {
            try
            {
                // Returns to plain spectrum analysis without checking the current configuration or
                // waiting, unlike SetMeasOff.
                this.WriteString("CONF:SAN");
            }
            catch (Exception ex)
            {
                ex.Source = "HPE4443A:COnfigureMeasureOff " + ex.Source;
                throw ex;
            }
        }

        public void ConfigureChannelPowerBW(RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerBWParams cpbwParams)
        {
            // rbw is in kHz, and zero selects automatic RBW through SetResBW; video bandwidth is
            // always set to automatic.
            this.SetResBW(cpbwParams.rbw, SAFrequencyUnit.KHZ);
            this.SetVidBWAuto();
        }

        public void ConfigureChannelPowerDetectorTraceType(RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerDTParams cpdtParams)
        {
            // The detector is set first, so an unsupported detector throws before SetTraceType is
            // reached.
            this.SetDetectorType(cpdtParams.detector);
            this.SetTraceType(cpdtParams.trace);
        }
        #endregion
        #region ISpectrumAnalyzer Members

        public void SetScaleType(RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeScaleType scaletype)
        {
            try
            {
                // Selects log or linear scale, and other values throw; SetAmplUNIT calls this
                // before every unit change.
                switch (scaletype)
                {
                    case RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeScaleType.LOGARITHMIC:
                        this.WriteString(":DISP:WIND:TRAC:Y:SPAC LOG");
                        break;
                    case RALNOZA.TILib.SpectrumAnalyzer.SAAmplitudeScaleType.LINEAR:
                        this.WriteString(":DISP:WIND:TRAC:Y:SPAC LIN");
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("Amplitude Scale Type", scaletype, "Unsupported amplitude scale type");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetScaleType " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region ISpectrumAnalzyer_FrequencyCounterMarker members

        // ISpectrumAnalzyer_FrequencyCounterMarker.SetAutomaticResolution
        public void SetAutomaticResolution(bool on)
        {
            try
            {
                // Sends ON or OFF for the counter's automatic resolution.
                this.WriteString(string.Format(":CALC:MARK:FCOUNT:RES:AUTO {0}", (on ? "ON" : "OFF")));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAutomaticResolution " + ex.Source;
                throw ex;
            }
        }

        // ISpectrumAnalzyer_FrequencyCounterMarker.SetResolution
        public void SetResolution(int resolutionHz)
        {
            try
            {
                // Sends the resolution in Hz as an integer, unchecked.
                this.WriteString(string.Format(":CALC:MARK:FCOUNT:RES {0}", resolutionHz));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetResolution " + ex.Source;
                throw ex;
            }
        }

        // ISpectrumAnalzyer_FrequencyCounterMarker.SetState
        public void SetState(int markerNumber, bool enabled)
        {
            try
            {
                // markerNumber is inserted unchecked; 2 with true gives ":CALC:MARK2:FCOUNT:STATE
                // ON".
                this.WriteString(string.Format(":CALC:MARK{0}:FCOUNT:STATE {1}", markerNumber, (enabled ? "ON" : "OFF")));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetState " + ex.Source;
                throw ex;
            }
        }

        // ISpectrumAnalzyer_FrequencyCounterMarker.GetFrequencyHz
        public double GetFrequencyHz(int markerNumber)
        {
            try
            {
                // Returns the counted frequency as reported, with no MHz conversion.
                this.WriteString(string.Format(":CALC:MARK{0}:FCOUNT:X?", markerNumber));
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetFrequencyHz " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region ISpectrumAnalyzer_ChannelPowerMeasurement Members
        // ISpectrumAnalyzer_ChannelPowerMeasurement.SetIntoCHPMode
        public void SetIntoCHPMode()
        {
            // Queries the configuration and switches to channel power only when the reply lacks
            // "CHPower", so an active channel power setup is not set up again. Like the other
            // interface methods below, it has no try/catch, so exceptions carry no Header prefix.
            this.WriteString(":CONF?");
            string response = this.ReadString();
            if (!response.Contains("CHPower"))
            {
                this.WriteString(":CONF:CHP");
            }
        }

        // ISpectrumAnalyzer_ChannelPowerMeasurement.ConfigChPwr
        public void ConfigChPwr(RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerParams configParam)
        {
            // REPEAT gives REP, and any other mode gives EXP.
            this.WriteString(":CHP:AVER:TCON " +
                (configParam.averageTerminationControl == AveragingMode.REPEAT ? "REP" : "EXP"));
            // The count is sent only when averaging is on.
            if (configParam.averageOn)
            {
                this.WriteString(":CHP:AVER ON");
                this.WriteString(":CHP:AVER:COUN " + configParam.averageNum);
            }
            else
            {
                this.WriteString(":CHP:AVER OFF");
            }
            // Integration bandwidth and span go out in MHz.
            this.WriteString(":CHP:BAND:INT " + configParam.integBW + "MHZ");
            this.WriteString(":CHP:FREQ:SPAN " + configParam.span + "MHZ");

            // optRefLevel triggers a single automatic range adjustment, as SetOptmizedRefLevel
            // does.
            if (configParam.optRefLevel)
            {
                this.WriteString("POW:RANG:AUTO ONCE");
            }
        }

        // ISpectrumAnalyzer_ChannelPowerMeasurement.MeasureChPwr
        public RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults MeasureChPwr()
        {
            var results = new RALNOZA.TILib.SpectrumAnalyzer.ChannelPowerResults();
            this.WriteString("READ:CHP?");
            string res = this.ReadString();
            res = res.Replace("\\n", "").Replace("\\r", "");
            // Channel power and density come from one reply; fewer than two comma-separated tokens
            // throw InstrumentException.
            string[] vals = res.Split(',');
            if (vals.Length < 2)
            {
                throw new RALNOZA.TILib.CustomException.InstrumentException("Invalid result string.");
            }
            results.channelPower = Convert.ToDouble(vals[0]);
            results.powerSpectralDensity = Convert.ToDouble(vals[1]);
            return results;
        }
        #endregion

        #region ISpectrumAnalyzer_OBWMeasurement Members

        // ISpectrumAnalyzer_OBWMeasurement.SetIntoOBWMode
        public void SetIntoOBWMode()
        {
            this.WriteString(":CONF?");
            string response = this.ReadString();
            // Switches to OBW only when the configuration reply lacks "OBWidth".
            if (!response.Contains("OBWidth"))
            {
                this.WriteString(":CONF:OBW");
            }
        }

        // ISpectrumAnalyzer_OBWMeasurement.ConfigOBW
        public void ConfigOBW(RALNOZA.TILib.SpectrumAnalyzer.OccupiedBandwidthParams Param)
        {
            this.WriteString(":OBW:AVER:TCON " +
                (Param.averageTerminationControl == AveragingMode.REPEAT ? "REP" : "EXP"));
            // averageState 1 turns averaging on and sends the count; any other value takes the
            // else branch.
            if (Param.averageState == 1)
            {
                this.WriteString(":OBW:AVER ON");
                this.WriteString(":OBW:AVER:COUN " + Param.averageCount);
            }
            else
            {
                this.WriteString(":CHP:AVER OFF");
            }
            this.WriteString("OBW:BAND:RES" + Param.resolutionBandwidth + "kHZ");
            // Span goes out in MHz.
            this.WriteString(":OBW:FREQ:SPAN " + Param.span + "MHZ");
        }

        // ISpectrumAnalyzer_OBWMeasurement.MeasureOBW
        public RALNOZA.TILib.SpectrumAnalyzer.OccupiedBandwidthResults MeasureOBW()
        {
            var result = new RALNOZA.TILib.SpectrumAnalyzer.OccupiedBandwidthResults();
            this.WriteString(":READ:OBW:OBW?");
            string res = this.ReadString();
            res = res.Replace("\\n", "").Replace("\\r", "");
            // The reply is divided by 1e6, so 1.25e6 gives 1.25; only occupiedBandwidth is filled.
            result.occupiedBandwidth = Convert.ToDouble(res) / 1000000;
            return result;
        }

        #endregion

        /// <summary>
        /// This method applies bias adjust value in the analyzer.
        /// FSP command tested: SCPI "MIX:BIAS 0.5"
        /// FSP manual section : 6.20.1 Internal Preamplifier Commands.
        /// </summary>
        /// <param name="value">Bias adjust for external mixer
        /// </param>
        #region Commands for External Mixing

        //Note that in product with EM option, FSQ/U doesnt have the similar command.
        public void ExternalMixerBiasAdjust(double value)
        {
            // Sends the bias value unchecked, as text, with no unit suffix.
            this.WriteString(":MIX:BIAS " + value.ToString());
        }

        /// <summary>
        /// This method optimizes the preselector frequency for a given
        /// measurement frequency. This method is to be used if and only if the
        /// preselector replacement is available in the instrument.
        /// FSP command tested: :POWer:PADJ VALUE
        /// FSP manual section : 6.20.1 Internal Preamplifier Commands.
        /// </summary>
        /// <param name="freq">frequency to be measured
        /// </param>
        public void OptimizePreselectorFrequency(double freq)
        {
            // freq is sent as given, with no unit suffix.
            this.WriteString(":POW:PADJ " + freq.ToString());
        }

        /// <summary>
        /// This method centers the YIG preselector
        /// </summary>
        public void PreselectorCenter()
        {
            // Sends the centering command with no argument and does not wait for it.
            this.WriteString(":POW:PCEN");
        }

        /// <summary>
        /// This method  users to select the mixer band (band Q, W, V, U, K).
        /// FSP command tested: :MIXer:BAND EXT
        /// FSP manual section : 6.20.1 Internal Preamplifier Commands.
        /// </summary>
        /// <param name="band"> mixer band.</param>
        public void SelectExternalMixerBand(RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND band)
        {
            // Each listed band sends its own letter, or USER, after :MIX:BAND; an enum value with
            // no case sends nothing.
            switch (band)
            {
                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.A): //"A"
                    this.WriteString(":MIX:BAND A");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.D): //"D"
                    this.WriteString(":MIX:BAND D");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.E): //"E"
                    this.WriteString(":MIX:BAND E");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.F): //"F"
                    this.WriteString(":MIX:BAND F");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.G): //"G"
                    this.WriteString(":MIX:BAND G");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.J): //"J"
                    this.WriteString(":MIX:BAND J");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.K): //"K"
                    this.WriteString(":MIX:BAND K");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.Q): //"Q"
                    this.WriteString(":MIX:BAND Q");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.U): //"U"
                    this.WriteString(":MIX:BAND U");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.USER):
                    this.WriteString(":MIX:BAND USER");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.V): //"V"
                    this.WriteString(":MIX:BAND V");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.W): //"W"
                    this.WriteString(":MIX:BAND W");
                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_BAND.Y):

                    this.WriteString(":MIX:BAND Y");
                    break;
            }
        }

        // This method allows users to select input type, internal or external.
        public void SelectInternalorExternalMixer(RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_INPUT_TYPE inputType)
        {
            // Selects external or internal mixing; other values send nothing.
            switch (inputType)
            {
                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_INPUT_TYPE.External):
                    this.WriteString(":INP:MIX EXT");

                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_INPUT_TYPE.Internal):
                    this.WriteString(":INP:MIX INT");

                    break;
            }
        }


        // This method allows users to select the mixer type,
        public void SelectMixerType(RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_TYPE type)
        {
            // Selects a preselected or unpreselected mixer; other values send nothing.
            switch (type)
            {
                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_TYPE.PRESelected):
                    this.WriteString(":INPut:MIXer:TYPE PRES");

                    break;

                case (RALNOZA.TILib.SpectrumAnalyzer.SA_EXT_MIXER_TYPE.UNPReselect):
                    this.WriteString(":INPut:MIXer:TYPE UNPR");

                    break;
            }
        }

        //This method sets mixer bias to On or Off.The method is used to ON (1) or OFF (0) this EM-driving
        public void SetExternalMixerBiasOnOff(bool onOff)
        {
            // Sends ON or OFF for the mixer bias.
            if (onOff)
            {
                this.WriteString(":MIX:BIAS:STAT ON");
            }
            else
            {
                this.WriteString(":MIX:BIAS:STAT OFF");
            }
        }

        //This method sets the LO harmonic order mode to automatic or
        //manual for external mixing. TRUE indicates automatic set order set to 3 and
        //FALSE indicates manual set order.
        public void SetExternalMixerLOHarmonicMode(bool onOff)
        {
            // true selects automatic harmonic order and false selects manual;
            // SetExternalMixerLOHarmonicValue supplies the order for manual use.
            if (onOff)
            {
                this.WriteString(":MIX:HARM:AUTO ON");
            }
            else
            {
                this.WriteString(":MIX:HARM:AUTO OFF");
            }
        }


        // This method defines the LO harmonic order for external mixing.
        public void SetExternalMixerLOHarmonicValue(uint value)
        {
            // Sends the harmonic order as an unsigned integer, unchecked.
            this.WriteString(":MIX:HARM " + value.ToString());
        }
        #endregion
        #region IEEE488Instrument Members

        public void SetTriggerDelay(double seconds)
        {
            throw new NotImplementedException();
        }
        public void SetTriggerDelayState(bool state)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region ISpectrumAnalyzer Members

        void RALNOZA.TILib.SpectrumAnalyzer.ISpectrumAnalyzer.Reset()
        {
            // Explicit interface method, so calls made through ISpectrumAnalyzer run the base
            // instrument's Reset.
            base.Reset();
        }

        #endregion

        #region New Listing Commands For One Button

        /// <summary>
        /// Selects the reply layout that GetPowerVsTime parses; 10 reads token 11 whatever the mode
        /// and adds token 46.
        /// </summary>
        private int numberOfTest = 1;

        /// <summary>
        /// Keyword tables indexed by Convert.ToInt32 of an enum, so each enum's integer values must
        /// match these positions; index 1 here gives "REL". The tables are public and mutable, and
        /// every configure method that uses them shares them.
        /// </summary>
        public string[] pvtMaskReferencePointStr = { "ABS", "REL", "TAB" };
        /// <summary>
        /// Trigger-source keywords used by the PVT, rho, OBW and CDP configure methods.
        /// </summary>
        public string[] triggerSourceStr = { "IMM", "VID", "RFB", "EXT", 
            "IF", "IQM", "IQPL"
                                                        };
        /// <summary>
        /// PVT averaging types, indexed by averagingType.
        /// </summary>
        public string[] pvtAveragingTypeStr = { "RMS", "PEAK", "MIN", "RUN", 
                            "MDIVISION", "MMULTIPLICATION"};
        /// <summary>
        /// Rho data types, indexed by dataType in ConfigureModulationAccuracy.
        /// </summary>
        public string[] rhoDataTypeStr = { "RFAL", "WAL", "SAN"};

        /// <summary>
        /// Indexed in ConfigureOccupiedBandwidth; its eight entries cover indices 0 to 7.
        /// </summary>
        public string[] obFFTWindowStr = {"FFT", "GAUS", "FLAT", "HANN", "HAMM", 
                                                    "KBES", "TRI", "NONE"};

        /// <summary>
        /// ADC ranges used by both the rho and CDP configure methods.
        /// </summary>
        public string[] adcRangeStr = {"UNDER", "NORM", "OVER", "G2NORM", "G2UNDER", "G2OVER", "G3NORM", "G3UNDER", 
                                                "G3OVER", "SVALUE"};
        /// <summary>
        /// Channel types used by both the rho and CDP configure methods.
        /// </summary>
        public string[] channelTypeString = { "PICH", "FCH", "RFAL", "USER" };

        /// <summary>
        /// Intermodulation measure modes, indexed by measureMode.
        /// </summary>
        public string[] imMeasureModeStr = {"SING", "DUAL", "DSEP"};
        /// <summary>
        /// Intermodulation references, indexed by measureRef.
        /// </summary>
        public string[] imMeasureRefStr = {"CAR", "HIGH", "LOW", "MEAN"};
        #endregion
    }
}
