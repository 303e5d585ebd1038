using System;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to 2810 PowerSupply Modules
    /// </summary>
    /// <remarks>  
    /// This is a base class to be derived by specific hardware implemenations
    /// e.g. <see cref="PS_FlukePM2812"/>
    /// or   <see cref="PS_FlukePM2813"/>
    /// </remarks>
    public abstract class PS_FlukePM281X : RALNOZA.TILib.Instrument.IEEE488Instrument, IMultiChannelPS
    {
        /// <summary>
        /// Channel used by the next command. It starts at 1 and can change only through the Channel
        /// setter, which checks its range.
        /// </summary>
        private int channel =1;
        /// <summary>
        /// Constructor - use if already connected
        /// </summary>
        protected PS_FlukePM281X()
        {
        }

        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public abstract string Header { get; }

        /// <summary>
        /// Maximum number of channels
        /// </summary>
        public abstract int ChannelMax {get;}

        /// <summary>
        /// Minimumn number of channels
        /// </summary>
        public abstract int ChannelMin {get;}

        /// <summary>
        /// Enable or disable all outputs
        /// </summary>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                //select the insturment
                SetActiveChannel();

                //enable the insturment
                SendCommand(":INST:STAT 1");
                if (onOff)
                {
                    SendCommand(":OUTP:STAT 1");
                }
                else
                {
                    SendCommand(":OUTP:STAT 0");
                }
            }
            catch (Exception ex)
            {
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":VOLT:LEV " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
                //select the insturment
                SetActiveChannel();

                SendCommand("VOLT:LEV?", false);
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
                //select the insturment
                SetActiveChannel();

                SendCommand("MEAS:VOLT?", false);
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":CURR:LEV " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":CURR:LEV?", false);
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
                //select the insturment
                SetActiveChannel();

                SendCommand("MEAS:CURR?", false);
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":VOLT:PROT " + thresholdVolts.ToString(System.Globalization.CultureInfo.InvariantCulture));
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":VOLT:PROT?", false);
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":VOLT:PROT:TRIP?", false);			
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
                //select the insturment
                SetActiveChannel();

                // The threshold is sent as the current level, so it replaces the channel's current
                // setpoint.
                SendCommand(":CURR:LEV " + thresholdAmps.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (enabled)
                {
                    SendCommand(":CURR:PROT:STAT 1");
                }
                else
                {
                    SendCommand(":CURR:PROT:STAT 0");
                }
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
                //select the insturment
                SetActiveChannel();

                SendCommand(":CURR:LEV?", false);
                double response = (double)ReadDouble();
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
        /// Checks whether  over current has occurred
        /// </summary>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverCurrentTripped()
        {
            try
            {
                //select the insturment
                SetActiveChannel();

                SendCommand(":CURR:PROT:TRIP?", false);			
                //Read response boolean entity
                int response = ReadInteger();
                CheckESR();
                //return value as type bool
                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverCurrentTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the output range of the power supply.
        /// 
        /// Not applicable to Flucke2810 PS
        /// </summary>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(double current, double voltage)
        {
        }

        /// <summary>
        /// Clears a tripped power supply
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                //select the insturment
                SetActiveChannel();

                //Reset trip condition
                SendCommand(":OUTP:PROT:CLE");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }
        }

        #region IMultiChannel implementation
        /// <summary>
        /// Get / Sets the channel
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set
            {
                if((value<ChannelMin)||(value>ChannelMax))
                {
                    throw new ArgumentOutOfRangeException("channel", value, "Invalid channel");
                }
                channel = value;
            }
        }
        /// <summary>
        /// Enable or disable all channels
        /// </summary>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableAllOutput(bool onOff)
        {
            try
            {
                // The loop goes through every channel inclusively from ChannelMin to ChannelMax.
                // Each iteration changes Channel, so afterwards the last channel, ChannelMax,
                // stays selected.
                for (int chan=ChannelMin;chan<=ChannelMax;chan++)
                {
                    EnableOutput(chan, onOff);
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
            // The setter throws for an out-of-range channel before anything is sent. The selection
            // then remains in effect for later calls that take no channel argument.
            Channel = channel;
            EnableOutput(onOff);
        }

        /// <summary>
        /// Sets the voltage of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="volts">the specified voltage</param>
        public void SetVoltage(int channel, double volts)
        {
            Channel = channel;
            SetVoltage(volts);
        }

        /// <summary>
        /// Gets the voltage of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The voltage of the power supply</returns>
        public double GetVoltage(int channel)
        {
            Channel = channel;
            return GetVoltage();
        }

        /// <summary>
        /// Gets the actual voltage measured on a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The voltage measured on the power supply</returns>
        public double MeasureVoltage(int channel)
        {
            Channel = channel;
            return MeasureVoltage();
        }

        /// <summary>
        /// Sets the current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="amps">Amperes</param>
        public void SetCurrent(int channel, double amps)
        {
            Channel = channel;
            SetCurrent(amps);
        }

        /// <summary>
        /// Gets the current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The current of the power supply</returns>
        public double GetCurrent(int channel)
        {
            Channel = channel;
            return GetCurrent();
        }

        /// <summary>
        /// Gets the actual current of a specific channel on the power supply
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The current measured on the power supply</returns>
        public double MeasureCurrent(int channel)
        {
            Channel = channel;
            return MeasureCurrent();
        }

        /// <summary>
        /// Sets the over voltage protection of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="thresholdVolts">Trip voltage</param>
        /// <param name="enabled">Enable the protection</param>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            Channel = channel;
            SetOverVoltageProtection(thresholdVolts, enabled);
        }

        /// <summary>
        /// Gets the over voltage threshold of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>The over voltage threshold of the power supply</returns>
        public double GetOverVoltageThreshold(int channel)
        {
            Channel = channel;
            return GetOverVoltageThreshold();
        }

        /// <summary>
        /// Checks whether the over voltage trip has occurred on a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverVoltageTripped(int channel)
        {
            Channel = channel;
            return IsOverVoltageTripped();
        }

        /// <summary>
        /// Sets the over current protection of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="thresholdAmps">trip current</param>
        /// <param name="enabled">enable the protection</param>
        public void SetOverCurrentProtection(int channel,double thresholdAmps, bool enabled)
        {
            Channel = channel;
            SetOverCurrentProtection(thresholdAmps, enabled);
        }

        /// <summary>
        /// Gets the Over current threshold of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>the Over current threshold</returns>
        public double GetOverCurrentThreshold(int channel)
        {
            Channel = channel;
            return GetOverCurrentThreshold();
        }

        /// <summary>
        /// Checks whether  over current has occurred on a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverCurrentTripped(int channel)
        {
            Channel = channel;
            return IsOverCurrentTripped();
        }

        /// <summary>
        /// Sets the output range of a specific channel
        /// </summary>
        /// <param name="channel">The channel to target.</param>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(int channel, double current, double voltage)
        {
            Channel = channel;
            SetRange(current, voltage);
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
            // The mask 0x3C tests the query, device-dependent, execution and command error bits;
            // any one of them set makes the command fail.
            if ((esr & 0x3C) != 0)
            {
                throw new RALNOZA.TILib.CustomException.InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        /// <summary>
        ///	Sets the instrument selection
        /// </summary>
        void SetActiveChannel()
        {
            try
            {
                // The channel number is appended to the select command. For example, channel 3
                // gives ":INST:NSEL 3".
                SendCommand(":INST:NSEL " + channel);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetActiveChannel " + ex.Source;
                throw ex;
            }
        }
        #endregion private members
    }
}
