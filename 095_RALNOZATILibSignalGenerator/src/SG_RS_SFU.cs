using System;
using System.Linq;
using System.Globalization;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// SCPI driver over IEEE 488; each command is followed by checkForErrors so that a failure
    /// surfaces on the call that caused it.
    /// </summary>
    public class SG_RS_SFU : IEEE488Instrument, ISignalGenerator_arb, ISignalGenerator
    {
        private const string Header = "SG_RS_SFU: ";

        #region Constructors

        #endregion

        #region Helper Methods

        /// <summary>
        /// Checks for the error.
        /// </summary>
        /// <returns></returns>
        private void checkForErrors()
        {
            try
            {
                // Overwritten by the query; the initial value is never tested.
                Byte esr = 0xFF;

                //Query ESR
                esr = base.GetESR();

                // Tests ESR bits 5 and 4 (command and execution errors); for example, ESR 0x20
                // throws, while 0x01 passes this check.
                if ((esr & 0x30) != 0)
                {
                    throw new InstrumentException(string.Format("GPIB error: ESR(0x{0:x}).", esr));
                }

                //Query system:error
                base.WriteString("SYST:ERR:ALL?");
                string err = ReadCleanString();
                if (err.Trim() != "0,\"No error\"")
                {
                    throw new InstrumentException(string.Format("Instrument error: {0}).", err));
                }

            }
            catch (Exception ex)
            {
                ex.Source += ": checkForErrors";
                throw ex;
            }
        }

        /// <summary>
        /// Reads the clean string.
        /// </summary>
        /// <returns></returns>
        private String ReadCleanString()
        {
            // Every query reply passes through here before it is parsed or compared.
            return base.ReadString().Replace("\\n", "");
        }
        #endregion

        #region ISignalGenerator Members

        /// <summary>
        /// Gets the minimum frequency in Hz.
        /// </summary>
        public double MinFreqRange
        {
            get 
            {
               // The supported range is 300 kHz to 3 GHz, expressed in Hz; SetFrequency scales
               // these limits to the caller's unit.
               return 300000;
            }
        }

        /// <summary>
        /// Gets the maximum frequency in Hz.
        /// </summary>
        public double MaxFreqRange
        {
            get
            {
                return 3000000000;
            }
        }

        /// <summary>
        /// Gets or sets the amplitude units
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                try
                {
                    base.WriteString("UNIT:VOLT?");
                    SGAmplitudeUnits amplitueUnit = (SGAmplitudeUnits)System.Enum.Parse(typeof(SGAmplitudeUnits), ReadCleanString());
                    this.checkForErrors();
                    return amplitueUnit;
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
                    base.WriteString("UNIT:VOLT " + value.ToString());
                    this.checkForErrors();
                }
                catch (Exception ex)
                {
                    ex.Source += ": SetAmplitudeUnits";
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This sets the frequency.
        /// </summary>
        /// <param name="freq">Frequency</param>
        /// <param name="freqUnit">The frequency unit.</param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                //Varify if the input time is in range
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        // Limits are divided into the caller's unit rather than converting freq;
                        // for example, 2400 MHz passes and 3.5 GHz fails the 3 GHz limit.
                        if ((freq < this.MinFreqRange) || (freq > this.MaxFreqRange))
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 300000 HZ to 3000000000 HZ");
                        }
                        break;
                    case SGFrequencyUnits.KHz:
                        if ((freq < this.MinFreqRange / 1000) || (freq > this.MaxFreqRange / 1000))
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 300 KHZ to 3000000 KHZ");                            
                        }
                        break;
                    case SGFrequencyUnits.MHz:
                        if ((freq < this.MinFreqRange / 1000000) || (freq > this.MaxFreqRange / 1000000))
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 0.3 MHZ to 3000 MHZ");
                        }                        
                        break;
                    case SGFrequencyUnits.GHz:
                        if ((freq < this.MinFreqRange / 1000000000) || (freq > this.MaxFreqRange / 1000000000))
                        {
                            throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 0.0003 GHZ to 3 GHZ");
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                // The enum name is sent as the unit suffix, for example "FREQ 2400 MHz"; the
                // number uses invariant-culture formatting.
                string cmd = string.Format(CultureInfo.InvariantCulture, "FREQ {0} {1}", freq, freqUnit);
                base.WriteString(cmd);
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": SetFrequency";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the configured frequency.
        /// </summary>
        /// <param name="freqUnit">The frequency unit. Accpetable frequency units are HZKHZMHZGHZ</param>
        /// <returns>
        /// Frequency
        /// </returns>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                base.WriteString("FREQ?");
                // The reply is taken as Hz and scaled down; for example, 2.4e9 with MHz returns
                // 2400. Parsing uses the invariant culture.
                double freq = Convert.ToDouble(ReadCleanString(), CultureInfo.InvariantCulture);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        break;
                    case SGFrequencyUnits.KHz:
                        freq /= 1000;
                        break;
                    case SGFrequencyUnits.MHz:
                        freq /= 1000000L;
                        break;
                    case SGFrequencyUnits.GHz:
                        freq /= 1000000000L;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");                        
                }
                this.checkForErrors();
                return freq;
            }
            catch (Exception ex)
            {
                ex.Source += ": GetFrequency";
                throw ex;
            }
            
        }

        /// <summary>
        /// This sets the amplitude.
        /// </summary>
        /// <param name="level">float Amplitude</param>
        public void SetAmplitude(double level)
        {
            try
            {
                base.WriteString("POW " + level.ToString(CultureInfo.InvariantCulture));
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": SetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the configured amplitude level.
        /// </summary>
        /// <returns>
        /// Amplitude in dBm
        /// </returns>
        public double GetAmplitude()
        {
            try
            {
                base.WriteString("POW?");
                double amplitude = Convert.ToDouble(this.ReadCleanString(), CultureInfo.InvariantCulture);
                this.checkForErrors();
                return amplitude;
            }
            catch (Exception ex)
            {
                ex.Source += ": GetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the status of the RF signal to enabledisabled.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                base.WriteString("OUTP " + (onOff ? "ON" : "OFF"));
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": EnableRFOutput";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the status of the RF signal to enabledisabled.
        /// </summary>
        /// <returns><c>true</c> if enabled; otherwise, <c>false</c>.</returns>
        public bool IsRFOutputEnabled()
        {
            try
            {
                base.WriteString("OUTP?");
                // A reply of "ON" or the numeric "1" counts as enabled; every other reply yields false.
                string reply = this.ReadCleanString();
                bool enabled = (reply == "ON" || reply == "1");
                this.checkForErrors();
                return enabled;
            }
            catch (Exception ex)
            {
                ex.Source += ": IsRFOutputEnabled";
                throw ex;
            }
        }

        /// <summary>
        /// This sets the modulation type
        /// </summary>
        /// <param name="modulation">SGModulationType modulation.</param>
        /// <exception cref="Exception">
        /// NONE is the only modulation supported by this method. Set up other modulations from their respective interfaces.
        /// </exception>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        // Both commands are sent before the single error check, so a failure
                        // cannot be tied to one of them.
                        base.WriteString(":RAD:ARB OFF;");
                        base.WriteString(":OUTP:MOD OFF;");
                        break;
                    default:
                        throw new Exception("NONE is the only modulation supported by this method. Set up other modulations from their respective interfaces.");
                       
                }
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": SetModulationType";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the configured modulation type.
        /// </summary>
        /// <returns>
        /// SGModulationType
        /// </returns>
        /// <exception cref="Exception">The method or operation is not implemented.</exception>
        public SGModulationType GetModulationType()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This sets the status of the modulation to enabledisabled.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        public void EnableModulation(bool onOff)
        {
            try
            {
                base.WriteString("MOD " + (onOff ? "ON" : "OFF"));
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": SetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// This gets the status of the modulated signal to enabledisabled.
        /// </summary>
        /// <returns><c>true</c> if enabled; otherwise, <c>false</c>.</returns>
        public bool IsModulationEnabled()
        {
            try
            {
                base.WriteString("MOD?");
                string reply = this.ReadCleanString();
                bool enabled = (reply == "ON" || reply == "1");
                this.checkForErrors();
                return enabled;
            }
            catch (Exception ex)
            {
                ex.Source += ": SetAmplitude";
                throw ex;
            }
        }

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

        public void EnableHighCrestMode(bool enable)
        {
            throw new Exception("This instrument does not support high-crest mode.");
        }

        #endregion

        #region ISignalGenerator_arb Members

        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            try
            {
               
                return 0.0;
            }
            catch (Exception ex)
            {
                ex.Source += ": GetSampleRate";
                throw ex;
            }
           
        }

        /// <summary>
        /// Determines whether the specified filename is loaded.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public bool IsFileLoaded(string filename)
        {
            // Uses the default waveform directory, the same one LoadWaveformToMemory selects from.
            return this.IsFileLoaded(filename, "d:/ARB/WAVEFORMS/");
        }

        /// <summary>
        /// Determines whether the specified filename is loaded.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="filesystem">The filesystem.</param>
        /// <returns></returns>
        public bool IsFileLoaded(string filename, string filesystem)
        {
            try
            {
                base.WriteString(string.Format("MMEM:CAT? \"{0}\"", filesystem));

                // Case-insensitive substring match on the whole catalogue reply; for example,
                // "WAVE" also matches "WAVE2.WV".
                bool fileLoaded = this.ReadCleanString().ToUpper().Contains(filename.ToUpper());
                this.checkForErrors();
                return fileLoaded;
            }
            catch (Exception ex)
            {
                ex.Source += ": IsFileLoaded";
                throw ex;
            }
        }

        /// <summary>
        /// Loads the waveform to memory.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void LoadWaveformToMemory(string fileName)
        {
            try
            {
                // The name NTSC selects the analog TV source and skips the file check.
                if (fileName.Trim().ToUpper() == "NTSC")
                {
                    base.WriteString("SOURCE:DM:ATV:STANDARD MNPR");
                    base.WriteString("SOURCE:DM:SOURCE ATV");
                }
                else if (this.IsFileLoaded(fileName))
                {
                    // The file is selected from the fixed directory that IsFileLoaded searched.
                    base.WriteString(string.Format("SOURCE:BB:ARB:WAVEFORM:SELECT \"d:/ARB/WAVEFORMS/{0}\"", fileName));
                    base.WriteString("SOURCE:DM:SOURCE ARB");
                }
                else
                {
                    throw new Exception("The File " + fileName + " doesnt exist.");
                }
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": LoadWaveformToMemory";
                throw ex;
            }
        }

        /// <summary>
        /// Selects the waveform from memory.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SelectWaveformFromMemory(string fileName)
        {
             //Not Implemented for Rohde and schwartz signal generator
        }

        /// <summary>
        /// Sets the waveform scaling.
        /// </summary>
        /// <param name="_scaleFactor">The _scale factor.</param>
        public void SetWaveformScaling(double _scaleFactor)
        {
            //Not Implemented for Rohde and schwartz signal generator
        }

        /// <summary>
        /// Starts the ARB.
        /// </summary>
        /// <param name="flashName">Name of the flash.</param>
        /// <param name="inNV">if set to <c>true</c> [in NV].</param>
        public void StartArb(string flashName, bool inNV)
        {
            try
            {
                 // Order matters: select the waveform, turn the ARB on, then enable modulation.
                 // Each step error-checks, so a failure stops the sequence.
                 this.LoadWaveformToMemory(flashName);
                this.SetARBOn(true);
                this.EnableModulation(true);
            }
            catch (Exception ex)
            {
                ex.Source += ": StartArb";
                throw ex;
            }       
        }

        /// <summary>
        /// Stops the ARB.
        /// </summary>
        public void StopArb()
        {
            try
            {
                // Reverse order of StartArb, and RF output is also turned off; StartArb does not
                // turn it back on.
                this.SetARBOn(false);
                this.EnableModulation(false);
                this.EnableRFOutput(false);
            }
            catch (Exception ex)
            {
                ex.Source += ": StopArb";
                throw ex;
            }
        }

        /// <summary>
        /// Sets the ARB on.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        public void SetARBOn(bool onOff)
        {
            try
            {
                this.WriteString("BB:ARB:STAT "+ (onOff ? "ON" : "OFF"));
                this.checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += ": SetARBOn";
                throw ex;
            }
        }
        public void LoadWaveformToMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }
        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region ISignalGenerator Members


        /// <summary>
        /// Resets this instance.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            // Delegates to the base instrument reset; no driver state here needs clearing.
            base.Reset();
        }

        #endregion

        #region ISignalGenerator Members


        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
