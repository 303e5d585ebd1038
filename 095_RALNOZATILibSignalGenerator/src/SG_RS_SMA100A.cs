/*
 * Drives a signal generator over an IEEE 488 link by writing SCPI-style text commands with the
 * inherited WriteString and parsing replies with ReadString, ReadDouble or ReadInteger.
 * Frequencies are normalised to MHz and checked against a fixed Hz range before being sent, and
 * amplitudes carry the unit name queried live from the instrument. Some operations follow their
 * writes with CheckError, which reads the instrument's error queue and turns the first reported
 * error into an exception. Most public members catch any exception, add the operation name to its
 * Source, and rethrow it.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.LibraryManager;
using System.Windows.Forms;



namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_RS_SMA100A : IEEE488Instrument, ISignalGenerator
    {
        private const string Header = "SG_RS_SMA100A: ";

        /// <summary>
        /// Upper bound on how many error-queue queries a single CheckError call makes.
        /// </summary>
        private const int maxRetrysToCatchErrors = 64;

        
        /// <summary>
        /// Lower limit in Hz (100 kHz); SetFrequency divides it by 1e6 to compare against a MHz
        /// value.
        /// </summary>
        public double MinFreqRange
        {
            get
            {
                return 1e5;
            }
        }

        /// <summary>
        /// Upper limit in Hz (4 GHz), also compared in MHz by SetFrequency.
        /// </summary>
        public double MaxFreqRange
        {
            get
            {
                return 4e9;
            }
        }

        private string ReadStringTrimmed()
        {
            string temp = ReadString();
            // Removes each literal two-character backslash-n sequence from the reply; a real
            // newline character is not matched by this pattern.
            temp = temp.Replace("\\n", "");
            return temp;
        }

        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                try
                {
                    WriteString("UNIT:POW?");
                    // Enum.Parse needs the reply to match a SGAmplitudeUnits member name exactly,
                    // including case, or it throws ArgumentException; CheckError runs only after a
                    // successful parse.
                    SGAmplitudeUnits amplitudeUnits = (SGAmplitudeUnits)Enum.Parse(typeof(SGAmplitudeUnits), ReadStringTrimmed());
                    CheckError();
                    return amplitudeUnits;
                }
                catch (Exception ex)
                {
                    ex.Source = ex.Source + ": GetAmplitudeUnits";
                    throw ex;
                }
            }

            set
            {
                try
                {
                    // value.ToString() yields the enum member name, which is sent as the unit
                    // token.
                    WriteString("UNIT:POW " + value.ToString());
                    CheckError();
                }
                catch (Exception ex)
                {
                    ex.Source = ex.Source + ": SetAmplitudeUnits";
                    throw ex;
                }
            }
        }

        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {

                // Converts the input to MHz; MHz and any unlisted value pass through unchanged.
                // Examples: 2.5 GHz becomes 2500, and 500000 Hz becomes 0.5.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.GHz: freq *= 1.0E+3; break;
                    case SGFrequencyUnits.Hz: freq /= 1.0E+6; break;
                    case SGFrequencyUnits.KHz: freq /= 1.0E+3; break;
                }

                //Check boundaries and set the frequency
                if (freq < MinFreqRange / 1e6 || freq > MaxFreqRange / 1e6)
                {
                    // Example: 50 kHz becomes 0.05 MHz, which is below the 0.1 MHz limit, so
                    // nothing is sent.
                    throw new ArgumentOutOfRangeException("Freq is out of range.");
                }

                // The number is formatted with the invariant culture, so the decimal separator
                // is always a dot.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:FREQ {0}MHZ\n", freq);
                // No CheckError follows, so an error the instrument raises for this command stays
                // in its queue.
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  SetFrequency " + ex.Source;
                throw ex;
            }
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                this.WriteString("SOUR:FREQ?");
                // The reply is read as Hz using the invariant culture. For example, "1000000000"
                // requested in GHz returns 1.
                double freq = Convert.ToDouble(ReadStringTrimmed(), CultureInfo.InvariantCulture);
                
                // Each accepted unit calls CheckError after the reply is parsed; the MHz case
                // breaks out to the shared return instead of returning inside the switch.
                switch (freqUnit)
                {
                    case SGFrequencyUnits.GHz:
                        freq = freq / 1e9;
                        CheckError();
                        return freq;
                    case SGFrequencyUnits.KHz:
                        freq = freq / 1e3;
                        CheckError();
                        return freq;
                    case SGFrequencyUnits.MHz:
                        freq = freq / 1e6;
                        CheckError();
                        break;
                    case SGFrequencyUnits.Hz:
                        CheckError();
                        return freq;
                    default:
                        // An unknown unit throws before CheckError runs, so the reply has already
                        // been consumed but the error queue is left unread.
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
                return freq;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  GetFrequency " + ex.Source;
                throw ex;
            }

        }

        public void SetAmplitude(double level)
        {
            try
            {
                // Reading AmplitudeUnits performs a query, a parse and a CheckError before this
                // write. A level of -10 produces "SOUR:POW -10" followed by the unit member name.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:POW {0}{1}\n", level, AmplitudeUnits);
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  SetAmplitude " + ex.Source;
                throw ex;
            }
        }

        public double GetAmplitude()
        {
            try
            {
                WriteString("SOUR:POW?");
                // The result is in whatever unit the instrument is currently set to, and no error
                // check follows.
                double power = ReadDouble();
                return power;
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  GetAmplitude " + ex.Source;
                throw ex;
            }
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string cmd = string.Format("OUTP:STAT {0}\n", onOff ? "ON" : "OFF");
                WriteString(cmd);
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                string cmd = "OUTP:STAT?";
                WriteString(cmd);
                // Only a reply of 1 counts as enabled; any other integer returns false.
                int intValue = ReadInteger();
                return (intValue == 1);
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  EnableRFOutput " + ex.Source;
                throw ex;
            }
        }

        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // NONE selects the internal AM source, turns AM off, then turns all modulation
                // off. AM selects the internal source and turns AM on. One CheckError call covers
                // all of these writes.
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
                        // Unsupported values throw before anything is written to the instrument.
                        throw new Exception("NONE and AM are the only modulations supported by this method. Set up " +
                                            "other modulations from their respective interfaces.");
                }
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  SetModulationType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// This and the following stubs throw a plain Exception on every call and send nothing to
        /// the instrument.
        /// </summary>
        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnableModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsModulationEnabled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Queries the error queue repeatedly until a reply contains "No error"; there is no cap on
        /// the number of reads.
        /// </summary>
        private void ClearError()
        {
            string ErrMsg;
            do
            {
                WriteString(":SYST:ERR?");
                ErrMsg = ReadStringTrimmed();
            }
            while (!ErrMsg.Contains("No error"));
        }

        private void CheckError()
        {
            string errors = "";
            // A "No error" reply returns at once. Any other reply throws with just that line, so
            // later queued errors remain unread.
            for (int ii = 0; ii < maxRetrysToCatchErrors; ii++)
            {
                WriteString(":SYST:ERR?");
                string errorLine = ReadStringTrimmed();
                if (errorLine.Contains("No error"))
                {
                    return;
                }
                else
                {
                    errors += errorLine + "\n";
                    if (errors != "")
                    {
                        throw new Exception("Instrument error:\n" + errors);
                    }
                }
            }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            try
            {
                // The rate is sent in kHz and the depth in percent, both formatted with the
                // invariant culture; errors are checked once, after both writes.
                string cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:AM:INT:FREQ {0}KHZ", rateKhz);
                WriteString(cmd);
                cmd = string.Format(CultureInfo.InvariantCulture, "SOUR:AM {0}PCT", depthPCT);
                WriteString(cmd);
                CheckError();

            }
            catch (Exception ex)
            {
                ex.Source = "SG_RS_SMA100A:  SetAMModulationParams " + ex.Source;
                throw ex;
            }
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class Reset, so it is
        /// reachable only through an ISignalGenerator reference.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Unlike the stubs above, these members throw NotSupportedException.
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
