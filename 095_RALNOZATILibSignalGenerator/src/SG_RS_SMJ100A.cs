/*
 * Drives a signal generator over the inherited IEEE 488 text interface. Each public member builds
 * a command string and sends it with WriteString; queries then read the reply back with
 * ReadString, ReadDouble or ReadInteger. Frequencies are converted to MHz before sending and
 * checked against the 100 kHz to 6 GHz window given by MinFreqRange and MaxFreqRange. Several
 * members then call CheckError, which drains the instrument's error queue and turns any entries
 * into one exception. Every catch block adds the member's name to the exception's Source before
 * throwing it again, so the caller sees a longer label on the same exception.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMJ100A : IEEE488Instrument, ISignalGenerator
    {
        #region Constants

        private const string Header = "SG_RS_SMJ100A: ";
        /// <summary>
        /// Both limits are in Hz. SetFrequency divides them by 1,000,000, so a converted request
        /// must fall between 0.1 and 6000 MHz.
        /// </summary>
        public double MinFreqRange { get { return 100000; } }    // in Hz
        public double MaxFreqRange { get { return 6e9; } }    // in Hz

        #endregion
        #region User written

        /// <summary>
        /// The unit, frequency and error queries use this for their text replies. The numeric
        /// replies in GetAmplitude and IsRFOutputEnabled come through ReadDouble and ReadInteger
        /// instead.
        /// </summary>
        private string ReadStringTrimmed()
        {
            string temp;
            temp = ReadString();

            temp = temp.Replace("\\n", "");

            return (temp);
        }

        /// <summary>
        /// Nothing is cached here, so every get and set is a round trip to the instrument. Callers
        /// such as SetAmplitude pay for a query and an error-queue check each time they read this
        /// property.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                try
                {
                    WriteString("UNIT:POW?");
                    // Enum.Parse matches the reply against the enum member names, and it is
                    // case-sensitive by default. The reply text must therefore spell a member name
                    // exactly, or an ArgumentException is thrown before the error queue is
                    // checked.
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
                    // The enum member's name is sent as the unit text, which is the same spelling
                    // the getter expects back.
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

                // Hz, kHz and GHz are scaled to MHz. MHz has no case, so it passes through
                // unchanged, as does any other unit value. Example: 2.5 with GHz becomes 2500,
                // which lies inside 0.1 to 6000 and is sent as SOUR:FREQ 2500MHZ.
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

                // The check runs on the MHz value after conversion, so the same physical limit
                // applies whatever unit the caller used. For example, 50 kHz becomes 0.05 MHz and
                // is rejected.
                if (freq < MinFreqRange / 1000000 || freq > MaxFreqRange / 1000000)
                    throw new ArgumentOutOfRangeException("Freq is out of range.");

                // The number is formatted with the invariant culture, so the instrument always
                // receives a dot decimal separator.
                cmd = "SOUR:FREQ " +
                    freq.ToString(CultureInfo.InvariantCulture) +
                    "MHZ\n";

                WriteString(cmd);
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  SetFrequency " + ex.Source;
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
                // The reply is read as a plain number in Hz and then divided into the requested
                // unit. Example: a reply of 2400000000 asked for in GHz returns 2.4.
                freq = Convert.ToDouble(ReadStringTrimmed(), CultureInfo.InvariantCulture);

                // Hz is the only unit returned as read. A unit value outside the four listed cases
                // throws before CheckError runs.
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

                // Any queued instrument error makes the call throw, and the value already read and
                // converted is discarded.
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  GetFrequency " + ex.Source;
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
                // Reading AmplitudeUnits here sends a UNIT:POW? query and an error check before
                // the level is written. The unit name is appended straight after the number with
                // no space, and the invariant culture keeps a dot as the decimal separator.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:POW {0}{1}\n", level, AmplitudeUnits);
                WriteString(cmd);
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  SetAmplitude " + ex.Source;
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
                // The level comes back in whatever power unit the instrument is set to. No
                // conversion and no error-queue check is done here.
                pwr = ReadDouble();

                return pwr;
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  GetAmplitude " + ex.Source;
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
                ex.Source = "SG_RS_SMJ100A:  EnableRFOutput " + ex.Source;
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
                // Only a reply of exactly 1 counts as enabled; any other integer gives false.
                return ret == 1;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  EnableRFOutput " + ex.Source;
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
                // NONE turns AM off and then switches all modulation off. AM only switches AM on
                // with its internal source and leaves other modulation settings as they are. Each
                // AM message carries a second command after a semicolon.
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        WriteString("SOUR:AM:SOUR INT; STAT OFF");
                        WriteString("SOUR:MOD:ALL:STAT OFF");
                        break;
                    case SGModulationType.AM:
                        WriteString("SOUR:AM:SOUR INT; STAT ON");
                        break;
                    default:
                        // Any other modulation type throws here, and the catch below still
                        // prefixes this method's name to the Source.
                        throw new Exception("NONE and AM are the only modulations supported by this method. Set up other modulations from their respective interfaces.");
                }

                CheckError();
            }

            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  SetModulationType " + ex.Source;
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
            // C# exposes this explicit interface implementation only through an ISignalGenerator
            // reference, so the unqualified call cannot reach it. The call therefore goes to a
            // Reset member of the base class instead of recursing.
            Reset();
        }
        
        private void ClearError()
        {
            string response;
            do {
                WriteString(":SYST:ERR?");
                response = ReadStringTrimmed();
            }
            while (!response.Contains("No error"));
        }

        /// <summary>
        /// Reads at most 64 entries and stops at the first reply that contains No error. Example:
        /// two queued errors followed by No error take three queries and throw one exception
        /// listing both errors, one per line. An empty queue takes one query and returns normally.
        /// </summary>
        private void CheckError()
        {
            string errMsg="";
            for (int i = 0; i < 64; i++)
            {
                WriteString(":SYST:ERR?");
                string response = ReadStringTrimmed();
                if (response.Contains("No error"))
                {
                    break;
                }
                // If all 64 reads return errors, the loop ends with any further entries still
                // queued, and the exception lists only the 64 read so far.
                errMsg = errMsg + response + "\n";
            }
            if (errMsg != "")
                throw new Exception("Instrument error:\n" + errMsg);
        }
        
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                // The rate is given in kHz and the depth in percent. Example: 1 and 30 send
                // SOUR:AM:INT:FREQ 1KHZ and then SOUR:AM 30PCT, with one error check after both.
                string cmd = string.Format("SOUR:AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(cmd);

                cmd = string.Format("SOUR:AM {0}PCT", depthPCT);
                WriteString(cmd);

                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMJ100A:  SetAMModulationParams " + ex.Source;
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
