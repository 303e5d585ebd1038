/*
 * Drives a SCPI signal generator through the IEEE 488 base class for the plain ISignalGenerator
 * interface. Frequency and amplitude commands are formatted with the invariant culture and ended
 * with a newline. Queries write the request, strip the reply and parse it with the invariant
 * culture. Amplitude is always handled in dBm, the frequency limits are fixed values rather than
 * queried, and the working methods with handlers rethrow after appending the method name to the
 * exception Source.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    using System;
    using System.Globalization;
    using RALNOZA.TILib.CustomException;
    using RALNOZA.TILib.Instrument;


    /// <summary>
    /// This is a SCPI based instrument. Details of the capabilities and interfacing is provided in:
    /// Programming Guide from Anritsu at:
    /// http://www.anritsu.com/en-US/Downloads/Manuals/Programming-Manual/DWL10248.aspx
    /// 
    /// Key capabilities of MG369XC:
    /// 2-40GHz
    /// </summary>
    public class SG_AnritsuMG3695C : IEEE488Instrument, ISignalGenerator
    {
        #region ISignalGenerator Members


        private const string Header = "SG_AnritsuMG3695C: ";


        

        private void checkForErrors()
        {
        }

        public double MinFreqRange
        {
            get
            {
                // Fixed limits of 2 GHz here and 50 GHz below, in Hz. No instrument query is made
                // for them, and SetFrequency does not check against them.
                return 2.0e9;
            }
        }

        public double MaxFreqRange
        {
            get
            {
                return 50.0e9;
            }
        }


        /// <summary>
        /// Set the amplitude units DBM or others (see SGAmplitudeUnits)
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            // The setter discards the value and the getter always reports DBM, which matches
            // SetAmplitude always sending dBm.
            set
            {
            }
            get
            {
                try
                {
                    return (SGAmplitudeUnits.DBM);
                }
                catch (Exception ex)
                {
                    ex.Source += " GetAmplitudeUnits";
                    throw ex;
                }
            }
        }


        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                // The number and the unit enum name are separated by a space, so 2.5 with GHz
                // gives "FREQ 2.5 GHz" followed by a newline.
                base.WriteString(string.Format(CultureInfo.InvariantCulture, "FREQ {0} {1}\n", freq, freqUnit));
                checkForErrors();
            }
            catch (Exception ex)
            {
                // Appends the method name to Source and rethrows the same exception object,
                // keeping its type.
                ex.Source += " SetFrequency";
                throw ex;
            }
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                string value;
                double doubValue;
                base.WriteString("FREQ?\n");
                // Removes the two-character sequence backslash-n and surrounding whitespace before
                // parsing. The value is taken as Hz, so 1e10 requested in GHz returns 10.
                value = base.ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                doubValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        return doubValue;
                    case SGFrequencyUnits.KHz:
                        return doubValue / 1000;
                    case SGFrequencyUnits.MHz:
                        return doubValue / 1000000;
                    case SGFrequencyUnits.GHz:
                        return doubValue / 1000000000;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }

            }
            catch (Exception ex)
            {
                ex.Source += "  GetFrequency:";
                throw ex;
            }
        }

        public void SetAmplitude(double level)
        {
            try
            {
                // The level is always sent in dBm whatever AmplitudeUnits was set to, so -10 gives
                // "POW -10 dBm".
                base.WriteString(string.Format(CultureInfo.InvariantCulture, "POW {0} dBm\n", level));
                checkForErrors();

            }
            catch (Exception ex)
            {
                ex.Source += " SetAmplitude";
                throw ex;
            }
        }

        public double GetAmplitude()
        {
            string value;
            try
            {
                base.WriteString("POW?\n");
                value = base.ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                // The invariant culture means a point decimal separator is expected regardless of
                // the local culture.
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
             }
            catch (Exception ex)
            {
                ex.Source += "  GetAmplitude";
                throw ex;
            }
        }

        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string command =string.Format("OUTP {0}\n",(onOff?"ON":"OFF"));

                base.WriteString(command);
                checkForErrors();
                //this command enables front panel frequency ampitude display
                base.WriteString("DISP:TEXT:STAT ON\n");                
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " EnableRFOutput";
                throw ex;
            }
        }

        public bool IsRFOutputEnabled()
        {
            try
            {
                string value;
                base.WriteString("OUTP?\n");
                value = base.ReadString().Replace("\\n", "").Trim();
                checkForErrors();
                // A reply of "1" or any reply containing "ON" counts as enabled.
                if (value.Contains("ON") || value == "1")
                    return true;
                else
                    return false;
             }
            catch (Exception ex)
            {
                ex.Source += "  IsRFOutputEnabled";
                throw ex;
            }
        }

        public void Reset()
        {
            // The display command follows *RST, which under IEEE 488.2 returns settings to their
            // defaults, so the front-panel text state is switched on again after the reset.
            base.WriteString("*RST");
            //this command enables front panel frequency ampitude display
            base.WriteString("DISP:TEXT:STAT ON\n");
        }
        #endregion

        public void SetModulationType(SGModulationType modulation)
        {
         
        }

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
