/*
 * Drives a two-output bench supply over IEEE 488 by writing text commands and reading replies
 * through the inherited instrument methods. Four model classes supply only the header text, range
 * limits and channel bounds. Every channel-scoped operation first sends an output-select command
 * built from the private channel field, so a Channel set by a per-channel overload stays in force
 * for later calls without a channel argument. Writes go through SendCommand, which clears the
 * instrument, writes the command and checks the event status register; queries skip that check
 * until their reply has been read. Per-channel enable flags and saved voltages let a disabled
 * output hold a programmed voltage that is applied only when the output is enabled again.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply 
{
    /// <summary>
    /// Class to control an Agilent E364XA power supply
    /// </summary>
    public abstract class PS_AgilentE364XA : Instrument.IEEE488Instrument, IMultiChannelPS
    {
        /// <summary>
        /// Output number used by SelectCurrentChannel. It starts at 1 and changes only through the
        /// Channel setter, which checks it against ChannelMin and ChannelMax.
        /// </summary>
        private int channel = 1;

	    /// <summary>
	    /// Voltage remembered for output 1. SetVoltage overwrites it on every call for channel 1,
	    /// and EnableOutput(int, bool) reapplies it when the channel is turned back on. It starts
	    /// at 0.0.
	    /// </summary>
	    private double savedChannel1Voltage = new double();
	    /// <summary>
	    /// Same role as savedChannel1Voltage, for output 2.
	    /// </summary>
	    private double savedChannel2Voltage = new double();

	    /// <summary>
	    /// While this is false, SetVoltage for output 1 only records the value and sends no VOLTAGE
	    /// command. EnableOutput(int, bool) is the only place that changes it.
	    /// </summary>
	    private bool channel1Enabled = true;
	    /// <summary>
	    /// Same rule as channel1Enabled, for output 2.
	    /// </summary>
	    private bool channel2Enabled = true;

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

        /// <summary>
        /// Max channel allowed
        /// </summary>
        public abstract int ChannelMax 
        { 
            get; 
        }

        /// <summary>
        /// Minimum channel is always 1
        /// </summary>
        public abstract int ChannelMin 
        { 
            get;
        }

        /// <summary>
        /// Output used by the calls without a channel argument. The value is only stored here;
        /// nothing goes to the instrument until a method calls SelectCurrentChannel.
        /// </summary>
        public int Channel
        {
            get
            {
                return channel;
            }

            set
            {
                // Bounds come from the model class. With ChannelMin 1 and ChannelMax 2, setting 0
                // or 3 throws and leaves the previous channel in place.
                if ((value < ChannelMin) || (value > ChannelMax))
                {
                    throw new ArgumentOutOfRangeException("channel", (object)value, "Invalid channel");
                }                

                channel = value;
            }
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
            // Sends the global output command without selecting a channel, and without touching
            // the per-channel enable flags or saved voltages. It can therefore switch on an output
            // whose flag is still false.
            try
            {
                if (true == onOff)
                    this.SendCommand("OUTPUT ON");
                else
                    this.SendCommand("OUTPUT OFF");
            }
            catch (Exception e)
            {
                // Each wrapping layer adds its own tag to Source. A failure inside SetVoltage(2,
                // 5) reaches the caller with Source starting "PS_AgilentE3646A: SetVoltage
                // PS_AgilentE3646A: SetVoltage ", outer tag first, followed by the original
                // Source.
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
                // The output is selected even when the channel is disabled and no VOLTAGE command
                // follows.
                this.SelectCurrentChannel();

                // A disabled channel stores the value but does not send it. For example, with
                // output 2 disabled, SetVoltage(2, 5) only sets savedChannel2Voltage to 5; a later
                // EnableOutput(2, true) sends VOLTAGE 5.
                if (1 == Channel)
                {
                    if (channel1Enabled)
                    {
                        // InvariantCulture keeps a decimal point in the command whatever the
                        // machine's locale, so 2.5 becomes "VOLTAGE 2.5" and never "VOLTAGE 2,5".
                        this.SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    // The value is saved on every call, including the SetVoltage(0) issued by
                    // EnableOutput(int, bool), which puts the earlier value back right afterwards.
                    savedChannel1Voltage = volts;
                }
                if (2 == Channel)
                {
                    if (channel2Enabled)
                    {
                        this.SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    savedChannel2Voltage = volts;
                }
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
                this.SelectCurrentChannel();
                // The query is sent without an ESR check. CheckESR runs only after ReadDouble has
                // taken the reply, and an error bit raised by the query then throws instead of the
                // value being returned.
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
                this.SelectCurrentChannel();
                // Same query, read and check order as GetVoltage, but this asks for the measured
                // output instead of the programmed setting.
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
                // Unlike SetVoltage, the current limit is sent whatever the channel's enable flag
                // is, and it is not saved anywhere.
                this.SelectCurrentChannel();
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
                this.SelectCurrentChannel();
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
                this.SelectCurrentChannel();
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
                this.SelectCurrentChannel();

                // Enabling sends the level before turning protection on; disabling turns
                // protection off before sending the level. The threshold is written in both cases.
                if (true == enabled)
                {
                    this.SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                    this.SendCommand("VOLTAGE:PROTECTION:STATE ON");
                }
                else
                {
                    this.SendCommand("VOLTAGE:PROTECTION:STATE OFF");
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
                // Reads the protection level of the selected output, the value that
                // SetOverVoltageProtection writes in either branch.
                this.SelectCurrentChannel();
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
                this.SelectCurrentChannel();
                this.SendCommand("VOLTAGE:PROTECTION:TRIPPED?", false);
                // The reply is read as an integer. Convert.ToBoolean turns any nonzero value into
                // true, so 1 reports a trip and 0 does not.
                int rdValue = this.ReadInteger();
                this.CheckESR();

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
                throw (new Exception("The method or operation is not implemented."));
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
                throw (new Exception("The method or operation is not implemented."));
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
                throw (new Exception("The method or operation is not implemented."));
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
                // The output is selected before the limits are checked, so the select command is
                // sent even when the arguments are then rejected.
                this.SelectCurrentChannel();

                // The range is picked from the voltage alone, and the current is then checked
                // against that range. With the E3646A limits (LOW 8 V / 3 A, HIGH 20 V / 1.5 A):
                // (2 A, 5 V) sends LOW, (1 A, 10 V) sends HIGH, (2 A, 10 V) throws for current and
                // (1 A, 25 V) throws for voltage. A voltage at or below the low maximum never
                // selects HIGH.
                if (voltage <= this.RangeLowMaxVoltage)
                {
                    if (current > this.RangeLowMaxCurrent)
                    {
                        // This is thrown inside the try, so it also gets the header and "SetRange
                        // " added to its Source.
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
                // Clears the protection state of the output chosen by Channel only.
                this.SelectCurrentChannel();
                this.SendCommand("VOLTAGE:PROTECTION:CLEAR");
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

        #region IMultiChannelPS implementation

        /// <summary>
        /// Enable all outputs of the PS
        /// </summary>
        /// <param name="onOff">false for off, true for on</param>
        /// <remarks>This is a global command and applies to all output channels</remarks>
        public void EnableAllOutput(bool onOff)
        {
            // Sends the same global command as EnableOutput(bool). The per-channel enable flags
            // and saved voltages are left as they are.
            try
            {
                if (true == onOff)
                    this.SendCommand("OUTPUT ON");
                else
                    this.SendCommand("OUTPUT OFF");
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableAllOutput " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Enable the specified output of the PS
        /// </summary>
        /// <param name="onOff">false for off, true for on</param>
        public void EnableOutput(int channel, bool onOff)
        {
            // Works in three steps. It optionally switches all outputs on, captures the programmed
            // voltage of the chosen channel while that channel is still enabled, then either
            // reapplies the saved voltage or drives the channel to 0 V and marks it disabled.
            // Example: output 1 is at 12 V and enabled. EnableOutput(1, false) reads 12 into
            // savedChannel1Voltage, sends VOLTAGE 0, restores 12 and clears the flag.
            // EnableOutput(1, true) then skips the read, sets the flag and sends VOLTAGE 12.
            try
            {
                // When enabling, turns on every output, including the other channel, before its
                // flag is considered.
                if (true == onOff)
                    EnableAllOutput(true);

                // Setting the property validates the channel and leaves it selected for later
                // calls without a channel argument.
                Channel = channel;

                this.SelectCurrentChannel();

                if (1 == Channel)
                {
                    // Don't ask if this is enabled because if not this returns 0 then we clear the saved value.
                    if (channel1Enabled)
                    {
                        savedChannel1Voltage = GetVoltage();
                    }
                }
                else if (2 == Channel)
                {
                    if (channel2Enabled)
                    {
                        savedChannel2Voltage = GetVoltage();
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Channel", (object)Channel, "Channel out of range");
                }

                if (true == onOff)
                {
                    if (1 == Channel)
                    {
                        // The flag is set before SetVoltage so that the call sends the VOLTAGE
                        // command instead of only storing the value.
                        channel1Enabled = true;
                        SetVoltage(savedChannel1Voltage);
                    }
                    else if (2 == Channel)
                    {
                        channel2Enabled = true;
                        SetVoltage(savedChannel2Voltage);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Channel", (object)Channel, "Channel out of range");
                    }
                }
                else
                {
                    if (1 == Channel)
                    {
                        // SetVoltage(0) runs while the flag is still true, so it really sends
                        // VOLTAGE 0, but it also overwrites the saved value; tmpSaveV puts the
                        // remembered voltage back. The flag must be cleared last: if it were
                        // cleared first, SetVoltage would send nothing and the output would keep
                        // its voltage.
                        double tmpSaveV = savedChannel1Voltage;
                        SetVoltage(0);
                        savedChannel1Voltage = tmpSaveV;
                        channel1Enabled = false;
                    }
                    else if (2 == Channel)
                    {
                        // Same sequence for output 2.
                        double tmpSaveV = savedChannel2Voltage;
                        SetVoltage(0);
                        savedChannel2Voltage = tmpSaveV;
                        channel2Enabled = false;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Channel", (object)Channel, "Channel out of range");
                    }
                }
            }
            catch (Exception e)
            {
                e.Source = this.Header + "EnableOutput " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Each per-channel overload sets Channel, which validates the number and stays in force
        /// afterwards, then calls the overload without a channel. An exception therefore carries
        /// two tags in its Source, one from each layer.
        /// </summary>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
                Channel = channel;

                SetVoltage(volts);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetVoltage " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Channel stays at the given output after this returns, so a following GetVoltage() reads
        /// the same output.
        /// </summary>
        public double GetVoltage(int channel)
        {
            try
            {
                Channel = channel;

                return GetVoltage();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetVoltage " + e.Source;
                throw e;
            }
        }

        public double MeasureVoltage(int channel)
        {
            try
            {
                Channel = channel;

                return MeasureVoltage();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureVoltage " + e.Source;
                throw e;
            }
        }

        public void SetCurrent(int channel, double amps)
        {
            try
            {
                Channel = channel;

                SetCurrent(amps);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetCurrent " + e.Source;
                throw e;
            }
        }

        public double GetCurrent(int channel)
        {
            try
            {
                Channel = channel;

                return GetCurrent();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetCurrent " + e.Source;
                throw e;
            }
        }

        public double MeasureCurrent(int channel)
        {
            try
            {
                Channel = channel;

                return MeasureCurrent();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "MeasureCurrent " + e.Source;
                throw e;
            }
        }

        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            try
            {
                Channel = channel;

                SetOverVoltageProtection(thresholdVolts, enabled);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetOverVoltageProtection " + e.Source;
                throw e;
            }
        }

        public double GetOverVoltageThreshold(int channel)
        {
            try
            {
                Channel = channel;

                return GetOverVoltageThreshold();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetOverVoltageThreshold " + e.Source;
                throw e;
            }
        }

        public bool IsOverVoltageTripped(int channel)
        {
            try
            {
                Channel = channel;

                return IsOverVoltageTripped();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsOverVoltageTripped " + e.Source;
                throw e;
            }
        }

        public void SetOverCurrentProtection(int channel, double thresholdAmps, bool enabled) 
        {
            try
            {
                Channel = channel;

                SetOverCurrentProtection(thresholdAmps, enabled);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetOverCurrentProtection " + e.Source;
                throw e;
            }
        }

        public double GetOverCurrentThreshold(int channel)
        {
            try
            {
                Channel = channel;

                return GetOverCurrentThreshold();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "GetOverCurrentThreshold " + e.Source;
                throw e;
            }
        }

        public bool IsOverCurrentTripped(int channel)
        {
            try
            {
                Channel = channel;

                return IsOverCurrentTripped();
            }
            catch (Exception e)
            {
                e.Source = this.Header + "IsOverCurrentTripped " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Current and voltage are validated inside SetRange(double, double), after the output has
        /// already been selected.
        /// </summary>
        public void SetRange(int channel, double current, double voltage)
        {
            try
            {
                Channel = channel;

                SetRange(current, voltage);
            }
            catch (Exception e)
            {
                e.Source = this.Header + "SetRange " + e.Source;
                throw e;
            }
        }

        #endregion IMultiChannelPS implementation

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
        /// <param name="checkESR"></param>
        private void SendCommand(string commandString, bool checkESR)
        {
            // Every command, query or not, is preceded by Clear. The ESR check is optional so that
            // query callers can read their reply first.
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

            // Any bit inside mask 60 counts as an error. An ESR of 0x04 gives 4 and throws; an ESR
            // of 0x01 or 0x40 gives 0 and passes. The message shows the whole register in hex, for
            // example "ESR 0x4 indicates error".
            if ((rdValue & 60) != 0)
            {
                throw (new InstrumentException(string.Format("ESR 0x{0:x} indicates error", rdValue)));
            }
        }

        /// <summary>
        /// Standard channel select header
        /// </summary>
        private void SelectCurrentChannel()
        {
            // Builds the select command straight from the field, so channel 2 gives
            // "INSTRUMENT:SELECT OUTPUT2". It goes through the ESR-checked SendCommand, so a
            // rejected select throws before the following command is sent.
            this.SendCommand("INSTRUMENT:SELECT OUTPUT" + channel.ToString());
        }

        #endregion Class methodes
    }

    /// <summary>
    /// Implementation of the IEEE488Card for the Agilent E3646A Power Supply
    /// </summary>
    /// <remarks>Note that header has been abstracted to allow for generic device</remarks>
    public class PS_AgilentE3646A : PS_AgilentE364XA
    {
        #region Class properties

           /// <summary>
           /// This header begins every Source tag and identifies which model raised the error.
           /// </summary>
           public override string Header
        {
            get
            {
                return "PS_AgilentE3646A: ";
            }
        }

           /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
           public override double RangeLowMaxVoltage
        {
            // E3646A limits: a request up to 8 V is placed in LOW with at most 3 A; above 8 V and
            // up to 20 V it goes to HIGH with at most 1.5 A.
            get
            {
                return 8.0;
            }
        }

           /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public override double RangeHighMaxVoltage
        {
            get
            {
                return 20.0;
            }
        }

           /// <summary>
        /// Max current to apply if LOW
        /// </summary>
           public override double RangeLowMaxCurrent
        {
            get
            {
                return 3.0;
            }
        }

           /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
           public override double RangeHighMaxCurrent
        {
            get
            {
                return 1.5;
            }
        }

           /// <summary>
        /// Max channel allowed
        /// </summary>
           public override int ChannelMax
        {
            // These are the bounds the Channel setter checks. Every model in this file returns the
            // same pair, 1 and 2.
            get
            {
                return 2;
            }
        }

           /// <summary>
        /// Minimum channel is always 1
        /// </summary>
           public override int ChannelMin
        {
            get
            {
                return 1;
            }
        }

        #endregion Class properties
    }

    /// <summary>
    /// Implementation of the IEEE488Card for the Agilent E3647A Power Supply
    /// </summary>
    /// <remarks>Note that header has been abstracted to allow for generic device</remarks>
    public class PS_AgilentE3647A : PS_AgilentE364XA
    {
        #region Class properties

        public override string Header
        {
            get
            {
                return "PS_AgilentE3647A: ";
            }
        }

        /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
        public override double RangeLowMaxVoltage
        {
            // E3647A: 35 V or less selects LOW and allows 0.8 A; above 35 V and up to 60 V selects
            // HIGH and allows 0.5 A. SetRange(0.6, 40) throws because 0.6 A exceeds 0.5 A.
            get
            {
                return 35.0;
            }
        }

        /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public override double RangeHighMaxVoltage
        {
            get
            {
                return 60.0;
            }
        }

        /// <summary>
        /// Max current to apply if LOW
        /// </summary>
        public override double RangeLowMaxCurrent
        {
            get
            {
                return 0.8;
            }
        }

        /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
        public override double RangeHighMaxCurrent
        {
            get
            {
                return 0.5;
            }
        }

        /// <summary>
        /// Max channel allowed
        /// </summary>
        public override int ChannelMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Minimum channel is always 1
        /// </summary>
        public override int ChannelMin
        {
            get
            {
                return 1;
            }
        }

        #endregion Class properties
    }

    /// <summary>
    /// Implementation of the IEEE488Card for the Agilent E3648A Power Supply
    /// </summary>
    /// <remarks>Note that header has been abstracted to allow for generic device</remarks>
    public class PS_AgilentE3648A : PS_AgilentE364XA
    {
        #region Class properties

        public override string Header
        {
            get
            {
                return "PS_AgilentE3648A: ";
            }
        }

        /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
        public override double RangeLowMaxVoltage
        {
            // E3648A: same voltage split as the E3646A (8 V / 20 V) with higher current limits.
            // SetRange(4, 6) selects LOW, while SetRange(3, 15) throws because 3 A exceeds 2.5 A.
            get
            {
                return 8.0;
            }
        }

        /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public override double RangeHighMaxVoltage
        {
            get
            {
                return 20.0;
            }
        }

        /// <summary>
        /// Max current to apply if LOW
        /// </summary>
        public override double RangeLowMaxCurrent
        {
            get
            {
                return 5.0;
            }
        }

        /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
        public override double RangeHighMaxCurrent
        {
            get
            {
                return 2.5;
            }
        }

        /// <summary>
        /// Max channel allowed
        /// </summary>
        public override int ChannelMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Minimum channel is always 1
        /// </summary>
        public override int ChannelMin
        {
            get
            {
                return 1;
            }
        }

        #endregion Class properties
    }

    /// <summary>
    /// Implementation of the IEEE488Card for the Agilent E3649A Power Supply
    /// </summary>
    /// <remarks>Note that header has been abstracted to allow for generic device</remarks>
    public class PS_AgilentE3649A : PS_AgilentE364XA
    {
        #region Class properties

        public override string Header
        {
            get
            {
                return "PS_AgilentE3649A: ";
            }
        }

        /// <summary>
        /// Max voltage to apply if LOW
        /// </summary>
        public override double RangeLowMaxVoltage
        {
            // E3649A: same voltage split as the E3647A (35 V / 60 V), with currents up to 1.4 A in
            // LOW and 0.8 A in HIGH. SetRange(1.0, 50) throws, while SetRange(1.0, 30) selects
            // LOW.
            get
            {
                return 35.0;
            }
        }

        /// <summary>
        /// Max voltage to apply if HIGH
        /// </summary>
        public override double RangeHighMaxVoltage
        {
            get
            {
                return 60.0;
            }
        }

        /// <summary>
        /// Max current to apply if LOW
        /// </summary>
        public override double RangeLowMaxCurrent
        {
            get
            {
                return 1.4;
            }
        }

        /// <summary>
        /// Max current to apply if HIGH
        /// </summary>
        public override double RangeHighMaxCurrent
        {
            get
            {
                return 0.8;
            }
        }

        /// <summary>
        /// Max channel allowed
        /// </summary>
        public override int ChannelMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Minimum channel is always 1
        /// </summary>
        public override int ChannelMin
        {
            get
            {
                return 1;
            }
        }
        
        #endregion Class properties
    }
}
