using RALNOZA.TILib.Instrument;
using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;


namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    ///Implement the QPX600DP Power Supply
    /// </summary>
    public class PS_QPX600DP : IEEE488Instrument, IMultiChannelPS
    {
        private const string Header = "PS_QPX600DP: ";
        private int channelMax = 2;
        private int channelMin = 1;
        private int channel = 1;
        /// <summary>
        /// Both flags start true and nothing in this class sets them false, so SetVoltage always
        /// sends the command.
        /// </summary>
        private bool channel1Enabled = true;
        private bool channel2Enabled = true;

        /// <summary>
        /// This saved setpoint is written by SetVoltage but never read in this class.
        /// </summary>
        private double savedChannel1Voltage;

        private double savedChannel2Voltage;

        public PS_QPX600DP()
        {
        }

        #region get/set property        

        public int ChannelMax
        {
            get { return channelMax; }
        }
        public int ChannelMin
        {
            get { return channelMin; }
        }
        /// <summary>
        /// This function is used to enable the output
        /// </summary>
        /// <param name="onOff">Pass true to turn is on and false to turn it off </param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    // Sends "OP" plus the channel number and a 1, for example "OP2 1" for channel
                    // 2.
                    SendCommand("OP" + Channel.ToString() + " 1");
                }
                else
                {
                    SendCommand("OP" + Channel.ToString() + " 0");
                }
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: EnableOutput " + exception.Source;
                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the output voltage
        /// </summary>
        /// <param name="volts">required volatge in volts</param>
        public void SetVoltage(double volts)
        {
            try
            {
                // The two ifs together cover channels 1 and 2 only. Channel's own range check
                // keeps it at 1 or 2, so neither branch is skipped for a valid channel.
                if (Channel == 1)
                {
                    if (channel1Enabled)
                    {
                        var command = "V1" + " " + volts.ToString(CultureInfo.InvariantCulture);
                        SendCommand(command, false);
                    }
                    // The setpoint is stored even when the channel flag is false and no command
                    // was sent.
                    savedChannel1Voltage = volts;
                }

                if (Channel == 2)
                {
                    if (channel2Enabled)
                    {
                        SendCommand("V2" + " " + volts.ToString(CultureInfo.InvariantCulture), false);
                    }
                    savedChannel2Voltage = volts;
                }
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetVoltage " + exception.Source;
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
                // Builds a query such as "V1?". The reply is split on spaces and the second word
                // is parsed.
                string returnString = "V" + Channel + "?";
                SendCommand(returnString, false);
                double volts = ReadDoubleFromReturnString(1);
                return volts;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetVoltage " + exception.Source;
                throw exception;
            }
            return 0;
        }

        /// <summary>
        /// This function is used to get the measured voltage
        /// </summary>
        /// <returns>Returns the measured voltage </returns>
        public double MeasureVoltage()
        {
            try
            {
                // There is no separate measure query: this returns the setpoint from GetVoltage.
                // Errors from GetVoltage are rethrown and reach this catch.
                double volts = GetVoltage();
                return volts;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: MeasureVoltage " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the output current
        /// </summary>
        /// <param name="amps">required current in amps</param>
        public void SetCurrent(double amps)
        {
            try
            {
                SendCommand("I" + Channel + " " + amps.ToString(CultureInfo.InvariantCulture), false);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetCurrent " + exception.Source;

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
                SendCommand("I" + Channel + "?", false);
                var amps = ReadDoubleFromReturnString(1);
                return amps;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetCurrent " + exception.Source;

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
                double amps = GetCurrent();
                return amps;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: MeasureCurrent " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the over voltage protection
        /// </summary>
        /// <param name="thresholdVolts">New value for the threshold in volts</param>
        /// <param name="enabled">Enable or disable the protection</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                // enabled is ignored, so only the threshold is written. SendCommand with one
                // argument passes false, so the ESR is not checked.
                SendCommand("OVP" + Channel + " " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetOverVoltageProtection " + exception.Source;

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
                SendCommand("OVP" + Channel + "?", false);
                double thresholdVolts = ReadDoubleFromReturnString(1);
                return thresholdVolts;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetOverVoltageThreshold " + exception.Source;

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
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: IsOverVoltageTripped " + exception.Source;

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
                SendCommand("OCP" + Channel + " " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetOverCurrentProtection " + exception.Source;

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
                SendCommand("OCP" + Channel + "?", false);
                var thresholdAmps = ReadDoubleFromReturnString(1);
                return thresholdAmps;
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetOverCurrentThreshold " + exception.Source;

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
                throw new Exception("The method or operation is not supported on QPX6000DP.");
            }
            catch (Exception exption)
            {
                exption.Source = "PS_QPX600DP: IsOverCurrentTripped " + exption.Source;

                throw exption;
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
                // Voltages from 0 (exclusive) to 60 pick range 1 and above 60 up to 80 pick range
                // 2; for example 48 V gives 1 and 70 V gives 2. Values that are zero, negative or
                // over 80 leave the range unchanged.
                if (voltage > 0 && voltage <= 80)
                {
                    int vrange = (voltage <= 60) ? 1 : 2;

                    SendCommand("VRANGE" + Channel + " " + vrange.ToString());
                }

                // The current argument is sent as the over-current protection setting, not as a
                // range choice. It is sent even when the voltage step was skipped.
                SendCommand("OCP" + Channel + " " + current.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception exp)
            {
                exp.Source = "PS_QPX600DP: SetRange  " + exp.Source;

                throw exp;
            }
        }

        /// <summary>
        /// This function is used to clear the trip condition 
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: ClearTripCondition " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        ///  channel in the power supply
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set
            {
                if (value < ChannelMin || value > ChannelMax)
                {
                    throw new ArgumentOutOfRangeException(
                        "channel", value, "Invalid channel");
                }
                channel = value;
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
                if (onOff)
                {
                    SendCommand("OP1 1");
                    SendCommand("OP2 1");
                }
                else
                {
                    SendCommand("OP1 0");
                    SendCommand("OP2 0");
                }
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: EnableAllOutput " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to enable the output of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <param name="onOff">If true enable the channel else disable it</param>
        public void EnableOutput(int channel, bool onOff)
        {
            try
            {
                // This uses the argument directly without going through the Channel property.
                // Channel is neither validated nor updated, so 3 would be sent as "OP3".
                if (onOff)
                {
                    SendCommand("OP" + channel.ToString() + " 1");
                }
                else
                {
                    SendCommand("OP" + channel.ToString() + " 0");
                }
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: EnableOutput(int channel, bool onOff) " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the voltage of a specific channel
        /// </summary>
        /// <param name="channel"> channel in the power supply</param>
        /// <param name="volts">required output voltage in volts</param>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
                Channel = channel;
                SetVoltage(volts);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetVoltage " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the voltage of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>Returns the output voltage </returns>
        public double GetVoltage(int channel)
        {
            try
            {
                Channel = channel;
                return GetVoltage();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetVoltage " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the voltage of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>Returns the output voltage in volts</returns>
        public double MeasureVoltage(int channel)
        {
            try
            {
                Channel = channel;
                // This calls GetVoltage, so a failure throws, just as
                // MeasureVoltage(bool) does.
                return GetVoltage();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: MeasureVoltage " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        ///  This function is used to set the current of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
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
                exception.Source = "PS_QPX600DP: SetCurrent " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the current of a specific channel
        /// </summary>
        /// <param name="channel">Channel in the power supply</param>
        /// <returns>Returns the output current </returns>
        public double GetCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return GetCurrent();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetCurrent " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the measured current of a specific channel
        /// </summary>
        /// <param name="channel">Channel in the power supply</param>
        /// <returns>Returns the measured current </returns>
        public double MeasureCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return MeasureCurrent();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: MeasureCurrent " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the ovp of a specific channel
        /// </summary>
        /// <param name="channel">Channel in the power supply</param>
        /// <param name="thresholdVolts">ovp threshold in volts</param>
        /// <param name="enabled">true to enable the ovp else false to disable it</param>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverVoltageProtection(thresholdVolts, enabled);
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: SetOverVoltageProtection " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        ///  This function is used to get the ovp of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>Returns the OVP threshold in volts </returns>
        public double GetOverVoltageThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverVoltageThreshold();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetOverVoltageThreshold " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        ///  This function is used to get whether ovp is tripped or not of a specific channel 
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>Returns true if the ovp is tripped else false </returns>
        public bool IsOverVoltageTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverVoltageTripped();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: IsOverVoltageTripped " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to set the oc protection of a specific channel
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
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
                exception.Source = "PS_QPX600DP: SetOverCurrentProtection " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get the current oc threshold of a specific channel 
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>The current oc threshold in amps </returns>
        public double GetOverCurrentThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverCurrentThreshold();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: GetOverCurrentThreshold " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to get whether the oc of a specific channel is tripped
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
        /// <returns>Returns true if tripped else false</returns>
        public bool IsOverCurrentTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverCurrentTripped();
            }
            catch (Exception exception)
            {
                exception.Source = "PS_QPX600DP: IsOverCurrentTripped " + exception.Source;

                throw exception;
            }
        }

        /// <summary>
        /// This function is used to select the output current and voltage
        /// </summary>
        /// <param name="channel">channel in the power supply</param>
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
                exception.Source = "PS_QPX600DP: SetRange " + exception.Source;

                throw exception;
            }
        }
        #endregion
        #region helper functions

        /// <summary>
        /// This function is used to send command to power supply
        /// </summary>
        /// <param name="commandString">The command string to send to ps</param>
        private void SendCommand(string commandString)
        {
            SendCommand(commandString, false);
        }

        private void SendCommand(string commandString, bool checkESR)
        {
            // The appended text is a backslash followed by n, not a newline character, because the
            // literal escapes the backslash.
            commandString += "\\n";
            WriteString(commandString);
            if (checkESR)
            {
                CheckESR();
            }
        }

        /// <summary>
        /// This function is used check for any ESR
        /// </summary>
        private void CheckESR()
        {
            byte esrValue = GetESR();
            // 0x3C covers ESR bits 2 to 5; for example 0x10 throws, while 0x01 does not.
            if ((esrValue & 0x3C) != 0)
            {
                throw new InstrumentException(
                    String.Format("ESR 0x{0:x} indicates error", esrValue));
            }
        }

        /// <summary>
        ///  This function is used to select which channel will respond next to a command
        /// </summary>
        private void SelectCurrentChannel()
        {
            // This uses the field directly. Nothing in this class calls this method.
            SendCommand("INSTRUMENT:NSELECT " + channel.ToString());
        }

        /// <summary>
        /// This function is used to read a double value from a response that is a string
        /// </summary>
        /// <param name="responseResultIndex">The response sentence index to retrieve a double value</param>
        /// <returns>Returns a double value from command query</returns>
        private double ReadDoubleFromReturnString(int responseResultIndex)
        {
            string resultString = ReadString();
            // The index points into the space-separated words of the reply. A reply with no space
            // makes strings[1] throw IndexOutOfRangeException.
            string[] strings = resultString.Split(' ');
            double volts = 0.0;
            // The Replace calls strip a literal backslash-n and backslash-r, matching the text
            // SendCommand appends. If parsing fails, TryParse leaves 0.0 and no error is raised.
            double.TryParse(strings[responseResultIndex].Replace("\\n", "").Replace("\\r", ""), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out volts);
            return volts;
        }

        #endregion
        void IPowerSupply.Reset()
        {
            base.Reset();
        }

    }
}
