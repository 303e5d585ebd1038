/*
 * Drives a CMW500 as a signal generator through SCPI commands under the SOUR:GPRF:GEN subsystem.
 * Only RF output on/off, level and frequency are implemented; the other interface members throw
 * NotImplementedException. The implemented methods only write commands, with no read-back or error
 * query, and on failure they add the method name to the exception Source and rethrow.
 */
using System;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_CMW500 : RALNOZA.TILib.Instrument.IEEE488Instrument, ISignalGenerator
    {
        #region ISignalGenerator Members

        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void EnableModulation(bool onOff)
        {
            throw new NotImplementedException();
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Turns the generator state on or off; the state is never queried back, and
        /// IsRFOutputEnabled is not implemented.
        /// </summary>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                string cmd;

                if (onOff)
                {
                    cmd = string.Format("SOUR:GPRF:GEN:STAT ON");
                }
                else
                {
                    cmd = string.Format("SOUR:GPRF:GEN:STAT OFF");
                }

                WriteString(cmd);
            }
            catch (Exception errormsg)
            {
                errormsg.Source = errormsg.Source + " EnableRFOutput";

                throw errormsg;
            }
        }

        public double GetAmplitude()
        {
            throw new NotImplementedException();
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            throw new NotImplementedException();
        }

        public SGModulationType GetModulationType()
        {
            throw new NotImplementedException();
        }

        public bool IsModulationEnabled()
        {
            throw new NotImplementedException();
        }

        public bool IsRFOutputEnabled()
        {
            throw new NotImplementedException();
        }

        public void LockAttenuator(bool locked)
        {
            throw new NotImplementedException();
        }

        public double MaxFreqRange
        {
            get { throw new NotImplementedException(); }
        }

        public double MinFreqRange
        {
            get { throw new NotImplementedException(); }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotImplementedException();
        }

        public void SetAmplitude(double level)
        {
            try
            {
                // The level is formatted with the invariant culture and sent with no unit or range
                // check. The instrument's own limits apply.
                string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:GPRF:GEN:RFS:LEV {0}", level);

                WriteString(cmd);
            }
            catch (Exception errormsg)
            {
                errormsg.Source = errormsg.Source + " SetAmplitude";

                throw errormsg;
            }

        }

        /// <summary>
        /// The value is not converted: the unit goes to the instrument as a suffix, e.g. 1.5 GHz
        /// becomes "SOUR:GPRF:GEN:RFS:FREQ 1.5GHZ". There is no range check.
        /// </summary>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            try
            {
                string cmd;

                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0}HZ", freq);
                        break;
                    case SGFrequencyUnits.KHz:
                        cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0}KHZ", freq);
                        break;
                    case SGFrequencyUnits.MHz:
                        cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0}MHZ", freq);
                        break;
                    case SGFrequencyUnits.GHz:
                        cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ {0}GHZ", freq);
                        break;
                    // Any value outside the four known units throws, so the prefix below is never
                    // added to an unset command.
                    default:
                        throw new ArgumentOutOfRangeException("Frequency unit received is:",
                            freqUnit,
                            " Acceptable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                 // The subsystem prefix is added after the switch so each case builds only the
                 // FREQ part.
                 cmd = "SOUR:GPRF:GEN:RFS:" + cmd;

                WriteString(cmd);
            }
            catch (Exception errormsg)
            {
                errormsg.Source = errormsg.Source + " SetFrequency";

                throw errormsg;
            }


        }

        public void SetModulationType(SGModulationType modulation)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The unqualified Reset() binds to the inherited member, not back to this explicit
        /// implementation, so it does not recurse.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            Reset();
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
