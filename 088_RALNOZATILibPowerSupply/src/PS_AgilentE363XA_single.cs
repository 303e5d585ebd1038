/*
 * Drives a single-output SCPI power supply over IEEE 488 with the same send-and-check scheme as
 * PS_AgilentE363XA, but with no output selection. SendCommand clears the interface and writes the
 * string; settings check the Event Status Register at once, while queries read their numeric reply
 * first and check the register afterwards. Each public method catches any exception, prefixes its
 * Source with Header and the method name, and rethrows it. Derived classes supply Header and the
 * low and high range limits.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.PowerSupply
{   
    /// <summary>
    ///  E363XA GPIB-interfaced Programmable Power Supply
    /// </summary>
    public abstract class PS_AgilentE363XA_single : IEEE488Instrument, IPowerSupply
    {
        /// <summary>
        /// Prefix for exception Source text; the method name is appended straight after it, so it
        /// should end with a space.
        /// </summary>
        public abstract string Header {get;}
        /// <summary>
        /// Voltage and current limits of the low and high output ranges, supplied per model by
        /// derived classes.
        /// </summary>
        public abstract double RangeLowMaxVoltage { get;}
        public abstract double RangeHighMaxVoltage { get;}
        public abstract double RangeLowMaxCurrent { get;}
        public abstract double RangeHighMaxCurrent { get;}

        #region IPowerSupply Methods ...
        /// <summary>
        /// One command either way: true sends "OUTPUT ON" and false sends "OUTPUT OFF", with the
        /// ESR checked after the write.
        /// </summary>
        public void EnableOutput(bool onOff)
        {
            try
            {
                SendCommand("OUTPUT " + (onOff ? "ON" : "OFF"));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// The value goes to the device as given, with no range check here; a rejection is reported
        /// only through the ESR check after the write, as an InstrumentException.
        /// </summary>
        public void SetVoltage(double volts)
        {
            try
            {
                // The invariant culture keeps a period decimal separator; a comma, as in
                // "VOLTAGE 5,5", would make the device reject the command.
                SendCommand("VOLTAGE " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sends VOLTAGE? with the ESR check held back, reads the reply as a double, then checks
        /// the ESR; an error bit throws and the value read is discarded.
        /// </summary>
        public double GetVoltage()
        {
            try
            {
                SendCommand("VOLTAGE?", false);
                double volts = base.ReadDouble();
                CheckESR();

                return volts;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// The SCPI MEASURE:VOLTAGE? query returns the measured output voltage rather than the
        /// programmed one; it follows the same send, read, check order as GetVoltage.
        /// </summary>
        public double MeasureVoltage()
        {
            try
            {
                SendCommand("MEASURE:VOLTAGE?", false);
                double volts = base.ReadDouble();
                CheckESR();

                return volts;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Current setting in invariant culture, e.g. 0.25 gives "CURRENT 0.25"; the ESR is checked
        /// after the write.
        /// </summary>
        public void SetCurrent(double amps)
        {
            try
            {
                SendCommand("CURRENT " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Programmed current, read before the ESR check so the reply is consumed first.
        /// </summary>
        public double GetCurrent()
        {
            try
            {
                SendCommand("CURRENT?", false);
                double amps = base.ReadDouble();
                CheckESR();

                return amps;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Measured output current, with the same read-then-check order as the other queries.
        /// </summary>
        public double MeasureCurrent()
        {
            try
            {
                SendCommand("MEASURE:CURRENT?", false);
                double amps = base.ReadDouble();
                CheckESR();

                return amps;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over-voltage protection parameters and turns protection On/Off
        /// </summary>
        /// <param name="thresholdVolts">Threshold voltage in Volts</param>
        /// <param name="enabled">Sets protection On(true) or Off(false)</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
                throw ex;
            }
        }

        public double GetOverVoltageThreshold()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverVoltageThreshold " + ex.Source;
                throw ex;
            }
        }

        public bool IsOverVoltageTripped()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverVoltageTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over-current protection parameters and turns protection On/Off
        /// </summary>
        /// <param name="thresholdAmps">Threshold current in Amps</param>
        /// <param name="enabled">Sets protection On(true) or Off(false)</param>
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
                throw ex;
            }
        }

        public double GetOverCurrentThreshold()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverCurrentThreshold " + ex.Source;
                throw ex;
            }
        }

        public bool IsOverCurrentTripped()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverCurrentTripped " + ex.Source;
                throw ex;
            }
        }

        public void SetRange(double current, double voltage)
        {
        }

        public void ClearTripCondition()
        {
            try
            {
                // Sends VOLTAGE:PROTECTION:CLEAR with the ESR check, so a device that refuses the
                // clear raises an InstrumentException whose Source carries the prefix.
                SendCommand("VOLTAGE:PROTECTION:CLEAR");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }
        }
        #endregion // IPowerSupply Methods ...

        #region Private & Protected Methods...

        /// <summary>
        /// Send command to Power Supply via GPIB
        /// </summary>
        /// <param name="commandString">SCPI formatted Command String</param>
        private void SendCommand(string commandString)
        {
            // Used for settings, which are always followed by an ESR check.
            SendCommand(commandString, true);
        }

        /// <summary>
        /// Send command to Power Supply via GPIB and optionally check Event Status Register (ESR)
        /// </summary>
        /// <param name="commandString">SCPI formatted Command String</param>
        /// <param name="checkESR">if <i>true</i> the ESR is checked after command is sent</param>
        private void SendCommand(string commandString, bool checkESR)
        {
            // base.Clear() runs before every write; queries pass checkESR as false so their reply
            // is read before the status check.
            base.Clear();
            base.WriteString(commandString);

            if (checkESR) CheckESR();
        }

        /// <summary>
        /// Check Event Status Register (ESR) for command syntax and execution errors
        /// Thow exception if problems found
        /// </summary>
        private void CheckESR()
        {
            // Bits 2 to 5 (mask 0x3c) are the IEEE 488.2 error bits; e.g. 0x10 & 0x3c = 0x10
            // throws "ESR 0x10 indicates error", while 0x01 & 0x3c = 0 passes.
            byte esr = base.GetESR();
            
            // Check for command syntax or execution errors
            if ((esr & 0x3c) != 0)
            {
                throw new TILib.CustomException.InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        #endregion // Private & Protected Methods...

        /// <summary>
        /// Explicit interface member, reachable only through an IPowerSupply reference; it calls
        /// the base Reset.
        /// </summary>
        void IPowerSupply.Reset() {
            base.Reset();
        }


    }	// PS_AgilentE363XA_single
}	// namespace
