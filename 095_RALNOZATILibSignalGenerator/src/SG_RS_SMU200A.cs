/*
 * Controls a signal generator through text commands sent with the inherited WriteString, reading
 * replies with ReadString, ReadDouble or ReadInteger. Frequency requests are converted to MHz and
 * must lie between MinFreqRange and MaxFreqRange, here 100 kHz to 4 GHz. The unit, frequency and
 * modulation members finish with CheckError, which reads the instrument's error queue and raises
 * one exception holding every entry it found. Each catch block labels the exception's Source with
 * the member name and throws the same exception on.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMU200A : IEEE488Instrument, ISignalGenerator
    {
        #region Constants

        private const string Header = "SG_RS_SMU200A: ";
        /// <summary>
        /// Both limits are in Hz. SetFrequency compares against them divided by 1,000,000, so the
        /// accepted window is 0.1 to 4000 MHz.
        /// </summary>
        public double MinFreqRange { get { return 100000; } }    // in Hz
        public double MaxFreqRange { get { return 4e9; } }    // in Hz

        #endregion
        #region User written

        /// <summary>
        /// This serves the text replies of the unit, frequency and error queries. GetAmplitude and
        /// IsRFOutputEnabled read numbers directly instead.
        /// </summary>
        private string ReadStringTrimmed()
        {
            string temp;
            temp = ReadString();

            temp = temp.Replace("\\n", "");

            return (temp);
        }

        /// <summary>
        /// There is no cached value, so each access queries or commands the instrument and then
        /// checks its error queue. SetAmplitude reads this getter on every call.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                try
                {
                    WriteString("UNIT:POW?");
                    // Enum.Parse compares the reply with the enum member names case-sensitively by
                    // default. Any reply that does not spell a member name exactly throws an
                    // ArgumentException.
                    SGAmplitudeUnits amplitudeUnits = (SGAmplitudeUnits)Enum.Parse(typeof(SGAmplitudeUnits), ReadStringTrimmed());
                    CheckError();
                    return amplitudeUnits;
                }
                catch (Exception ex)
                {
                    ex.Source += ": GetAmplitudeUnits";
                    throw ex;
                }
            }

            set
            {
                try
                {
                    // The enum member name becomes the unit text, the same spelling the getter
                    // parses back.
                    WriteString("UNIT:POW " + value.ToString());
                    CheckError();
                }
                catch (Exception ex)
                {
                    ex.Source += ": SetAmplitudeUnits";
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Sets the Frequency for the SGenerator
        /// </summary>
        /// <param name="freqUnit">The unit to set the Freq to</param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                string cmd;

                // Only Hz, kHz and GHz are rescaled. MHz, and any value without a case, is used as
                // given. Example: 3 GHz becomes 3000 MHz, which passes the check and is sent as
                // SOUR:FREQ 3000MHZ.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        freq = freq / 1000000;    // convert to MHz
                        break;
                    case SGFrequencyUnits.KHz:
                        freq = freq / 1000;    // convert to MHz
                        break;
                    case SGFrequencyUnits.GHz:
                        freq = freq * 1000;    // convert to MHz
                        break;
                }

                // The bounds are applied to the converted MHz value, so 5 GHz becomes 5000 and is
                // rejected, because the upper limit is 4000 MHz.
                if (freq < MinFreqRange / 1000000 || freq > MaxFreqRange / 1000000)
                    throw new ArgumentOutOfRangeException("Freq is out of range.");

                // The number is formatted with the invariant culture.
                cmd = "SOUR:FREQ " +
                    freq.ToString(CultureInfo.InvariantCulture) +
                    "MHZ\n";

                WriteString(cmd);
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  SetFrequency " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the Frequency for the SGenerator.
        /// </summary>
        /// <param name="freqUnit">The unit to retrieve the Freqin</param>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            double freq;

            try
            {
                WriteString("SOUR:FREQ?");
                // Parsing uses the invariant culture.
                freq = Convert.ToDouble(ReadStringTrimmed(), CultureInfo.InvariantCulture);

                // The instrument replies in Hz, which is divided down to the requested unit.
                // Example: 1500000 asked for in MHz returns 1.5. A unit outside the four cases
                // throws before the error check.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.KHz:
                        freq = freq / 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        freq = freq / 1000000;
                        break;
                    case SGFrequencyUnits.GHz:
                        freq = freq / 1000000000;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                    case SGFrequencyUnits.Hz:
                        break;
                }

                // A queued instrument error makes the call throw even after a value has been read
                // and converted.
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  GetFrequency " + ex.Source;
                throw ex;
            }

            return freq;
        }

        /// <summary>
        /// Sets the level of the power
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {
                // AmplitudeUnits is queried here, with its own error check, before the level goes
                // out. The unit name follows the number directly, with a dot decimal separator
                // from the invariant culture.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:POW {0}{1}\n", level, AmplitudeUnits);
                WriteString(cmd);
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  SetAmplitude " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the level of the power output
        /// </summary>
        public double GetAmplitude()
        {
            double pwr;
            try
            {
                WriteString("SOUR:POW?");
                // The value is in the instrument's current power unit and is returned without
                // conversion or an error-queue check.
                pwr = ReadDouble();

                return pwr;
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  GetAmplitude " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Turns the RF Output on or off
        /// </summary>
        /// <param name="onOff">control for the RF output</param>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string cmd = "OUTP:STAT " + (onOff ? "ON" : "OFF") + "\n";
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Returns whether the RF Output is on
        /// </summary>
        /// <returns>status of RF Output</returns>
        public bool IsRFOutputEnabled()
        {
            int ret;
            try
            {
                WriteString("OUTP:STAT?");
                ret = ReadInteger();
                // The output counts as on only when the reply is exactly 1.
                return ret == 1;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the type of modulation
        /// </summary>
        /// <param name="modulation">The type of modulation</param>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // Each setting goes out as a separate command. NONE selects the internal AM
                // source, turns AM off and then switches all modulation off. AM selects the
                // internal source and turns AM on, leaving other modulation untouched.
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        WriteString("SOUR:AM:SOUR INT");
                        WriteString("SOUR:AM:STAT OFF");
                        WriteString("SOUR:MOD:ALL:STAT OFF");
                        break;
                    case SGModulationType.AM:
                        WriteString("SOUR:AM:SOUR INT");
                        WriteString("SOUR:AM:STAT ON");
                        break;
                    default:
                        // Other modulation types end up here, and the catch block below adds this
                        // method's name to the Source.
                        throw new Exception("NONE and AM are the only modulations supported by this method. Set up other modulations from their respective interfaces.");
                }

                // A single error check follows all the writes of the chosen case.
                CheckError();
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  SetModulationType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Returns current modulation type
        /// </summary>
        /// <returns>The type of modulation</returns>
        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Turns the modulation on or off
        /// </summary>
        /// <param name="onOff">control for the modulation</param>
        public void EnableModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns whether the modulation is on
        /// </summary>
        /// <returns>status of the modulation</returns>
        public bool IsModulationEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ISignalGenerator.Reset()
        {
            // The explicit interface implementation is not visible by simple name, so this call
            // binds to a Reset member of the base class rather than calling itself.
            Reset();
        }
        
        private void ClearError()
        {
            string response;
            do
            {
                WriteString(":SYST:ERR?");
                response = ReadStringTrimmed();
            }
            while (!response.Contains("No error"));
        }

        /// <summary>
        /// Queries the error queue up to 64 times and stops at the first reply containing No error.
        /// Example: one error then No error costs two queries and throws with that one line; an
        /// empty queue costs one query and throws nothing.
        /// </summary>
        private void CheckError()
        {
            string errMsg = "";
            for (int i = 0; i < 64; i++)
            {
                WriteString(":SYST:ERR?");
                string response = ReadStringTrimmed();
                if (response.Contains("No error"))
                {
                    break;
                }
                // Entries are joined one per line. After 64 error replies the loop stops, and any
                // remaining entries stay in the queue.
                errMsg = errMsg + response + "\n";
            }
            if (errMsg != "")
                throw new Exception("Instrument error:\n" + errMsg);
        }
        
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                // Rate is in kHz and depth in percent. Example: 2 and 50 send SOUR:AM:INT:FREQ
                // 2KHZ, then SOUR:AM 50PCT, then one error check.
                string cmd = string.Format("SOUR:AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(cmd);

                cmd = string.Format("SOUR:AM {0}PCT", depthPCT);
                WriteString(cmd);

                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMU200A:  SetAMModulationParams " + ex.Source;
                throw ex;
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
        
        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }
        
        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
