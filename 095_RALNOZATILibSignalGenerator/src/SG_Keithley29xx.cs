/*
 * Controls a family of signal generators over an IEEE 488 connection; subclasses supply only the
 * frequency limits. Each public method writes text commands through WriteString. Queries read the
 * reply with ReadString or ReadDouble. Any failure is rethrown as a plain Exception prefixed with
 * the method's name, so nested calls build chained messages. ConvertFreq converts frequencies and
 * sample rates to Hz before they are sent, and amplitudes must stay in dBm. Waveform playback runs
 * in this order, as StartArb does: LoadWaveformToMemory, which clears the loaded list, then
 * SelectWaveformFromMemory, then SetARBOn. StopArb undoes playback and also turns RF output off.
 */
using System;
using System.Globalization;
using System.Threading;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Common driver for the Keithley 2900 series signal generators.
    /// Only dbm amplitude units are supported.
    /// </summary>
    public abstract class SG_Keithley29xx : RALNOZA.TILib.Instrument.IEEE488Instrument, ISignalGenerator_arb, ISignalGenerator
    {
        private const string Header = "SG_Keithley29xx: ";
        private SGAmplitudeUnits amplitudeUnits;
        /// <summary>
        /// Inclusive dBm bounds that SetAmplitude enforces after conversion; for example -125 and
        /// 13 pass, while 13.5 is rejected.
        /// </summary>
        private double MinAmpRangeDBM = -125;
        private double MaxAmpRangeDBM = 13;

        /// <summary>
        /// Minimum Frequency Range of the Signal Generator in Hz
        /// </summary>
        public abstract double MinFreqRange { get; }

        /// <summary>
        /// Maximum Frequency Range of the Signal Generator in Hz
        /// </summary>
        public abstract double MaxFreqRange { get; }

        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set
            {
                // Any unit other than DBM throws here, so callers can only request dBm.
                if (value != SGAmplitudeUnits.DBM)
                {
                    throw new Exception("unsupported amplitude unit: " + value.ToString() + ". This driver currently only supports dbm.");
                }
            }
        }

        /// <summary>
        /// To set the frequency and frequency unit
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // Frequency is normalised to Hz so that the limit check and the command both work
                // in Hz; with the SG_Keithley2920 subclass, an input that converts to 7e9 Hz is
                // rejected against 6e9.
                freq = ConvertFreq(freq, freqUnit, SGFrequencyUnits.Hz);
                if (freq > this.MaxFreqRange)
                {
                    throw new Exception(String.Format("Failed to set frequency {0}, max frequency supported is {1} Hz", freq, this.MaxFreqRange));
                }
                // The custom format .00 keeps two decimals and adds no group separators under the
                // invariant culture; for example 2.4e9 Hz is sent as 2400000000.00.
                this.WriteString(String.Format(CultureInfo.InvariantCulture, ":SOURCE:FREQUENCY:CW {0:.00}", freq));
            }
            catch (Exception ex)
            {
                // Every failure, including the range error above, is rewrapped as a plain
                // Exception whose message starts with this prefix, so callers cannot catch by the
                // original exception type.
                throw new Exception("SetOutputFrequency Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// To read the Frequency of the Signal Generator
        /// </summary>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                this.WriteString(":SOUR:FREQ?");
                // The reply is parsed with the invariant culture, so a '.' decimal point is
                // expected whatever the host's regional settings; the value is taken as Hz and
                // converted to the requested unit.
                double frequency = Convert.ToDouble(this.ReadString(), CultureInfo.InvariantCulture);
                return ConvertFreq(frequency, SGFrequencyUnits.Hz, freqUnit);
            }
            catch (Exception ex)
            {
                throw new Exception("GetFrequency Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// To set the output power of the Signal Generator
        /// </summary>
        public void SetAmplitude(double level)
        {
            try
            {
                // convertAmplitudeUnits passes only DBM to DBM through unchanged; any other stored
                // unit makes it throw, which surfaces as SetAmplitude Failed.
                level = convertAmplitudeUnits(level, this.amplitudeUnits, SGAmplitudeUnits.DBM);
                if (level < MinAmpRangeDBM || level > MaxAmpRangeDBM)
                {
                    throw new ArgumentOutOfRangeException("Level", level,
                        "Range of Amplitude level is " + MinAmpRangeDBM.ToString() + " to " + MaxAmpRangeDBM.ToString() + " dBm");
                }
                // -10 dBm, for example, is sent as :POWer -10.00.
                this.WriteString(String.Format(CultureInfo.InvariantCulture, ":POWer {0:.00}", level));
            }
            catch (Exception ex)
            {
                throw new Exception("SetAmplitude Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// To read the power level being set on the signal generator
        /// </summary>
        public double GetAmplitude()
        {
            try
            {
                this.WriteString(":POW?");
                // No unit conversion is applied to this reading.
                return this.ReadDouble();
            }
            catch (Exception ex)
            {
                throw new Exception("GetOutputPowerLevel Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// To Turn ON/OFF the RF output
        /// </summary>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                this.WriteString(onOff ? "OUTPUT:STATE ON" : "OUTPUT:STATE OFF");
            }
            catch (Exception ex)
            {
                throw new Exception("EnableRFOutput Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Check if RF output is enabled
        /// </summary>
        public bool IsRFOutputEnabled()
        {
            try
            {
                this.WriteString("OUTPUT:STATE?");
                // True only when the reply text equals "1" exactly; any other reply gives false
                // rather than an error.
                return this.ReadString() == "1";
            }
            catch (Exception ex)
            {
                throw new Exception("IsRFOutputEnabled Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Only switching modulation off is supported.
        /// </summary>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                // Only the zero value of SGModulationType is accepted; it is treated as a request
                // to turn modulation off.
                if (modulation != default(SGModulationType))
                {
                    throw new Exception("This driver does not support modulation (other than arbitrary modulation).");
                }
                // Arbitrary playback is switched off before the modulation output, so asking for
                // no modulation also stops any running waveform.
                this.WriteString(":RAD:ARB OFF;");
                this.WriteString(":OUTP:MOD OFF;");
            }
            catch (Exception ex)
            {
                throw new Exception("SetModulationType Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Always throws; the current modulation type cannot be read through this driver.
        /// </summary>
        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// To Enable/disable modulation and wait for the operation to complete
        /// </summary>
        public void EnableModulation(bool onOff)
        {
            try
            {
                // "*OPC" makes the instrument set the operation-complete bit in the event status
                // register once the preceding commands have finished; WaitForCommandComplete polls for
                // that bit.
                this.WriteString(onOff ? ":OUTP:MOD ON;" : ":OUTP:MOD OFF;");
                this.WriteString("*OPC");
                // Allows up to 15000 further status polls with 1 ms sleeps between them; a timeout
                // surfaces as EnableModulation Failed: Command not completed.
                WaitForCommandComplete(15000);
            }
            catch (Exception ex)
            {
                throw new Exception("EnableModulation Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Check if modulation is enabled
        /// </summary>
        public bool IsModulationEnabled()
        {
            try
            {
                this.WriteString("OUTPUT:MOD:STATE?");
                // Uses the same exact "1" comparison as IsRFOutputEnabled.
                return this.ReadString() == "1";
            }
            catch (Exception ex)
            {
                throw new Exception("IsRFOutputEnabled Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Always throws, as do EnablePulseModulation and LockAttenuator below.
        /// </summary>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LockAttenuator(bool locked)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Accepts the call and sends nothing to the instrument.
        /// </summary>
        public void EnableHighCrestMode(bool enable)
        {
        }

        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The rate is converted to Hz first; 1e6 Hz, for example, is sent as
                // SOURCE:RADIO:ARB:SRATE 1000000.000.
                sampleRate = ConvertFreq(sampleRate, freqUnit, SGFrequencyUnits.Hz);
                this.WriteString(String.Format("SOURCE:RADIO:ARB:SRATE {0:0.000}", sampleRate));
            }
            catch (Exception ex)
            {
                throw new Exception("SetSampleRate Failed: " + ex.Message);
            }
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            try
            {
                this.WriteString(":SOURCE:RADIO:ARB:CLOCK:SRATE?");
                double sampleRate = Convert.ToDouble(this.ReadString());
                // The reply is read as Hz and converted to the requested unit.
                return ConvertFreq(sampleRate, SGFrequencyUnits.Hz, freqUnit);
            }
            catch (Exception ex)
            {
                throw new Exception("GetSampleRate Failed: " + ex.Message);
            }
        }

        public bool IsFileLoaded(string filename, string fileSystem)
        {
            // The fileSystem argument is ignored; the check is the same as the one-argument
            // overload.
            return IsFileLoaded(filename);
        }

        /// <summary>
        /// Check if the waveform file is in the list of loaded waveforms
        /// </summary>
        public bool IsFileLoaded(string filename)
        {
            try
            {
                this.WriteString(":RAD:ARB:LIST?");
                string fileList = this.ReadString();
                // This is a case-insensitive substring test on the whole list reply, so a name
                // found inside a longer listed name also counts as loaded; for example, TEST
                // matches a list holding MYTEST2.
                return fileList.ToUpper().Contains(filename.ToUpper());
            }
            catch (Exception ex)
            {
                throw new Exception("IsFileLoaded Failed: " + ex.Message);
            }
        }

        public void LoadWaveformToMemory(string fileName)
        {
            try
            {
                // A file that is already listed is left in place, and nothing is deleted.
                if (IsFileLoaded(fileName))
                {
                    return;
                }
                // Clears every loaded waveform first, so after a successful call the requested
                // file is the only one listed; if the open fails, none remain.
                this.WriteString(":RAD:ARB:DEL ALL");
                this.WriteString(":RAD:ARB:OPEN \"" + fileName + "\"");
                // This second list query is the only confirmation that the open worked; if the
                // name is still absent, the error below is raised.
                if (!IsFileLoaded(fileName))
                {
                    throw new Exception("The file \"" + fileName + "\" does not exist in NV memory.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("LoadWaveformToMemory Failed: " + ex.Message);
            }
        }

        public void SelectWaveformFromMemory(string fileName)
        {
            try
            {
                // Refuses to play a file absent from the loaded list, so LoadWaveformToMemory must
                // run first unless the file is already listed.
                if (!IsFileLoaded(fileName))
                {
                    throw new Exception("The file \"" + fileName + "\" is not loaded in memory.");
                }
                this.WriteString(":RAD:ARB:PLAY \"" + fileName + "\"");
            }
            catch (Exception ex)
            {
                throw new Exception("SelectWaveformFromMemory Failed: " + ex.Message);
            }
        }

        public void SetWaveformScaling(double _scaleFactor)
        {
            // Always throws.
            throw new Exception("The keithley 2900 series does not support waveform scaling.");
        }

        public void StartArb(string flashName, bool inNV)
        {
            try
            {
                // When inNV is true, loading is skipped and the file must already be listed;
                // otherwise loading may clear other waveforms. Failures nest their messages, e.g.
                // StartArb Failed: SelectWaveformFromMemory Failed: The file ... is not loaded in
                // memory.
                if (!inNV)
                {
                    LoadWaveformToMemory(flashName);
                }
                SelectWaveformFromMemory(flashName);
                // Turns on both arbitrary playback and the modulation output; the RF output itself
                // is left as it is.
                SetARBOn(true);
            }
            catch (Exception ex)
            {
                throw new Exception("StartArb Failed: " + ex.Message);
            }
        }

        public void StopArb()
        {
            try
            {
                this.WriteString(":RAD:ARB:STATE OFF");
                this.WriteString(":OUTP:MOD OFF");
                // Unlike SetARBOn(false), this also turns the RF output off.
                this.WriteString(":OUTP OFF");
            }
            catch (Exception ex)
            {
                throw new Exception("StopArb Failed: " + ex.Message);
            }
        }

        public void SetARBOn(bool onOff)
        {
            try
            {
                // One flag drives both commands, and playback is switched before modulation in
                // both directions.
                string arbCommand = onOff ? ":RADIO:ARB:STATE ON" : "RADIO:ARB:STATE OFF";
                string modCommand = onOff ? ":OUTPUT:MOD ON" : ":OUTPUT:MOD OFF";
                this.WriteString(arbCommand);
                this.WriteString(modCommand);
            }
            catch (Exception ex)
            {
                throw new Exception("SetARBOn Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the amplitude unchanged only for DBM to DBM and throws for every other pair of
        /// units.
        /// </summary>
        private double convertAmplitudeUnits(double amplitude, SGAmplitudeUnits from, SGAmplitudeUnits to)
        {
            if (from == SGAmplitudeUnits.DBM && to == SGAmplitudeUnits.DBM)
            {
                return amplitude;
            }
            throw new Exception("Warning, attempted to convert amplitude units, this capability has not yet been implemented.");
        }

        /// <summary>
        /// Polls the event status register until the operation complete bit is set
        /// </summary>
        private void WaitForCommandComplete(int timeOutMs)
        {
            // Reading once before the loop means a bit that is already set returns without any
            // sleep.
            byte esr = this.GetESR();
            int elapsed = 0;
            // elapsed counts polls, not measured time; with timeOutMs 15000 the loop runs at most
            // 15000 times, so the real wait can exceed 15 s when Thread.Sleep(1) sleeps longer.
            while ((esr & 1) == 0 && elapsed++ < timeOutMs)
            {
                esr = this.GetESR();
                Thread.Sleep(1);
            }
            // The bit is checked again after the loop, so completion seen on the last poll still
            // counts as success.
            if ((esr & 1) == 0)
            {
                throw new Exception("Command not completed.");
            }
        }

        private double ConvertFreq(double frequency, SGFrequencyUnits originalUnits, SGFrequencyUnits TargetUnits)
        {
            // Multiplies by 1000 raised to the difference of the two units' underlying enum
            // values; if the source value is two above the target, the factor is 1000^2 = 1e6, and
            // equal units give a factor of 1.
            return frequency * Math.Pow(1000, (int)originalUnits - (int)TargetUnits);
        }

        #region ISignalGenerator Members

        /// <summary>
        /// This member and the ISignalGenerator overloads below throw NotSupportedException.
        /// </summary>
        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void LoadWaveformToMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit implementation, reachable only through an ISignalGenerator reference; it
        /// forwards to the base instrument's Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        #endregion
    }
}
