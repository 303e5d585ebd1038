/*
 * Drives a Keithley 2303 supply over IEEE 488 with SCPI text commands, reading replies and the
 * event status register through the inherited instrument methods. The limits are fixed fields, 15
 * V and 5 A, and SetRange adds a rule that ties the allowed current range to the voltage. Current
 * is always written as a limit. Over-current protection is built on SetCurrent by switching the
 * limit type to TRIP afterwards. As in the other supply classes, each public method rethrows any
 * exception with Header and its own name put in front of Source.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply
{
    public class PS_KEITHLEY2303 : IEEE488Instrument, IPowerSupply
    {
        private const string Header = "PS_KEITHLEY2303: ";
        /// <summary>
        /// Compared as doubles in the range checks, so 5 and 15 are inclusive upper bounds. The
        /// error messages repeat these numbers as literal text, so the two must change together.
        /// </summary>
        private int MaxCurrentLimit = 5;
        private int MaxVoltageLimit = 15;

        public PS_KEITHLEY2303()
        { }

        /// <summary>
        /// Same check as the 2200 classes but with mask 0x38, which leaves out bit value 4. A
        /// register of 0x04 gives 0x04 &amp; 0x38 = 0 and counts as no error, while 0x14 gives 0x10
        /// and counts as one.
        /// </summary>
        private bool IsError(out byte esrValue)
        {
            esrValue = 0xFF;
            try
            {
                esrValue = base.GetESR();
                if ((esrValue & 0x38) != 0)
                {
                    //Operation error, Execution error or Command error bits are set
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                e.Source = Header + " Is Error: " + e.Source;
                throw e;
            }
        }
        public void EnableOutput(bool onOff)
        {
            try
            {
                // No status check follows; any event bit set by this write stays latched until the
                // next status read made by another method.
                if (onOff) base.WriteString(":OUTP:STAT ON"); else base.WriteString(":OUTP:STAT OFF");
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableOutput " + e.Source;
                throw e;
            }
        }
        public void SetVoltage(double volts)
        {
            try
            {
                // Inclusive range 0 to 15. For example, 15 is sent as ":SOUR:VOLT:LEV:IMM 15",
                // while 15.5 throws before anything is written.
                if (volts < 0 || volts > this.MaxVoltageLimit) throw new ArgumentOutOfRangeException("Volts ", volts, " Valid range of voltages is 0 ~ 15");
                string command = String.Format(CultureInfo.InvariantCulture, ":SOUR:VOLT:LEV:IMM {0}", volts);
                base.WriteString(command);
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set voltage level.", esr));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVoltage " + e.Source;
                throw e;
            }
        }
        public double GetVoltage()
        {
            try
            {
                // Queries the programmed level; no status check follows the read.
                base.WriteString(":SOUR:VOLT:LEV:IMM:AMPL?");
                double voltage = base.ReadDouble();
                return voltage;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetVoltage " + e.Source;
                throw e;
            }
        }
        public double MeasureVoltage()
        {
            try
            {
                base.WriteString(":MEAS:VOLT?");
                double voltage = base.ReadDouble();
                return voltage;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasureVoltage " + e.Source;
                throw e;
            }
        }
        public void SetCurrent(double amps)
        {
            try
            {
                // The range check comes before any write, so a rejected value leaves the
                // instrument untouched.
                if (amps < 0 || amps > this.MaxCurrentLimit) throw new ArgumentOutOfRangeException("Amps ", amps, " Valid range of current is 0 ~ 5");
                // The limit type is forced to LIM on every call. SetOverCurrentProtection relies
                // on this and writes its own type afterwards.
                base.WriteString(":CURR:LIM:TYPE LIM");
                // Same truncation as the 2200 classes: the invariant text is cut to 10 characters
                // unless it is in exponent form. So 1.23456789012 is sent as ":CURR:LIM:VAL
                // 1.23456789".
                string Axis = System.Convert.ToString(amps, CultureInfo.InvariantCulture);
                if (Axis.Length > 10 && Axis.IndexOf('E') < 0)
                    Axis = Axis.Substring(0, 10);
                string command = String.Format(":CURR:LIM:VAL {0}", Axis);
                base.WriteString(command);
                byte esr;
                // Event bits stay set until read, so one check covers both the type and the value
                // writes.
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set current.", esr));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetCurrent " + e.Source;
                throw e;
            } 
        }
        public double GetCurrent()
        {
            try
            {
                // Reads back the limit value written by SetCurrent; status is checked only after
                // the reply has been consumed.
                base.WriteString(":SOUR:CURR:LIM:VAL?");
                double current = base.ReadDouble();

                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to get current.", esr));

                return current;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetCurrent " + e.Source;
                throw e;
            }
        }
        public double MeasureCurrent()
        {
            try
            {
                base.WriteString(":MEAS:CURR?");
                double current = base.ReadDouble();
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read current level.", esr));
                // Reads the output state and writes it straight back, so the output is left as
                // found; EnableOutputStatus runs its own status check before the write.
                EnableOutput(EnableOutputStatus()); 
                return current;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasureCurrent " + e.Source;
                throw e;
            } 
        }
        public void SetOverVoltageProtection(double thresholdVolts, bool onOff)
        {
            try
            {
                throw new NotImplementedException("SetOverVoltageProtection is not valid for KEITHLEY 2303");
            }
            catch (Exception e)
            {
                e.Source = Header + "SetOverVoltageProtection " + e.Source;
                throw e;
            }   
        }
        public double GetOverVoltageThreshold()
        {
            try
            {
                throw new NotImplementedException("GetOverVoltageThreshold is not valid for KEITHLEY 2303");
            }
            catch (Exception e)
            {
                e.Source = Header + "GetOverVoltageThreshold " + e.Source;
                throw e;
            } 
        }
        public bool IsOverVoltageTripped()
        {
            try
            {
                throw new NotImplementedException("IsOverVoltageTripped is not valid for KEITHLEY 2303");
            }
            catch (Exception e)
            {
                e.Source = Header + "IsOverVoltageTripped " + e.Source;
                throw e;
            }  
        }
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                // Set limit to trip, set the current limit to the desired amps.
                SetCurrent(thresholdAmps);
                // SetCurrent above has validated thresholdAmps (0 to 5) and written type LIM and
                // the value. The type below must be written after it, or SetCurrent's LIM would
                // replace TRIP.
                if (enabled)
                {
                    base.WriteString(":CURR:LIM:TYPE TRIP");
                }
                else
                { // disabled
                    base.WriteString(":CURR:LIM:TYPE LIM");
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetOverCurrentProtection " + e.Source;
                throw e;
            }
        }
        public double GetOverCurrentThreshold()
        {
            try
            {
                throw new NotImplementedException("GetOverCurrentThreshold is not valid for KEITHLEY 2303");
            }
            catch (Exception e)
            {
                e.Source = Header + "GetOverCurrentThreshold " + e.Source;
                throw e;
            } 
        }
        public bool IsOverCurrentTripped()
        {
            try
            {
                throw new NotImplementedException("IsOverCurrentTripped is not valid for KEITHLEY 2303");
            }
            catch (Exception e)
            {
                e.Source = Header + "IsOverCurrentTripped " + e.Source;
                throw e;
            } 
        }
        /// <summary>
        /// Only the current is sent, as the sense range; the voltage only decides whether a current
        /// above 3 A is allowed. For example, (2, 15) sends "SENS:CURR:RANG 2", (4, 9) sends
        /// "SENS:CURR:RANG 4", and (4, 12) throws. Both maximum checks come first, so (6, 5) throws
        /// on current even though the voltage is within 9.
        /// </summary>
        public void SetRange(double current, double voltage)
        {
            try
            {
                if (current > this.MaxCurrentLimit) throw new ArgumentOutOfRangeException("Current ", current, " The maximum value of current is 5A");
                if (voltage > this.MaxVoltageLimit) throw new ArgumentOutOfRangeException("Voltage ", voltage, " The maximum value of voltage is 15V");

                if (current <= 3)
                {
                    string command = String.Format(CultureInfo.InvariantCulture, "SENS:CURR:RANG {0}", current);
                    base.WriteString(command);
                }
                else if ( (current > 3) && voltage <= 9)
                {
                    string command = String.Format(CultureInfo.InvariantCulture, "SENS:CURR:RANG {0}", current);
                    base.WriteString(command);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Current ", current, " The maximum value of current is 3A for voltages more than 9");
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRange " + e.Source;
                throw e;
            }  
        }
        public bool EnableOutputStatus()
        {
            try
            {
                base.WriteString(":OUTP:STAT?");
                string outstatus = base.ReadString();
                bool isOutputEnabled = false;
                // A reply beginning with ON or 1 counts as enabled; any other reply, such as OFF
                // or 0, gives false. The status check runs only after the reply has been read.
                if (outstatus.StartsWith("ON") || outstatus.StartsWith("1"))
                    isOutputEnabled = true;

                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read output power status.", esr));

                return isOutputEnabled;
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableOutputStatus " + e.Source;
                throw e;
            }  
        }
        public void ClearTripCondition()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// The interface's Reset is implemented explicitly and forwards to the Reset this class
        /// inherits.
        /// </summary>
        void IPowerSupply.Reset()
        {
            this.Reset();
        }
    }
}
