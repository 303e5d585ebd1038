using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;


namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Implement the PST3202 power supply. It also implements IMultiChannel interface for multi-channel
    /// power supply.
    /// </summary>
    public class PS_PST3202 : IEEE488Instrument, IMultiChannelPS
    {
        private const string Header = "PS_PST3202: ";
        /// <summary>
        /// Limits are indexed by Channel - 1, so entry 0 belongs to channel 1. Channel 3 allows up
        /// to 5.2 A but only 7.0 V, unlike channels 1 and 2.
        /// </summary>
        private readonly double[] CurrentLimits = new double[] { 2.1, 2.1, 5.2 };
        /// <summary>
        /// Voltage ceilings per channel, indexed the same way as CurrentLimits. SetVoltage rejects
        /// anything above these before sending; SetRange checks against them but sends nothing.
        /// </summary>
        private readonly double[] VoltageLimits = new double[] { 33.0, 33.0, 7.0 };

        public PS_PST3202()
        {
            // Channel starts at 1 so the single-channel methods address a valid channel before any
            // caller picks one.
            Channel = 1;
        }

        #region property and field
        /// <summary>
        /// Channel must stay inside channelMin..channelMax because the limit arrays hold exactly
        /// three entries; raising this without growing them would make the limit lookups index past
        /// the end.
        /// </summary>
        private int channelMax = 3;
        public int ChannelMax
        {
            get { return this.channelMax; }
        }

        private int channelMin = 1;
        public int ChannelMin
        {
            get { return this.channelMin; }
        }

        private int channel;

        /// <summary>
        /// Property for the channel parameter. any channel set outside the channelMin
        /// and channelMax will throw argument out of range exception
        /// </summary>
        public int Channel
        {
            get { return this.channel; }
            set
            {
                // This check is the only guard on the Channel - 1 array indexing in SetVoltage,
                // SetCurrent and SetRange. A channel of 0 or 4 is stopped here instead of causing
                // an IndexOutOfRangeException later.
                if (value < ChannelMin || value > ChannelMax)
                {
                    throw new ArgumentOutOfRangeException("channel", value, " Range of channel is 1~3");
                }
                channel = value;
            }
        }

        #endregion

        #region Method
        /// <summary>
        /// Returns true when the ESR has any of bits 3 to 5 set. esrValue is preset to 0xff so it
        /// holds a value even if GetESR throws before assigning it.
        /// </summary>
        private bool IsError(out byte esrValue)
        {
            esrValue = 0xff;
            try
            {
                esrValue = GetESR();
                // 0x38 is binary 0011 1000, so it tests bits 3, 4 and 5. For example an ESR of
                // 0x20 gives true, while 0x04 or 0x01 gives false.
                if ((esrValue & 0x38) != 0)  // device error bit, execute error bit and command error bit
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                // The method name is put in front of Source, so the call path can be read from
                // Source as the exception moves out through the wrappers.
                exception.Source = "PS_PST3202:  IsError: " + exception.Source;
                // Rethrowing the caught object with "throw exception" resets its stack trace to
                // this line.
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to enable the output
        /// </summary>
        /// <param name="onOff">Pass true to turn is on and false to turn it off </param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                string writeCommand;
                // The command carries no channel number, so it acts on the output as a whole and
                // not on the selected Channel.
                if (onOff)
                {
                    writeCommand = string.Format("OUTP:STAT 1");
                }
                else
                {
                    writeCommand = string.Format("OUTP:STAT 0");
                }
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: EnableOutput " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the output voltage
        /// </summary>
        /// <param name="volts">Required Voltage in volts</param>
        public void SetVoltage(double volts)
        {
            try
            {
                // The command text is built before the range check, but it is only written once
                // the value passes the check.
                string writeCommand = string.Format(CultureInfo.InvariantCulture, ":CHAN{0}:VOLT {1}", Channel, volts);
                // Both ends are inclusive: 0 V and exactly the channel ceiling are accepted. For
                // channel 3, 7.0 passes and 7.01 throws.
                if ((volts < 0) || (volts > VoltageLimits[Channel - 1]))
                {
                    double range = VoltageLimits[Channel - 1];
                    throw new ArgumentOutOfRangeException("Volts ", volts,
                        "The voltage limit for channel " + Channel + " is " + range);
                }
                // Nothing reaches the instrument when the check fails, so an out-of-range request
                // leaves the previous setpoint unchanged.
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                // Source gets this method's name added again at each wrapper layer. A call through
                // SetVoltage(int, double) therefore gives a Source that starts with two prefixes.
                exception.Source = "PS_PST3202: SetVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the output voltage
        /// </summary>
        /// <returns>returns the set voltage in volts</returns>
        public double GetVoltage()
        {
            try
            {
                // This reads back the programmed setpoint. MeasureVoltage reads the live output
                // instead.
                string writeCommand = string.Format(":CHAN{0}:VOLT?", Channel);
                WriteString(writeCommand);
                double result = ReadDouble();
                return (result);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the measured voltage
        /// </summary>
        /// <returns>Returns the measured voltage </returns>
        public double MeasureVoltage()
        {
            try
            {
                string writeCommand = string.Format(":CHAN{0}:MEAS:VOLT?", Channel);
                WriteString(writeCommand);
                var result = ReadDouble();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: MeasureVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the output current
        /// </summary>
        /// <param name="amps">Required current in amps</param>
        public void SetCurrent(double amps)
        {
            try
            {
                // The same inclusive 0..limit check as SetVoltage. For example channel 1 accepts
                // 2.1 A but rejects 2.2 A.
                if ((amps < 0) || (amps > CurrentLimits[Channel - 1]))
                {
                    var range = CurrentLimits[Channel - 1];
                    // The message text says "voltage" even though this check is for current.
                    throw new ArgumentOutOfRangeException("Amps ", amps, string.Format(" The voltage limit for channel {0} is {1}", Channel, range));
                }
                var writeCommand = string.Format(CultureInfo.InvariantCulture, ":CHAN{0}:CURR {1}", Channel, amps);
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the output current
        /// </summary>
        /// <returns> returns the output current in amps</returns>
        public double GetCurrent()
        {
            try
            {
                var writeCommand = string.Format(":CHAN{0}:CURR?", Channel);
                WriteString(writeCommand);
                var result = ReadDouble();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the measured current
        /// </summary>
        /// <returns>Returns the measured current in amps</returns>
        public double MeasureCurrent()
        {
            try
            {
                string writeCommand = string.Format(":CHAN{0}:MEAS:CURR?", Channel);
                WriteString(writeCommand);
                var result = ReadDouble();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: MeasureCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the over voltage protection
        /// </summary>
        /// <param name="thresholdVolts">New value for the threshold in volts</param>
        /// <param name="onOff">Enable or disable the protection</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool onOff)
        {
            try
            {
                // Only the threshold is sent. The onOff argument is not used, so protection is
                // never switched on or off from here.
                var writeCommand = string.Format(CultureInfo.InvariantCulture, ":CHAN{0}:PROT:VOLT {1}", Channel, thresholdVolts);
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetOverVoltageProtection " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the over voltage threshold
        /// </summary>
        /// <returns> returns the ovp threshold</returns>
        public double GetOverVoltageThreshold()
        {
            try
            {
                var writeCommand = string.Format(":CHAN{0}:PROT:VOLT?", Channel);
                WriteString(writeCommand);
                var result = ReadDouble();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetOverVoltageThreshold " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get if ovp is tripped
        /// </summary>
        /// <returns>Returns true if it's tripped else false</returns>
        public bool IsOverVoltageTripped()
        {
            try
            {
                // It always throws. The catch below only tags Source before rethrowing.
                throw new NotImplementedException("IsOverVoltageTripped is not implemented in PST 3202");
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: IsOverVoltageTripped " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the overcurrent protection
        /// </summary>
        /// <param name="thresholdAmps">New value of the current threshold in amps</param>
        /// <param name="enabled">Enable or disable the protection</param>
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                // In both branches the protection on/off command is written last, after any
                // current setpoint change.
                var writeCommand = "";
                if (enabled)
                {
                    writeCommand = string.Format(":CHAN{0}:PROT:CURR 1", Channel);
                    // When enabled, the threshold is written as the output current setpoint
                    // through SetCurrent. It gets the same 0..limit check, so an out-of-range
                    // threshold throws before the protection command is sent.
                    SetCurrent(thresholdAmps);
                }
                else
                {
                    writeCommand = string.Format(":CHAN{0}:PROT:CURR 0", Channel);
                }
                WriteString(writeCommand);
                
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetOverCurrentProtection " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the overcurrent threshold 
        /// </summary>
        /// <returns>returns the overcurrent threshold in amps</returns>
        public double GetOverCurrentThreshold()
        {
            try
            {
                // This returns the current setpoint, which is the value SetOverCurrentProtection
                // writes as its threshold.
                var result = GetCurrent();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetOverCurrentThreshold " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// Check if the oc protection is tripped
        /// </summary>
        /// <returns>Returns true if it is else false</returns>
        public bool IsOverCurrentTripped()
        {
            try
            {
                // The query reads the protection trip that ClearTripCondition clears, not the
                // on/off state that SetOverCurrentProtection writes as 1 or 0.
                var writeCommand = "OUTPUT:PROTECTION:TRIPPED?";
                WriteString(writeCommand);
                var result = ReadInteger();
                // Only a reply of exactly 1 counts as tripped; any other integer returns false.
                return (result == 1);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: IsOverCurrentTripped " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to select the output current and voltage
        /// </summary>
        /// <param name="current">maximum output current in amps</param>
        /// <param name="voltage">maximum output voltage in volts</param>
        public void SetRange(double current, double voltage)
        {
            try
            {
                // Only the upper bounds are checked here, so negative values pass. If both checks
                // pass, nothing is sent to the instrument.
                if (current > CurrentLimits[Channel - 1])
                {
                    var range = CurrentLimits[Channel - 1];
                    throw new ArgumentOutOfRangeException("Current", current,
                        string.Format(" The max current for channel {0} is {1}A", Channel, range));
                }
                if (voltage > VoltageLimits[Channel - 1])
                {
                    var range = VoltageLimits[Channel - 1];
                    throw new ArgumentOutOfRangeException("Voltage", voltage,
                        string.Format(" The max voltage for channel {0} is {1}V", Channel, range));
                }
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetRange " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// Checks if the current output is enabled or not 
        /// </summary>
        /// <returns>Returns true if on else false</returns>
        public bool IsOutputOn()
        {
            const int onValue = 1;
            try
            {
                // Like EnableOutput, this query has no channel number, so the reply does not
                // depend on Channel.
                WriteString(":OUTP:STAT?;");
                var result = ReadInteger();
                bool retVal = result == onValue ? true : false;
                return retVal;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: IsOutputOn " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to enable or disable all outputs
        /// </summary>
        /// <param name="onOff">If true enable the outputs if false disable them</param>
        public void EnableAllOutput(bool onOff)
        {
            try
            {
                var writeCommand = "";
                if (onOff)
                {
                    // This sends the same command as EnableOutput(bool), so it switches the whole
                    // output.
                    writeCommand = "OUTP:STAT 1";
                }
                else
                {
                    writeCommand = "OUTP:STAT 0";
                }
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                // Source is tagged with "EnableOutput", not this method's name.
                exception.Source = "PS_PST3202: EnableOutput " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to enable the output of a specific channel
        /// </summary>
        /// <param name="channel">Channel in the power supply. Range is 1~3</param>
        /// <param name="onOff">If true enable the channel else disable it</param>
        public void EnableOutput(int channel, bool onOff)
        {
            try
            {
                // Setting Channel validates the number and then stays in effect. Later calls
                // without a channel argument will keep using this channel.
                Channel = channel;
                EnableOutput(onOff);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: EnableOutput " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the voltage of a specific channel
        /// </summary>
        /// <param name="channel">Channel in the power supply. Range is 1~3</param>
        /// <param name="volts">required output voltage in volts</param>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
                // Channel is changed before the inner call's limit check runs. If the voltage is
                // rejected, Channel still stays at the new value.
                Channel = channel;
                SetVoltage(volts);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the voltage of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns the output voltage </returns>
        public double GetVoltage(int channel)
        {
            try
            {
                Channel = channel;
                var result = GetVoltage();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the measured voltage of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns the measured voltage in volts</returns>
        public double MeasureVoltage(int channel)
        {
            try
            {
                Channel = channel;
                var result = MeasureVoltage();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: MeasureVoltage " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the current of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <param name="amps">output current value in amps</param>
        public void SetCurrent(int channel, double amps)
        {
            try
            {
                Channel = channel;
                SetCurrent(amps);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the current of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns the output current </returns>
        public double GetCurrent(int channel)
        {
            try
            {
                Channel = channel;
                var result = GetCurrent();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the measured current of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns the measured current </returns>
        public double MeasureCurrent(int channel)
        {
            try
            {
                Channel = channel;
                var result = MeasureCurrent();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: MeasureCurrent " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the ovp of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <param name="thresholdVolts">ovp threshold in volts</param>
        /// <param name="onOff">true to enable the ovp else false to disable it</param>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool onOff)
        {
            try
            {
                Channel = channel;
                SetOverVoltageProtection(thresholdVolts, onOff);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetOverVoltageProtection " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the ovp of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns the OVP threshold in volts </returns>
        public double GetOverVoltageThreshold(int channel)
        {
            try
            {
                Channel = channel;
                var result = GetOverVoltageThreshold();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetOverVoltageThreshold " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get whether ovp is tripped or not of a specific channel 
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <returns>Returns true if the ovp is tripped else false </returns>
        public bool IsOverVoltageTripped(int channel)
        {
            try
            {
                // It always throws, whatever the channel, and it never changes Channel.
                throw new NotImplementedException("IsOverVoltageTripped is not implemented in PST 3202");
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: IsOverVoltageTripped " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the oc protection of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply Range is 1~3</param>
        /// <param name="thresholdAmps">new oc threshold in amps</param>
        /// <param name="enabled">Enabled or disable oc threshold </param>
        public void SetOverCurrentProtection(int channel, double thresholdAmps, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverCurrentProtection(thresholdAmps, enabled);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetOverCurrentProtection " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the current oc threshold of a specific channel 
        /// </summary>
        /// <param name="channel">channel in the power supply. Range is 1~3</param>
        /// <returns>The current oc threshold in amps </returns>
        public double GetOverCurrentThreshold(int channel)
        {
            try
            {
                Channel = channel;
                var result = GetOverCurrentThreshold();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: GetOverCurrentThreshold " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get whether the oc of a specific channel is tripped
        /// </summary>
        /// <param name="channel">channel in the power supply. Range is 1~3</param>
        /// <returns>Returns true if tripped else false</returns>
        public bool IsOverCurrentTripped(int channel)
        {
            try
            {
                Channel = channel;
                var result = IsOverCurrentTripped();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: IsOverCurrentTripped " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to select the output current and voltage
        /// </summary>
        /// <param name="channel">channel in the power supply. Range is 1~3</param>
        /// <param name="current">maximum output current in amps</param>
        /// <param name="voltage">maximum output voltage in volts</param>
        public void SetRange(int channel, double current, double voltage)
        {
            try
            {
                Channel = channel;
                SetRange(current, voltage);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: SetRange " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to clear the trip condition 
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                // There is no channel number in this command, so it is sent the same way whatever
                // Channel holds.
                var writeCommand = "OUTPUT:PROTECTION:CLEAR";
                WriteString(writeCommand);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: ClearTripCondition " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to check the power on status of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply. Range is 1~3</param>
        /// <returns>returns true if the output is enabled else false</returns>
        public bool EnableOutputStatus(int channel)
        {
            try
            {
                // Changing Channel here has no effect on IsOutputOn, because its query has no
                // channel number. This method only validates the channel and leaves it selected.
                Channel = channel;
                bool result = IsOutputOn();
                return result;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_PST3202: EnableOutputStatus " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// The IPowerSupply.Reset member is implemented explicitly and forwards to the instrument
        /// base class Reset.
        /// </summary>
        void IPowerSupply.Reset()
        {
            base.Reset();
        }
        #endregion
    }
}
