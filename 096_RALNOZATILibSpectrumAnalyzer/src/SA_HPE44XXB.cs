using System;
using System.Threading;

using System.IO;

using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public abstract partial class SA_HPE44XXB : IEEE488Instrument, ISpectrumAnalzyer_FrequencyCounterMarker,
        ISpectrumAnalyzer_ChannelPowerMeasurement, ISpectrumAnalyzer_OBWMeasurement, ISpectrumAnalyzer_ExtMixer, ISpectrumAnalyzer_BT, ISpectrumAnalyzer
    {
        #region Private Functions
        /// <summary>
        /// Truncates toward zero to the given number of decimal places; it does not round. With 6
        /// digits, 1.2345678 becomes 1234567 / 10^6 = 1.234567, and -1.9999999 becomes -1.999999.
        /// The product goes through an int cast, so with 6 digits any |number| above about 2147.48
        /// makes the cast throw OverflowException.
        /// </summary>
        private double DoublePrecision(double number, int digits)
        {

            // The factor is 10^digits as a decimal, so the scaling and the division back are exact
            // in base 10.
            decimal factor = (decimal)Math.Pow(10.0, (double)digits);
            int multipled = (int)(factor * Convert.ToDecimal(number));
            return Convert.ToDouble((decimal)multipled / factor);
        }
        #endregion

        #region Header Definition
        /// <summary>
        /// These limits are supplied per model by derived classes; this class only declares them.
        /// </summary>
        public abstract double MaxFreqRange { get;}
        public abstract double MinFreqRange { get;}
        public abstract double MaxRefLevel { get;}
        #endregion

        protected SA_HPE44XXB()
        {

        }


        /// <summary>
        /// Header is prepended to every exception Source raised in this class.
        /// </summary>
        public abstract string Header
        {
            get;
        }

        #region Freqeuncy Configurations
        /// <summary>
        /// Set center frequency
        /// </summary>
        /// <param name="frequency">Center frequency</param>
        /// <param name="freqUnit">Frequency unit</param>
        public void SetCenterFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // The enum name is appended as the unit suffix with no space, so 100 with MHz
                // gives ":FREQ:CENT 100MHz". string.Format uses the invariant culture, so the
                // decimal separator is always a point.
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:CENT {0}{1}", frequency, freqUnit);
                this.WriteString(cmd);

            }
            catch (Exception ex)
            {
                // Source is prefixed with Header and the method name so the caller can see which
                // driver call failed. `throw ex` restarts the stack trace at this line.
                ex.Source = this.Header + "SetCenterFreq " + ex.Source;
                throw ex;
            }

        }


        /// <summary>
        /// Set frequency span
        /// </summary>
        /// <param name="frequency">Frequency span</param>
        /// <param name="freqUnit">Frequency unit</param>
        public void SetFreqSpan(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:SPAN {0}{1}", frequency, freqUnit);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetFreqSpan " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set start frequency
        /// </summary>
        /// <param name="frequency">Start frequency</param>
        /// <param name="freqUnit">Frequency unit</param>
        public void SetStartFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STAR {0}{1}", frequency, freqUnit);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetStartFreq " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set stop frequency
        /// </summary>
        /// <param name="frequency">Stop frequency</param>
        /// <param name="freqUnit">Frequency unit</param>
        public void SetStopFreq(double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:STOP {0}{1}", frequency, freqUnit);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetStopFreq " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get center frequency
        /// </summary>
        /// <returns>Center frequency</returns>
        public double GetCenterFreq()
        {
            try
            {
                this.WriteString(":FREQ:CENT?");
                // The instrument reports Hz; dividing by 10^6 returns MHz, so 1.5e9 becomes 1500.
                return this.ReadDouble() / 1000000.0;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetCenterFreq " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get frequency span
        /// </summary>
        /// <returns>Frequency span</returns>
        public double GetFreqSpan()
        {
            try
            {

                this.WriteString(":FREQ:SPAN?");
                // The span is returned in MHz.
                return this.ReadDouble() / 1000000.0;

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetFreqSpan " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get start frequency
        /// </summary>
        /// <returns>Start frequency</returns>
        public double GetStartFreq()
        {
            try
            {
                this.WriteString(":FREQuency:STARt?");
                double ifreq = this.ReadDouble();
                return ifreq / 1000000.0;//MHz
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetStartFreq " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get stop frequency
        /// </summary>
        /// <returns>Stop frequency</returns>
        public double GetStopFreq()
        {
            try
            {
                this.WriteString(":FREQuency:STOP?");
                double freq = this.ReadDouble();
                return freq / 1000000.0;//MHz
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetStopFreq " + ex.Source;
                throw ex;
            }

        }
        #endregion

        #region Number of Data Points
        /// <summary>
        /// Set sweep numerpoints
        /// </summary>
        /// <param name="numPoints">numerpoints=2 ~ 8192</param>
        public void SetNumberPoints(int numPoints)
        {
            try
            {
                string cmd = string.Format(":SWE:POIN {0}", numPoints);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetNumberPoints " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Get number of trace points from instrument
        /// </summary>
        /// <returns>number of the trace points</returns>
        public int GetNumberPoints()
        {
            try
            {
                this.WriteString(":SWE:POINTS?");
                int tracepoints = this.ReadInteger();
                return tracepoints;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetNumberPoints " + ex.Source;
                throw ex;
            }

        }
        #endregion

        #region Amplitude Configuration
        /// <summary>
        /// Set amplitude unit
        /// </summary>
        /// <param name="type">amplitude unit</param>
        public void SetAmplUNIT(SAAmplitudeUnit type)
        {

            try
            {
                switch (type)
                {
                    case SAAmplitudeUnit.DBM:

                        // Log units set the log scale, the unit and 10 dB per division together,
                        // and the noise marker state follows the chosen unit. The leading ';' on
                        // the command starts a new command on the same line.
                        SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);
                        this.WriteString(";UNIT:POW DBM;:DISP:WIND:TRAC:Y:PDIV 10");
                        EnableNoiseMarker(false);
                        break;

                    case SAAmplitudeUnit.Power_Log_DBM_Noise:
                        SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);

                        this.WriteString(";UNIT:POW DBM;:DISP:WIND:TRAC:Y:PDIV 10");
                        EnableNoiseMarker(true);
                        break;

                    case SAAmplitudeUnit.DBMV:
                        SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);

                        this.WriteString(";UNIT:POW DBMV;:DISP:WIND:TRAC:Y:PDIV 10");
                        EnableNoiseMarker(false);
                        break;

                    case SAAmplitudeUnit.DBUV:
                        SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);

                        this.WriteString(";UNIT:POW DBUV;:DISP:WIND:TRAC:Y:PDIV 10");
                        EnableNoiseMarker(false);
                        break;


                    case SAAmplitudeUnit.DBUA:
                        SetScaleType(SAAmplitudeScaleType.LOGARITHMIC);

                        this.WriteString(";UNIT:POW DBUA;:DISP:WIND:TRAC:Y:PDIV 10");
                        EnableNoiseMarker(false);
                        break;

                    case SAAmplitudeUnit.V:
                        SetScaleType(SAAmplitudeScaleType.LINEAR);

                        this.WriteString(":UNIT:POW V");
                        EnableNoiseMarker(false);
                        break;

                    case SAAmplitudeUnit.W:
                        SetScaleType(SAAmplitudeScaleType.LINEAR);

                        this.WriteString(":UNIT:POW W");
                        EnableNoiseMarker(false);
                        break;

                    case SAAmplitudeUnit.A:
                        SetScaleType(SAAmplitudeScaleType.LINEAR);

                        this.WriteString(":UNIT:POW A");
                        EnableNoiseMarker(false);
                        break;

                    default:
                        // Units outside the listed cases throw, and no command is sent for them.
                        throw new ArgumentOutOfRangeException("Amplitude Unit", type, "Unsupported amplitude unit");
                }

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetAmplUNIT " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get amplitude unit
        /// </summary>
        /// <returns>amplitude unit</returns>
        public SAAmplitudeUnit GetAmplUNIT()
        {
            try
            {
                this.WriteString(":CALC:MARK1:FUNC?");
                // Replace("\\n", "") removes the two-character text backslash-n, not a line-feed
                // character. The Contains checks below still match a reply that ends with a line
                // feed.
                string markerFunction = this.ReadString().Replace("\\n", "");
                bool noiseMarkerEnabled = false;
                // Only OFF or NOIS are accepted as marker functions; any other reply throws, so a
                // unit cannot be returned while another marker function is active.
                if (markerFunction.Contains("OFF"))
                {
                    noiseMarkerEnabled = false;
                }
                else if (markerFunction.Contains("NOIS"))
                {
                    noiseMarkerEnabled = true;
                }
                else
                {
                    throw new InstrumentException("Unknown marker function: " + markerFunction);
                }

                this.WriteString(":UNIT:POW?");
                string unit = this.ReadString().Replace("\\n", "");

                SAAmplitudeUnit AmplUnit;
                // With the noise marker on, only DBM maps to a unit, matching SetAmplUNIT, which
                // enables the noise marker only for Power_Log_DBM_Noise.
                if (noiseMarkerEnabled)
                {
                    // only logarithmic works with noise markers
                    switch (unit)
                    {
                        // A DBM reply with the noise marker on maps back to the _Noise unit, so a
                        // set then get round-trips.
                        case "DBM": AmplUnit = SAAmplitudeUnit.Power_Log_DBM_Noise; break;
                        default:
                            throw new InstrumentException("Unknown amplitude type (noise marker is on): " + unit);
                    }
                }
                else
                {
                    switch (unit)
                    {
                        case "DBM": AmplUnit = SAAmplitudeUnit.DBM; break;
                        case "V": AmplUnit = SAAmplitudeUnit.V; break;
                        case "DBMV": AmplUnit = SAAmplitudeUnit.DBMV; break;
                        case "W": AmplUnit = SAAmplitudeUnit.W; break;
                        case "A": AmplUnit = SAAmplitudeUnit.A; break;
                        case "DBUV": AmplUnit = SAAmplitudeUnit.DBUV; break;
                        case "DBUA": AmplUnit = SAAmplitudeUnit.DBUA; break;
                        default:
                            throw new InstrumentException("Unknown amplitude type (noise marker is off): " + unit);
                    }
                }

                return AmplUnit;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetAmplUNIT " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Specify value of [dB/division]
        /// </summary>
        /// <param name="value">value of dB/Div</param>
        public void SetdBperDivision(double value)
        {
            try
            {
                string cmd = string.Format(":DISP:WIND:TRAC:Y:PDIV {0}DB", value);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetdBperDivision " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get dBm/Division value
        /// </summary>
        /// <returns>dBm/Division</returns>
        public double GetdBperDivision()
        {
            try
            {
                this.WriteString(":DISP:WIND:TRAC:Y:PDIV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetdBperDivision " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Set the amplitude reference level
        /// </summary>
        /// <param name="value">value of reference level</param>
        public void SetRefLevel(double value)
        {
            try
            {
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":DISP:WIND:TRAC:Y:RLEV {0}", value);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetRefLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set reference level Offset
        /// </summary>
        /// <param name="refLevelOffset">ref level offset value ( in dB )</param>
        public void SetRefLevelOffset(double refLevelOffset)
        {
            try
            {
                // Offsets are limited to ±327.6 dB before sending; a value exactly at ±327.6 is
                // accepted.
                if (Math.Abs(refLevelOffset) > 327.6)
                {
                    throw new ArgumentOutOfRangeException("Ref level offset is out of range");
                }

                string cmd = string.Format(":DISPLAY:WINDOW:TRACE:Y:RLEVEL:OFFSET {0}", refLevelOffset);
                this.WriteString(cmd);
                
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetRefLevelOffset " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get Ref Level
        /// </summary>
        /// <returns>amplitude reference level</returns>
        public double GetRefLevel()
        {
            try
            {
                this.WriteString(":DISP:WIND:TRAC:Y:RLEV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetRefLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the refLevel offset of the instrument.
        /// </summary>
        /// <returns>ref level ofset value in dBm</returns>
        public double GetRefLevelOffset()
        {
            try
            {
                this.WriteString(":DISP:WIND:TRAC:Y:RLEV:OFFS?");
                return this.ReadDouble();

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetRefLevelOffset " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Adjust refLevel so that the marker will peak the sweep
        /// </summary>
        /// <param name="refLevel">Ref Level</param>
        public void AdjustRefLevel(double refLevel)
        {
            try
            {
                bool yesNo = true;
                double d = -100d;
                do
                {
                    // Waits one full averaged measurement before reading the peak: sweep time *
                    // 1.1 * averages, rounded. For example, 50 ms with 10 averages gives 550.5,
                    // which truncates to 550 ms. The sweep time and average count are re-read on
                    // every pass.
                    Thread.Sleep((int)(this.GetSweepTimeMS() * 1.1 * this.GetNumAverage() + 0.5));

                    yesNo = true;
                    this.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 0.0, SAFrequencyUnit.HZ);
                    d = this.GetMarkerLevel();

                    // If the peak is more than 70 dB below the reference level, the reference is
                    // lowered by 10 dB and the loop measures again.
                    if (((refLevel - d) > 70d))
                    {
                        refLevel -= 10d;
                        this.SetRefLevel(refLevel);
                        yesNo = false;
                    }
                    else if (((refLevel - d) < 0d) && (refLevel <= 20d))
                    {
                        refLevel += 10d;
                        this.SetRefLevel(refLevel);
                        yesNo = false;
                    }
                }
                while (!yesNo);
            }
            catch (Exception exce)
            {
                // The original exception is replaced, so only its message is kept; its type,
                // Source and stack trace are lost.
                throw new Exception("AdjustRefLevel failed: " + exce.Message);
            }
        }

        /// <summary>
        /// Set opmimizedRefLevel value to optimize amplitude.
        /// </summary>
        public void SetOptmizedRefLevel()
        {
            try
            {
                this.WriteString("POW:RANG:AUTO ONCE");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "HPE44XXB:SetOptmizedRefLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Select level for input signal mixer
        /// </summary>
        public void SetAttLevelAuto()
        {
            try
            {
                this.WriteString(":POW:ATT:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetAttLevelAuto " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set the level for the imput signal mixer
        /// </summary>
        /// <param name="value">mixer level</param>
        public void SetAttLevel(double value)
        {
            try
            {
                // A negative attenuation selects automatic attenuation instead of a fixed value;
                // zero is sent as 0 dB.
                if (value < 0)
                    this.SetAttLevelAuto();
                else
                {
                    string cmd = string.Format(":POW:ATT {0}DB", value);
                    this.WriteString(cmd);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetAttLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get attenuation level for the input signal mixer
        /// </summary>
        /// <returns>mixer level</returns>
        public double GetAttLevel()
        {
            try
            {
                this.WriteString(":POW:ATT?");
                double dblAtten = this.ReadDouble();
                return dblAtten;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetAttLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Switch on/off the preamplifier
        /// </summary>
        /// <param name="OnOff">Value of preamplifier</param>
        public void SetPreAmplifire(bool OnOff)
        {
            try
            {
                // This uses the same gain subsystem as EnableIntPreamp.
                this.WriteString("POW:GAIN:STATe " + (OnOff ? "ON" : "OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetPreAmplifire " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get the state of the preamplifire(On/Off)
        /// </summary>
        /// <returns>Value of preamplifier</returns>
        public bool GetPreAmplifire()
        {
            try
            {
                this.WriteString("POW:GAIN:STATe?");
                string temp = this.ReadString().Replace("\\n", "");

                // Only an exact reply of "1" counts as on. A reply with a trailing line feed or
                // "ON" reads as off.
                if (temp == "1")
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetPreAmplifire " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Bandwidth Configuration

        /// <summary>
        /// Set Resolution Bandwidth to AUTO
        /// </summary>
        public void SetResBWAuto()
        {
            try
            {
                this.WriteString(":BAND:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetResBWAuto " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set Resolution Bandwidth
        /// </summary>
        /// <param name="bandwidth">Resolution Bandwidth</param>
        /// <param name="unit">Resolution Bandwidth FrequencyUnit</param>
        public void SetResBW(double bandwidth, SAFrequencyUnit unit)
        {
            try
            {
                // A bandwidth of exactly 0 selects auto RBW instead of sending a zero bandwidth.
                if (bandwidth == 0)
                {
                    this.SetResBWAuto();
                }
                else
                {
                    string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND {0}{1}", bandwidth, unit);
                    this.WriteString(cmd);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetResBW " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get Resolution Bandwidth
        /// </summary>
        /// <returns>Resolution Bandwidth Value</returns>
        public double GetResBW()
        {
            try
            {
                this.WriteString(":BWID?");
                double bandwidth = this.ReadDouble();
                return bandwidth;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetResBW " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set Video Bandwidth frequency
        /// </summary>
        /// <param name="bandwidth">Video Bandwidth Value</param>
        /// <param name="unit">Frequency Unit</param>
        public void SetVidBW(double bandwidth, SAFrequencyUnit unit)
        {
            try
            {
                // A bandwidth of exactly 0 selects auto VBW.
                if (bandwidth == 0)
                {
                    this.SetVidBWAuto();
                }
                else
                {
                    string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":BAND:VID {0}{1}", bandwidth, unit);
                    this.WriteString(cmd);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetVideoBandwidth " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Turn on Automatic setting for Video bandwidth
        /// </summary>
        public void SetVidBWAuto()
        {
            try
            {
                this.WriteString(":BAND:VID:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetVideoBandwidthAuto " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get Video Bandwidth
        /// </summary>
        /// <returns>Video Bandwidth</returns>
        public double GetVidBW()
        {
            try
            {
                this.WriteString(":BWID:VIDEO?");
                double vbw = this.ReadDouble();
                return vbw;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetVideoBandwidth " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set VBW/RBW ratio
        /// </summary>
        /// <param name="ratio">VBW/RBW Ratio(0.001[3dB]~1000)</param>
        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                string cmd = string.Format(":BAND:VID:RAT {0}", ratio);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetVbwRbwRatio " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set VBW/RBW Ratio to AUTO
        /// </summary>
        public void SetVbwRbwRatioAuto()
        {
            try
            {
                this.WriteString(":BAND:VID:RAT:AUTO ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetVbwRbwRatioAuto " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get VBW/RBW Ratio
        /// </summary>
        /// <returns>VBW/RBW Ratio(0.001[3dB]~1000)</returns>
        public double GetVbwRbwRatio()
        {
            try
            {
                this.WriteString(":BAND:VID:RAT?");
                double ratio = this.ReadDouble();
                return ratio;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetVbwRbwRatio " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Averaging Configuration
        /// <summary>
        /// SetAverageType
        /// Video,RMS
        /// </summary>
        public void SetAverageType(SAAverageType value)
        {
            try
            {
                string cmd;
                switch (value)
                {
                    case SAAverageType.VIDeo:
                        cmd = ":AVERAGE:TYPE VID";
                        break;
                    // ReferenceMarkerSignalLevel is sent to the instrument as RMS averaging.
                    case SAAverageType.ReferenceMarkerSignalLevel:
                        cmd = ":AVERAGE:TYPE RMS";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Average Type", value, "Unsupported average type");
                }
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetAverageType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// SetNumAverage
        /// </summary>
        /// <param name="value">Number of Sweep Made Between Data Trace Updates</param>
        public void SetNumAverage(int value)
        {
            try
            {
                // The count is sent first; the timeout change affects only I/O after this point.
                string cmd = string.Format(":AVER:COUN {0}", value);
                this.WriteString(cmd);
                // For more than 50 averages, the I/O timeout becomes one second per average, so
                // 100 averages give 100 s. Counts of 50 or fewer leave the timeout as it was.
                if (value > 50)
                {
                    this.IOTimeout = new TimeSpan(0, 0, value);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetNumAverage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// EnableAveraging
        /// </summary>
        /// <param name="onOff">true:on false:off</param>
        public void EnableAveraging(bool onOff)
        {
            try
            {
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
                ex.Source = this.Header + "EnableAveraging " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// GetAverageType
        /// </summary>
        /// <returns>Average Type</returns>
        public SAAverageType GetAverageType()
        {
            try
            {
                this.WriteString(":AVER:TYPE?");
                string atype = this.ReadString();
                // Any reply not containing VID is reported as ReferenceMarkerSignalLevel, the
                // value that SetAverageType maps to RMS.
                if (atype.ToUpper().Contains("VID"))
                {
                    return SAAverageType.VIDeo;
                }
                else
                {
                    return SAAverageType.ReferenceMarkerSignalLevel;
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetAverageType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// GetNumAverage
        /// </summary>
        /// <returns>Number of Average Sweeps</returns>
        public int GetNumAverage()
        {
            try
            {
                this.WriteString(":AVER:COUN?");
                return this.ReadInteger();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetNumAverage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Return whether averaging is on or off
        /// </summary>
        /// <returns>on or off</returns>
        public bool IsAverageOn()
        {
            try
            {
                this.WriteString(":AVER?");
                string str = this.ReadString();
                // The check is on a substring: "ON" in any case or a '1' anywhere counts as on.
                if (str.ToUpper().Contains("ON") || str.Contains("1"))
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
                ex.Source = this.Header + "IsAverageOn " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Enable averaging
        /// </summary>
        public void StartAveraging()
        {
            try
            {
                this.SetDisplayType(DisplayOption.VIEW_A);
                // Trace 1 is switched to view mode before the exception, so the display change
                // stays in effect even though the call throws.
                throw new Exception("Not implemented yet.");

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "StartAveraging " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Set Trace Average Configuration for SACP modulation
        /// </summary>
        /// <param name="traceId">1,2,3</param>
        /// <param name="firstBin">start bin</param>
        /// <param name="lastBin">stop bin</param>
        /// <param name="useSigmaLimit">Limited by sigma value</param>
        /// <param name="sigmaLimit">in dB</param>
        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            try
            {
                throw new NotImplementedException("SetTraceAverageConfig is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetTraceAverageConfig " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get Trace Average Results
        /// </summary>
        /// <param name="traceId">1,2,3</param>
        /// <returns>power in dBm</returns>
        public double GetTraceAverageResults(int traceId)
        {
            try
            {
                throw new NotImplementedException("GetTraceAverageResults is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetTraceAverageResults " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Sweep Configuration

        /// <summary>
        /// Set sweep time to automatically determine system set time
        /// </summary>
        public void SetSweepTimeAuto()
        {
            try
            {

                // Automatic sweep time likewise restores continuous sweep.
                this.WriteString(":SWE:TIME:AUTO ON");
                this.WriteString(":INIT:CONT ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetSweepTimeAuto " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set sweep time in millisenconds
        /// </summary>
        /// <param name="time">Sweep Time in millisenconds</param>
        public void SetSweepTimeMS(double time)
        {
            try
            {
                // Zero and negative times are rejected before anything is sent.
                if (time <= 0)
                    throw new ArgumentOutOfRangeException("Time", time, "Value of 'time' cannot be less than or equal to zero");
                else
                {
                    string cmd = string.Format(":SWE:TIME {0}MS", time);
                    this.WriteString(cmd);
                    // Setting a sweep time also returns the instrument to continuous sweep,
                    // undoing any single-sweep mode.
                    this.WriteString(":INIT:CONT ON");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetSweepTimeMS " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get seep time in millisecond
        /// </summary>
        /// <returns>Sweep time in MS</returns>
        public double GetSweepTimeMS()
        {
            try
            {
                this.WriteString(":SWEep:TIME?");
                double sweepTime = this.ReadDouble();
                // The instrument reports seconds; multiplying by 1000 gives ms, so 0.025 s becomes
                // 25 ms.
                return sweepTime * 1000;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetSweepTimeMS " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Configure to Single Sweep Mode
        /// </summary>
        public void SetSingleSweep()
        {
            try
            {
                // Switching continuous sweep off first makes the INIT:IMM below run exactly one
                // sweep.
                this.WriteString(":INIT:CONT OFF");
                // *OPC? answers only after the triggered sweep completes, so the read below blocks
                // until the sweep is done, limited by the I/O timeout.
                this.WriteString(":INIT:IMM;*OPC?");
                this.ReadString();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetSingleSweep " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Configure to Continuous Sweep Mode
        /// </summary>
        public void SetContinuousSweep()
        {
            try
            {
                this.WriteString(":INIT:CONT ON");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetContinuousSweep " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// nitialize a sweep.  Begin sweeping only if uninitiated
        /// </summary>
        public void StartSweep()
        {
            try
            {
                // *OPC without the query only arms the operation-complete status bit. Nothing is
                // read back, so this call returns without waiting for the sweep.
                this.WriteString("INIT;*OPC");

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "StartSweep " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Trigger Configuration
        /// <summary>
        /// Sets video trigger mode like free run, video trigger, external etc.,
        /// </summary>
        /// <param name="triggerMode">Video trigger mode</param>
        /// <param name="traceLevel">for Video trigger</param>
        /// <param name="positiveSlope">for External Trigger</param>
        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {


            try
            {
                string str;
                double dblTrigNum;
                switch (triggerMode)
                {
                    case VideoTriggerMode.FREE:
                        // Each trigger source command ends with ';'. The video level and slope
                        // commands follow as separate writes.
                        this.WriteString(":TRIG:SOUR IMM;");

                        break;
                    case VideoTriggerMode.LINE:
                        this.WriteString(":TRIG:SOUR LINE;");

                        break;
                    case VideoTriggerMode.VIDEO:
                        this.WriteString(":TRIG:SOUR VID;");
                        // The trigger level is truncated to 6 decimal places before formatting,
                        // which keeps the command free of long binary-fraction tails. Levels above
                        // about 2147.48 in magnitude make DoublePrecision throw.
                        dblTrigNum = this.DoublePrecision(traceLevel, 6);
                        str = string.Format(":TRIG:VID:LEV {0};", dblTrigNum);
                        this.WriteString(str);
                        break;

                    case VideoTriggerMode.EXTERNAL:
                        this.WriteString(":TRIG:SOUR EXT;");
                        // External slope uses the EXT subsystem, while External2 below uses the
                        // general TRIG:SLOP command.
                        if (positiveSlope)
                        {
                            this.WriteString(":TRIG:EXT:SLOP POS");
                        }
                        else
                        {
                            this.WriteString(":TRIG:EXT:SLOP NEG");
                        }

                        break;
                    case VideoTriggerMode.ExternalFront:
                        this.WriteString(":TRIG:SOUR TV;");

                        break;
                    case VideoTriggerMode.EXT2:
                        this.WriteString(":TRIG:SOUR EXT2;");
                        if (positiveSlope)
                        {
                            str = string.Format(":TRIG:SLOP POS");
                        }
                        else
                        {
                            str = string.Format(":TRIG:SLOP NEG");
                        }
                        this.WriteString(str);
                        break;
                    case VideoTriggerMode.RFBURST:
                        str = string.Format(":TRIG:SOUR RFB;");
                        this.WriteString(str);
                        break;

                }
            }
            catch (Exception ex)
            {

                ex.Source = this.Header + "SetVideoTriggerMode " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the trigger level.  
        /// </summary>
        /// <returns> In dBm only valid if video triggering is on</returns>
        public double GetTriggerLevel()
        {
            try
            {
                this.WriteString("TRIG:VIDEO:LEVEL?");

                double dblTriglevel = this.ReadDouble();
                return dblTriglevel;
            }
            catch (Exception ex)
            {

                ex.Source = this.Header + "GetTriggerLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Add time delay after trigger is established before the actual sweep begins
        /// </summary>
        /// <param name="seconds">Time delay in seconds</param>
        public void SetTriggerDelay(double seconds)
        {
            this.WriteString(string.Format(":TRIG:DEL {0}", seconds));
        }

        /// <summary>
        /// After trigger, add a time delay for the sweep to start
        /// </summary>
        /// <param name="state">ON/OFF</param>
        public void SetTriggerDelayState(bool state)
        {
            if (state)
            {
                this.WriteString(":TRIG:DEL:STAT 1");
            }
            else
            {
                this.WriteString(":TRIG:DEL:STAT 0");
            }
        }
        #endregion
        #region Marker Configuration
        /// <summary>
        /// Assign a marker to a trace
        /// </summary>
        /// <param name="trace">Trace number (1,2,3)</param>
        /// <param name="marker">Marker number (1,2,3,4)</param>
        public void AssignMarkerToTrace(int trace, int marker)
        {
            try
            {
                // Traces outside 1 to 3 and markers outside 1 to 4 are rejected before anything is
                // sent.
                if (trace < 1 || trace > 3)
                {
                    throw new ArgumentOutOfRangeException("Trace", trace, "Range of Trace varies is 1 ~ 3");
                }

                if (marker < 1 || marker > 4)
                {
                    throw new ArgumentOutOfRangeException("Marker", marker, "Range of marker varies is 1 ~ 4");
                }

                string cmd = string.Format(":CALC:MARK{0}:TRAC {1}", marker, trace);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "AssignMarkerToTrace " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Move a marker to the absolute position
        /// </summary>
        /// <param name="absolutePosition">SAAbsolutePosition</param>
        /// <param name="offSet">SAPositionOffset</param>
        /// <param name="frequency">Frequency Value for the marker</param>
        /// <param name="freqUnit">SAFrequencyUnit</param>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                string cmd;

                int Pointnumber = 0;

                // The marker is switched on before any positioning command, since moving or
                // peak-searching an inactive marker is not requested otherwise.
                this.WriteString(":CALC:MARK:STAT ON");
                switch (absolutePosition)
                {
                    case SAAbsolutePosition.MIN:
                        this.WriteString(":CALC:MARK1:MIN");
                        break;
                    case SAAbsolutePosition.PosSearch:
                        this.WriteString(":CALC:MARK1:MODE POS");
                        break;
                    case SAAbsolutePosition.PEAK:
                        // *WAI before the peak search makes the search run only after pending
                        // operations, such as a running sweep, have finished.
                        this.WriteString("*WAI");
                        this.WriteString(":CALC:MARK1:MAX");
                        break;
                    case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                        cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":CALC:MARK1:X {0}{1}", frequency, freqUnit);
                        this.WriteString(cmd);
                        break;
                    case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
                        // In bin mode the frequency argument carries the point index.
                        // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                        Pointnumber = Convert.ToInt32(frequency);
                        cmd = string.Format(":CALC:MARK1:X:POS {0}", Pointnumber);
                        this.WriteString(cmd);
                        break;
                }

                // Offsets are applied after the absolute move, so next-peak and left/right
                // searches start from that position.
                switch (offSet)
                {
                    case SAPositionOffset.NEXT_PEAK_RIGHT:
                        this.WriteString(":CALC:MARK1:MAX:NEXT");
                        break;
                    case SAPositionOffset.LEFT:
                        this.WriteString(":CALC:MARK1:MAX:LEFT");
                        break;
                    case SAPositionOffset.RIGHT:
                        this.WriteString(":CALC:MARK1:MAX:RIGHT");
                        break;
                    case SAPositionOffset.NONE:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
                }
                // The final *WAI holds later commands until the marker moves have finished.
                this.WriteString("*WAI");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetMarker " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Get the amplitude of the marker
        /// </summary>
        /// <returns>Gives the marker amplitude</returns>
        public double GetMarkerLevel()
        {
            try
            {
                this.WriteString(":CALC:MARK1:Y?");
                double dblx = this.ReadDouble();
                return dblx;
            }
            catch (Exception ex)
            {

                ex.Source = this.Header + "GetMarkerLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get the frequency value of the marker
        /// </summary>
        /// <returns>frequency value</returns>
        public double GetMarkerFreq()
        {
            try
            {
                //Put the instrument away from delta marker mode, marker reading functions will not work
                //when delta marker 1 mode is active
                this.WriteString(":CALC:MARK1:X:READ FREQ");
                this.WriteString(":CALC:MARK1:X?");
                double dblx = this.ReadDouble();
                return dblx;
            }
            catch (Exception ex)
            {

                ex.Source = this.Header + "GetMarkerFreq " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        ///  Set the minimum value the signal peak must exceed to be recognized as a peak.
        /// </summary>
        /// <param name="excursion">Peak Excursion in dB</param>
        public void SetPeakExcursion(double excursion)
        {
            try
            {
                // The excursion is sent with a dB unit and the threshold below with dBm.
                string cmd = string.Format(":CALC:MARK:PEAK:EXC {0} dB", excursion);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetPeakExcursion " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get the minimum value the signal peak must exceed to be recognized as a peak.
        /// </summary>
        /// <returns></returns>
        public double GetPeakExcursion()
        {
            try
            {
                this.WriteString(":CALC:MARK:PEAK:EXC?");
                double pkex = this.ReadDouble();
                return pkex;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetPeakExcursion " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set the amplitude threshold that the signal peak must exceed to be recognized as a peak
        /// </summary>
        /// <param name="threshold"></param>
        public void SetPeakThreshold(double threshold)
        {
            try
            {
                string cmd = string.Format(":CALC:MARK:PEAK:THR {0} dBm", threshold);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetPeakThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get amplitude threshold that the signal peak must exceed to be recognized as a peak
        /// </summary>
        /// <returns></returns>
        public double GetPeakThreshold()
        {
            try
            {
                this.WriteString(":CALC:MARK:PEAK:THR?");
                double pkthres = this.ReadDouble();
                return pkthres;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetPeakThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get trigger level of the video trigger
        /// </summary>
        /// <returns></returns>
        public double GetVideoTriggerLevel()
        {
            try
            {
                this.WriteString(":TRIG:VID:LEV?");
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetVideoTriggerLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set the noise marker on/off
        /// </summary>
        /// <param name="noiseMarker"></param>
        public void EnableNoiseMarker(bool noiseMarker)
        {
            try
            {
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
                ex.Source = this.Header + "EnableNoiseMarker " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// !!CAUTION!! SWITCHES TO AVERAGE MODE !!CAUTION!!
        /// NOT FOR SIGNAL GENERATOR SIGNALS
        /// 
        /// Tool to make noise like signal measurements. When you set just one marker, the
        /// ADC power is measured away from the signal center, could be signal side band or
        /// immediately next to the signal.  That way ADC power measurement does not
        /// include signal power, but only manifestation of ADC saturation due to large
        /// signals.
        /// 
        /// Here, there are two markers. One, as usual, will measure the CF power.
        /// 
        /// The second marker will be on the side of the signal and a narrow RBW filter
        /// and a small video bandwidth applied.  That way only measurment is mostly
        /// based on noise power inside the narrow pass-band of the delta-marker.
        /// 
        /// !!CAUTION!! SWITCHES TO AVERAGE MODE !!CAUTION!! NOT FOR GPS
        /// </summary>
        /// <param name="markerCenterFreq">Center frequency of the Marker</param>
        /// <param name="markerSpan">Span of Marker</param>
        ///  

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            try
            {
                // Average detection and RMS averaging are set before the marker pair is placed, so
                // the band-power reading is noise-like averaged power.
                this.WriteString(":DET AVER");
                this.WriteString(":AVER:TYPE RMS");
                // two markers first, then the mode, and join the pair of markers in span
                this.WriteString(":CALC:MARK:MODE SPAN");
                // The center and span are sent in MHz.
                string headerstr = string.Format(":CALC:MARK:X:CENT {0} MHz", markerCenterFreq);
                this.WriteString(headerstr);

                headerstr = string.Format(":CALC:MARK:X:SPAN {0} MHz", markerSpan);
                this.WriteString(headerstr);

                // The current RBW and VBW are read first, as the instrument reports them, so they
                // can be written back at the end.
                double rbw = GetResBW();
                double vbw = GetVidBW();
                // The narrow band-power filter is 1% of the marker span, with a video bandwidth
                // ten times that. A 2 MHz span gives RBW 0.02 MHz and VBW 0.2 MHz.
                double rbw_small = markerSpan * .01;
                double vbw_small = rbw_small * 10;

                this.SetResBW(rbw_small, SAFrequencyUnit.MHZ);
                this.SetVidBW(vbw_small, SAFrequencyUnit.MHZ);

                // Band power is switched on while the narrow filters are active, and the marker
                // then goes back to position mode.
                this.WriteString(":CALC:MARK:FUNC BPOW");
                this.WriteString(":CALC:MARK:MODE POS");

                //restore RBW
                this.SetResBW(rbw / 1000000, SAFrequencyUnit.MHZ);
                this.SetVidBW(vbw_small, SAFrequencyUnit.MHZ);

                this.WriteString(":CALC:MARK:Y?");
                double ReadMarkerValue = this.ReadDouble();

                this.WriteString(":CALC:MARK:MODE POS");

                // The read-back bandwidths are divided by 10^6 so they can be sent with a MHz
                // unit.
                this.SetResBW(rbw / 1000000, SAFrequencyUnit.MHZ);
                this.SetVidBW(vbw / 1000000, SAFrequencyUnit.MHZ);

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "MeasureNoiseLikeSignalWMarkerPairs " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Enable marker signal tracking
        /// </summary>
        /// <param name="onOff">True:Turn on, False:Turn off</param>
        public void EnableMarkerSignalTracking(bool onOff)
        {
            try
            {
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
                ex.Source = this.Header + "EnableSignalTracking " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// return whether signal tracking is on or off
        /// </summary>
        /// <returns>on or off</returns>
        public bool IsMarkerSignalTrackingOn()
        {
            try
            {
                this.WriteString(":CALC:MARK1:TRACK?");
                string str = this.ReadString();
                // The check is on a substring: "ON" in any case or a '1' anywhere counts as
                // tracking on.
                if (str.ToUpper().Contains("ON") || str.Contains("1"))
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
                ex.Source = this.Header + "IsSignalTrackingOn " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set marker to the specified mode
        /// </summary>
        /// <param name="markerMode">mode to set the marker to</param>
        public void SetMarkerMode(MarkerMode markerMode)
        {
            try
            {
                string option = "";
                if (markerMode == MarkerMode.POSITION)
                {
                    option = "POSITION";
                }
                else if (markerMode == MarkerMode.DELTA)
                {
                    option = "DELTA";
                }
                else if (markerMode == MarkerMode.BAND)
                {
                    option = "BAND";
                }
                else if (markerMode == MarkerMode.SPAN)
                {
                    option = "SPAN";
                }
                else if (markerMode == MarkerMode.OFF)
                {
                    option = "OFF";
                }
                else
                {
                    throw new Exception("Unsupported marker mode: " + markerMode.ToString());
                }

                // The long-form mode names are sent; an enum value outside the five listed cases
                // throws before anything is written.
                this.WriteString(":CALC:MARK:MODE " + option);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetMarkerMode " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region Frequency Response Correction Settings

        /// <summary>
        /// Load and to configure correction data for subsequent measurements
        /// </summary>
        /// <param name="id">1~ 4</param>
        /// <param name="fname">Frequency response file name</param>
        /// <returns>file loaded or not</returns>
        public bool LoadCorrectionData(int id, string fname)
        {
            try
            {
                throw new NotImplementedException("LoadCorrectionData is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "LoadCorrectionData " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Select data set ON/OFF
        /// </summary>
        /// <param name="id">ID number (1,2,3,4)</param>
        /// <param name="onOff">ON/OFF</param>
        public void SelectCorrectionSet(int id, bool onOff)
        {
            try
            {

                // Correction-set ids outside 1 to 4 are rejected before sending.
                if (id < 1 || id > 4)
                {
                    throw new ArgumentOutOfRangeException("ID ", id, " Range of valid IDs is 1 ~ 4");
                }

                string cmd;
                if (onOff)
                {
                    cmd = string.Format(":CORR:CSET{0} 1", id);
                }
                else
                {
                    cmd = string.Format(":CORR:CSET{0} 0", id);
                }

                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SelectCorrectionSet " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Apply all selected frequency correction data sets
        /// </summary>
        /// <param name="onOff">ON/OFF</param>
        public void ApplySelectedCorrectionSets(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    this.WriteString(":CORR:CSET:ALL ON");
                }
                else
                {
                    this.WriteString(":CORR:CSET:ALL OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "ApplySelectedCorrectionSets " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Save trace data to CSVfile
        /// </summary>
        /// <param name="namePC">Filename </param>
        /// <param name="traceId">Trace ID number 1~4</param>
        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            try
            {
                int length = 500000;
                // Trace ids outside 1 to 4 throw, so the default case below is never reached.
                if (traceId < 1 || traceId > 4)
                {
                    throw new ArgumentOutOfRangeException("TraceID", traceId, "Range of trace id is 1 ~ 4");
                }

                char[] cdata = new Char[length];
                string cmd;
                // The trace is stored in a fixed file on the instrument's C: drive, then listed,
                // read back and deleted. Concurrent saves on the same instrument share this name.
                string fname = "\"C:\\TRACE.CSV\"";
                string szLookFor = "TRACE.CSV";
                int numTrace = this.GetNumberPoints();
                // The wait is about 4 ms per point plus 1 s, so 401 points wait 401 * 4 + 1000 =
                // 2604 ms. Saving all traces (id 4) triples this to 7812 ms.
                int waitMs = Convert.ToInt32(numTrace * 4) + 1000; //about 4ms/point + 1s

                //save the file
                switch (traceId)
                {
                    case 1:
                    case 2:
                    case 3:
                        cmd = String.Format(":MMEM:STOR:TRAC TRACE{0},{1}", traceId, fname);
                        break;
                    case 4:
                        cmd = String.Format(":MMEM:STOR:TRAC ALL,{0}", fname);
                        // Storing all traces takes longer, so the wait is three times the
                        // single-trace wait.
                        waitMs *= 3;
                        break;
                    default:
                        cmd = String.Format(":MMEM:STOR:TRAC TRACE1,{0}", fname);
                        break;
                }
                this.WriteString(cmd);
                // There is no completion handshake; a fixed sleep gives the instrument time to
                // finish writing the file before the catalog is queried.
                System.Threading.Thread.Sleep(waitMs);

                //check that the file exists!
                cmd = ":MMEM:CAT? \"C:\\\"";
                this.WriteString(cmd);
                string readstr = this.ReadString(length);
                cdata = readstr.ToCharArray();
                System.Threading.Thread.Sleep(1000);

                // The catalog listing must name TRACE.CSV, otherwise the method throws before
                // reading data or creating the local file.
                if (!new string(cdata).Contains(szLookFor))
                {
                    throw new Exception("No file is present");
                }

                this.WriteString(string.Format(":MMEM:DATA? {0}", fname));
                readstr = this.ReadString(length);
                cdata = readstr.ToCharArray();
                // The 5 s pause follows the data read and precedes deleting the file on the
                // instrument.
                System.Threading.Thread.Sleep(5000);

                this.WriteString(string.Format(":MMEM:DEL {0}", fname));

                // All screen annotations are switched on at the end regardless of their earlier
                // state.
                this.WriteString(":DISP:WIND:ANN:ALL ON");

                //now write the data in HexString into a txt file
                System.IO.FileStream fileStream = new System.IO.FileStream(string.Format("{0}.txt", namePC), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                // The instrument returns an IEEE 488.2 definite-length block: '#', one digit n,
                // then n digits giving the byte count, then the data. For "#3120..." n is 3, the
                // count is 120 and the data starts at offset 5. If the reply does not start with
                // '#', the .txt file is still created but left empty.
                if (cdata[0] == '#')
                {
                    char[] length_buffer = new Char[10];
                    //get the length of the whole binary block
                    int length_block_length = Convert.ToInt32(cdata[1]) - 48;//48 is value for char 0
                    int i;
                    for (i = 0; i < length_block_length; i++)
                    {
                        length_buffer[i] = cdata[i + 2];
                    }
                    length_buffer[i] = '0';
                    // The data starts after '#', the n digit and the n count digits, so at index n
                    // + 2.
                    int offset = i + 2;
                    // Only the first i chars are parsed, so the '0' written just above is not part
                    // of the count.
                    int lengthblock = Convert.ToInt32(new string(length_buffer, 0, i));

                    //write only the hex data!
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fileStream);
                    // Only the counted data bytes are written; the header and any trailing
                    // terminator are dropped.
                    sw.Write(cdata, offset, lengthblock);
                    sw.Close();
                    fileStream.Close();
                }


            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SaveTraceToCsvFile " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get trace data from instrument
        /// </summary>
        /// <param name="numPts">Number of the trace points expected</param>
        /// <param name="freqList">Frequency of the trace</param>
        /// <param name="valueList">Value of the trace</param>
        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            try
            {

                //read the data (as ascii data to prevent loss of resolution from binary/ascii conversion)
                int amsPower = 13;
                int num = GetNumberPoints();
                freqList = new double[num];

                // The caller's expected count must equal the instrument's current sweep-point
                // setting, otherwise nothing is read.
                if (num != numPts)
                {
                    throw new ArgumentOutOfRangeException("Input numPts doesnt match with instruments setting of NumberPoints");
                }

                // The read buffer allows 13 chars per point, so 401 points allow 5213 chars.
                int resultLength = num * amsPower;//max 13 character per trace point + a bit
                valueList = new double[num];

                this.WriteString(":FORM:DATA ASC");

                this.WriteString(":TRAC:DATA? TRACE1");

                // The reply size is bounded by resultLength, so at most resultLength chars are
                // received.
                string result = this.ReadString(resultLength);

                string resultRemoved = result.Replace("\\n", "");
                string[] segments = resultRemoved.Split(new char[] { ',' });

                // The arrays are re-sized to the number of comma-separated values actually
                // received, replacing the ones sized from num above.
                freqList = new double[segments.Length];
                valueList = new double[segments.Length];

                double startFreq = GetStartFreq();
                double stopFreq = GetStopFreq();
                // The step is spread evenly across the returned points, in MHz because
                // GetStartFreq and GetStopFreq divide by 10^6. For example, start 100 and stop 200
                // with 401 points gives 100 / 400 = 0.25 MHz per point.
                double delta = (stopFreq - startFreq) / Convert.ToDouble(segments.Length - 1);

                for (int i = 0; i < segments.Length; i++)
                {
                    freqList[i] = startFreq + (delta * i);
                    valueList[i] = Convert.ToDouble(segments[i]);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetTrace " + ex.Source;
                throw ex;
            }
        }

        #endregion

        #region Screen & File Operations

        /// <summary>
        /// Save screenshot
        /// </summary>
        /// <param name="namePC">file name</param>
        /// <param name="reverseBitmap">reverse bitmap or not</param>
        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            try
            {
                // Both reads are capped at 30000 chars, which bounds the screenshot size that can
                // be retrieved.
                int length = 30000;
                char[] cdata = new Char[length];
                string cmd;
                char[] length_buffer = new Char[10];
                int offset = 0;
                // The screenshot goes to a fixed path on the instrument and is deleted after being
                // read back.
                string fname = "\"C:\\SCREEN.GIF\"";
                string szCatTestLookFor = "SCREEN.GIF";

                cmd = string.Format(":MMEM:STOR:SCR {0}", fname);
                this.WriteString(cmd);
                // A fixed 8.5 s wait lets the instrument finish writing the screenshot before the
                // catalog is listed.
                System.Threading.Thread.Sleep(8500);

                cmd = ":MMEM:CAT? \"C:\\\"";
                this.WriteString(cmd);
                string readstr = this.ReadString(length);

                cdata = readstr.ToCharArray();
                // The catalog must contain SCREEN.GIF, otherwise "File not found!!" is thrown and
                // no local file is created.
                if (readstr.Contains(szCatTestLookFor))
                {
                    cmd = string.Format(":MMEM:DATA? {0}", fname);
                    this.WriteString(cmd);
                    readstr = this.ReadString(length);
                    cdata = readstr.ToCharArray();
                    cmd = string.Format(":MMEM:DEL {0}", fname);
                    this.WriteString(cmd);


                    this.WriteString(":DISP:WIND:ANN:ALL ON");

                    System.IO.FileStream fileStream = new System.IO.FileStream(namePC + ".txt", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                    // Same definite-length block layout as the trace save: '#', digit n, n count
                    // digits, then the data from offset n + 2.
                    if (cdata[0] == '#')
                    {

                        //get the length of the whole binary block
                        int length_block_length = Convert.ToInt32(cdata[1]) - 48;//48 is value for char 0
                        int i;
                        for (i = 0; i < length_block_length; i++)
                        {
                            length_buffer[i] = cdata[i + 2];
                        }
                        length_buffer[i] = '0';
                        offset = i + 2;
                        // When reverseBitmap is set, fixed values overwrite the chars at offset+13
                        // through offset+60 before the block is written out. The block must
                        // therefore hold at least 61 data chars.
                        if (reverseBitmap)
                        {
                            cdata[offset + 13] = Convert.ToChar(0xFF);
                            cdata[offset + 14] = Convert.ToChar(0xFF);
                            cdata[offset + 15] = Convert.ToChar(0xFF);
                            cdata[offset + 16] = '0';
                            cdata[offset + 17] = '0';
                            cdata[offset + 18] = '0';
                            cdata[offset + 19] = '0';
                            cdata[offset + 20] = '0';
                            cdata[offset + 21] = Convert.ToChar(0xFF);
                            cdata[offset + 22] = Convert.ToChar(0xFF);
                            cdata[offset + 23] = '0';
                            cdata[offset + 24] = '0';
                            cdata[offset + 25] = Convert.ToChar(0xFF);
                            cdata[offset + 26] = '0';
                            cdata[offset + 27] = Convert.ToChar(0xFF);
                            cdata[offset + 28] = Convert.ToChar(0xFF);
                            cdata[offset + 29] = '0';
                            cdata[offset + 30] = '0';
                            cdata[offset + 31] = '0';
                            cdata[offset + 32] = '0';
                            cdata[offset + 33] = '0';
                            cdata[offset + 34] = Convert.ToChar(0x80);
                            cdata[offset + 35] = Convert.ToChar(0x80);
                            cdata[offset + 36] = Convert.ToChar(0x80);
                            cdata[offset + 37] = Convert.ToChar(0xFF);
                            cdata[offset + 38] = Convert.ToChar(0x00);
                            cdata[offset + 39] = Convert.ToChar(0x00);
                            cdata[offset + 40] = Convert.ToChar(0xE0);
                            cdata[offset + 41] = Convert.ToChar(0xE0);
                            cdata[offset + 42] = Convert.ToChar(0xE0);
                            cdata[offset + 43] = Convert.ToChar(0xF0);
                            cdata[offset + 44] = Convert.ToChar(0xF0);
                            cdata[offset + 45] = Convert.ToChar(0xF0);
                            cdata[offset + 46] = '0';
                            cdata[offset + 47] = '0';
                            cdata[offset + 48] = Convert.ToChar(0xFF);
                            cdata[offset + 49] = Convert.ToChar(0x80);
                            cdata[offset + 50] = Convert.ToChar(0x80);
                            cdata[offset + 51] = Convert.ToChar(0x80);
                            cdata[offset + 52] = '0';
                            cdata[offset + 53] = Convert.ToChar(0xFF);
                            cdata[offset + 54] = '0';
                            cdata[offset + 55] = Convert.ToChar(0xFF);
                            cdata[offset + 56] = '0';
                            cdata[offset + 57] = '0';
                            cdata[offset + 58] = Convert.ToChar(0x70);
                            cdata[offset + 59] = Convert.ToChar(0x70);
                            cdata[offset + 60] = Convert.ToChar(0x70);
                        }
                        // The byte count is parsed from the first i header digits; the '0' written
                        // after them is ignored.
                        int len = Convert.ToInt32(new string(length_buffer, 0, i));

                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fileStream);
                        sw.Write(cdata, offset, len);
                        sw.Close();
                    }

                    fileStream.Close();
                }
                else
                {
                    throw new Exception("File not found!!");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SaveScreenToGifFile " + ex.Source;
                throw ex;
            }
        }
        #endregion

        #region Instrument Control

        private void WaitForCommandComplete(int timeOutMs)
        {
            // wait for the command to complete
            byte resp = this.GetESR();
            int k = 0;
            int timeStep_ms = 1;
            // Bit 0 of the Standard Event Status Register is Operation Complete. Polling stops
            // when it is set or after timeOutMs polls. Each poll also sleeps 1 ms and queries the
            // instrument, so the real wait is longer than timeOutMs.
            while (((resp & 1) == 0) && (k++ < timeOutMs))
            {
                resp = this.GetESR();
                System.Threading.Thread.Sleep(timeStep_ms);
            }

            // If the bit is still clear after the last poll, the command is treated as not
            // completed.
            if ((resp & 1) == 0)
            {
                throw new Exception("Command not completed.");
            }
        }

        /// <summary>
        /// This function checks if the *OPC command succeeded from some previous command.
        /// *OPC is typically set during :INITiate:RESTart, :MMEMory:LOAD, and :MMEMory:STORe commands.  When using the *OPC command,
        /// this value should be set to false so it returns a 1 when the sweep is completed.
        /// </summary>
        /// <param name="timeOutMs">Maximum amount of time to wait in milliseconds</param>
        public void WaitCommandComplete(int timeOutMs)
        {
            //Check that no other command is pending
            if (timeOutMs == -1)
            {
                // A timeout of -1 blocks on *OPC?, which answers only when all pending operations
                // have finished. The reply itself is discarded.
                WriteString("*OPC?");
                string dummy;
                dummy = this.ReadString();
                return;
            }
            // The flags are cleared before *OPC so that an earlier operation-complete bit cannot
            // end the wait at once.
            WriteString("*CLR");    //Clear operation complete flags
            WriteString("*OPC");       //Start command-complete operation flag
            byte resp = GetESR();     //acknowledge operation-complete flag
            int k = 0;
            int timeStepms = 1;
            // This uses the same polling rule as WaitForCommandComplete: bit 0 of ESR, at most
            // timeOutMs polls of about 1 ms each.
            while (((resp & 1) == 0) && (k++ < timeOutMs))
            {
                resp = this.GetESR();
                System.Threading.Thread.Sleep(timeStepms);
            }
            if ((resp & 1) == 0)
            {
                throw new Exception("Command not completed.");
            }
        }

        /// <summary>
        /// This sends a query and reads the reply, so it should be called only when no other reply
        /// is pending.
        /// </summary>
        private bool IsSAinSAMode()
        {
            WriteString("INST:SEL?");
            string instrname = ReadString();
            // The match is case-insensitive and on a substring, so any selected name containing
            // "SA" counts as SA mode.
            if (!instrname.ToUpper().Contains("SA"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Initialize spectrum analyzer
        /// </summary>
        public void SetIntoSAMode()
        {

            try
            {

                // 10000 ms bounds the mode-switch wait; the counter advances in 100 ms steps to
                // match the sleep.
                const int maxTimeToCompleteSetMs = 10000;
                int tStepMS = 100;
                int tt;
                bool insaMod = false;



                WriteString(":INSTRUMENT:SELECT SA");
                // The loop polls every 100 ms for up to 100 polls, about 10 s plus the query time,
                // and stops as soon as the selected instrument name contains "SA".
                for (tt = 0; (tt < maxTimeToCompleteSetMs) && !insaMod; tt += 100)
                {
                    insaMod = IsSAinSAMode();
                    System.Threading.Thread.Sleep(tStepMS);
                }
                if (!insaMod)
                {
                    throw new Exception("The instrument has not been set to SA mode.");
                }

                // Status is cleared only after the mode switch has been confirmed.
                WriteString("*CLS");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetIntoSAMode " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set radio standard.  
        /// <para>Allowed values are OFF, GSM,EGSM, WCDMA, WCREtest, CD82, CDMA, JTACs, WLAN, BT, CD2k, GPS, IRIDIU</para>
        /// </summary>
        /// <param name="radioStandard">Allowed values are OFF, GSM,EGSM, WCDMA, WCREtest, CD82, CDMA, JTACs, WLAN, BT, CD2k, GPS, IRIDIU</param>
        public void SetRadioStandard(RadioStandard radioStandard)
        {
            try
            {
                string cmd = string.Format(":RADIO:STANDARD {0}", radioStandard);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetRadioStandard " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get the radio standard from the instrument
        /// </summary>
        /// <returns>radio standard</returns>
        public RadioStandard GetRadioStandard()
        {
            try
            {
                throw new NotImplementedException("GetRadioStandard is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetRadioStandard " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Set display line level
        /// </summary>
        /// <param name="value"></param>
        public void SetDisplayLineLevel(double value)
        {
            try
            {
                string cmd = string.Format(":DISP:WIND:TRAC:Y:DLIN {0}", value);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetDisplayLineLevel " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Enable Display line level on/off
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableDisplayLine(bool onOff)
        {
            try
            {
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
                ex.Source = this.Header + "EnableDisplayLine " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini: The "AM fail" function is only available on analyzers using the following 
        /// SMs: 11759A (CR130), 11805A (CR237), 11750A (CR238), 11750B (CR238), 11750D, 11783A (CR239).
        /// The functionality of the AM failure use model (Gemini) is only available in software revision A.01.51 or above.
        /// To check, press [System], Show System, and locate the FIRMWARE REVISION: A.xx.xx heading.
        /// </summary>
        public void SetLimitLine(string filename)
        {
            try
            {
                throw new Exception("Not implemented yet.");

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetLimitLine " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini:
        /// Note that three arguments MUST be passed to this command!!!! Refer to the example below.
        /// Some even index boolean values must be non-zero or the command will hang.
        /// It means that the frequency point should be connect to the next freq. Point 
        /// when the boolean value is non-zero.
        /// 
        /// Usage: Call this function after defining the Centerfreq or Start and Stop freqs.
        /// 
        /// ex. Limit Line Editing: Frequency/Amplitude
        ///         double[] pt = new double[2];
        ///         double[] pta = new double[2];
        ///         boolean[] ptb = {true,false};
        ///         pt[0] = setMin;  pta[0] = setMax;
        ///         pt[1] = setMax; pta[1] = setAmplitude;
        ///         3dbLimitLine(pt,pta,ptb);// The boolean value must be non-zero if you want to connect the 
        ///                   for loop  increments of 2     max freq to min freq and to amplitude value specified for min freq.
        ///                                       same amplitude value will be applied to start of next increment. 
        ///                                       in this case, the line will constant between pt2 and pt3.
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="amplitude"></param>
        /// <param name="connect"></param>
        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            try
            {

                throw new Exception("Not implemented yet.");




            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetLimitLine " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini: Turn the limit line on or off.
        /// </summary>
        /// <param name="OnOff">On=true, off= false</param>
        public void DisplayLimitLine(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "DisplayLimitLine " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini: Configure the test limit line.
        /// The {.Net}.Net averaging limit line test function is available on analyzers using the following SMs: 11759A (CR130), 11805A (CR237), 11750A (CR238), 11750B (CR238), 11750D, 11783A (CR239). 
        /// </summary>
        /// <param name="OnOff">On=true, off=false</param>
        public void EnableLimitLineTesting(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");

            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "EnableLimitLineTesting " + ex.Source;
                throw ex;
            }
        }


        /// <summary>
        /// Obtain results of limit line test
        /// </summary>
        /// <returns>Test result</returns>
        public bool QueryLimitLineResult()
        {
            try
            {
                throw new NotImplementedException("GetRadioStandard is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "QueryLimitLineResult " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini: define a .Net Marg.Net
        /// </summary>
        /// <param name="margin"></param>
        public void SetLLMargin(double margin)
        {
            try
            {
                throw new NotImplementedException("SetLLMargin is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetLLMargin " + ex.Source;
                throw ex;
            }
        }




        /// <summary>
        /// Gemini: Enable the margin testing. Define the margin first: at:LLINe:MARGin 2.5 dB 
        /// </summary>
        /// <param name="OnOff">On=true, off=false</param>
        public void EnableLLMarginTesting(bool OnOff)
        {
            try
            {
                throw new Exception("Not implemented yet.");


            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "EnableLLMarginTesting " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gemini: Obtain results of .Net margin test
        /// </summary>
        /// <returns></returns>
        public bool QueryLLMarginResult()
        {
            try
            {
                throw new NotImplementedException("QueryLLMarginResult Not Implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "QueryLLMarginResult " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Selects the Display Option for the trace
        /// </summary>
        /// <param name="displayType">Trace Data Display Option</param>
        public void SetDisplayType(DisplayOption displayType)
        {
            try
            {
                switch (displayType)
                {
                    case DisplayOption.BlankTrace1:
                        this.WriteString(":TRAC1:MODE BLAN");
                        break;
                    case DisplayOption.BlankTrace2:
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.BlankTrace3:
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.CLEAR_A:
                        this.WriteString(":TRAC1:MODE WRIT");
                        // The clear-write cases start a new sweep with INIT. For traces 2 and 3
                        // the trace is then blanked again.
                        this.WriteString("INIT");
                        break;
                    case DisplayOption.CLEAR_B:
                        this.WriteString(":TRAC2:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC2:MODE BLAN");
                        break;
                    case DisplayOption.CLEAR_C:
                        this.WriteString(":TRAC3:MODE WRIT");
                        this.WriteString("INIT");
                        this.WriteString(":TRAC3:MODE BLAN");
                        break;
                    case DisplayOption.VIEW_A:
                        // The view commands are sent without a leading colon, unlike the other
                        // trace modes.
                        this.WriteString("TRAC1:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_B:
                        this.WriteString("TRAC2:MODE VIEW");
                        break;
                    case DisplayOption.VIEW_C:
                        this.WriteString("TRAC3:MODE VIEW");
                        break;
                    case DisplayOption.WRITE_A:
                        this.WriteString(":TRAC1:MODE WRIT");
                        break;
                    case DisplayOption.WRITE_B:
                        this.WriteString(":TRAC2:MODE WRIT");
                        break;
                    case DisplayOption.WRITE_C:
                        this.WriteString(":TRAC3:MODE WRIT");
                        break;
                    case DisplayOption.MAX_HOLD_A:
                        this.WriteString(":TRAC1:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_B:
                        this.WriteString(":TRAC2:MODE MAXH");
                        break;
                    case DisplayOption.MAX_HOLD_C:
                        this.WriteString(":TRAC3:MODE MAXH");
                        break;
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
                        throw new ArgumentOutOfRangeException("Display Option", displayType, "Unsupported display option");
                        
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetDisplayType " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Return the type of the display type selected
        /// </summary>
        /// <returns>Display Type</returns>
        public DisplayOption GetDisplayType()
        {
            try
            {
                throw new NotImplementedException("GetDisplayType is not implemented");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetDisplayType " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Display a title on the instrument
        /// </summary>
        /// <param name="title">Title to Display</param>
        public void DisplayTitle(string title)
        {
            try
            {
                if (title != "" || title != null)
                {
                    // Embedded double quotes are doubled so the title stays a single quoted string
                    // parameter. A null title is sent as an empty string.
                    string cmd = string.Format(":DISP:ANN:TITL:DATA \"{0}\"", (title ?? "").Replace("\"", "\"\""));
                    this.WriteString(cmd);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Title", title, "Input string Title cannot be null");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "DisplayTitle " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Specify detector type
        /// </summary>
        /// <param name="detection">Detector Type</param>
        public void SetDetectorType(DetectionTypeOption detection)
        {
            try
            {
                string cmd;
                switch (detection)
                {
                    case DetectionTypeOption.AutoPeak:
                    case DetectionTypeOption.NEG:
                    case DetectionTypeOption.POS:
                    case DetectionTypeOption.RMSHPE3329A:
                    case DetectionTypeOption.RMSHPE3336A:
                    case DetectionTypeOption.RMSHPE44XXB:
                    case DetectionTypeOption.SampleHPE3329A:
                    case DetectionTypeOption.SampleHPE3336A:
                        // For these detectors the enum name itself is sent, for example ":DET
                        // PositivePeak", so the names must match what the instrument accepts.
                        cmd = string.Format(":DET {0}", detection);
                        this.WriteString(cmd);
                        break;
                    case DetectionTypeOption.SMP:
                        this.WriteString(":DET SAMP");
                        break;
                    case DetectionTypeOption.RMS:
                        this.WriteString(":DET AVER");
                        break;
                    case DetectionTypeOption.AUTO:
                        // Auto is the only detector choice that sends AUTO ON instead of a
                        // detector name.
                        this.WriteString(":DET AUTO ON");
                        break;
                    default:
                        throw new Exception("The value for detection doesnt take the acceptable values");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetDetect " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Converts R and I values into normal, LOG and Phase for the trace type specified.
        /// <para>NOTE: this is only valid for the VSA</para>
        /// </summary>
        /// <param name="traceType">TraceType</param>
        public void SetTraceType(TraceTypeOption traceType)
        {
        }

        /// <summary>
        /// Chooses the resolution bandwidth fill method to be FFT or synchronous.
        /// </summary>
        /// <param name="rbwType"></param>
        public void SetRBWType(RBWType rbwType)
        {
        }

        /// <summary>
        /// FFT - Switch the whole set of SA to 2 FFT - (CONFigure:MEASurement:SWEep OFF) and Research-Complete 
        /// <para>Swept - Switch of SA but do not switch of HW (CONFigure:MEASurement:SWEep ON)</para>
        /// </summary>
        /// <param name="fftWidth">FFT measurement width in Hz</param>
        public void SetFFTWidth(double fftWidth)
        {
        }

        /// <summary>
        /// Internal Function Not to be Used
        /// </summary>
        /// <param name="fftWindowType"></param>
        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
        }

        /// <summary>
        /// Selects the Gaussian/Flat shape for the IF filter.
        /// </summary>
        public void SetIFFilter(IFFilterType ifFilterType)
        {
        }

        #region Internal and External Preamplifier Controls
        /// <summary>
        /// Use to enable/disable internal preamplifier
        /// </summary>
        /// <param name="onOff">ON/OFF</param>
        public void EnableIntPreamp(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":POW:GAIN ON");
                }
                else
                {
                    WriteString(":POW:GAIN OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "EnableIntPreamp " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Use to set the gain in dB of external preamplifier.  The range is -81.9 dB to 81.9 dB with 0.1 dB resolution. 
        /// </summary>
        /// <param name="gain">range is -81.9 dB to 81.9 dB </param>
        public void SetExtAmpGaindB(double gain)
        {

            try
            {
                // Gain is limited to ±81.9 dB inclusive and is sent as the correction offset.
                if (gain < -81.9 || gain > 81.9)
                {
                    throw new ArgumentOutOfRangeException("Valid range of ext amp gain is [-81.9, 81.9]");
                }

                string cmd = string.Format(":CORR:OFFS {0}", gain);
                this.WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetExtAmpGaindB " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Use to query the gain in dB of external preamplifier. 
        /// </summary>
        /// <returns>gain in dB of ext amp</returns>
        public double GetExtAmpGaindB()
        {
            try
            {
                this.WriteString(":CORR:OFFS?");
                double value = this.ReadDouble();
                return value;
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetExtAmpGaindB " + ex.Source;
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Return all front panel settings as well as all data related behind the scenes settings HPE444XXB specific
        /// </summary>
        public void Preset()
        {
            try
            {
                // A system preset resets all analyzer settings, including those set through this
                // driver.
                this.WriteString(":SYST:PRES");
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "Preset " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Set the Measurement of the spectrum analyser to off HPE44XX specific
        /// </summary>
        public void SetMeasOff()
        {
            try
            {
                this.WriteString("CONF?");
                string str = this.ReadString();
                // If the current configuration is not the spectrum-analysis measurement, it is
                // selected and the method waits up to 15000 ESR polls for completion.
                if (!str.Contains("SAN"))
                {
                    // *OPC is written before CONF:SAN so that the operation-complete bit polled in
                    // WaitForCommandComplete reflects this switch.
                    this.WriteString("*OPC");
                    this.WriteString("CONF:SAN");
                    this.WaitForCommandComplete(15000);
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetMeasOff " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Dispose or release the instrument spectrum analyser
        /// </summary>
        public void DisposeAll()
        {
        }

        /// <summary>
        /// Set intial state of the analyser and retains it until other measurements are done absed on the requested measurements.
        /// </summary>
        public void SetClearAll()
        {
            try
            {
                // Tracking, the trace mode, averaging and the unit are reset in this order. The
                // unit step also sets the log scale, 10 dB per division and switches off the noise
                // marker.
                this.EnableMarkerSignalTracking(false);
                this.SetDisplayType(DisplayOption.WRITE_A);
                this.EnableAveraging(false);
                this.SetAmplUNIT(SAAmplitudeUnit.DBM);
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetClearAll " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Specify amplitude scale type.  
        /// <para>Valid display scales are "LOG" (logarithmic), "LIN" (linear)</para>
        /// </summary>
        public void SetScaleType(SAAmplitudeScaleType scaletype)
        {
            try
            {
                switch (scaletype)
                {
                    case SAAmplitudeScaleType.LOGARITHMIC:
                        this.WriteString(":DISP:WIND:TRAC:Y:SPAC LOG");
                        break;
                    case SAAmplitudeScaleType.LINEAR:
                        this.WriteString(":DISP:WIND:TRAC:Y:SPAC LIN");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Amplitude Scale Type", scaletype, "Unsupported amplitude scale type");
                      
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetScaleType " + ex.Source;
                throw ex;
            }
        }

        public void SetAutomaticResolution(bool on)
        {
            try
            {
                // The frequency-count settings apply to the marker function selected by the
                // command; SetState picks the marker by number.
                this.WriteString(string.Format(":CALC:MARK:FCOUNT:RES:AUTO {0}", on ? "ON" : "OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetAutomaticResolution " + ex.Source;
                throw ex;

            }
        }

        public void SetResolution(int resolutionHz)
        {
            try
            {
                this.WriteString(string.Format(":CALC:MARK:FCOUNT:RES {0}", resolutionHz));
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetResolution " + ex.Source;
                throw ex;
            }
        }

        public void SetState(int markerNumber, bool enabled)
        {
            try
            {
                this.WriteString(string.Format(":CALC:MARK{0}:FCOUNT:STATE {1}", markerNumber, enabled ? "ON" : "OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "SetState " + ex.Source;
                throw ex;
            }
        }

        public double GetFrequencyHz(int markerNumber)
        {
            try
            {
                // The counted frequency is returned as the instrument reports it, with no unit
                // conversion.
                this.WriteString(string.Format(":CALC:MARK{0}:FCOUNT:X?", markerNumber));
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "GetFrequencyHz " + ex.Source;
                throw ex;
            }
        }
        #endregion

       

        #region Channel Power Measurement
        public void ConfigureChannelPowerUpperBand1Ghz(ChannelPowerParams cppParams)
        {
            // divide to get the value in MHz
            cppParams.span = cppParams.span / 1000000;
            ConfigureChannelPower(cppParams);
        }


        public void SetIntoCHPMode()
        {
            this.WriteString(":CONF?");
            string readstr = this.ReadString();
            // The configuration is re-selected only when it is not already channel power, which
            // avoids resetting the measurement.
            if (!readstr.Contains("CHPower"))
            {
                this.WriteString(":CONF:CHP");
            }
        }


        public void ConfigChPwr(ChannelPowerParams configParam)
        {
            // Any averaging mode other than Repeat is sent as exponential.
            this.WriteString(":CHP:AVER:TCON " + ((configParam.averageTerminationControl == AveragingMode.REPEAT) ? "REP" : "EXP"));
            if (configParam.averageOn)
            {
                this.WriteString(":CHP:AVER ON");
                this.WriteString(":CHP:AVER:COUN " + configParam.averageNum);
            }
            else
            {
                this.WriteString(":CHP:AVER OFF");
            }
            // The integration bandwidth and span are always sent in MHz.
            this.WriteString(":CHP:BAND:INT " + configParam.integBW + "MHZ");
            this.WriteString(":CHP:FREQ:SPAN " + configParam.span + "MHZ");

            if (configParam.optRefLevel)
            {
                // The optional reference-level auto-range runs once, after the measurement
                // settings.
                this.WriteString("POW:RANG:AUTO ONCE");
            }

        }

        public ChannelPowerResults MeasureChPwr()
        {
            ChannelPowerResults results;
            results = new ChannelPowerResults();

            // READ:CHP? returns comma-separated values; the first two are taken as channel power
            // and power spectral density.
            this.WriteString("READ:CHP?");
            string resstr = this.ReadString();
            // The two-character texts backslash-n and backslash-r are removed, not line-feed or
            // carriage-return characters.
            resstr = resstr.Replace("\\n", "").Replace("\\r", "");
            string[] values = resstr.Split(new char[] { ',' });


            // Fewer than two fields means the reply cannot hold both results, so the call throws
            // instead of returning partial data.
            if (values.Length < 2)
            {
                throw new InstrumentException("Invalid result string.");
            }

            results.channelPower = Convert.ToDouble(values[0]);
            results.powerSpectralDensity = Convert.ToDouble(values[1]);
            return results;
        }
        #endregion

               
        #region Occupied Bandwidth Measurement
        public void SetIntoOBWMode()
        {
            this.WriteString(":CONF?");
            string readstr = this.ReadString();
            // OBW mode is selected only when the current configuration is not already OBW.
            if (!readstr.Contains("OBWidth"))
            {
                this.WriteString(":CONF:OBW");
            }
        }

        public void ConfigOBW(OccupiedBandwidthParams Param)
        {
            this.WriteString(":OBW:AVER:TCON " + ((Param.averageTerminationControl == AveragingMode.REPEAT) ? "REP" : "EXP"));
            // Averaging is enabled only when averageState is exactly 1; any other value turns it
            // off.
            if (Param.averageState == 1)
            {
                this.WriteString(":OBW:AVER ON");
                this.WriteString(":OBW:AVER:COUN " + Param.averageCount);
            }
            else
            {
                this.WriteString(":OBW:AVER OFF");
            }

            // The resolution bandwidth is sent in kHz and the span in MHz.
            this.WriteString("OBW:BAND:RES " + Param.resolutionBandwidth + "kHZ");
            this.WriteString(":OBW:FREQ:SPAN " + Param.span + "MHZ");
        }

        public OccupiedBandwidthResults MeasureOBW()
        {
            OccupiedBandwidthResults results;
            results = new OccupiedBandwidthResults();


            this.WriteString(":READ:OBW:OBW?");
            string resstr = this.ReadString();
            resstr = resstr.Replace("\\n", "").Replace("\\r", "");

            results.occupiedBandwidth = Convert.ToDouble(resstr) / 1000000.0;
            return results;
        }
        #endregion

        #region External Mixer
        public void ExternalMixerBiasAdjust(double value)
        {
            this.WriteString(":MIX:BIAS " + value);
        }

        public void OptimizePreselectorFrequency(double freq)
        {
            this.WriteString(":POW:PADJ " + freq);
        }

        public void PreselectorCenter()
        {
            this.WriteString(":POW:PCEN");
        }

        public void SelectExternalMixerBand(SA_EXT_MIXER_BAND band)
        {
            switch (band)
            {
                case SA_EXT_MIXER_BAND.A:
                    this.WriteString(":MIX:BAND " + "A");
                    break;

                case SA_EXT_MIXER_BAND.D:
                    this.WriteString(":MIX:BAND " + "D");
                    break;

                case SA_EXT_MIXER_BAND.E:
                    this.WriteString(":MIX:BAND " + "E");
                    break;

                case SA_EXT_MIXER_BAND.F:
                    this.WriteString(":MIX:BAND " + "F");
                    break;

                case SA_EXT_MIXER_BAND.G:
                    this.WriteString(":MIX:BAND " + "G");
                    break;

                case SA_EXT_MIXER_BAND.J:
                    this.WriteString(":MIX:BAND " + "J");
                    break;

                case SA_EXT_MIXER_BAND.K:
                    this.WriteString(":MIX:BAND " + "K");
                    break;

                case SA_EXT_MIXER_BAND.Q:
                    this.WriteString(":MIX:BAND " + "Q");
                    break;

                case SA_EXT_MIXER_BAND.U:
                    this.WriteString(":MIX:BAND " + "U");
                    break;

                case SA_EXT_MIXER_BAND.USER:
                    this.WriteString(":MIX:BAND " + "USER");
                    break;

                case SA_EXT_MIXER_BAND.V:
                    this.WriteString(":MIX:BAND " + "V");
                    break;

                case SA_EXT_MIXER_BAND.W:
                    this.WriteString(":MIX:BAND " + "W");
                    break;

                case SA_EXT_MIXER_BAND.Y:
                    this.WriteString(":MIX:BAND " + "Y");
                    break;
                // Bands outside the listed cases send nothing and raise no error.
                default:
                    break;
            }
        }

        public void SelectInternalorExternalMixer(SA_EXT_MIXER_INPUT_TYPE inputType)
        {
            switch (inputType)
            {
                case SA_EXT_MIXER_INPUT_TYPE.External:
                    this.WriteString(":INP:MIX EXT");
                    break;

                case SA_EXT_MIXER_INPUT_TYPE.Internal:
                    this.WriteString(":INP:MIX INT");
                    break;
                // Unknown input types send nothing.
                default:
                    break;
            }
        }

        public void SelectMixerType(SA_EXT_MIXER_TYPE type)
        {
            switch (type)
            {
                case SA_EXT_MIXER_TYPE.PROTECTED:
                    // PROTECTED is sent to the instrument as PRES.
                    this.WriteString(":INPut:MIXer:TYPE PRES");
                    break;

                case SA_EXT_MIXER_TYPE.UNPROTECTED:
                    this.WriteString(":INPut:MIXer:TYPE UNPR");
                    break;
                // Unknown mixer types send nothing.
                default:
                    break;
            }
        }

        public void SetExternalMixerBiasOnOff(bool onOff)
        {
            if (onOff)
            {
                this.WriteString(":MIX:BIAS:STAT ON");
            }
            else
            {
                this.WriteString(":MIX:BIAS:STAT OFF");
            }
        }

        public void SetExternalMixerLOHarmonicMode(bool onOff)
        {
            if (onOff)
            {
                this.WriteString(":MIX:HARM:AUTO ON");
            }
            else
            {
                this.WriteString(":MIX:HARM:AUTO OFF");
            }
        }

        public void SetExternalMixerLOHarmonicValue(uint value)
        {
            // The harmonic number is sent as given; only an unsigned value can be passed.
            this.WriteString(":MIX:HARM " + value);
        }

        #endregion

        #region Specialized Functions

        /// <summary>
        /// Configures the instrument to perform One Button Channel Power.
        /// </summary>
        /// <param name="cppParams">ChannelPowerParams</param>
        public void ConfigureChannelPower(ChannelPowerParams cppParams)
        {
            try
            {
                this.WriteString(":CONF:CHP");
                // A fixed 500 ms pause follows the switch to channel-power mode before its
                // settings are sent.
                System.Threading.Thread.Sleep(500);

                string cmd = string.Format(":CHP:AVER {0}", cppParams.averageOn ? "ON" : "OFF");
                this.WriteString(cmd);

                // The average count and termination mode are sent only when averaging is on.
                if (cppParams.averageOn)
                {
                    cmd = string.Format(":CHP:AVER:COUNT {0}", cppParams.averageNum);
                    this.WriteString(cmd);

                    if (cppParams.averageTerminationControl == AveragingMode.EXPONENTIAL)
                    {
                        cmd = string.Format(":CHP:AVER:TCON EXP");
                    }
                    else
                    {
                        cmd = string.Format(":CHP:AVER:TCON REP");
                    }
                    this.WriteString(cmd);
                }

                cmd = string.Format(":CHP:BAND:INT {0} MHZ", cppParams.integBW);
                this.WriteString(cmd);

                cmd = string.Format(":CHP:FREQ:SPAN {0} MHZ", cppParams.span);
                this.WriteString(cmd);

                cmd = string.Format(":CHP:FILT {0}", cppParams.rrcFilterOn ? "ON" : "OFF");
                this.WriteString(cmd);

                // The filter alpha is sent only when the RRC filter is enabled.
                if (cppParams.rrcFilterOn)
                {
                    cmd = string.Format("CHP:FILT:ALPHA {0}", cppParams.filterAlpha);
                    this.WriteString(cmd);
                }

                if (cppParams.optRefLevel)
                {
                    this.WriteString(":POW:RANG:AUTO ONCE");
                }
            }
            catch (Exception ex)
            {
                ex.Source = this.Header + "ConfigureChannelPower " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Perform One Button Channel Power and Get the value
        /// </summary>
        /// <returns>ChannelPowerResults</returns>
        public ChannelPowerResults GetChannelPowerUpperBand1Ghz()
        {
            // This only reads the current channel-power result; configuration must already have
            // been done.
            ChannelPowerResults cppResults = MeasureChPwr();
            return cppResults;
        }

        /// <summary>
        /// Returns the measured band power of a rbw band centered at a marker.
        /// </summary>
        /// <returns>Band Power</returns>
        public double MeasureMarkerBasedBandPower()
        {
            // The -999 initial value is always replaced by the reading, or an exception is thrown.
            double retPower = -999;
            // The marker is put in position mode at point 0 before band power is switched on.
            WriteString(":CALCulate:MARKer:MODE POSition");

            //move to start frequency
            WriteString(":CALCulate:MARKer:X:POSition 0");
            WriteString(":CALC:MARK:FUNC BPOW");
            WriteString(":SENSe:SWEep:POINts?");
            // The sweep-point count is read from the instrument so the marker can be moved to that
            // position, which is the trace's far end.
            int numSweeppoints = ReadInteger();

            WriteString(string.Format(":CALCulate:MARKer:X:POSition {0}", numSweeppoints));
            // A 200 ms pause lets the band-power value settle before it is read.
            System.Threading.Thread.Sleep(200);
            WriteString(":CALC:MARK:Y?");
            retPower = ReadDouble();

            return retPower;
        }
        #endregion

        /// <summary>
        /// The explicit interface implementation forwards to the instrument base class Reset.
        /// </summary>
        void ISpectrumAnalyzer.Reset()
        {
            base.Reset();
        }

        public void SetMarkerWidth(MarkerNumber marker, double widthKHz)
        {
            this.WriteString(string.Format(":CALC:{0}:FUNC:SPAN {1}KHZ", marker, widthKHz));
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            this.WriteString(string.Format("CALC:{0}:MODE {1}", marker, markerMode));
        }
    }
}
