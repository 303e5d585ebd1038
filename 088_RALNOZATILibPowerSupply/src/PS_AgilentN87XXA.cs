using System ;
using System.Globalization;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to N87xx Ax PowerSupply Modules.
    /// This is a base class to be derived by specific hardware implementations
    /// </summary>
    public abstract class PS_AgilentN87XXA : RALNOZA.TILib.Instrument.IEEE488Instrument, IMultiChannelPS
    {
        /// <summary>
        /// Channel number that every command on this instance acts on; starts at 1 and is changed
        /// only through the Channel setter, which checks it against ChannelMin and ChannelMax.
        /// </summary>
        int channel =1;
        /// <summary>
        /// While a channel is marked disabled, SetVoltage stores the requested value but sends
        /// nothing, so the output stays at the 0 V that EnableOutput wrote when it switched the
        /// channel off.
        /// </summary>
        bool channel1Enabled =true;
        bool channel2Enabled =true;
        /// <summary>
        /// Last requested voltage per channel, written back to the output when EnableOutput
        /// switches that channel on again.
        /// </summary>
        double savedChannel1Voltage;
        double savedChannel2Voltage;

        /// <summary>
        /// Constructor - use if already connected
        /// </summary>
        protected PS_AgilentN87XXA()
        {
        }

        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public abstract string Header { get; }

        /// <summary>
        /// Maximum voltage for the LOW range.
        /// </summary>
        public abstract double RangeLowMaxVoltage { get; }

        /// <summary>
        /// Maximum voltage for the HIGH range.
        /// </summary>
        public abstract double RangeHighMaxVoltage { get; }

        /// <summary>
        /// Maximum current for the LOW range.
        /// </summary>
        public abstract double RangeLowMaxCurrent { get; }

        /// <summary>
        /// Maximum current for the HIGH range.
        /// </summary>
        public abstract double RangeHighMaxCurrent { get; }

        /// <summary>
        /// Maximum number of channels
        /// </summary>
        public abstract int ChannelMax { get; }

        /// <summary>
        /// Minimum number of channels
        /// </summary>
        public abstract int ChannelMin { get; }

        /// <summary>
        /// Enable or disable all outputs
        /// </summary>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    SendCommand("OUTPUT ON");
                }
                else
                {
                    SendCommand("OUTPUT OFF");
                }
            }
            catch (Exception ex)
            {
                // The exception is tagged with the class header and method name; "throw ex" resets
                // the stack trace to this method.
                ex.Source = Header + "EnableOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the voltage of the power supply
        /// </summary>
        /// <param name="volts">the specified voltage</param>
        public void SetVoltage(double volts)
        {
            try
            {
                // Each call selects the channel again before sending, so a selection left by
                // another call or another program does not redirect the command.
                SelectCurrentChannel();
                if (Channel == 1)
                {
                    // A disabled channel only records the value, so a later enable restores it
                    // instead of putting the new voltage on a switched-off output.
                    if (channel1Enabled)
                    {
                        SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    // This is saved even when nothing is sent, so the most recent request wins
                    // when the channel is enabled again.
                    savedChannel1Voltage = volts; 
                }
                // Only channels 1 and 2 are handled here; on any other channel nothing is sent or
                // saved, and no error is raised.
                if (Channel == 2)
                {
                    if (channel2Enabled)
                    {
                        SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    savedChannel2Voltage = volts;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the voltage of the power supply
        /// </summary>
        /// <returns>The voltage of the power supply</returns>
        public double GetVoltage()
        {
            try
            {
                SelectCurrentChannel();
                // The query skips the ESR check so that reading the status byte does not disturb
                // the pending response; the status is checked after the value has been read.
                SendCommand("VOLTAGE?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual voltage measured on the power supply
        /// </summary>
        /// <returns>The voltage measured on the power supply</returns>
        public double MeasureVoltage()
        {
            try
            {
                this.SelectCurrentChannel();
                SendCommand("MEASURE:VOLTAGE?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the current of the power supply
        /// </summary>
        /// <param name="amps">Amperes</param>
        public void SetCurrent(double amps)
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("CURRENT " + amps.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the current of the power supply
        /// </summary>
        /// <returns>The current of the power supply</returns>
        public double GetCurrent()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("CURRENT?", false);
                double	response = (double)ReadDouble();
                CheckESR();
                return response;			
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual current of the power supply
        /// </summary>
        /// <returns>The current measured on the power supply</returns>
        public double MeasureCurrent()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("MEASURE:CURRENT?", false);
                double	response = (double)ReadDouble();
                CheckESR();
                return response;			
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over voltage protection of the power supply
        /// </summary>
        /// <param name="thresholdVolts">Trip voltage</param>
        /// <param name="enabled">Enable the protection</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                SelectCurrentChannel();
                //setup protection
                if(enabled)
                {
                    // When enabling, the level is written before the state is turned on, so
                    // protection never becomes active against an old threshold.
                    SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                    SendCommand("VOLTAGE:PROTECTION:STATE ON");
                }
                else
                {
                    // When disabling, protection is switched off first, so changing the level
                    // cannot trip an output that is still protected.
                    SendCommand("VOLTAGE:PROTECTION:STATE OFF");
                    SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the over voltage threshold of the power supply
        /// </summary>
        /// <returns>The over voltage threshold of the power supply</returns>
        public double GetOverVoltageThreshold()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("VOLTAGE:PROTECTION:LEVEL?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverVoltageThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether the over voltage trip has occurred
        /// </summary>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverVoltageTripped()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("VOLTAGE:PROTECTION:TRIPPED?", false);			
                //Read response boolean entity
                int response = ReadInteger();
                CheckESR();
                //return value as type bool
                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverVoltageTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over current protection of the power supply
        /// </summary>
        /// <param name="thresholdAmps">trip current</param>
        /// <param name="enabled">enable the protection</param>
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                //****************not suported

                throw new Exception("The method or operation is not implemented.");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the Over current threshold
        /// </summary>
        /// <returns>the Over current threshold</returns>
        public double GetOverCurrentThreshold()
        {
            try
            {
                //****************not suported

                throw new Exception("The method or operation is not implemented.");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverCurrentThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether  over current has occurred
        /// </summary>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverCurrentTripped()
        {
            try
            {
                //****************not suported

                throw new Exception("The method or operation is not implemented.");

            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverCurrentTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the output range of the power supply.
        /// </summary>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(double current, double voltage)
        {
            try
            {
                SelectCurrentChannel();

                // A voltage at or below the LOW maximum always selects the LOW range, and the
                // current must then fit the LOW limit. For example, with limits of 8 V and 5 A,
                // asking for 6 V and 6 A throws here, even if the HIGH range would allow 6 A.
                if (voltage <= RangeLowMaxVoltage)
                {
                    if (current > RangeLowMaxCurrent)
                    {
                        throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeLowMaxCurrent);
                    }
                    SendCommand("VOLTAGE:RANGE LOW");
                }
                else
                {
                    // Above the LOW maximum, both values are checked against the HIGH limits, and
                    // an error is raised before any range command is sent.
                    if (voltage > RangeHighMaxVoltage)
                    {
                        throw new ArgumentOutOfRangeException("Voltage", voltage, "Invalid voltage, max is " + RangeHighMaxVoltage);
                    }

                    if (current > RangeHighMaxCurrent)
                    {
                        throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeHighMaxCurrent);
                    }
                    SendCommand("VOLTAGE:RANGE HIGH");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRange " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Clears a tripped power supply
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("VOLTAGE:PROTECTION:CLEAR");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Get / Sets the channel
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set
            {
                // The channel is checked against the derived class's limits; the stored value is
                // unchanged when the check fails.
                if((value<ChannelMin)||(value>ChannelMax))
                {
                    throw new ArgumentOutOfRangeException("channel", value, "Invalid channel");
                }
                channel = value;
            }
        }

        #region IMultiChannel implementation

        /// <summary>
        /// Enable or disable all channels
        /// </summary>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableAllOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    SendCommand("OUTPUT ON");
                }
                else
                {
                    SendCommand("OUTPUT OFF");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableAllOutput " + ex.Source;
                throw ex;
            }
        }
        
        /// <summary>
        /// Enable or disable a specific channels
        /// </summary>
        /// <param name="channel">the channel number</param>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableOutput(int channel, bool onOff)
        {
            try
            {
                //when enabling, turn output on to ensure access to seubsystems etc
                if (onOff)
                    EnableAllOutput(true);
                //save voltage so it can be restore when switching on
                Channel = channel;
                this.SelectCurrentChannel();
                // The present setpoint is saved only while the channel is still enabled. A channel
                // already at its 0 V "off" setting keeps its earlier saved value instead of saving
                // 0.
                if (Channel == 1)
                {
                    if (channel1Enabled)
                    {
                        savedChannel1Voltage = this.GetVoltage();
                    }
                }
                else if (Channel == 2)
                {
                    if (channel2Enabled)
                    {
                        savedChannel2Voltage = this.GetVoltage();
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range");
                }

                if (onOff)
                {
                    if (Channel == 1)
                    {
                        channel1Enabled = true;
                        // The flag is set before SetVoltage is called, because SetVoltage sends
                        // nothing while the channel is marked disabled.
                        SetVoltage(savedChannel1Voltage);
                    }
                    else if (Channel == 2)
                    {
                        channel2Enabled = true;
                        SetVoltage(savedChannel2Voltage);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range");
                    }
                }
                else
                {
                    if (Channel == 1)
                    {
                        // SetVoltage(0.0) would overwrite the saved value with 0 while the channel
                        // is still marked enabled, so the value is kept and restored around the
                        // call. The flag is cleared only after the 0 V has been sent.
                        double tmpVoltage = savedChannel1Voltage;
                        SetVoltage(0.0);
                        savedChannel1Voltage = tmpVoltage;
                        channel1Enabled = false;
                    }
                    else if (Channel == 2)
                    {
                        double tmpVoltage = savedChannel2Voltage;
                        SetVoltage(0.0);
                        savedChannel2Voltage = tmpVoltage;
                        channel2Enabled = false;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Channel",Channel,"Channel out of range" );
                    }
                }

            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the voltage of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="volts">the specified voltage</param>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
                // This setter throws for an out-of-range channel before any command is sent. The
                // chosen channel stays selected for later calls that take no channel argument.
                Channel = channel;
                SetVoltage(volts);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the voltage of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The voltage of the power supply</returns>
        public double GetVoltage(int channel)
        {
            try
            {
                Channel = channel;
                return GetVoltage();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual voltage measured on a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The voltage measured on the power supply</returns>
        public double MeasureVoltage(int channel)
        {
            try
            {
                Channel = channel;
                return MeasureVoltage();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="amps">Amperes</param>
        public void SetCurrent(int channel, double amps)
        {
            try
            {
                Channel = channel;
                SetCurrent(amps);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The current of the power supply</returns>
        public double GetCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return GetCurrent();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The current measured on the power supply</returns>
        public double MeasureCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return MeasureCurrent();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over voltage protection of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="thresholdVolts">Trip voltage</param>
        /// <param name="enabled">Enable the protection</param>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverVoltageProtection(thresholdVolts, enabled);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the over voltage threshold of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The over voltage threshold of the power supply</returns>
        public double GetOverVoltageThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverVoltageThreshold();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverVoltageThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether the over voltage trip has occurred on a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverVoltageTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverVoltageTripped();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverVoltageTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over current protection of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="thresholdAmps">trip current</param>
        /// <param name="enabled">enable the protection</param>
        public void SetOverCurrentProtection(int channel, double thresholdAmps, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverCurrentProtection(thresholdAmps, enabled);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the Over current threshold of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>the Over current threshold</returns>
        public double GetOverCurrentThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverCurrentThreshold();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverCurrentThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether  over current has occurred on a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverCurrentTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverCurrentTripped();
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverCurrentTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the output range of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(int channel,double current, double voltage)
        {
            try
            {
                Channel = channel;
                SetRange(current, voltage);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRange " + ex.Source;
                throw ex;
            }
        }
        #endregion IMultiChannel implementation

        #region private members
        void IPowerSupply.Reset()
        {
            Reset();
        }

        /// <summary>
        /// Send a command without reading the response
        /// </summary>
        /// <param name="commandString"></param>
        void SendCommand(string commandString)
        {
            SendCommand(commandString,true);
        }

        /// <summary>
        /// Send a command without reading the response
        /// </summary>
        /// <param name="commandString"></param>
        /// <param name="checkESR">If true ESR will be checked</param>
        void SendCommand(string commandString, bool checkESR)
        {
            // Clear runs before each write so that a leftover response or error state cannot be
            // read as the answer to this command.
            Clear();
            WriteString(commandString);
            if (checkESR)
            {
                CheckESR();
            }
        }

        /// <summary>
        /// Checks for execution errors and throws an exception if error detected
        /// </summary>
        void CheckESR()
        {
            byte esr=GetESR();			
            // The mask 0x3C keeps bits 2 to 5 of the standard event status register: query error,
            // device-dependent error, execution error and command error. Other bits, such as
            // operation complete, are ignored. For example, an ESR of 0x11 passes and 0x10 throws.
            if ((esr & 0x3C) != 0)
            {
                throw new RALNOZA.TILib.CustomException.InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }


        /// <summary>
        ///	Sets the channel selection
        /// </summary>
        void SelectCurrentChannel()
        {
            // The channel number is appended to the command text. For example, channel 2 sends
            // "INSTRUMENT:SELECT OUTPUT2".
            SendCommand("INSTRUMENT:SELECT OUTPUT" + channel.ToString());
        }

        #endregion private members
    }
}
