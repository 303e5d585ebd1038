/*
 * Drives a family of single-output bench supplies by writing text commands and reading numeric
 * replies through the inherited instrument methods. Every public operation goes through
 * SendCommand, which clears the instrument and writes the command; for settings it also checks the
 * event status register at once, while queries defer that check until their reply is read. Each
 * model subclass supplies only a header string and four range limits, which SetRange compares
 * against before choosing the low or high voltage range. Failures are rethrown with the model
 * header and method name prefixed to the exception Source.
 */
using System;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Holds all command logic; a concrete model only overrides Header and the four range limits,
    /// so adding a model means one small subclass with its own numbers.
    /// </summary>
    public abstract class PS_AgilentE364XA_single : Instrument.IEEE488Instrument, IPowerSupply
    {
        #region Constructors

        protected PS_AgilentE364XA_single()
            : base()
        {
        }

        #endregion

        #region Channel Virutal Properties

        /// <summary>
        /// Prefixed to the Source of every exception rethrown here; the subclasses return the model
        /// name followed by ": ", so a failure reads like "PS_AgilentE3640A: SetVoltage " plus the
        /// original Source.
        /// </summary>
        public abstract string Header { get; }

        /// <summary>
        /// The four limits below are read only by SetRange: a voltage at or below this value
        /// selects the low range, and anything above it the high range.
        /// </summary>
        public abstract double RangeLowMaxVoltage { get; }

        public abstract double RangeHighMaxVoltage { get; }

        public abstract double RangeLowMaxCurrent { get; }

        public abstract double RangeHighMaxCurrent { get; }

        #endregion

        #region IPowerSupply_Members
        
		/// <summary>
		/// Every public method follows the same shape: do the work inside try, and on any exception
		/// prepend Header and the method name to Source before rethrowing, leaving the exception
		/// type and message as they were.
		/// </summary>
		public void EnableOutput(bool onOff)
        {
            try
            {
                SendCommand("OUTPUT " + (onOff ? "ON" : "OFF"));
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
                // Invariant culture keeps the decimal point a period, so 5.5 is sent as "5.5" even
                // when the current culture would write "5,5".
                SendCommand("VOLTAGE " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetVoltage " + e.Source;
                throw e;
            }
        }

        public double GetVoltage()
        {
            double volts;
            try
            {
                // Queries pass false so no status check runs between writing the query and reading
                // the reply; CheckESR runs only after ReadDouble has consumed the value.
                SendCommand("VOLTAGE?", false);
                volts = ReadDouble();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetVoltage " + e.Source;
                throw e;
            }
            return volts;
        }

        public double MeasureVoltage()
        {
            double volts;
            try
            {
                SendCommand("MEASURE:VOLTAGE?", false);
                // MEASURE:VOLTAGE? asks for the measured output, while VOLTAGE? in GetVoltage
                // returns the programmed setting.
                volts = ReadDouble();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasureVoltage " + e.Source;
                throw e;
            }
            return volts;
        }

        public void SetCurrent(double amps)
        {
            try
            {
                SendCommand("CURRENT " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                e.Source = Header + "SetCurrent " + e.Source;
                throw e;
            }
        }

        public double GetCurrent()
        {
            double amps;
            try
            {
                SendCommand("CURRENT?", false);
                amps = ReadDouble();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetCurrent " + e.Source;
                throw e;
            }
            return amps;
        }

        public double MeasureCurrent()
        {
            double amps;
            try
            {
                SendCommand("MEASURE:CURRENT?", false);
                amps = ReadDouble();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasureCurrent " + e.Source;
                throw e;
            }
            return amps;
        }

        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                // Enabling writes the level before switching protection on, so protection is not
                // armed with an earlier level; disabling switches it off first and still stores
                // the new level.
                if (enabled)
                {
                    SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    SendCommand("VOLTAGE:PROTECTION:STATE ON");
                }
                else
                {
                    SendCommand("VOLTAGE:PROTECTION:STATE OFF");
                    SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetOverVoltageProtection " + e.Source;
                throw e;
            }
        }

        public double GetOverVoltageThreshold()
        {
            double thresholdVolts;
            try
            {
                SendCommand("VOLTAGE:PROTECTION:LEVEL?", false);
                thresholdVolts = ReadDouble();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetOverVoltageThreshold " + e.Source;
                throw e;
            }
            return thresholdVolts;
        }

        public bool IsOverVoltageTripped()
        {
            int overProt;
            try
            {
                SendCommand("VOLTAGE:PROTECTION:TRIPPED?", false);
                overProt = ReadInteger();
                CheckESR();
            }
            catch (Exception e)
            {
                e.Source = Header + "IsOverVoltageTripped " + e.Source;
                throw e;
            }
            // Any nonzero reply counts as tripped; 0 returns false and 1 returns true.
            return Convert.ToBoolean(overProt);
        }

        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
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
                throw new Exception("The method or operation is not implemented.");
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
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception e)
            {
                e.Source = Header + "IsOverCurrentTripped " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Example for the E3640A: SetRange(2.5, 5) has 5 V at or below 8 and 2.5 A within 3 A, so
        /// it sends LOW. SetRange(2.0, 15) takes the high branch and passes 15 ≤ 20, then throws
        /// because 2.0 A exceeds 1.5 A, and nothing is sent.
        /// </summary>
        public void SetRange(double current, double voltage)
        {
            try
            {
                // The voltage alone picks the range; the current is then checked only against the
                // chosen range's limit.
                if (voltage <= RangeLowMaxVoltage)
                {
                    // The argument exceptions thrown here are caught by the surrounding catch and
                    // rethrown with the prefixed Source like any instrument error.
                    if (current > RangeLowMaxCurrent)
                        throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeLowMaxCurrent.ToString());
                    SendCommand("VOLTAGE:RANGE LOW");
                }
                else
                {
                    if (voltage > RangeHighMaxVoltage)
                        throw new ArgumentOutOfRangeException("Voltage", voltage, "Invalid voltage, max is " + RangeHighMaxVoltage.ToString());
                    if (current > RangeHighMaxCurrent)
                        throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeHighMaxCurrent.ToString());
                    SendCommand("VOLTAGE:RANGE HIGH");
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetRange " + e.Source;
                throw e;
            }
        }

        public void ClearTripCondition()
        {
            try
            {
                SendCommand("VOLTAGE:PROTECTION:CLEAR");
            }
            catch (Exception e)
            {
                e.Source = Header + "ClearTripCondition " + e.Source;
                throw e;
            }
        }

		
        /// <summary>
        /// Explicit interface implementation that routes IPowerSupply.Reset to the inherited
        /// instrument Reset, so callers holding the interface reach the base behaviour.
        /// </summary>
        void IPowerSupply.Reset()
        {
            base.Reset();
        }
		#endregion

        #region Private_Functions

        private void SendCommand(string commandString)
        {
            // Commands without replies check the status register right after writing.
            SendCommand(commandString, true);
        }

        private void SendCommand(string commandString, bool checkESR)
        {
            // Clear is called before every write, for settings and queries alike.
            Clear();
            WriteString(commandString);
            if (checkESR)
                CheckESR();
        }

        private void CheckESR()
        {
            byte esr = GetESR();
            // The mask 0x3c keeps bits 2 through 5 of the register. For example, 0x01 passes,
            // while 0x10 or 0x24 throws an InstrumentException whose message reads "ESR 0x10
            // indicates error" or "ESR 0x24 indicates error".
            if ((esr & 0x3c) != 0)
            {
                throw new CustomException.InstrumentException(string.Format("ESR " + "0x{0:x}"
                    + " indicates error", esr));
            }
        }
        #endregion
    }

    /// <summary>
    /// Low range up to 8 V at 3 A, and high range up to 20 V at 1.5 A.
    /// </summary>
    public class PS_AgilentE3640A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3640A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3640A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 8.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 20.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 3.0; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 1.5; }
        }

        #endregion
    }

    /// <summary>
    /// Low range up to 35 V at 0.8 A, and high range up to 60 V at 0.5 A; SetRange(0.6, 40) throws
    /// because 0.6 A exceeds 0.5 A.
    /// </summary>
    public class PS_AgilentE3641A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3641A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3641A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 35.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 60.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 0.8; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 0.5; }
        }

        #endregion
    }

    /// <summary>
    /// Same voltage limits as the E3640A with lower currents: 1.4 A in the low range and 0.8 A in
    /// the high range.
    /// </summary>
    public class PS_AgilentE3642A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3642A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3642A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 8.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 20.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 1.4; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 0.8; }
        }
        
        #endregion
    }

    /// <summary>
    /// Same voltage limits as the E3641A, with current limits of 1.4 A in the low range and 0.8 A
    /// in the high range.
    /// </summary>
    public class PS_AgilentE3643A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3643A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3643A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 35.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 60.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 1.4; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 0.8; }
        }

        #endregion
    }

    /// <summary>
    /// Highest current limits in this file: 8 A up to 8 V and 4 A up to 20 V, so SetRange(6, 8)
    /// sends LOW.
    /// </summary>
    public class PS_AgilentE3644A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3644A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3644A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 8.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 20.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 8.0; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 4.0; }
        }

        #endregion
    }

    /// <summary>
    /// Voltage limits of 35 V and 60 V, with current limits of 2.2 A and 1.3 A.
    /// </summary>
    public class PS_AgilentE3645A : PS_AgilentE364XA_single
    {
        #region Constructors

        public PS_AgilentE3645A() : base() { }

        #endregion

        #region Channel Constants

        public override string Header
        {
            get { return "PS_AgilentE3645A: "; }
        }

        public override double RangeLowMaxVoltage
        {
            get { return 35.0; }
        }

        public override double RangeHighMaxVoltage
        {
            get { return 60.0; }
        }

        public override double RangeLowMaxCurrent
        {
            get { return 2.2; }
        }

        public override double RangeHighMaxCurrent
        {
            get { return 1.3; }
        }

        #endregion
    }
}
