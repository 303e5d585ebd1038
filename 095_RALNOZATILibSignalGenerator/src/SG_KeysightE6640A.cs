/*
 * Controls a signal generator over an IEEE 488 link. Only these operations are supported: setting
 * frequency and dBm power, switching the RF and modulation outputs, selecting a waveform and
 * turning arbitrary playback on or off; most other members throw NotSupportedException. Each
 * supported command is followed by checkForErrors, which queries the event status register and
 * throws unless the reply is 0, so a failure is reported on the call that caused it. Frequencies
 * are sent in the caller's unit without conversion, after a check against fixed limits of 10 MHz
 * to 3.9 GHz. SelectWaveformFromMemory waits for completion and then confirms the active waveform
 * through IsFileLoaded.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_KeysightE6640A : RALNOZA.TILib.Instrument.IEEE488Instrument, ISignalGenerator_arb, ISignalGenerator
    {
        private const string Header = "SG_KeysightE6640A: ";
        /// <summary>
        /// Gets/Sets the amplitude unit
        /// This driver currently only supports DBM.
        /// </summary>
        private SGAmplitudeUnits amplitudeUnits;
        /// <summary>
        /// The setter always throws, so amplitudeUnits keeps the zero value of SGAmplitudeUnits,
        /// and the branch SetAmplitude takes depends on which member that is.
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get { return amplitudeUnits; }
            set
            { 
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// To Enable/disable modulation
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableModulation(bool onOff)
        {

            // Turns modulation on or off, then requires a zero event status before returning.
            this.WriteString(":OUTP:MOD " + (onOff ? "ON" : "OFF"));
            checkForErrors();
        }

        /// <summary>
        /// To enable/disable pulse modulation
        /// </summary>
        /// <param name="onOff"></param>
        public void EnablePulseModulation(bool onOff)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// To Turn ON/OFF the RF output
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableRFOutput(bool onOff )
        {
            // Any nonzero status after the write makes checkForErrors throw TILibException.
            this.WriteString("OUTP " + (onOff ? "ON" : "OFF"));
            checkForErrors();
        }

        /// <summary>
        /// To read the power level being set on the signal generator
        /// </summary>
        /// <returns> level in dB</returns>
        public double GetAmplitude()
        {
            // Reading back amplitude, frequency, modulation type, modulation state or RF state
            // throws NotSupportedException in this driver.
            throw new NotSupportedException();
        }

        /// <summary>
        /// To read the Frequency of the Signal Generator
        /// </summary>
        /// <param name="freqUnit">Can be ['Hz'::'kHz'::'MHz'::'GHz']</param>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// - to get the modulation type
        /// </summary>
        /// <returns>Type of modulation</returns>
        public SGModulationType GetModulationType()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Check if modulation is enabled
        /// </summary>
        /// <returns>true if modulation is enabled</returns>
        public bool IsModulationEnabled()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Check if RF output is enabled
        /// </summary>
        /// <returns>true if RF output is enabled</returns>
        public bool IsRFOutputEnabled( )
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// To set the Attenuator in locked or in auto mode
        /// </summary>
        /// <param name="locked"></param>
        public void LockAttenuator(bool locked)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Maximum Frequency Range of the signal generator
        /// </summary>
        public double MaxFreqRange
        {
            // These fixed limits must agree with the hard-coded range texts in SetFrequency's
            // error messages.
            get { return 3.9e9; }
        }

        /// <summary>
        /// Minimum Frequency Range of the Signal Generator
        /// </summary>
        public double MinFreqRange
        {
            get { return 10e6; }
        }

        /// <summary>
        /// To set AM Modulation Rate and depth
        /// </summary>
        /// <param name="rateKhz">Rate of AM Modulation</param>
        /// <param name="depthPCT">Depth of AM Modulation</param>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// To set the output power of the Signal Generator
        /// </summary>
        /// <param name="level">Output power level in dbm</param>
        public void SetAmplitude(double level)
        {
            // The DBM case and the default branch both send the level as dBm, so only the six
            // units listed below are rejected; -20, for example, is sent as :SOUR:POW -20.00 DBM.
            switch (this.amplitudeUnits)
            {
                case SGAmplitudeUnits.DBM:
                    this.WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOUR:POW {0:F2} DBM", level));
                    break;
                case SGAmplitudeUnits.DBUV:
                case SGAmplitudeUnits.dbμVP:
                case SGAmplitudeUnits.def:
                case SGAmplitudeUnits.UV:
                case SGAmplitudeUnits.μVP:
                case SGAmplitudeUnits.W:
                    // Thrown before anything is written, so the instrument state is unchanged.
                    throw new ArgumentOutOfRangeException("Amplitude Unit", amplitudeUnits, "Unsupported amplitude units");
                default:
                    this.WriteString(string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOUR:POW {0:F2} DBM", level));
                    break;
            }
            this.checkForErrors();
        }

        /// <summary>
        /// To set the frequency and frequency unit
        /// </summary>
        /// <param name="freq">Frequency</param>
        /// <param name="freqUnit">Can be ['Hz'::'kHz'::'MHz'::'GHz']</param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            string myCommand;
            // Each unit is checked against the Hz limits divided by its scale; for MHz the bounds
            // are 10 and 3900, so 4000 MHz throws while 2400 MHz passes.
            switch (freqUnit)
            {
                case SGFrequencyUnits.Hz:
                    if (freq < this.MinFreqRange || freq > this.MaxFreqRange)
                    {
                        throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 10000000 HZ to 3900000000 HZ");
                    }
                    break;
                case SGFrequencyUnits.KHz:
                    if (freq < this.MinFreqRange / 1000 || freq > this.MaxFreqRange / 1000)
                    {
                        throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 10000 KHZ to 3900000 KHZ");
                    }
                    break;
                case SGFrequencyUnits.MHz:
                    if (freq < this.MinFreqRange / 1000000 || freq > this.MaxFreqRange / 1000000)
                    {
                        throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 10 MHZ to 3900 MHZ");
                    }
                    break;
                case SGFrequencyUnits.GHz:
                    if (freq < this.MinFreqRange / 1000000000 || freq > this.MaxFreqRange / 1000000000)
                    {
                        throw new ArgumentOutOfRangeException("Frequency", freq, "Range of frequency is 0.01 GHZ to 3.9 GHZ");
                    }
                    break;
                // Any unit outside the four listed throws before a command is sent.
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
            }

            // The value is sent in the caller's unit, named by the enum member, e.g. :SOUR:FREQ
            // 2400 MHz; the invariant culture keeps '.' as the decimal point.
            myCommand = String.Format(System.Globalization.CultureInfo.InvariantCulture, ":SOUR:FREQ {0} {1}", freq, freqUnit);
            this.WriteString(myCommand);
            this.checkForErrors();
        }

        /// <summary>
        /// Sends *ESR? and compares the whole reply to "0", so any set bit, not only error bits,
        /// counts as failure. Under IEEE 488.2 reading this register clears it, so each check sees
        /// only events since the previous read.
        /// </summary>
        private void checkForErrors()
        {
            this.WriteString("*ESR?");
            string strResp = this.ReadString(1);
            if (strResp != "0")
            {
                throw new CustomException.TILibException("Error communicating with the device or command not accepted");
            }
        }


        #region ISignalGenerator Members

        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetModulationType(SGModulationType modulation)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISignalGenerator_arb Members

        public void EnableHighCrestMode(bool enable)
        {
            throw new NotSupportedException();
        }

        public double GetSampleRate(SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The two-argument overload throws, unlike the one-argument form below.
        /// </summary>
        public bool IsFileLoaded(string filename, string filesystem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Asks for the currently selected waveform, drops the reply's last two characters and all
        /// quotes, then compares exactly and case-sensitively with filename. It returns true on a
        /// match and throws otherwise, never returning false; a reply shorter than two characters
        /// makes Substring throw.
        /// </summary>
        public bool IsFileLoaded(string filename)
        {

            this.WriteString(":SOUR:RAD:ARB:WAV?");
            string filePath = this.ReadString();
            // A seven-character reply made of the quoted name "ABC" plus two trailing characters
            // keeps its first five, and the quote removal below leaves ABC.
            filePath = filePath.Substring(0, filePath.Length - 2);
            filePath = filePath.Replace("\"", "");
            if (filePath != filename)
            {
                throw new CustomException.TILibException(String.Format("Waveform file not loaded - {0}", filename));
            }
            return true;
        }

        public void LoadWaveformToMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        public void LoadWaveformToMemory(string fileName)
        {
            throw new NotSupportedException();
        }

        public void SelectWaveformFromMemory(string package, string pattern)
        {
            throw new NotSupportedException();
        }

        public void SelectWaveformFromMemory(string fileName)
        {
            // The name is sent in quotes, and the status check follows directly, so a rejected
            // name fails here.
            this.WriteString(String.Format(":SOUR:RAD:ARB:WAV \"{0}\"", fileName));
            this.checkForErrors();
            // The *OPC? query blocks until the instrument finishes the selection; its reply is
            // read and discarded so it is not taken as the answer to the waveform query that
            // follows.
            this.WriteString("*OPC?");
            this.ReadString();
            // Confirms the selection; a mismatch throws TILibException.
            this.IsFileLoaded(fileName);
        }

        public void SetARBOn(bool onOff)
        {
            // Switches arbitrary playback only; the modulation output is left to EnableModulation.
            this.WriteString(":SOUR:RAD:ARB " + (onOff ? "ON" : "OFF"));
            this.checkForErrors();
        }

        public void SetSampleRate(double sampleRate, SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        public void SetWaveformScaling(double _scaleFactor)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// StartArb and StopArb throw; playback is controlled with SelectWaveformFromMemory and
        /// SetARBOn.
        /// </summary>
        public void StartArb(string flashName, bool inNV)
        {
            throw new NotSupportedException();
        }

        public void StopArb()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISignalGenerator Members

        /// <summary>
        /// Explicit implementation, reachable only through an ISignalGenerator reference; it
        /// forwards to the base instrument's Reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }

        #endregion

        #region ISignalGenerator Members


        /// <summary>
        /// Accepts any module number and does nothing.
        /// </summary>
        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
        }

        #endregion
    }
}
