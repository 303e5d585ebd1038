/*
 * Drives Keithley 2200-series single-output supplies over IEEE 488. It writes SCPI text commands
 * and reads the replies through the inherited WriteString, ReadDouble, ReadInteger, ReadString and
 * GetESR. Setters validate the value against the model's limits, write the command, then call
 * IsError, which reads the standard event status register and reports whether an error bit is set.
 * Every public method rethrows any exception with the model Header and its own name put in front
 * of Source, which leaves a trail across nested calls. The subclasses at the end only fix the
 * Header text and the two limits used by that shared validation.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Shared behaviour for every 2200 model. A subclass must supply Header, which is the Source
    /// prefix in every error, and the two limits that bound SetVoltage, SetCurrent and
    /// SetOverVoltageProtection.
    /// </summary>
    public abstract class PS_KEITHLEY2200 : IEEE488Instrument, IPowerSupply
    {

        public PS_KEITHLEY2200()
        { }
        public abstract string Header { get; }

        public abstract double MaxCurrentLimit { get; }
        public abstract double MaxVoltageLimit { get; }

        /// <summary>
        /// Reads the event status register and returns true when any bit in 0x3C (values 4, 8, 16
        /// or 32) is set. For example, 0x01 gives 0x01 &amp; 0x3C = 0 and false, while 0x24 gives
        /// 0x24 and true. Callers use it to learn whether their preceding command failed, so it is
        /// called after the command and after any pending reply has been read.
        /// </summary>
        private bool IsError(out byte esrValue)
        {
            // Preset to 0xFF; on a normal return it is always replaced by the register value read
            // below.
            esrValue = 0xFF;
            try
            {
                esrValue = base.GetESR();
                if ((esrValue & 0x3C) != 0)
                {
                    //Operation error , Query error or Execution error or Command error bits are set
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // The Source gets " Is Error: " here, and the caller's own catch then puts its
                // prefix in front. A failed status read therefore ends up as Header, caller name,
                // Header, " Is Error: ", original source.
                e.Source = this.Header + " Is Error: " + e.Source;
                throw e;
            }
        }
        public void EnableOutput(bool onOff)
        {
            try
            {
                // The state is sent as 1 or 0; the status check below turns any error bit into an
                // InstrumentException that carries the register value in hex.
                if (onOff) base.WriteString("OUTP 1"); else base.WriteString("OUTP 0");
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable output.", esr));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableOutput " + e.Source;
                throw e;
            }
        }

        public void SetVoltage(double volts)
        {
            try
            {
                // The range is inclusive at both ends: on the 20 V model 0 and 20 pass and 20.1
                // throws. The exception is thrown inside the try, so its Source also gets the
                // Header prefix.
                if (volts < 0 || volts > this.MaxVoltageLimit) throw new ArgumentOutOfRangeException("Volts ", volts, " Valid range of voltages is 0 ~ " + this.MaxVoltageLimit.ToString());
                // Formatted with the invariant culture, so the decimal separator is always a point,
                // as in "VOLT 1.5".
                string command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "VOLT {0}", volts);
                base.WriteString(command);
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set voltage level.", esr));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVoltage " + e.Source;
                throw e;
            }
        }

        public double GetVoltage()
        {
            try
            {
                // The reply is read straight after the query, before anything else is written, and
                // no status check follows. The value returned is whatever ReadDouble parses.
                base.WriteString("VOLT?");
                double voltage = base.ReadDouble();
                return voltage;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVoltage " + e.Source;
                throw e;
            }
        }

        public double MeasureVoltage()
        {
            try
            {
                // Asks for the measured output voltage, as opposed to the programmed level that
                // GetVoltage reads with VOLT?.
                base.WriteString("MEAS:VOLT?");
                double voltage = base.ReadDouble();
                return voltage;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureVoltage " + e.Source;
                throw e;
            }
        }

        public void SetCurrent(double amps)
        {
            try
            {
                // Same inclusive check as SetVoltage, against MaxCurrentLimit: on the 72 V model 1
                // A passes and 1.01 throws.
                if (amps < 0 || amps > this.MaxCurrentLimit) throw new ArgumentOutOfRangeException("Amps ", amps, " Valid range of currents is 0 ~ " + this.MaxCurrentLimit.ToString());
                // Convert.ToString uses the invariant culture and can give long forms such as
                // "0.123456789012"; the cut below keeps the first 10 characters, "0.12345678".
                string Axis = System.Convert.ToString(amps, System.Globalization.CultureInfo.InvariantCulture);
                // Truncation is not rounding; a string in exponent form, such as "1E-05", is never
                // cut, so its exponent is kept.
                if (Axis.Length > 10 && Axis.IndexOf('E') < 0)
                    Axis = Axis.Substring(0, 10);
                // Axis is already text, so this Format needs no culture. With amps 0.123456789012
                // the command becomes "CURR 0.12345678".
                string command = String.Format("CURR {0}", Axis);
                base.WriteString(command);
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set current.", esr));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetCurrent " + e.Source;
                throw e;
            }
        }

        public double GetCurrent()
        {
            try
            {
                base.WriteString("CURR?");
                double current = base.ReadDouble();
                byte esr;
                // The status is read only after the CURR? reply has been consumed, so the ESR
                // query does not cut into a pending answer.
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to get current.", esr));
                return current;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetCurrent " + e.Source;
                throw e;
            }
        }

        public double MeasureCurrent()
        {
            try
            {
                base.WriteString("MEAS:CURR?");
                double current = base.ReadDouble();
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read current level.", esr));

                // Reads the output state and writes the same state back, leaving the output as it
                // was. A trimmed reply of "ON" or "1.", or one starting with '1', counts as on;
                // any other reply counts as off.
                base.WriteString("OUTP:STAT?");
                string onstatus = base.ReadString().Trim();
                if (onstatus == "ON" || onstatus == "1." || onstatus[0] == '1')
                    base.WriteString("OUTP:STAT ON");
                else
                    base.WriteString("OUTP:STAT OFF");
       
                // This second status check covers the OUTP:STAT commands; the first one covered
                // only the measurement query.
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to measure current.", esr));
                return current;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureCurrent " + e.Source;
                throw e;
            }
        }

        public void SetOverVoltageProtection(double thresholdVolts, bool onOff)
        {
            try
            {
                // The threshold shares the voltage limit and its inclusive range, and is formatted
                // with the invariant culture like SetVoltage.
                if (thresholdVolts < 0 || thresholdVolts > this.MaxVoltageLimit) throw new ArgumentOutOfRangeException("Volts ", thresholdVolts, " Valid range of threshold voltages is 0 ~ " + this.MaxVoltageLimit.ToString());
                string command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "VOLT:PROT {0}", thresholdVolts);
                base.WriteString(command);
                // The protection state goes out as a separate command after the level.
                if (onOff)
                    base.WriteString("VOLT:PROT:STAT 1");
                else
                    base.WriteString("VOLT:PROT:STAT 0");
                byte esr;
                // Event status bits stay set until read, so this single check reports an error
                // from either of the two writes above.
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set voltage protection.", esr));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetOverVoltageProtection " + e.Source;
                throw e;
            }
        }

        public double GetOverVoltageThreshold()
        {
            try
            {
                // Reads back the protection level that SetOverVoltageProtection writes with
                // VOLT:PROT.
                base.WriteString("VOLT:PROT?");
                double thresholdVolts = base.ReadDouble();
                return thresholdVolts;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetOverVoltageThreshold " + e.Source;
                throw e;
            }
        }

        public bool IsOverVoltageTripped()
        {
            try
            {
                throw new NotImplementedException("IsOverVoltageTripped is not valid for KEITHLEY 2200");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsOverVoltageTripped " + e.Source;
                throw e;
            }
        }

        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                throw new NotImplementedException("SetOverCurrentProtection is not valid for KEITHLEY 2200");

            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetOverCurrentProtection " + e.Source;
                throw e;
            }
        }

        public double GetOverCurrentThreshold()
        {
            try
            {
                throw new NotImplementedException("GetOverCurrentThreshold is not valid for KEITHLEY 2200");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetOverCurrentThreshold " + e.Source;
                throw e;
            }
        }

        public bool IsOverCurrentTripped()
        {
            try
            {
                throw new NotImplementedException("IsOverCurrentTripped is not valid for KEITHLEY 2200");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsOverCurrentTripped " + e.Source;
                throw e;
            }
        }

        public void SetRange(double current, double voltage)
        {
            try
            {
                throw new NotImplementedException("SetRange is not valid for KEITHLEY 2200");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRange " + e.Source;
                throw e;
            }
        }
        public void ClearTripCondition()
        {
            try
            {
                throw new NotImplementedException("ClearTripCondition is not valid for KEITHLEY 2200");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "ClearTripCondition " + e.Source;
                throw e;
            }

        }
        public bool EnableOutputStatus()
        {
            try
            {
                base.WriteString("OUTP?");
                int bStatus = -1;
                bStatus = base.ReadInteger(); //Expects the string to be exactly 1 or 0.
                byte esr;
                if (IsError(out esr))
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read output power status.", esr));
                bool isOutputEnabled = false;
                // Only an exact 1 reports enabled; 0 and any other integer leave the result false.
                if (bStatus == 1)
                    isOutputEnabled = true;
                else if (bStatus == 0)
                    isOutputEnabled = false;
                return isOutputEnabled;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableOutputStatus " + e.Source;
                throw e;
            }
        }
        /// <summary>
        /// The interface's Reset is implemented explicitly and forwards to the Reset this class
        /// inherits, since the class declares no other Reset of its own.
        /// </summary>
        void IPowerSupply.Reset()
        {
            this.Reset();
        }
    }
    /// <summary>
    /// 20 V, 5 A model: SetVoltage and SetOverVoltageProtection accept 0 to 20, and SetCurrent
    /// accepts 0 to 5.
    /// </summary>
    public class PS_KEITHLEY2200_20_5 : PS_KEITHLEY2200
    {
        public override string Header { get { return "PS_KEITHLEY2200_20_5"; } }

        public override double MaxCurrentLimit
        {
            get { return 5; }
        }

        public override double MaxVoltageLimit
        {
            get { return 20; }
        }
    }
    /// <summary>
    /// 32 V, 3 A model: voltages 0 to 32, currents 0 to 3.
    /// </summary>
    public class PS_KEITHLEY2200_32_3 : PS_KEITHLEY2200
    {
        public override string Header { get { return "PS_KEITHLEY2200_32_3"; } }

        public override double MaxCurrentLimit
        {
            get { return 3; }
        }

        public override double MaxVoltageLimit
        {
            get { return 32; }
        }
    }
    /// <summary>
    /// 60 V, 2 A model: voltages 0 to 60, currents 0 to 2.
    /// </summary>
    public class PS_KEITHLEY2200_60_2 : PS_KEITHLEY2200
    {
        public override string Header { get { return "PS_KEITHLEY2200_60_2"; } }

        public override double MaxCurrentLimit
        {
            get { return 2; }
        }

        public override double MaxVoltageLimit
        {
            get { return 60; }
        }
    }
    /// <summary>
    /// 72 V, 1 A model: voltages 0 to 72, currents 0 to 1.
    /// </summary>
    public class PS_KEITHLEY2200_72_1 : PS_KEITHLEY2200
    {
        public override string Header { get { return "PS_KEITHLEY2200_72_1"; } }

        public override double MaxCurrentLimit
        {
            get { return 1; }
        }

        public override double MaxVoltageLimit
        {
            get { return 72; }
        }

    }
    /// <summary>
    /// 30 V, 5 A model: voltages 0 to 30, currents 0 to 5.
    /// </summary>
    public class PS_KEITHLEY2200_30_5 : PS_KEITHLEY2200
    {
        public override string Header { get { return "PS_KEITHLEY2200_30_5"; } }

        public override double MaxCurrentLimit
        {
            get { return 5; }
        }

        public override double MaxVoltageLimit
        {
            get { return 30; }
        }
    }
}
