/*
 * Drives four signal generator models over an IEEE 488 connection by sending text commands such as
 * :FREQ:FIX and parsing the replies with the inherited ReadDouble, ReadInteger and ReadString.
 * Each class derives from Instrument.IEEE488Instrument and implements ISignalGenerator, so callers
 * can switch models through the interface. A typical setter converts the caller's units, checks
 * the value against the model's frequency range, writes one or more commands and then calls
 * CheckESR, which turns error bits in the event status register into an InstrumentException.
 * Amplitude units are kept as state on the object, so AmplitudeUnits must be set before
 * SetAmplitude. Every caught exception gets its Source tagged with the class and method name and
 * is thrown again, so the caller sees the original exception type.
 */
using System;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Driver for a model with a fixed 250 kHz to 20 GHz range, fixed at compile time. Frequency,
    /// amplitude, RF output, AM/FM modulation routing and pulse modulation all go through plain
    /// commands followed by an event status check.
    /// </summary>
    public class SG_AgilentE8257D : Instrument.IEEE488Instrument, ISignalGenerator
    {
        /// <summary>
        /// Prefixed to each caught exception's Source, so a failure reads as this class name, then
        /// the method name, then the original Source.
        /// </summary>
        private const string Header = "SG_AgilentE8257D: ";
        /// <summary>
        /// Limits in hertz used by SetFrequency and returned by the range properties; 250E3 is 250
        /// kHz and 20E9 is 20 GHz.
        /// </summary>
        private const double minFreqHz = 250E3;
        private const double maxFreqHz = 20E9;

        /// <summary>
        /// Not sent to the instrument when assigned; SetAmplitude reads it on every call to choose
        /// the unit suffix. Until it is set, it holds the enum's zero value.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnits;

        /// <summary>
        /// Both range properties return the constants directly and send no command to the
        /// instrument.
        /// </summary>
        public double MinFreqRange
        {
            get { return minFreqHz; }
        }

        public double MaxFreqRange
        {
            get { return maxFreqHz; }
        }

        /// <summary>
        /// Only stores the value; it takes effect on the next SetAmplitude call and has no effect
        /// on GetAmplitude.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set { amplitudeUnits = value; }
        }

        /// <summary>
        /// Validates the request in hertz but sends the caller's original number and unit, so the
        /// instrument does the unit scaling.
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Converts to hertz only for the range check, e.g. 2.5 GHz becomes 2.5E9 and 500
                // kHz becomes 5E5. An unknown unit throws here, before anything is written.
                double freqHz = ConvertToHz(freq, freqUnit);
                // Both limits are inclusive: exactly 250 kHz or exactly 20 GHz passes, while 30
                // GHz (3E10 Hz) or 100 kHz (1E5 Hz) throws.
                if ((freqHz < minFreqHz) || (freqHz > maxFreqHz))
                {
                    string strVal = freq.ToString() + freqUnit.ToString();
                    // The message scales the limits back for display, giving "Frequency range is
                    // 250kHz to 20GHz"; the rejected value is shown as the number followed by the
                    // unit's enum name.
                    throw new ArgumentOutOfRangeException("Frequency", strVal, string.Format("Frequency range is {0}kHz to {1}GHz", minFreqHz / 1E3, maxFreqHz / 1E9));
                }

                // Invariant culture keeps a dot as the decimal separator whatever the machine
                // locale. The unit is written as its enum name, so 2.5 GHz is sent as ":FREQ:FIX
                // 2.5GHz".
                WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:FIX {0}{1}",freq, freqUnit));
                // Runs after the write so that a command the instrument refuses is reported as an
                // exception now rather than going unnoticed.
                CheckESR();
            }
            catch (Exception excpt)
            {
                // Adds this class and method in front of whatever Source the exception already
                // had, then rethrows the same object.
                excpt.Source = Header + "SetFrequency " + excpt.Source;
                throw excpt;
            }

        }

        /// <summary>
        /// The instrument reports hertz; the method divides into the requested unit. No event
        /// status check follows the query.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            double freqHz;
            double returnValue;
            try
            {
                WriteString(":FREQ:FIX?");
                // The reply must parse as a number; a parse failure from ReadDouble goes through
                // the catch below like any other error.
                freqHz = ReadDouble();
                // Worked example: a reply of 2.5E9 returns 2.5 for GHz, 2500 for MHz, 2500000 for
                // KHz and 2.5E9 for Hz.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        returnValue = freqHz;
                        break;
                    case SGFrequencyUnits.KHz:
                        returnValue = freqHz / 1E3;
                        break;
                    case SGFrequencyUnits.MHz:
                        returnValue = freqHz / 1E6;
                        break;
                    case SGFrequencyUnits.GHz:
                        returnValue = freqHz / 1E9;
                        break;
                    default:
                        // The query has already been sent and its reply read at this point, so an
                        // unknown unit still costs one round trip to the instrument.
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Unsupported frequency units");
                }

            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetFrequency " + excpt.Source;
                throw excpt;
            }

            return returnValue;
        }

        /// <summary>
        /// The level is sent in whichever unit AmplitudeUnits currently holds; no range check is
        /// made here, so out-of-range levels are caught only through the event status check.
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {

                switch (amplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        // The custom ".00" format rounds to two decimals with no forced leading
                        // digit: -10 is sent as ":POW -10.00DBM" and 0.5 as ":POW .50DBM".
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBM",level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBUV",level));
                        break;
                    case SGAmplitudeUnits.V:
                        // Volts are written with the default number format, so no rounding happens
                        // here: 0.125 is sent as ":POW 0.125V".
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0}V",level));
                        break;
                    default:
                        // Reached only when AmplitudeUnits holds a value outside the three handled
                        // members; nothing is written to the instrument in that case.
                        throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits,"Unsupported amplitude units");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAmplitude " + excpt.Source;
                throw excpt;
            }
        }

        /// <summary>
        /// Returns the number exactly as the instrument reports it, in the instrument's own current
        /// power unit; it is not converted to AmplitudeUnits.
        /// </summary>
        public double GetAmplitude()
        {
            double amplitude = 0.0;
            try
            {
                WriteString(":POW?");
                amplitude = ReadDouble();
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetAmplitude " + excpt.Source;
                throw excpt;
            }
            
            return amplitude;
        }

        /// <summary>
        /// Turns the RF output on or off; the command is sent even if the output is already in that
        /// state.
        /// </summary>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":OUTP:STAT ON");
                }
                else
                {
                    WriteString(":OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableRFOutput " + excpt.Source;
                throw excpt;
            }
        }

        public bool IsRFOutputEnabled()
        {
            bool status = false;
            try
            {
                WriteString(":OUTP:STAT?");
                // The reply is read as an integer and Convert.ToBoolean maps 0 to false and any
                // other value to true.
                status = Convert.ToBoolean(ReadInteger());
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsRFOutputEnabled " + excpt.Source;
                throw excpt;
            }

            return status;
        }

        /// <summary>
        /// AM and FM set the routing source first and then switch the modulation state on; NONE
        /// only switches the state off and leaves the source as it was.
        /// </summary>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                switch (modulation)
                {
                    case SGModulationType.NONE:

                        // Writes the same command as EnableModulation(false), so after NONE a
                        // later EnableModulation(true) resumes whichever source was last selected.
                        WriteString(":MOD:OUTP:STAT OFF");
                        break;
                    case SGModulationType.AM:

                        WriteString(":MOD:OUTP:SOUR AM");
                        WriteString(":MOD:OUTP:STAT ON");//Note: You must send the :MOD:OUTP:STAT ON command after the :MOD:OUTP:SOUR command in order to couple the core operation with the modulation state
                        break;
                    case SGModulationType.FM:

                        WriteString(":MOD:OUTP:SOUR FM");
                        WriteString(":MOD:OUTP:STAT ON");
                        //Note: You must send the :MOD:OUTP:STAT ON command after the :MOD:OUTP:SOUR command in order to couple the core operation with the modulation state
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Modulation Type", modulation, "Unsupported modulation type");
                }
                // One status check covers both writes, so an error from the source command
                // surfaces only after the state command has also been sent.
                CheckESR();
            }

            catch (Exception excpt)
            {
                excpt.Source = Header + "SetModulationType " + excpt.Source;
                throw excpt;
            }

        }

        /// <summary>
        /// Costs two or three round trips: IsModulationEnabled runs its own query and status check
        /// before the source is asked for.
        /// </summary>
        public SGModulationType GetModulationType()
        {
            SGModulationType modulationType = SGModulationType.NONE;
            try
            {
                // When modulation is off the source is not queried at all, so NONE is reported
                // even if a source is still selected on the instrument.
                if (!IsModulationEnabled())
                {
                    modulationType = SGModulationType.NONE;
                }
                else
                {
                    WriteString(":MOD:OUTP:SOUR?");
                    // Upper-casing and trimming make a reply such as "am" followed by a line
                    // ending compare equal to "AM".
                    string strVal = ReadString().ToUpper().Trim();
                    if (strVal == "AM")
                    {
                        modulationType = SGModulationType.AM;
                    }
                    else if (strVal == "FM")
                    {
                        modulationType = SGModulationType.FM;
                    }
                    else
                    {
                        // Any other reply, including an empty one, is rejected rather than mapped
                        // to NONE; the exception passes through the catch below like the others.
                        throw new InstrumentException("Unknown modulation type reported");
                    }
                    
                    // This status check runs only on the branch that queried the source; the
                    // disabled branch relies on the one inside IsModulationEnabled.
                    CheckESR();
                }
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsRFOutputEnabled " + excpt.Source;
                throw excpt;
            }

            return modulationType;
        }

        /// <summary>
        /// Switches modulation state without touching the routing source, unlike SetModulationType.
        /// </summary>
        public void EnableModulation(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":MOD:OUTP:STAT ON");
                }
                else
                {
                    WriteString(":MOD:OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableModulation " + excpt.Source;
                throw excpt;
            }
        }

        /// <summary>
        /// Used directly by callers and also by GetModulationType as its first step.
        /// </summary>
        public bool IsModulationEnabled()
        {
            bool status = false;
            try
            {
                WriteString(":MOD:OUTP:STAT?");
                status = Convert.ToBoolean(ReadInteger());
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsModulationEnabled " + excpt.Source;
                throw excpt;
            }
            return status;
        }

        /// <summary>
        /// Sends the rate and the depth as two separate commands, each followed by its own status
        /// check, so a rejected rate stops the method before the depth is written. For example,
        /// rate 1 and depth 30 produce ":AM:INT:FREQ 1 KHZ" and then ":AM:DEPT 30 PCT".
        /// </summary>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                WriteString(string.Format(":AM:INT:FREQ {0} KHZ", rateKhz));
                CheckESR();
                WriteString(string.Format(":AM:DEPT {0} PCT", depthPCT));
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAMModulationParams " + excpt.Source;
                throw excpt;
            }
           

        }

        /// <summary>
        /// Pulse modulation is switched with its own command and is independent of the AM/FM
        /// routing state set above.
        /// </summary>
        public void EnablePulseModulation(bool onOff)
        {
             try
            {

                if (onOff)
                {
                    WriteString(":PULM:STAT ON");
                }
                else
                {
                    WriteString(":PULM:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnablePulseModulation " + excpt.Source;
                throw excpt;
            }
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Scales by powers of ten, e.g. 250 kHz becomes 2.5E5 Hz and 1.5 MHz becomes 1.5E6 Hz; any
        /// other unit throws ArgumentOutOfRangeException.
        /// </summary>
        private double ConvertToHz(double frequency, SGFrequencyUnits units)
        {

            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return frequency;
                case SGFrequencyUnits.KHz:
                    return frequency * 1E3;
                case SGFrequencyUnits.MHz:
                    return frequency * 1E6;
                case SGFrequencyUnits.GHz:
                    return frequency * 1E9;
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");

            }
        }

        /// <summary>
        /// Reads the event status byte through the inherited GetESR and raises an
        /// InstrumentException showing the byte in hex when any checked bit is set.
        /// </summary>
        private void CheckESR()
        {
            byte esr = GetESR();
            // The 0x3C mask keeps bits 2 to 5, which in the IEEE 488.2 standard event status
            // register are the query, device-dependent, execution and command error bits. For
            // example, 0x10 (bit 4) throws, while 0x01 or 0x80 pass.
            if ((esr & 0x3C) != 0)
            {
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        /// <summary>
        /// This model has no separate signal generator mode to enter, so the call always throws
        /// NotSupportedException.
        /// </summary>
        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation: it is reachable only through an ISignalGenerator
        /// reference and forwards to the inherited instrument Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }
    /// <summary>
    /// Same command set and flow as the 20 GHz driver, but the upper frequency limit is read from
    /// the instrument's installed options instead of being fixed.
    /// </summary>
    public class SG_AgilentE8267D : Instrument.IEEE488Instrument, ISignalGenerator
    {
        private const string Header = "SG_AgilentE8267D: ";
        private const double minFreqHz = 250E3;
        /// <summary>
        /// Mutable upper limit, starting at 44 GHz. Only the MaxFreqRange getter refreshes it, so
        /// SetFrequency checks against 44 GHz until that property has been read at least once.
        /// </summary>
        private double maxFreqHz = 44E9;

        private SGAmplitudeUnits amplitudeUnits;

        public double MinFreqRange
        {
            get { return minFreqHz; }
        }

        /// <summary>
        /// Each read sends an option query before returning, so reading this property costs one
        /// round trip and can throw an instrument error.
        /// </summary>
        public double MaxFreqRange
        {
            get 
            {
                GetMaxFrequencyRange();
                return maxFreqHz; 
            }
        }

        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set { amplitudeUnits = value; }
        }
        /// <summary>
        /// Updates maxFreqHz from the option list; when no listed option code is found, the field
        /// keeps its previous value.
        /// </summary>
        private void GetMaxFrequencyRange()
        {
            try
            {
                // *OPT? is the IEEE 488.2 common query that returns the instrument's installed
                // options as a text list.
                WriteString("*OPT?");
                string optString = ReadString();
                // These checks are independent ifs rather than else-ifs, so the last match wins: a
                // list containing both "520" and "540" ends with 40 GHz.
                if (optString.Contains("513"))
                {
                    //13GHz
                    maxFreqHz = 13E9;
                }
                if (optString.Contains("520"))
                {
                    //20GHz
                    maxFreqHz = 20E9;
                }
                if (optString.Contains("532"))
                {
                    //32GHz
                    maxFreqHz = 32E9;
                }
                if (optString.Contains("540"))
                {
                    //40GHz
                    maxFreqHz = 40E9;
                }
                if (optString.Contains("544"))
                {
                    //44GHz
                    maxFreqHz = 44E9;
                }
                if (optString.Contains("550"))
                {
                    //50GHz
                    maxFreqHz = 50E9;
                }
                if (optString.Contains("567"))
                {
                    //67GHz
                    maxFreqHz = 67E9;
                }
            }
            catch (Exception excpt)
            {
                // The tag names the operation as GetFrequencyRange, which is how failures from
                // this method appear in Source.
                excpt.Source = Header + "GetFrequencyRange " + excpt.Source;
                throw excpt;
            }
        }
        /// <summary>
        /// Range-checked against the current maxFreqHz field: for example 42 GHz passes while the
        /// field still holds 44E9, but throws once an option list has set it to 40E9.
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                double freqHz = ConvertToHz(freq, freqUnit);
                if ((freqHz < minFreqHz) || (freqHz > maxFreqHz))
                {
                    string strVal = freq.ToString() + freqUnit.ToString();
                    throw new ArgumentOutOfRangeException("Frequency", strVal, string.Format("Frequency range is {0}kHz to {1}GHz", minFreqHz / 1E3, maxFreqHz / 1E9));
                }

                WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:FIX {0}{1}", freq, freqUnit));
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetFrequency " + excpt.Source;
                throw excpt;
            }

        }

        /// <summary>
        /// Same conversion as in the fixed-range driver: a reply of 1.2E10 returns 12 for GHz and
        /// 12000 for MHz.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            double freqHz;
            double returnValue;
            try
            {
                WriteString(":FREQ:FIX?");
                freqHz = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        returnValue = freqHz;
                        break;
                    case SGFrequencyUnits.KHz:
                        returnValue = freqHz / 1E3;
                        break;
                    case SGFrequencyUnits.MHz:
                        returnValue = freqHz / 1E6;
                        break;
                    case SGFrequencyUnits.GHz:
                        returnValue = freqHz / 1E9;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Unsupported frequency units");
                }

            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetFrequency " + excpt.Source;
                throw excpt;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends the level using AmplitudeUnits: -20 with DBM becomes ":POW -20.00DBM" and 40 with
        /// DBUV becomes ":POW 40.00DBUV".
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {

                switch (amplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBM", level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBUV", level));
                        break;
                    case SGAmplitudeUnits.V:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0}V", level));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits, "Unsupported amplitude units");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAmplitude " + excpt.Source;
                throw excpt;
            }
        }

        public double GetAmplitude()
        {
            double amplitude = 0.0;
            try
            {
                WriteString(":POW?");
                amplitude = ReadDouble();
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetAmplitude " + excpt.Source;
                throw excpt;
            }

            return amplitude;
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":OUTP:STAT ON");
                }
                else
                {
                    WriteString(":OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableRFOutput " + excpt.Source;
                throw excpt;
            }
        }

        public bool IsRFOutputEnabled()
        {
            bool status = false;
            try
            {
                WriteString(":OUTP:STAT?");
                // Any nonzero reply means the output is on.
                status = Convert.ToBoolean(ReadInteger());
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsRFOutputEnabled " + excpt.Source;
                throw excpt;
            }

            return status;
        }

        /// <summary>
        /// Same ordering as the fixed-range driver: the routing source is written before the
        /// modulation state, and one status check follows both writes.
        /// </summary>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                switch (modulation)
                {
                    case SGModulationType.NONE:

                        WriteString(":MOD:OUTP:STAT OFF");
                        break;
                    case SGModulationType.AM:

                        WriteString(":MOD:OUTP:SOUR AM");
                        WriteString(":MOD:OUTP:STAT ON");//Note: You must send the :MOD:OUTP:STAT ON command after the :MOD:OUTP:SOUR command in order to couple the core operation with the modulation state
                        break;
                    case SGModulationType.FM:

                        WriteString(":MOD:OUTP:SOUR FM");
                        WriteString(":MOD:OUTP:STAT ON");
                        //Note: You must send the :MOD:OUTP:STAT ON command after the :MOD:OUTP:SOUR command in order to couple the core operation with the modulation state
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Modulation Type", modulation, "Unsupported modulation type");
                }
                CheckESR();
            }

            catch (Exception excpt)
            {
                excpt.Source = Header + "SetModulationType " + excpt.Source;
                throw excpt;
            }

        }

        /// <summary>
        /// Checks whether modulation is on before asking for the source, so a disabled state
        /// short-circuits to NONE.
        /// </summary>
        public SGModulationType GetModulationType()
        {
            SGModulationType modulationType = SGModulationType.NONE;
            try
            {
                if (!IsModulationEnabled())
                {
                    modulationType = SGModulationType.NONE;
                }
                else
                {
                    WriteString(":MOD:OUTP:SOUR?");
                    // Normalised before comparison so that case and surrounding whitespace in the
                    // reply do not matter.
                    string strVal = ReadString().ToUpper().Trim();
                    if (strVal == "AM")
                    {
                        modulationType = SGModulationType.AM;
                    }
                    else if (strVal == "FM")
                    {
                        modulationType = SGModulationType.FM;
                    }
                    else
                    {
                        throw new InstrumentException("Unknown modulation type reported");
                    }

                    CheckESR();
                }
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsRFOutputEnabled " + excpt.Source;
                throw excpt;
            }

            return modulationType;
        }

        public void EnableModulation(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":MOD:OUTP:STAT ON");
                }
                else
                {
                    WriteString(":MOD:OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableModulation " + excpt.Source;
                throw excpt;
            }
        }

        public bool IsModulationEnabled()
        {
            bool status = false;
            try
            {
                WriteString(":MOD:OUTP:STAT?");
                status = Convert.ToBoolean(ReadInteger());
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsModulationEnabled " + excpt.Source;
                throw excpt;
            }
            return status;
        }

        /// <summary>
        /// Rate and depth are written separately, each followed by a status check, so a refused
        /// rate leaves the depth unchanged on the instrument.
        /// </summary>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                WriteString(string.Format(":AM:INT:FREQ {0} KHZ", rateKhz));
                CheckESR();
                WriteString(string.Format(":AM:DEPT {0} PCT", depthPCT));
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAMModulationParams " + excpt.Source;
                throw excpt;
            }


        }

        public void EnablePulseModulation(bool onOff)
        {
            try
            {

                if (onOff)
                {
                    WriteString(":PULM:STAT ON");
                }
                else
                {
                    WriteString(":PULM:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnablePulseModulation " + excpt.Source;
                throw excpt;
            }
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private double ConvertToHz(double frequency, SGFrequencyUnits units)
        {

            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return frequency;
                case SGFrequencyUnits.KHz:
                    return frequency * 1E3;
                case SGFrequencyUnits.MHz:
                    return frequency * 1E6;
                case SGFrequencyUnits.GHz:
                    return frequency * 1E9;
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");

            }
        }

        /// <summary>
        /// Uses the same 0x3C error mask as the other drivers, so only bits 2 to 5 of the status
        /// byte raise an exception.
        /// </summary>
        private void CheckESR()
        {
            byte esr = GetESR();
            if ((esr & 0x3C) != 0)
            {
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The module number is ignored; this model has no modules to select, so the call always
        /// throws NotSupportedException.
        /// </summary>
        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }


    /// <summary>
    /// Minimal driver in which RF output, amplitude, frequency and reset work; every other member
    /// throws NotSupportedException. None of its working commands is followed by an event status
    /// check, so instrument-side errors are not raised here.
    /// </summary>
    public class SG_AgilentN4010A : Instrument.IEEE488Instrument, ISignalGenerator
    {
        #region ISignalGenerator Members

        /// <summary>
        /// Both accessors throw, so callers must not read or set the unit on this model;
        /// SetAmplitude sends its level without any unit suffix.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public void EnableModulation(bool onOff)
        {
            throw new NotSupportedException();
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sends the on or off command and nothing else; no reply is read and no status check
        /// follows.
        /// </summary>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string myCmd;
                if (onOff)
                {
                    // string.Format with no arguments just returns the literal text.
                    myCmd = string.Format(":OUTP ON");
                }
                else
                {
                    myCmd = string.Format(":OUTP OFF");
                }


                WriteString(myCmd);
            }
            catch (Exception exception)
            {
                // Appends the method name after the existing Source, the reverse of the prefix
                // style used by the other drivers.
                exception.Source += " EnableRFOutput";
                throw exception;
            }
        }

        public double GetAmplitude()
        {
            throw new NotSupportedException();
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        public SGModulationType GetModulationType()
        {
            throw new NotSupportedException();
        }

        public bool IsModulationEnabled()
        {
            throw new NotSupportedException();
        }

        public bool IsRFOutputEnabled()
        {
            throw new NotSupportedException();
        }
        public void LockAttenuator(bool locked)
        {
            throw new NotSupportedException();
        }

        public double MaxFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        public double MinFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotSupportedException();
        }

        public void SetAmplitude(double level)
        {
            try
            {
                // The number is written without a unit, e.g. -10 becomes ":SOUR:POW:LEV:IMM:AMPL
                // -10", so the instrument applies its own default unit.
                string myCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOUR:POW:LEV:IMM:AMPL {0}", level);
                WriteString(myCmd);
            }
            catch (Exception exception)
            {
                exception.Source += " SetAmplitude";
                throw exception;
            }
        }

        /// <summary>
        /// Converts to hertz, checks the value against two allowed bands, then always sends the
        /// value in hertz.
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                double freqHz;
                // Inline unit conversion; 2.44 GHz becomes 2.44E9 Hz and 5200 MHz becomes 5.2E9
                // Hz.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        freqHz = freq;
                        break;
                    case SGFrequencyUnits.KHz:
                        freqHz = freq * 1E3;
                        break;
                    case SGFrequencyUnits.MHz:
                        freqHz = freq * 1E6;
                        break;
                    case SGFrequencyUnits.GHz:
                        freqHz = freq * 1E9;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency unit received is:", freqUnit,
                                                              " Acceptable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                // Accepts 2400 to 2500 MHz or 4800 to 5900 MHz, limits inclusive. For example 2.45
                // GHz and 5.2 GHz pass, while 3 GHz and 6 GHz throw before anything is written.
                if (!(freqHz >= 2400E6 && freqHz <= 2500E6) && !(freqHz >= 4800E6 && freqHz <= 5900E6))
                {
                    throw new ArgumentOutOfRangeException("Frequency must be between 2402MHz and 2480MHz or between 4800MHz and 5875MHz.");
                }
                // Sent in plain hertz with invariant formatting, so 5.2 GHz goes out as
                // ":SOUR:FREQ 5200000000".
                string myCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOUR:FREQ {0}", freqHz);
                WriteString(myCmd);
            }
            catch (Exception exception)
            {
                exception.Source += " SetFrequency";
                throw exception;
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            throw new NotSupportedException();
        }

        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited instrument Reset, the
        /// only member besides the three commands above that does not throw NotSupportedException.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        #endregion 
    }
    /// <summary>
    /// Driver whose upper frequency limit and modulation support are both worked out from the
    /// instrument's option list at call time. Modulation commands run only when the option list
    /// contains one of three codes.
    /// </summary>
    public class SG_AgilentN5181A : Instrument.IEEE488Instrument, ISignalGenerator
    {
        private const string Header = "SG_AgilentN5181A: ";
        /// <summary>
        /// Fixed lower limit of 100 kHz; the upper limit has no field and is queried through
        /// MaxFreqRange.
        /// </summary>
        private const double minFreqHz = 100E3;

        private SGAmplitudeUnits amplitudeUnits;

        public double MinFreqRange
        {
            get { return minFreqHz; }
        }

        /// <summary>
        /// Queries the option list on every read; nothing is cached, so the result always reflects
        /// the instrument currently connected.
        /// </summary>
        public double MaxFreqRange
        {
            get
            {
                double MaxfreqHz = 0;
                WriteString(":DIAG:INF:OPT?");
                string optString = ReadString();
                // The checks are else-ifs, so the first match wins: "503" gives 3 GHz even if
                // "506" is also present, and a list with neither code gives 1 GHz.
                if (optString.Contains("503"))
                {
                    MaxfreqHz = 3E9;
                }
                else if (optString.Contains("506"))
                {
                    MaxfreqHz = 6E9;
                }
                else
                {
                    MaxfreqHz = 1E9;
                }
                return MaxfreqHz;

            }
        }

        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set { amplitudeUnits = value; }
        }

        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                double freqHz = ConvertToHz(freq, freqUnit);
                // Reads the property once per call, so each SetFrequency costs an extra option
                // query before the frequency command is sent; 2 GHz on a 1 GHz unit throws here.
                double maxfreqHz = MaxFreqRange;
                if ((freqHz < minFreqHz) || (freqHz > maxfreqHz))
                {
                    string strVal = freq.ToString() + freqUnit.ToString();
                    // With the 1 GHz default the message reads "Frequency range is 100kHz to
                    // 1GHz".
                    throw new ArgumentOutOfRangeException("Frequency", strVal, string.Format("Frequency range is {0}kHz to {1}GHz", minFreqHz / 1E3, maxfreqHz / 1E9));
                }

                WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:FIX {0}{1}", freq, freqUnit));
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetFrequency " + excpt.Source;
                throw excpt;
            }

        }

        /// <summary>
        /// Reads hertz from the instrument and returns it converted through ConvertHzToUnit; no
        /// status check follows the query.
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString(":FREQ:FIX?");
                double freqHz = ReadDouble();
                // Returning inside the try means a bad unit from ConvertHzToUnit also passes
                // through the catch below and gets the Source tag.
                return ConvertHzToUnit(freqHz, freqUnit);
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetFrequency " + excpt.Source;
                throw excpt;
            }


        }

        public void SetAmplitude(double level)
        {
            try
            {

                switch (amplitudeUnits)
                {
                    case SGAmplitudeUnits.DBM:
                        // Rounded to two decimals with no forced leading digit, e.g. -0.25 is sent
                        // as ":POW -.25DBM".
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBM", level));
                        break;
                    case SGAmplitudeUnits.DBUV:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0:.00}DBUV", level));
                        break;
                    case SGAmplitudeUnits.V:
                        WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW {0}V", level));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits, "Unsupported amplitude units");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAmplitude " + excpt.Source;
                throw excpt;
            }
        }

        public double GetAmplitude()
        {
            double amplitude = 0.0;
            try
            {
                WriteString(":POW?");
                // Returned as reported by the instrument, in the instrument's current power unit.
                amplitude = ReadDouble();
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetAmplitude " + excpt.Source;
                throw excpt;
            }

            return amplitude;
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":OUTP:STAT ON");
                }
                else
                {
                    WriteString(":OUTP:STAT OFF");
                }
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableRFOutput " + excpt.Source;
                throw excpt;
            }
        }

        public bool IsRFOutputEnabled()
        {
            bool status = false;
            try
            {
                WriteString(":OUTP:STAT?");
                // Same mapping as Convert.ToBoolean: 0 is off and any other integer is on.
                status = ReadInteger() == 0 ? false : true;
                CheckESR();
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsRFOutputEnabled " + excpt.Source;
                throw excpt;
            }

            return status;
        }

        /// <summary>
        /// Checks the option list first. With a modulation option present, each type has its own
        /// command; without one, only NONE is accepted, and it sends nothing.
        /// </summary>
        public void SetModulationType(SGModulationType modulation)
        {
            string optionInfo;
            try
            {
                // Each call sends an option query, so setting the type costs one more round trip
                // before the modulation command.
                if (checkModulationOption(out optionInfo))
                {
                    switch (modulation)
                    {
                        case SGModulationType.NONE:

                            // NONE turns the whole modulation output off rather than switching off
                            // one particular modulation source.
                            WriteString(":OUTP:MOD OFF");
                            break;
                        case SGModulationType.AM:

                            // Switches on only the chosen modulation source; the overall
                            // modulation output is switched by EnableModulation.
                            WriteString(":SOUR:AM:STAT ON");
                            break;
                        case SGModulationType.FM:

                            WriteString(":SOUR:FM:STAT ON");
                            break;
                        case SGModulationType.PM:
                            WriteString(":SOUR:PM:STAT ON"); break;
                        case SGModulationType.PULM:
                            WriteString(":SOUR:PULM:STAT ON"); break;
                        default:
                            throw new ArgumentOutOfRangeException("Modulation Type", modulation, "Unsupported modulation type");
                    }
                    CheckESR();
                }
                else
                {
                    // Without a modulation option, NONE returns quietly because there is nothing
                    // to turn off; any other type throws InstrumentException.
                    if (modulation != SGModulationType.NONE)
                    {
                        throw new InstrumentException("No Modulation Type is available");
                    }
                }
            }

            catch (Exception excpt)
            {
                excpt.Source = Header + "SetModulationType " + excpt.Source;
                throw excpt;
            }

        }

        public SGModulationType GetModulationType()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "GetModulationType " + excpt.Source;
                throw excpt;
            }
        }

        /// <summary>
        /// Switches the overall modulation output. Without a modulation option the call returns
        /// without sending anything and without an error.
        /// </summary>
        public void EnableModulation(bool onOff)
        {
            string optionInfo;
            try
            {
                if (checkModulationOption(out optionInfo))
                {
                    if (onOff)
                    {
                        WriteString(":OUTP:MOD ON");
                    }
                    else
                    {
                        WriteString(":OUTP:MOD OFF");
                    }
                    CheckESR();
                }
            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnableModulation " + excpt.Source;
                throw excpt;
            }
        }

        /// <summary>
        /// Returns false without querying when no modulation option is installed; otherwise it asks
        /// the instrument and runs a status check.
        /// </summary>
        public bool IsModulationEnabled()
        {
            bool status = false;
            string optionInfo;
            try
            {
                if (checkModulationOption(out optionInfo))
                {
                    WriteString(":MOD:OUTP:STAT?");
                    status = Convert.ToBoolean(ReadInteger());
                    CheckESR();
                }

            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "IsModulationEnabled " + excpt.Source;
                throw excpt;
            }
            return status;
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");

            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "SetAMModulationParams " + excpt.Source;
                throw excpt;
            }


        }

        public void EnablePulseModulation(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");

            }
            catch (Exception excpt)
            {
                excpt.Source = Header + "EnablePulseModulation " + excpt.Source;
                throw excpt;
            }
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Divides hertz into the requested unit, e.g. 2.4E9 Hz gives 2400 for MHz and 2.4 for GHz;
        /// any other unit throws.
        /// </summary>
        private double ConvertHzToUnit(double freqHz, SGFrequencyUnits units)
        {

            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return freqHz;
                case SGFrequencyUnits.KHz:
                    return freqHz / 1E3;
                case SGFrequencyUnits.MHz:
                    return freqHz / 1E6;
                case SGFrequencyUnits.GHz:
                    return freqHz / 1E9;
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");

            }
        }
        /// <summary>
        /// The inverse of ConvertHzToUnit, used only for the range check in SetFrequency.
        /// </summary>
        private double ConvertToHz(double frequency, SGFrequencyUnits units)
        {

            switch (units)
            {
                case SGFrequencyUnits.Hz:
                    return frequency;
                case SGFrequencyUnits.KHz:
                    return frequency * 1E3;
                case SGFrequencyUnits.MHz:
                    return frequency * 1E6;
                case SGFrequencyUnits.GHz:
                    return frequency * 1E9;
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", units, "Unsupported frequency units");

            }
        }

        /// <summary>
        /// Raises an InstrumentException when any of the bits masked by 0x3C is set in the byte
        /// returned by GetESR.
        /// </summary>
        private void CheckESR()
        {
            byte esr = GetESR();
            if ((esr & 0x3C) != 0)
            {
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        //Check whether or not modulation options available.
        //commands: :DIAG:INF:OPT?
        private bool checkModulationOption(out string optionList)
        {
            // Assigned first so the out parameter holds an empty string until the reply has been
            // read.
            optionList = "";
            try
            {
                // Same option query as MaxFreqRange; the full reply text is returned through
                // optionList, though the callers here ignore it.
                WriteString(":DIAG:INF:OPT?");
                optionList = ReadString();
                // A plain substring search, so any of the three codes found anywhere in the reply
                // counts as modulation support.
                if (optionList.Contains("UNT") || optionList.Contains("UNU") || optionList.Contains("UMW"))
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
                // Any failure during the query becomes an InstrumentException carrying only the
                // original message; the original exception is not kept as the inner exception.
                throw new InstrumentException("Failt to get option list:" + ex.Message);
            }
        }


        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited instrument Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }

}
