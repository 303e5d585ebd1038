/*
 * Drives a signal generator by sending SCPI text commands through the inherited IEEE488Instrument
 * write method and parsing replies with ReadString, ReadDouble and ReadInteger. Frequency setters
 * scale the caller's value to MHz and check it against the 300 kHz to 3.3 GHz limits before
 * sending. Getters scale the instrument's hertz reply into the requested unit. Several calls
 * follow a command with CheckError, which reads the error queue and throws on a reported error.
 * Each method that catches prefixes or appends its own name to the exception's Source and rethrows
 * it.
 */
using RALNOZA.TILib.Instrument;
using System;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMIQ03B : IEEE488Instrument, ISignalGenerator
    {
        private const string Header = "SG_RS_SMIQ03B: ";

        /// <summary>
        /// These limits are in hertz. SetFrequency divides both by 1e6 so it can compare them with
        /// a value already scaled to MHz.
        /// </summary>
        public double MinFreqRange { get { return 300.0e3; } }
        public double MaxFreqRange { get { return 3.3e9; } }

        //Purpose:  Routine will read a string from the instrument and remove the '\n' character.
        private string ReadStringTrimmed()
        {
            string s = ReadString();
            // Removes each two-character sequence of a backslash followed by the letter n from the
            // reply before it is parsed.
            s = s.Replace("\\n", "");
            return s;
        }

        /// <summary>
        /// This property get/set the amplitude units
        /// Readings of the amplitude are in these units
        /// Set Of the amplitude are in these units
        /// </summary>
        /// 
        public SGAmplitudeUnits AmplitudeUnits
        {
            // Enum.Parse is case-sensitive, so the reply must spell an SGAmplitudeUnits member
            // name exactly. An empty or unknown reply throws ArgumentException, which is tagged
            // with GetAmplitudeUnits and rethrown.
            get
            {
                try
                {
                    WriteString("UNIT:POW?");
                    SGAmplitudeUnits units = (SGAmplitudeUnits)Enum.Parse(typeof(SGAmplitudeUnits), ReadStringTrimmed());
                    CheckError();
                    return units;
                }
                catch (Exception e)
                {
                    e.Source += ": GetAmplitudeUnits";
                    throw e;
                }
            }

            set
            {
                try
                {
                    // The enum member's name becomes the unit keyword in the command. CheckError
                    // turns a keyword the instrument rejects into an exception.
                    WriteString("UNIT:POW " + value.ToString());
                    CheckError();
                }
                catch (Exception e)
                {
                    e.Source += ": SetAmplitudeUnits";
                    throw e;
                }
            }
        }

        /// <summary>
        /// Sets the current frequency.
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="freqUnitsString"></param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            // MHz needs no scaling, so it has no case, and any unlisted unit also passes through
            // unscaled. For example, 1.5 with GHz becomes 1500, and 250 with KHz becomes 0.25.
            try
            {
                // convert the freq to MHZ
                switch (freqUnit)
                {
                    case SGFrequencyUnits.GHz:
                        freq *= (1.0e3);
                        break;

                    case SGFrequencyUnits.Hz:
                        freq /= (1e6);
                        break;

                    case SGFrequencyUnits.KHz:
                        freq /= (1e3);
                        break;
                }

                // The limits become 0.3 and 3300 MHz here. The 0.25 MHz from the example above
                // throws ArgumentOutOfRangeException before any command is sent.
                if ((freq < MinFreqRange / 1.0e6) || (freq > MaxFreqRange / 1.0e6))
                    throw new ArgumentOutOfRangeException("Freq is out of range.");

                // Invariant culture keeps a decimal point whatever the host's locale, so 1500.5
                // goes out as "SOUR:FREQ 1500.5MHZ" followed by a line feed.
                string cmdStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:FREQ {0}MHZ\n", freq);
                WriteString(cmdStr);
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  SetFrequency " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Gets the current frequency.
        /// </summary>
        /// <param name="freqUnit">
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                WriteString("SOUR:FREQ?");
                // The reply is taken to be in hertz and parsed with invariant culture. For
                // example, 1.5E9 requested in MHz returns 1500.
                double f = Convert.ToDouble(ReadStringTrimmed(), System.Globalization.CultureInfo.InvariantCulture);

                switch (freqUnit)
                {
                    //convert from HZ to the desired unit
                    case SGFrequencyUnits.Hz:
                        break;

                    case SGFrequencyUnits.KHz:
                        f /= 1000.0;
                        break;

                    case SGFrequencyUnits.MHz:
                        f /= 1.0e6;
                        break;

                    case SGFrequencyUnits.GHz:
                        f /= 1.0e9;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                // The error queue is read only after the reply has parsed and been scaled. A parse
                // failure goes straight to the catch.
                CheckError();
                return (f);
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  GetFrequency " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the current amplitude.
        /// </summary>
        /// <param name="level">The level in amplitude units defined by the current instance</param>
        public void SetAmplitude(double level)
        {
            try
            {
                // Reading AmplitudeUnits runs its own UNIT:POW? query and error check before the
                // level is sent. The unit name follows the number with no space between them, and
                // the number is formatted with invariant culture.
                string cmdStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:POW {0}{1}\n", level, AmplitudeUnits);
                WriteString(cmdStr);
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  SetAmplitude " + e.Source;
                throw e;
            }
        }

        public double GetAmplitude()
        {
            try
            {
                //  Query the current amplitude setting. This will include an appended units suffix if dBm is selected.
                this.WriteString("SOUR:POW?");
                double amp = this.ReadDouble();
                return amp;
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  GetAmplitude " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Enables the RF output of the instrument.
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string cmdStr = string.Format("OUTP:STAT {0}\n", onOff ? "ON" : "OFF");
                WriteString(cmdStr);
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  EnableRFOutput " + e.Source;
                throw e;
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                this.WriteString("OUTP:STAT?");
                int retVal = this.ReadInteger();
                // The state is read as an integer, and only 1 counts as enabled. A reply of 0 or
                // any other number returns false.
                return (retVal == 1);
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  EnableRFOutput " + e.Source;
                throw e;
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // NONE turns modulation off through the global state command. AM selects internal
                // source INT1 and enables AM in one command, with a semicolon chaining the second
                // setting under the same AM node. Any other type throws before anything is sent.
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        this.WriteString("SOUR:MOD:STAT OFF");
                        break;

                    case SGModulationType.AM:
                        this.WriteString("SOUR:AM:SOUR INT1; STAT ON\n");
                        break;

                    default:
                        throw new Exception("NONE and AM are the only modulations supported by this method. Set up other modulations from their respective interfaces.");
                }

                CheckError();
            }
            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  SetModulationType " + e.Source;
                throw e;
            }
        }

        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Enables the RF output of the instrument.
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableModulation(bool onOff)
        {
            try
            {
                // This is the same global state command that SetModulationType sends for NONE when
                // onOff is false.
                this.WriteString("SOUR:MOD:STAT " + (onOff ? "ON" : "OFF"));
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  EnableModulation " + e.Source;
                throw e;
            }
        }

        public bool IsModulationEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void ClearError()
        {
            string errMsg;
            do
            {
                WriteString(":SYST:ERR?");
                errMsg = ReadStringTrimmed();
            }
            while (!errMsg.Contains("No error"));
        }

        /// <summary>
        /// Reads one error-queue entry. A reply containing "No error" returns. Any other reply is
        /// appended and thrown at once, so the loop ends on its first pass either way and only the
        /// first queued entry is reported.
        /// </summary>
        private void CheckError()
        {
            string errorMsg = "";
            for (int i = 0; i < 64; ++i)
            {
                WriteString(":SYST:ERR?");
                string errMsg = ReadStringTrimmed();
                if (errMsg.Contains("No error"))
                    return;

                errorMsg += errMsg + "\n";
                if (errorMsg != "")
                    throw new Exception("Instrument error:\n" + errorMsg);
            }
        }

        /// <summary>
        /// The rate is sent in kHz and the depth in percent, both formatted with the host's current
        /// culture. Both commands go out before the single CheckError, so an error from either one
        /// surfaces there.
        /// </summary>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                string cmdStr = string.Format("SOUR:AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(cmdStr);

                cmdStr = string.Format("SOUR:AM {0}PCT", depthPCT);
                WriteString(cmdStr);
                CheckError();
            }

            catch (Exception e)
            {
                e.Source = "SG_RS_SMIQ03B:  SetAMModulationParams " + e.Source;
                throw e;
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        #region ISignalGenerator Members

        /// <summary>
        /// The explicit interface implementation routes ISignalGenerator.Reset to the inherited
        /// Reset. Callers holding the interface therefore get the base behaviour.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        #endregion

        /// <summary>
        /// This class offers no mode or module selection; both of these methods throw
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
    }
}
