/*
 * Drives a single-output supply over IEEE 488 with the same command-and-check pattern as the
 * two-output E364X classes, but with no channel selection, so every command applies to the one
 * output. Writes go through SendCommand, which clears the instrument, writes the command and,
 * unless a reply is expected, checks the event status register; queries read their reply before
 * checking it. Protection trips are read from separate bits of the questionable event register.
 * Exceptions are rethrown with the model header and method name prefixed to their Source, and the
 * single model class supplies the header and range limits.
 */
using System;
using System.Globalization;

using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply 
{
    /// <summary>
    /// Class to control an Agilent N87XXA power supply
    /// </summary>
    public abstract class PS_AgilentN87XXA_single : Instrument.IEEE488Instrument, IPowerSupply
    {
        #region Class properties

        /// <summary>
        /// Header name for exception
        /// </summary>
        public abstract string Header 
        { 
            get;
        }

        /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
        public abstract double RangeLowMaxVoltage 
        { 
            get; 
        }

        /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public abstract double RangeHighMaxVoltage 
        { 
            get; 
        }
        
        /// <summary>
        /// Max current to apply if LOW
        /// </summary>
        public abstract double RangeLowMaxCurrent 
        { 
            get; 
        }

        /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
        public abstract double RangeHighMaxCurrent 
        { 
            get; 
        }

        #endregion Class properties

        #region Class methods

        #region IPowerSupply implementation

        /// <summary>
        /// Enable the output of the PS
        /// </summary>
        /// <param name="onOff">false for off, true for on</param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                // Global output switch. This class keeps no per-output state.
                if (true == onOff)
                    this.SendCommand("OUTPUT ON");
                else
                    this.SendCommand("OUTPUT OFF");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableOutput " + e.Source;
                throw e;
            }
        }
        
        /// <summary>
        /// Set the output voltage
        /// </summary>
        /// <param name="volts">The voltage</param>
        public void SetVoltage(double volts) 
        {
            try
            {
                // Sent at once with InvariantCulture formatting, so 12.5 gives "VOLTAGE 12.5". No
                // value is stored locally.
                this.SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVoltage " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Get the output voltage setting
        /// </summary>
        /// <returns>The voltage</returns>
        public double GetVoltage()
        {
            try
            {
                // The query skips the ESR check so that ReadDouble takes the reply first; CheckESR
                // then throws if the query raised an error bit.
                this.SendCommand("VOLTAGE?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();

                return rdValue;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVoltage " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Get the actual output voltage
        /// </summary>
        /// <returns>The voltage</returns>
        public double MeasureVoltage()
        {
            try
            {
                this.SendCommand("MEASURE:VOLTAGE?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();

                return rdValue;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureVoltage " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Set the current limit
        /// </summary>
        public void SetCurrent(double amps) 
        {
            try
            {
                this.SendCommand("CURRENT " + amps.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetCurrent " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Get the current limit setting
        /// </summary>
        public double GetCurrent()
        {
            try
            {
                this.SendCommand("CURRENT?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();

                return rdValue;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetCurrent " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Get the actual output current
        /// </summary>
        /// <returns>The current</returns>
        public double MeasureCurrent()
        {
            try
            {
                this.SendCommand("MEASURE:CURRENT?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();

                return rdValue;
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureCurrent " + e.Source;
                throw e;
            }
        }

        public void SetOverVoltageProtection(double thresholdVolts, bool enabled) 
        {
            try
            {
                if (true == enabled)
                {
                    this.SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    this.SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                }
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
                // Reads back the protection level that SetOverVoltageProtection writes.
                this.SendCommand("VOLTAGE:PROTECTION:LEVEL?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();
                return rdValue;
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
                this.SendCommand("STATUS:QUESTIONABLE:EVENT?", false);
                int rdValue = this.ReadInteger();
                this.CheckESR();
                // Only the lowest bit decides the result: a reply of 3 gives 1 and true, and a
                // reply of 2 gives 0 and false.
                rdValue &= 1;

                return Convert.ToBoolean(rdValue);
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
                // The threshold is written through the current level command. Enabling sends it
                // before turning protection on; disabling turns protection off before sending it,
                // so the value is written either way.
                if (true == enabled)
                {
                    this.SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
                    this.SendCommand("CURRENT:PROTECTION:STATE ON");
                }
                else
                {
                    this.SendCommand("CURRENT:PROTECTION:STATE OFF");
                    this.SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
                }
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
                // Reads back the same current level that SetOverCurrentProtection writes.
                this.SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE?", false);
                double rdValue = this.ReadDouble();
                this.CheckESR();

                return rdValue;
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
                this.SendCommand("STATUS:QUESTIONABLE:EVENT?", false);
                int rdValue = this.ReadInteger();
                this.CheckESR();
                // Only bit value 2 of the same register decides the result: a reply of 3 gives 2
                // and true, and a reply of 1 gives 0 and false.
                rdValue &= 2;

                return Convert.ToBoolean(rdValue);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsOverCurrentTripped " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Set the output range of the power supply
        /// </summary>
        /// <param name="current">Range in amps</param>
        /// <param name="voltage">Range in volts</param>
        public void SetRange(double current, double voltage)
        {
            try
            {
                // With the N8742A limits (LOW 0 V / 0 A, HIGH 630 V / 5.775 A): SetRange(3, 100)
                // sends HIGH, SetRange(6, 100) throws for current and SetRange(1, 700) throws for
                // voltage. A voltage of 0 or below takes the LOW branch, where any current above 0
                // throws.
                if (voltage <= this.RangeLowMaxVoltage)
                {
                    if (current > this.RangeLowMaxCurrent)
                    {
                        throw new ArgumentOutOfRangeException("Current", (object)current, "Invalid current for specified voltage, max is " + this.RangeLowMaxCurrent.ToString());
                    }
                    else
                    {
                        this.SendCommand("VOLTAGE:RANGE LOW");
                    }                    
                }
                else
                {
                    if (voltage > this.RangeHighMaxVoltage)
                    {
                        throw new ArgumentOutOfRangeException("Voltage", (object)voltage, "Invalid voltage, max is " + this.RangeHighMaxVoltage.ToString());
                    }
                    else if (current > this.RangeHighMaxCurrent)
                    {
                        throw new ArgumentOutOfRangeException("Current", (object)current, "Invalid current for specified voltage, max is " + this.RangeHighMaxCurrent.ToString());
                    }
                    else
                    {
                        this.SendCommand("VOLTAGE:RANGE HIGH");
                    }                   
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRange " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Clear the protection trip condition
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                // Clears output protection for the whole supply; there is no channel to select
                // first.
                this.SendCommand("OUTPUT:PROTECTION:CLEAR");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "ClearTripCondition " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Explicit interface member: it is reachable only through an IPowerSupply reference and
        /// forwards to the inherited Reset.
        /// </summary>
        void IPowerSupply.Reset()
        {
            base.Reset ();
        }

        #endregion IPowerSupply implementation

        /// <summary>
        /// Generic send command with check of ESR
        /// </summary>
        /// <param name="commandString"></param>
        private void SendCommand(string commandString)
        {
            // Write path for commands that return nothing. It always checks ESR right after
            // writing.
            this.SendCommand(commandString, true);
        }

        /// <summary>
        /// Generic send command
        /// </summary>
        /// <param name="commandString"></param>
        /// <param name="checkESR">Whether to check ESR</param>
        private void SendCommand(string commandString, bool checkESR)
        {
            // Every command is preceded by Clear. ESR is checked only when the caller asks for it.
            this.Clear();
            this.WriteString(commandString);

            if (true == checkESR)
            {
                this.CheckESR();
            }
        }

        /// <summary>
        /// Standard check of ESR to find instrument reporting error
        /// </summary>
        private void CheckESR()
        {
            byte rdValue = this.GetESR();

            // Same mask as the E364X classes: a nonzero ESR & 60 throws, so 0x08 throws and 0x80
            // passes.
            if ((rdValue & 60) != 0)
            {
                throw (new InstrumentException(string.Format("ESR 0x{0:x} indicates error", rdValue)));
            }
        }

        #endregion Class methodes
    }

    #region Implementations

    /// <summary>
    /// Implementation of the N87XX cards for the Agilent N8742A Power Supply
    /// </summary>
    /// <remarks>Note that header has been abstracted to allow for generic device</remarks>
    public class PS_AgilentN8742A : PS_AgilentN87XXA_single
    {
        #region Class properties

        /// <summary>
        /// Prefix added to the Source of every exception raised by this model.
        /// </summary>
        public override string Header
        {
            get
            {
                return "PS_AgilentN8742A: ";
            }
        }

        /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
        public override double RangeLowMaxVoltage
        {
            // With both low limits at 0.0, SetRange takes LOW only for voltages at or below 0, and
            // then rejects any positive current. Requests above 0 V and up to 630 V use HIGH.
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public override double RangeHighMaxVoltage
        {
            get
            {
                return 630;
            }
        }

        /// <summary>
        /// Max current to apply if LOW
        /// </summary>
        public override double RangeLowMaxCurrent
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
        public override double RangeHighMaxCurrent
        {
            // Current cap for HIGH, the range SetRange picks for any voltage above 0 V and up to
            // 630 V.
            get
            {
                return 5.775;
            }
        }

        #endregion Class properties
    }
    #endregion Implementations
}
