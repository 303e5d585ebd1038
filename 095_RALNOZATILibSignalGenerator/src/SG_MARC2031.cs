/*
 * Drives a signal generator over an IEEE 488 link, implementing ISignalGenerator by sending text
 * commands through the inherited WriteString and parsing replies read with ReadString. Setters
 * check their arguments against hard-coded limits, then send an IMODE command (NORMAL or SWEEPER)
 * so the instrument is in the mode the setting belongs to before the setting itself is written.
 * Getters send a query ending in '?', strip the echoed command header from the reply and convert
 * what remains. Most public methods catch any exception, prefix its Source with the class header
 * and the method name, and rethrow it. IsRFOutputEnabled gets its answer through
 * GetRFLevelSettings, and SetContinuousWaveform calls SetSweepMode before it writes the sweep
 * parameters.
 */
using System;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_MARC2031 : IEEE488Instrument, ISignalGenerator
    {
        /// <summary>
        /// Prefixed to every rethrown exception's Source, together with the method name, so a
        /// caller can tell which driver and which call failed.
        /// </summary>
        private const string Header = "SG_MARC2031: ";

        private SGFrequencyUnits frequencyUnit;
        /// <summary>
        /// amplitudeUnit backs AmplitudeUnit, which SetAmplitudeUnit and GetAmplitudeUnit use;
        /// amplitudeUnits backs AmplitudeUnits, which the constructor sets. They are separate
        /// fields, so assigning one leaves the other unchanged.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnit;
        private LinkType link;
        private SGAmplitudeUnits amplitudeUnits;

        /// <summary>
        /// Only AmplitudeUnits is initialised here; AmplitudeUnit keeps the default value of its
        /// enum until SetAmplitudeUnit is called.
        /// </summary>
        public SG_MARC2031()
            : base()
        {
            AmplitudeUnits = SGAmplitudeUnits.DBM;
        }

        /// <summary>
        /// The setter rejects any value other than the four listed units with
        /// ArgumentOutOfRangeException and leaves the stored unit unchanged.
        /// </summary>
        private SGFrequencyUnits FrequencyUnit
        {
            get
            {
                return frequencyUnit;
            }
            set
            {
                if (value != SGFrequencyUnits.Hz && value != SGFrequencyUnits.KHz
                    && value != SGFrequencyUnits.MHz && value != SGFrequencyUnits.GHz)
                {
                    throw new ArgumentOutOfRangeException("Frequency Unit", value,
                        " Acceptable values are Hz/KHz/MHz/GHz");
                }
                frequencyUnit = value;
            }
        }

        public SGAmplitudeUnits AmplitudeUnit
        {
            get
            {
                return amplitudeUnit;
            }
            set
            {
                amplitudeUnit = value;

            }
        }
        private LinkType Link
        {
            get
            {
                return link;
            }
            set
            {
                link = value;

            }
        }

        /// <summary>
        /// Returns true when the instrument has flagged an error after the preceding commands. A
        /// failure to read the register is not turned into a true result; it is rethrown with the
        /// Source tagged.
        /// </summary>
        private bool IsError(out Byte esrValue)
        {
            esrValue = 255; // Invalid Value

            try
            {
                esrValue = base.GetESR();
                // Mask 0x30 tests ESR bits 5 and 4 (command and execution errors); any other set
                // bit is not treated as an error. The out value stays 255 only if reading the ESR
                // throws.
                if ((esrValue & 0x30) != 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "  Is Error: " + ex.Source;
                throw ex;
            }

        }
        #region ISignalGenerator Members

        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                return amplitudeUnits;
            }
            set
            {
                amplitudeUnits = value;

            }
        }

        /// <summary>
        /// Expressed in Hz; it matches the upper bound SetFrequency checks for Hz input.
        /// </summary>
        public double MaxFreqRange
        {
            get { return 2.7e9; }
        }

        /// <summary>
        /// 10e3 is 10,000 Hz, the same 10 kHz lower bound SetFrequency applies.
        /// </summary>
        public double MinFreqRange
        {
            get { return 10e3; }
        }
        /// <summary>
        /// Truncates toward zero to the given number of decimal places rather than rounding:
        /// 3.14159 with digits 2 gives multiplier 100, 314.159 is cut to 314, and 314/100 returns
        /// 3.14; -1.239 becomes -1.23. Decimal arithmetic keeps the division exact before the final
        /// conversion to double.
        /// </summary>
        public double DoublePrecision(double number, int digits)
        {
            try
            {
                decimal multiplier = (decimal)Math.Pow(10, digits);
                // The cast to int drops the fraction; if the scaled value is outside the int
                // range, the conversion throws OverflowException, which is rethrown with the
                // tagged Source.
                int tmp = (int)(multiplier * Convert.ToDecimal(number));
                return Convert.ToDouble(tmp / multiplier);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "DoublePrecision " + ex.Source;
                throw ex;
            }
        }
        public void SetFrequency(double frequency, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Each unit checks the same physical range of 10 kHz to 2.7 GHz, scaled to that
                // unit; for example 0.01 MHz and 0.00001 GHz are both 10 kHz. All checks run
                // before anything is written, so a rejected value sends no command.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        // The bounds are inclusive: exactly 10e3 or 2.7e9 passes, while 9999.9
                        // throws.
                        if (frequency < 10e3 || frequency > 2.7e9)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 10 KHZ ~ 2.7 GHZ");
                        }
                        break;

                    case SGFrequencyUnits.KHz:
                        if (frequency < 10 || frequency > 2.7e6)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 10 KHZ ~ 2700000 KHZ");
                        }
                        break;

                    case SGFrequencyUnits.MHz:
                        if (frequency < 0.01 || frequency > 2.7e3)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 0.01 MHZ ~ 2700 MHZ");
                        }
                        break;

                    case SGFrequencyUnits.GHz:
                        if (frequency < 0.00001 || frequency > 2.7)
                        {
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 0.00001 GHZ ~ 2.7 GHZ");
                        }
                        break;

                    default:
                        // Reached for an enum value outside the four units, for example a value
                        // cast from an integer.
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit,
                            "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
                this.WriteString("IMODE NORMAL");// Set to Normal CW mode.

                string wrtBuff;
                // The unit enum name is appended directly after the number, for example 100 with
                // MHz becomes "CFRQ:VALUE 100MHz". The number uses the invariant culture, so the
                // decimal separator is always a point.
                wrtBuff = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CFRQ:VALUE {0}{1}", frequency, freqUnit);
                this.WriteString(wrtBuff);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetFrequency " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// The reply is parsed as a value in Hz and then divided by the scale of the requested
        /// unit. If the reply holds 1000000000, asking for MHz returns 1000 and asking for GHz
        /// returns 1.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            double result;
            try
            {
                this.WriteString("CFRQ?");
                // "\\" in C# is a single backslash character, so every backslash is removed from
                // the reply before it is split.
                string temp = this.ReadString().Replace("\\", "");
                string[] Data2;
                double sgFrequency;
                Data2 = temp.Split(';');
                Data2[0] = Data2[0].Replace(":CFRQ:VALUE ", "").ToString();

                sgFrequency = Convert.ToDouble(Data2[0], System.Globalization.CultureInfo.InvariantCulture);

                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        result = sgFrequency;
                        break;
                    case SGFrequencyUnits.KHz:
                        result = sgFrequency / 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        result = sgFrequency / 1000000;
                        break;
                    case SGFrequencyUnits.GHz:
                        result = sgFrequency / 1000000000;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit,
                               "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + " GetFrequency: " + ex.Source;
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Stores the unit in this object only; nothing is sent to the instrument, and SetAmplitude
        /// does not read the stored unit.
        /// </summary>
        public void SetAmplitudeUnit(SGAmplitudeUnits ampUnit)
        {
            try
            {
                AmplitudeUnit = ampUnit;

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAmplitudeUnit " + ex.Source;
                throw ex;
            }
        }
        public SGAmplitudeUnits GetAmplitudeUnit()
        {
            try
            {
                return AmplitudeUnit;

            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAmplitudeUnit " + ex.Source;
                throw ex;
            }
        }

        public void SetAmplitude(double level)
        {
            try
            {
                // No range check and no unit suffix are applied; the level is written with the
                // invariant culture, so 1.5 is sent as "RFLV 1.5".
                this.WriteString("RFLV " + level.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAmplitude " + ex.Source;
                throw ex;
            }
        }
        public double GetAmplitude()
        {
            try
            {
                throw new NotImplementedException("GetAmplitude not implemented in HP E 4438C");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetAmplitude " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Range is -144 to 13 dBm.
        /// </summary>
        /// <param name="powerDBM"></param>
        public void SetOutputPowerLevel(double powerDBM)
        {
            // IMODE NORMAL is written before the range check, so an out-of-range power still
            // switches the instrument to normal mode before the exception is thrown.
            try
            {
                this.WriteString("IMODE NORMAL");// Set to Normal CW mode.

                // Range is -144 to 13 dBm.
                if (powerDBM < -144 || powerDBM > 13)
                {
                    throw new ArgumentOutOfRangeException("PowerDBM", powerDBM,
                        "Range of power is -144 ~ 13 DBM");
                }

                string wrtBuff;
                // This format call passes no culture, so the number is written with the current
                // culture's decimal separator, unlike SetFrequency and SetAmplitude.
                wrtBuff = string.Format("RFLV:VALUE {0} DBM", powerDBM);
                this.WriteString(wrtBuff);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOutputPowerLevel " + ex.Source;
                throw ex;
            }
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                this.WriteString("IMODE NORMAL");

                if (onOff == true)
                {
                    // The newline is part of the string passed to WriteString here, unlike most
                    // other commands in this class.
                    this.WriteString("RFLV:ON\n");
                }
                else
                {
                    this.WriteString("RFLV:OFF\n");
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                bool isRFOn;
                double rfLevel, incr;
                SGAmplitudeUnits rfLevelUnit;
                // Reads the full RF level reply and ignores everything except the on/off field;
                // the unit, level and increment outputs are discarded.
                this.GetRFLevelSettings(out rfLevelUnit, out isRFOn, out rfLevel, out incr);
                return isRFOn;

            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsRFOutputEnabled " + ex.Source;
                throw ex;
            }
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                this.WriteString("IMODE NORMAL");

                Byte esrres;

                // NONE only turns modulation off and leaves the selected mode as it was. Each of
                // the other cases selects the mode and turns modulation on in a single write that
                // contains embedded newlines.
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        this.WriteString("MOD:OFF");
                        break;

                    case SGModulationType.AM:
                        this.WriteString("MODE AM\nMOD:ON\n");
                        break;
                    case SGModulationType.FM:
                        this.WriteString("MODE FM\nMOD:ON\n");
                        break;
                    case SGModulationType.PM:
                        this.WriteString("MODE PM\nMOD:ON\n");
                        break;
                    default:
                        // An unknown modulation value throws here, before the error register is
                        // read.
                        throw new ArgumentOutOfRangeException("Modulation", modulation,
                            "Acceptable values are NONE/AM/FM/PM");
                }

                // The error register is checked once, after the mode command, so an error set by
                // any earlier command that has not been cleared is also reported here. The message
                // shows the register in hex, for example 0x20.
                if (this.IsError(out esrres)) // if ESR bit 5 or 4 is set, error is reported.
                {
                    throw new InstrumentException(string.Format(
                        "Error in ESR(0x{0:x}) query while trying to enable output.", esrres));
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetModulationType " + ex.Source;
                throw ex;
            }
        }
        public SGModulationType GetModulationType()
        {
            try
            {
                this.WriteString("MODE?");
                // The pattern is the two characters backslash and n as text; the ":MODE " header
                // is then removed so only the mode name remains for the switch.
                string temp = this.ReadString().Replace("\\n", "");
                temp = temp.Replace(":MODE ", "");
                // The numbered variants map to their base type. Any other text, including an empty
                // reply, returns NONE instead of throwing. Only the selected mode is read, so AM
                // can be returned while modulation is switched off.
                switch (temp)
                {
                    case "AM":
                        return SGModulationType.AM;
                    case "AM1":
                        return SGModulationType.AM;
                    case "AM2":
                        return SGModulationType.AM;
                    case "FM":
                        return SGModulationType.FM;
                    case "FM1":
                        return SGModulationType.FM;
                    case "FM2":
                        return SGModulationType.FM;
                    case "PM":
                        return SGModulationType.PM;
                    case "PM1":
                        return SGModulationType.PM;
                    case "PM2":
                        return SGModulationType.PM;
                    default:
                        return SGModulationType.NONE;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetModulationType " + ex.Source;
                throw ex;
            }
        }
        public void EnableModulation(bool onOff)
        {
            try
            {
                this.WriteString("IMODE NORMAL");

                if (onOff == true)
                {
                    this.WriteString("MOD:ON");
                }
                else
                {
                    this.WriteString("MOD:OFF");
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableModulation " + ex.Source;
                throw ex;
            }
        }
        public bool IsModulationEnabled()
        {
            try
            {
                this.WriteString("MOD?");
                string temp = this.ReadString().Replace("\\n", "");
                temp = temp.Replace(":MOD:", "");
                // Only an exact "ON" after stripping returns true; any other text, including ON
                // with trailing whitespace, returns false.
                if (temp == "ON")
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
                ex.Source = Header + "IsModulationEnabled " + ex.Source;
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// rateKHz is in kHz, so the lower bound 1e-04 kHz is 0.1 Hz; depth is a percentage from 0
        /// to 99.9 inclusive. Both are checked before the AM mode command is sent.
        /// </summary>
        public void SetAMModulationParams(double rateKHz, double depth)
        {
            try
            {
                this.WriteString("IMODE NORMAL");


                if (rateKHz < 1e-04 || rateKHz > 500)
                {
                    throw new ArgumentOutOfRangeException("RateKHZ", rateKHz,
                        "Range of RateKHZ is 0.1 HZ ~ 500 KHZ");
                }
                if (depth < 0.0 || depth > 99.9)
                {
                    throw new ArgumentOutOfRangeException("Depth", depth,
                                    "Range of Depth is 0 ~ 99.9");
                }

                this.WriteString("MODE AM");

                // Sets internal source INTF6 to a sine at the given rate and then links the AM
                // depth to that source. For example, 1 and 30 send "INTF6:FREQ 1KHZ;SIN" and
                // "AM:DEPTH 30PCT;INTF6". Modulation is not switched on here;
                // EnableModulation(true) or SetModulationType does that.
                string wrtBuff = string.Format("INTF6:FREQ {0}KHZ;SIN", rateKHz);
                this.WriteString(wrtBuff);

                wrtBuff = string.Format("AM:DEPTH {0}PCT;INTF6", depth);
                this.WriteString(wrtBuff);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetAMModulationParams " + ex.Source;
                throw ex;
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            try
            {
                this.WriteString("IMODE NORMAL");

                if (onOff == true)
                {
                    this.WriteString("PULSE:ON");

                }
                else
                {
                    this.WriteString("PULSE:OFF");
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnablePulseModulation " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Start and stop are each checked against 0.01 to 2700 MHz but are not compared with each
        /// other. stepSize must be from 1 to 4000 and timeIncrementMS from 1 to 20000, all bounds
        /// inclusive.
        /// </summary>
        public void SetContinuousWaveform(double startFreqMHZ, double stopFreqMHZ, int stepSize, double timeIncrementMS)
        {
            try
            {
                this.WriteString("IMODE NORMAL");

                if (startFreqMHZ < 0.01 || startFreqMHZ > 2700)
                {
                    throw new ArgumentOutOfRangeException("StartFreqMHZ", startFreqMHZ,
                        "Range of StartFreqMHZ is 10KHZ ~ 2.7GHZ");
                }
                if (stopFreqMHZ < 0.01 || stopFreqMHZ > 2700)
                {
                    throw new ArgumentOutOfRangeException("StartFreqMHZ", stopFreqMHZ,
                        "Range of stopFreqMHZ is 10KHZ ~ 2.7GHZ");
                }
                if (stepSize < 1 || stepSize > 4000)
                {
                    throw new ArgumentOutOfRangeException("stepSize", stepSize,
                        "Range of stepSize is 1 ~ 4000");
                }
                if (timeIncrementMS < 1 || timeIncrementMS > 20000)
                {
                    throw new ArgumentOutOfRangeException("timeIncrementMS", timeIncrementMS,
                        "Range of stepSize is 1 ~ 20000");
                }


                // SetSweepMode writes IMODE SWEEPER, so the IMODE NORMAL sent above is replaced by
                // sweeper mode before the sweep type and parameters are written.
                this.SetSweepMode(SweepMode.MANual);

                this.WriteString(":SWEEP:TYPE CFRQ"); 
                string wrtBuff = "SWEEP:CFRQ:START {0}MHZ;STOP {1}MHZ;STEP {2};TIME {3}MS\n";
                // For example, 100, 200, 10 and 50 produce "SWEEP:CFRQ:START 100MHZ;STOP
                // 200MHZ;STEP 10;TIME 50MS\n". The numbers use the current culture.
                wrtBuff = string.Format(wrtBuff, startFreqMHZ, stopFreqMHZ, stepSize, timeIncrementMS);
                this.WriteString(wrtBuff);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetContinuousWaveform " + ex.Source;
                throw ex;
            }
        }

        public void SetOutputMVLevel(double power)
        {
            try
            {
                // The level is taken in millivolts and sent with an MV suffix. Values from 14E-6
                // to 1000 inclusive are accepted; the mode command is written before the check.
                this.WriteString("IMODE NORMAL");// Set to Normal CW mode.

                // Range is 14uV to 1000mV.
                // Note: minimum value is -154dBm and
                // maximum value is -13dBm.
                if (power < 14E-6 || power > 1000)
                {
                    throw new ArgumentOutOfRangeException("Power", power,
                        "Range of power is 14 uV ~ 1000 mV");
                }

                string wrtBuff;
                wrtBuff = string.Format("RFLV:VALUE {0}MV", power);
                this.WriteString(wrtBuff);


            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOutputMVLevel " + ex.Source;
                throw ex;
            }
        }

        public void SweepControl(SweepController sweepControl)
        {
            try
            {
                // The enum member's name is written as the command word after "SWEEP:", so
                // renaming a SweepController member changes the command that is sent.
                this.WriteString("IMODE SWEEPER");
                string wrtBuff = string.Format("SWEEP:{0}\n", sweepControl);
                this.WriteString(wrtBuff);

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SweepControl " + ex.Source;
                throw ex;
            }
        }

        public void SetSweepMode(SweepMode sweepMode)
        {
            try
            {
                this.WriteString("IMODE SWEEPER");
                // As in SweepControl, the enum name is sent verbatim; SweepMode.MANual is sent as
                // ":SWEEP:MODE MANual".
                string wrtBuff = string.Format(":SWEEP:MODE {0}", sweepMode);
                this.WriteString(wrtBuff);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetSweepMode " + ex.Source;
                throw ex;
            }
        }

       /// <summary>
        /// The is to exclusively generate SWEEPER waveform
        /// </summary>
        /// <param name="startFreqMhz">Sweep start frequency in MegaHertz.</param>
        /// <param name="stopFreqMhz">Sweep end  frequency in MegaHertz.</param>
        /// <param name="steps">The number of steps at which the start to stop frequency is divided into.</param>
        /// <param name="timeIncMS">Time increment in miliseconds.</param>
        public void SweepLinear(double startFreqMhz, double stopFreqMhz, double steps, double timeIncMS)
        {
            try
            {
                // Unlike SetContinuousWaveform, no arguments are checked and no sweep type is
                // sent. steps is a double, so a fractional value is written with its decimals.
                this.WriteString("IMODE SWEEPER");
                string wrtBuff = "SWEEP:CFRQ:START {0}MHZ;STOP {1}MHZ;STEP {2};TIME {3}MS";
                wrtBuff = string.Format(wrtBuff, startFreqMhz, stopFreqMhz, steps, timeIncMS);
                this.WriteString(wrtBuff);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SweepLinear " + ex.Source;
                throw ex;
            }
        }

        public void SetCarrierFreqMode(CFRQMode mode)
        {
            try
            {
                this.WriteString("IMODE NORMAL"); // Set to Normal CW mode.

                // Anything other than SWEPT or FIXED throws a plain Exception instead of
                // ArgumentOutOfRangeException.
                switch (mode)
                {
                    case CFRQMode.SWEPT: // Swept
                        this.WriteString("CFRQ:MODE SWEPT\n");
                        break;
                    case CFRQMode.FIXED: // Fixed
                        this.WriteString("CFRQ:MODE FIXED\n");
                        break;
                    default:
                        throw new Exception("Input value of the Frequency Mode is NOT among the acceptable values SWEPT or FIXED.");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCarrierFreqMode " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Reads the RF level unit, output state, level and increment.
        /// </summary>
        /// <param name="rfLevelUnit"></param>
        public void GetRFLevelSettings(out SGAmplitudeUnits rfLevelUnit,
           out bool isRFOn, out double rfLevel, out double incr)
        {
            try
            {
                // The reply is expected to hold at least four ';'-separated fields: unit, level,
                // increment and on/off state. If there are fewer, indexing throws
                // IndexOutOfRangeException, which is rethrown with the tagged Source.
                this.WriteString("RFLV?\n");
                string temp = this.ReadString().Replace("\\n", "");
                // The labels are removed as text so that only values remain. For example,
                // ":RFLV:UNITS DBM;VALUE -10;INC 1;ON" becomes " DBM; -10; 1;ON", which yields
                // DBM, -10, 1 and true.
                temp = temp.Replace(":RFLV:UNITS", "").Replace("TYPE", "").Replace("VALUE", "").Replace("INC", "");
                string[] Data2;
                string det;

                string temp2;
                Data2 = temp.Split(';');
                det = Data2[0].Trim();
                // These conversions pass no culture, so the level and increment are parsed with
                // the current culture's number format.
                rfLevel = Convert.ToDouble(Data2[1].Trim());
                incr = Convert.ToDouble(Data2[2].Trim());
                temp2 = Data2[3].Trim();
                 // Any unit text not listed here yields UNDEFINED rather than throwing.
                 switch (det)
                {
                    case "DBM":
                        rfLevelUnit = SGAmplitudeUnits.DBM;
                        break;
                    case "DBV":
                        rfLevelUnit = SGAmplitudeUnits.DBV;
                        break;
                    case "DBMV":
                        rfLevelUnit = SGAmplitudeUnits.DBMV;
                        break;
                    case "DBUV":
                        rfLevelUnit = SGAmplitudeUnits.DBUV;
                        break;
                    case "V":
                        rfLevelUnit = SGAmplitudeUnits.V;
                        break;
                    case "MV":
                        rfLevelUnit = SGAmplitudeUnits.MV;
                        break;
                    default:
                        rfLevelUnit = SGAmplitudeUnits.UNDEFINED;
                        break;
                }
                // Only an exact "ON" after trimming counts as enabled.
                if (temp2 == "ON")
                {
                    isRFOn = true;
                }
                else
                {
                    isRFOn = false;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetRFLevelSettings " + ex.Source;
                throw ex;
            }

        }

        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An explicit interface member cannot be called by its own name through this, so
        /// this.Reset() resolves to the Reset reachable through the class itself rather than
        /// calling itself again.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            this.Reset();
        }
    }
}
