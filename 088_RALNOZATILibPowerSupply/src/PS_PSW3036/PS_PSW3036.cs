/*
 * Drives a single-output IEEE 488 power supply by writing SCPI text commands and reading numeric
 * replies through inherited instrument methods. Every command passes through SendCommand, which
 * calls the inherited Clear, writes the text and, for setters, checks the standard event status
 * register at once. Queries pass false to skip that check, read the reply first and then call
 * CheckESR. Each public method prefixes Header and its own name to the exception's Source before
 * rethrowing.
 */
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;
using System;
using System.Globalization;

namespace RALNOZA.TILib.PowerSupply.PS_PSW3036
{
    public class PS_PSW3036 : IEEE488Instrument, IPowerSupply
    {
        /// <summary>
        /// Joined to method names with no separator, so a failure in GetVoltage gets a Source
        /// starting "PSW3036GetVoltage ". Being a public mutable field, changing it changes the
        /// prefix of every later failure.
        /// </summary>
        public string Header = "PSW3036";
        #region set/get property
        public double RangeLowMaxVoltage
        {
            get;
            set;
        }
        public double RangeHighMaxVoltage
        {
            get;
            set;
        }
        public double RangeLowMaxCurrent
        {
            get;
            set;
        }
        public double RangeHighMaxCurrent
        {
            get;
            set;
        }
        #endregion
        #region coding
        public void EnableOutput(bool onOff)
        {
            try
            {
                // Uses the one-argument SendCommand, so an error bit set by this write throws
                // InstrumentException before the method returns.
                this.SendCommand("OUTP:STAT:IMM " + (onOff ? "ON" : "OFF"));
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "EnableOutput " + exception.Source;
                throw exception;
            }
        }
        public void SetVoltage(double volts)
        {
            try
            {
                // volts is formatted with the invariant culture, so a locale that uses a comma as
                // the decimal separator still sends "1.5" rather than "1,5".
                this.SendCommand("SOUR:VOLT:LEV:IMM:AMPL " + volts.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "SetVoltage " + exception.Source;
                throw exception;
            }
        }
        public double GetVoltage()
        {
            double volts;
            try
            {
                // The ESR check is left until after ReadDouble has consumed the reply; if CheckESR
                // then throws, the value already read is discarded and never returned.
                this.SendCommand("SOUR:VOLT:LEV:IMM:AMPL?", false);
                volts = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "GetVoltage " + exception.Source;
                throw exception;
            }
            return volts;
        }
        public double MeasureVoltage()
        {
            double volts;
            try
            {
                // Same write, read, then check order as GetVoltage, with the measure query in
                // place of the setpoint query.
                this.SendCommand("MEAS:VOLT?", false);
                volts = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "MeasureVoltage " + exception.Source;
                throw exception;
            }
            return volts;
        }
        public void SetCurrent(double amps)
        {
            try
            {
                // Like SetVoltage, this goes through the checking overload, so the ESR is read
                // right after the setpoint is written.
                this.SendCommand("SOUR:CURR:LEV:IMM:AMPL " + amps.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "SetCurrent " + exception.Source;
                throw exception;
            }
        }
        public double GetCurrent()
        {
            double amps;
            try
            {
                this.SendCommand("SOUR:CURR:LEV:IMM:AMPL?", false);
                amps = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "GetCurrent " + exception.Source;
                throw exception;
            }
            return amps;
        }
        public double MeasureCurrent()
        {
            double amps;
            try
            {
                this.SendCommand("MEASURE:CURRENT?", false);
                amps = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "MeasureCurrent " + exception.Source;
                throw exception;
            }
            return amps;
        }
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                // The threshold is written first, then the ON/OFF state. Both writes pass false,
                // and no CheckESR follows, so this method reads no ESR at all.
                this.SendCommand("SOUR:VOLT:PROT:LEV " + thresholdVolts.ToString(CultureInfo.InvariantCulture), false);
                this.SendCommand("SOUR:VOLT:PROT:STAT " + (enabled ? "ON" : "OFF"), false);
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "SetOverVoltageProtection " + exception.Source;
                throw exception;
            }
        }
        public double GetOverVoltageThreshold()
        {
            double volts;
            try
            {
                this.SendCommand("SOUR:VOLT:PROT:LEV?", false);
                volts = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "GetOverVoltageThreshold " + exception.Source;
                throw exception;
            }
            return volts;
        }
        public bool IsOverVoltageTripped()
        {
            bool tripped;
            try
            {
                this.SendCommand("OUTPut:PROTection:TRIPped?", false);
                // Any nonzero integer counts as tripped: a reply of 1 or 2 both give true, only 0
                // gives false. IsOverCurrentTripped sends the identical query, so both methods
                // report the same flag.
                tripped = this.ReadInteger() != 0;
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "IsOverVoltageTripped " + exception.Source;
                throw exception;
            }
            return tripped;
        }
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                this.SendCommand("SOUR:CURR:PROT:LEV " + thresholdAmps.ToString(CultureInfo.InvariantCulture), false);
                this.SendCommand("SOUR:CURR:PROT:STAT " + (enabled ? "ON" : "OFF"), false);
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "SetOverCurrentProtection " + exception.Source;
                throw exception;
            }
        }
        public double GetOverCurrentThreshold()
        {
            double amps;
            try
            {
                this.SendCommand("SOUR:CURR:PROT:LEV?", false);
                amps = this.ReadDouble();
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "GetOverCurrentThreshold " + exception.Source;
                throw exception;
            }
            return amps;
        }
        public bool IsOverCurrentTripped()
        {
            bool tripped;
            try
            {
                this.SendCommand("OUTPut:PROTection:TRIPped?", false);
                tripped = this.ReadInteger() != 0;
                this.CheckESR();
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "IsOverCurrentTripped " + exception.Source;
                throw exception;
            }
            return tripped;
        }
        public void SetRange(double current, double voltage)
        {
            // Thrown outside any try block, so unlike the other methods its Source is not prefixed
            // with Header.
            throw new Exception("Method not Implemented: This Supply only has one range");
        }
        public void ClearTripCondition()
        {
            try
            {
                // Sent through the one-argument overload, so the ESR is checked after the clear
                // command is written.
                this.SendCommand("OUTPut:PROTection:CLEar");
            }
            catch (Exception exception)
            {
                exception.Source = this.Header + "ClearTripCondition " + exception.Source;
                throw exception;
            }
        }
        #endregion
        #region Private Functionc
        /// <summary>
        /// Setter shorthand: defaulting checkESR to true makes every call that omits it verify the
        /// ESR right after writing.
        /// </summary>
        private void SendCommand(string commandString)
        {
            this.SendCommand(commandString, true);
        }
        /// <summary>
        /// Clear runs before each write. Queries must pass false here, because the reply has to be
        /// read before CheckESR is called.
        /// </summary>
        private void SendCommand(string commandString, bool checkESR)
        {
            this.Clear();
            this.WriteString(commandString);
            if (checkESR)
            {
                this.CheckESR();
            }
        }
        private void CheckESR()
        {
            byte esrValue = this.GetESR();
            // Mask 60 is 0x3C, bits 2 through 5 of the IEEE 488.2 event status register (query,
            // device-dependent, execution and command errors). For example, ESR 0x20 gives 0x20 &
            // 60 = 32, so it throws "ESR 0x20 indicates error"; ESR 0x01 gives 0 and passes.
            if ((esrValue & 60) != 0)
            {
                throw new InstrumentException(string.Format("ESR 0x{0:x} indicates error", esrValue));
            }
        }
        #endregion
        /// <summary>
        /// Explicit interface implementation, so callers holding an IPowerSupply reach the
        /// inherited Reset through this forwarder.
        /// </summary>
        void IPowerSupply.Reset()
        {
            base.Reset();
        }
    }
}
