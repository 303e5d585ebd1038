/*
 * Drives a multi-output supply over IEEE 488 with SCPI text. It keeps the current output in a
 * field, and each single-channel operation sends INSTRUMENT:SELECT OUTPUTn before its own command.
 * The per-channel overloads set Channel, which is checked against ChannelMin and ChannelMax from
 * the derived class, and then call the single-channel form, so a channel chosen in one call stays
 * selected for later calls without an argument. On/off for channels 1 and 2 is emulated by driving
 * the voltage to 0 V while SetVoltage and EnableOutput share enabled flags and saved voltages.
 * Commands pass through SendCommand and CheckESR, and each failure is rethrown with Header and the
 * method name put in front of Source.
 */
using System;

using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Derived classes supply the header, range limits and channel bounds; all driver behaviour
    /// lives here.
    /// </summary>
    public abstract class PS_AgilentN89XXA : IEEE488Instrument, IMultiChannelPS, IPowerSupply, IMultiChannel
    {
        /// <summary>
        /// Output number sent by SelectCurrentChannel. It starts at 1 and is assigned only through
        /// the Channel setter.
        /// </summary>
        private int channel = 1;
        /// <summary>
        /// True while the channel's output follows its setpoint. It becomes false after
        /// EnableOutput(n, false), when the instrument holds 0 V and SetVoltage only records the
        /// value.
        /// </summary>
        private bool channel1Enabled = true;
        private bool channel2Enabled = true;
        /// <summary>
        /// Setpoints kept for channels 1 and 2 so a switched-off channel can return to its voltage.
        /// They are updated by every SetVoltage on that channel, whether sent or not, and by
        /// EnableOutput reading the live value.
        /// </summary>
        private double savedChannel1Voltage;
        private double savedChannel2Voltage;

        public abstract string Header
        { get; }
        public abstract double RangeLowMaxVoltage
        { get; }
        public abstract double RangeHighMaxVoltage
        { get; }
        public abstract double RangeLowMaxCurrent
        { get; }
        public abstract double RangeHighMaxCurrent
        { get; }

        /// <summary>
        /// Sends OUTPUT ON or OFF without selecting a channel, the same commands as
        /// EnableAllOutput, and leaves the enabled flags and saved voltages unchanged.
        /// </summary>
        public void EnableOutput(bool onOff)
        {
            try
            {
                if (onOff) { SendCommand("OUTPUT ON"); }
                else { SendCommand("OUTPUT OFF"); }
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableOutput " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// The output is selected even for a disabled channel, but VOLTAGE is sent only while the
        /// channel is enabled; the value is saved either way. For example, with channel 2 switched
        /// off, SetVoltage(2, 3.3) sends only the selection and saves 3.3, and a later
        /// EnableOutput(2, true) sends VOLTAGE 3.3. A Channel other than 1 or 2 gets the selection
        /// and nothing else.
        /// </summary>
        public void SetVoltage(double volts)
        {
            try
            {
                SelectCurrentChannel();
                if (Channel == 1)
                {
                    if (channel1Enabled) { SendCommand("VOLTAGE " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
                    savedChannel1Voltage = volts;
                }
                if (Channel == 2)
                {
                    if (channel2Enabled) { SendCommand("VOLTAGE " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
                    savedChannel2Voltage = volts;
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVoltage " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Reads the setpoint of the selected output. For a channel switched off through
        /// EnableOutput this is the 0 V that was sent, not the saved value.
        /// </summary>
        public double GetVoltage()
        {
            try
            {
                SelectCurrentChannel();
                // The status check waits until the reply is read, as in every query here.
                SendCommand("VOLTAGE?", false);
                double reading = ReadDouble();
                CheckESR();
                return reading;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetVoltage " + err.Source;
                throw err;
            }
        }

        public double MeasureVoltage()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("MEASURE:VOLTAGE?", false);
                double reading = ReadDouble();
                CheckESR();
                return reading;
            }
            catch (Exception err)
            {
                err.Source = Header + "MeasureVoltage " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Unlike SetVoltage, this sends the current on every channel, whatever its enabled flag.
        /// </summary>
        public void SetCurrent(double amps)
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("CURRENT " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetCurrent " + err.Source;
                throw err;
            }
        }

        public double GetCurrent()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("CURRENT?", false);
                double reading = ReadDouble();
                CheckESR();
                return reading;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetCurrent " + err.Source;
                throw err;
            }
        }

        public double MeasureCurrent()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("MEASURE:CURRENT?", false);
                double reading = ReadDouble();
                CheckESR();
                return reading;
            }
            catch (Exception err)
            {
                err.Source = Header + "MeasureCurrent " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Enabling writes the level before turning protection on; disabling turns protection off
        /// before writing the level. Both act on the output just selected.
        /// </summary>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                SelectCurrentChannel();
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
            catch (Exception err)
            {
                err.Source = Header + "SetOverVoltageProtection " + err.Source;
                throw err;
            }
        }
        public double GetOverVoltageThreshold()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("VOLTAGE:PROTECTION:LEVEL?", false);
                double reading = ReadDouble();
                CheckESR();
                return reading;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetOverVoltageThreshold " + err.Source;
                throw err;
            }

        }

        public bool IsOverVoltageTripped()
        {
            try
            {
                SelectCurrentChannel();
                SendCommand("VOLTAGE:PROTECTION:TRIPPED?", false);
                int reading = ReadInteger();
                CheckESR();
                // Convert.ToBoolean gives true for any nonzero reply, so 1 reads as tripped and 0
                // as clear.
                return Convert.ToBoolean(reading);
            }
            catch (Exception err)
            {
                err.Source = Header + "IsOverVoltageTripped " + err.Source;
                throw err;
            }
        }

        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetOverCurrentProtection " + err.Source;
                throw err;
            }
        }
        public double GetOverCurrentThreshold()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetOverCurrentThreshold " + err.Source;
                throw err;
            }
        }

        public bool IsOverCurrentTripped()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "IsOverCurrentTripped " + err.Source;
                throw err;
            }

        }

        public void SetRange(double current, double voltage)
        {
            try
            {
                // The limits come from the derived class and are the same for every channel. The
                // output is selected before the checks, so a rejected value still leaves that
                // selection on the instrument.
                SelectCurrentChannel();
                if (voltage <= RangeLowMaxVoltage)
                {
                    if (current > RangeLowMaxCurrent) { throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeLowMaxCurrent.ToString()); }
                    SendCommand("VOLTAGE:RANGE LOW");
                }
                else
                {
                    if (voltage > RangeHighMaxVoltage) { throw new ArgumentOutOfRangeException("Voltage", voltage, "Invalid voltage, max is " + RangeHighMaxVoltage.ToString()); }
                    if (current > RangeHighMaxCurrent) { throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeHighMaxCurrent.ToString()); }
                    SendCommand("VOLTAGE:RANGE HIGH");
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRange " + err.Source;
                throw err;
            }
        }

        public void ClearTripCondition()
        {
            try
            {
                SelectCurrentChannel();
                // Clears voltage protection on the selected output only.
                SendCommand("VOLTAGE:PROTECTION:CLEAR");
            }
            catch (Exception err)
            {
                err.Source = Header + "ClearTripCondition " + err.Source;
                throw err;
            }
        }

        private void SendCommand(string commandString)
        {
            SendCommand(commandString, true);
        }

        private void SendCommand(string commandString, bool checkESR)
        {
            Clear();
            WriteString(commandString);
            if (checkESR) { CheckESR(); }
        }

        private void CheckESR()
        {
            byte esr = GetESR();
            // Same mask as the single-output driver: any of status bits 2 to 5 raises
            // InstrumentException.
            if ((esr & 0x3C) != 0) { throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esr)); }
        }

        /// <summary>
        /// These bounds are checked by the Channel setter. The emulated on/off and the saved
        /// voltages cover only channels 1 and 2.
        /// </summary>
        public abstract int ChannelMax
        { get; }

        public abstract int ChannelMin
        { get; }

        public int Channel
        {
            get { return channel; }
            // Setting Channel sends nothing; the next single-channel operation selects it. If a
            // derived class gives bounds 1 and 2, setting 3 throws ArgumentOutOfRangeException and
            // keeps the previous channel.
            set
            {
                if (value < ChannelMin || value > ChannelMax) { throw new ArgumentOutOfRangeException("channel", value, "Invalid channel"); }
                channel = value;
            }
        }

        /// <summary>
        /// Switches the whole instrument and does not touch the emulated flags. A channel switched
        /// off by EnableOutput(channel, false) therefore stays at 0 V when all outputs come back
        /// on.
        /// </summary>
        public void EnableAllOutput(bool onOff)
        {
            try
            {
                if (onOff) { SendCommand("OUTPUT ON"); }
                else { SendCommand("OUTPUT OFF"); }
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableAllOutput " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Per-channel on/off is emulated because the output command switches all outputs. When
        /// enabling, all outputs are turned on first. Then the channel's live setpoint is saved (if
        /// it is currently enabled) and either restored, or replaced by 0 V while keeping the saved
        /// value. For example, a channel at 5 V turned off reads 0 V; turned back on, it returns to
        /// 5 V.
        /// </summary>
        public void EnableOutput(int channel, bool onOff)
        {
            try
            {
                // Only enabling turns on the outputs first, so turning off one channel leaves a
                // previously all-off supply off.
                if (onOff) { EnableAllOutput(true); }
                // The parameter hides the field, so the property setter does the range check. A
                // rejected channel throws here, after OUTPUT ON has already been sent when
                // enabling.
                Channel = channel;
                SelectCurrentChannel();
                if (Channel == 1)
                {
                    // The live setpoint is read only while the channel is enabled, since a
                    // disabled channel holds 0 V and reading it would overwrite the kept voltage
                    // with 0.
                    if (channel1Enabled) { savedChannel1Voltage = GetVoltage(); }
                }
                else if (Channel == 2)
                {
                    if (channel2Enabled) { savedChannel2Voltage = GetVoltage(); }
                }
                else { throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range"); }

                if (onOff)
                {
                    if (Channel == 1)
                    {
                        // The flag is set before SetVoltage because SetVoltage sends the command
                        // only for an enabled channel.
                        channel1Enabled = true;
                        SetVoltage(savedChannel1Voltage);
                    }
                    else if (Channel == 2)
                    {
                        channel2Enabled = true;
                        SetVoltage(savedChannel2Voltage);
                    }
                    else { throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range"); }
                }
                else
                {
                    if (Channel == 1)
                    {
                        // SetVoltage(0.0) runs while the flag is still true, so 0 V is actually
                        // sent. It also stores 0 in the saved field, which vv puts back, and only
                        // then is the channel marked disabled.
                        double vv = savedChannel1Voltage;
                        SetVoltage(0.0);
                        savedChannel1Voltage = vv;
                        channel1Enabled = false;
                    }
                    else if (Channel == 2)
                    {
                        double vv = savedChannel2Voltage;
                        SetVoltage(0.0);
                        savedChannel2Voltage = vv;
                        channel2Enabled = false;
                    }
                    else { throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range"); }
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableOutput " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Each overload from here on sets Channel and calls the single-channel form, so a failure
        /// gets two prefixes. For example, SetVoltage(2, 5) failing inside leaves Source as Header
        /// + "SetVoltage " + Header + "SetVoltage " + the original.
        /// </summary>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
                Channel = channel;
                SetVoltage(volts);
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVoltage " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// The channel chosen here stays selected for later calls to GetVoltage() without an
        /// argument.
        /// </summary>
        public double GetVoltage(int channel)
        {
            try
            {
                Channel = channel;
                return GetVoltage();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetVoltage " + err.Source;
                throw err;
            }
        }

        public double MeasureVoltage(int channel)
        {
            try
            {
                Channel = channel;
                return MeasureVoltage();
            }
            catch (Exception err)
            {
                err.Source = Header + "MeasureVoltage " + err.Source;
                throw err;
            }
        }

        public void SetCurrent(int channel, double amps)
        {
            try
            {
                Channel = channel;
                SetCurrent(amps);
            }
            catch (Exception err)
            {
                err.Source = Header + "SetCurrent " + err.Source;
                throw err;
            }
        }

        public double GetCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return GetCurrent();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetCurrent " + err.Source;
                throw err;
            }
        }

        public double MeasureCurrent(int channel)
        {
            try
            {
                Channel = channel;
                return MeasureCurrent();
            }
            catch (Exception err)
            {
                err.Source = Header + "MeasureCurrent " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Delegates to the single-channel form after Channel is set, so the level and state order
        /// there applies to the given output.
        /// </summary>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverVoltageProtection(thresholdVolts, enabled);
            }
            catch (Exception err)
            {
                err.Source = Header + "SetOverVoltageProtection " + err.Source;
                throw err;
            }
        }
        public double GetOverVoltageThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverVoltageThreshold();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetOverVoltageThreshold " + err.Source;
                throw err;
            }
        }

        public bool IsOverVoltageTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverVoltageTripped();
            }
            catch (Exception err)
            {
                err.Source = Header + "IsOverVoltageTripped " + err.Source;
                throw err;
            }
        }

        public void SetOverCurrentProtection(int channel, double thresholdAmps, bool enabled)
        {
            try
            {
                Channel = channel;
                SetOverCurrentProtection(thresholdAmps, enabled);
            }
            catch (Exception err)
            {
                err.Source = Header + "SetOverCurrentProtection " + err.Source;
                throw err;
            }
        }
        public double GetOverCurrentThreshold(int channel)
        {
            try
            {
                Channel = channel;
                return GetOverCurrentThreshold();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetOverCurrentThreshold " + err.Source;
                throw err;
            }
        }

        public bool IsOverCurrentTripped(int channel)
        {
            try
            {
                Channel = channel;
                return IsOverCurrentTripped();
            }
            catch (Exception err)
            {
                err.Source = Header + "IsOverCurrentTripped " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Channel is changed before the range checks, so a call rejected for its voltage or
        /// current still leaves Channel set to the given channel.
        /// </summary>
        public void SetRange(int channel, double current, double voltage)
        {
            try
            {
                Channel = channel;
                SetRange(current, voltage);
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRange " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Builds the selector from the field; for example, channel 2 gives INSTRUMENT:SELECT
        /// OUTPUT2. It goes through SendCommand with the status check, so a rejected selection
        /// throws before the operation's own command is sent.
        /// </summary>
        private void SelectCurrentChannel()
        {
            SendCommand("INSTRUMENT:SELECT OUTPUT" + channel.ToString());
        }

        /// <summary>
        /// Reset through IPowerSupply runs the base instrument's Reset and leaves Channel, the
        /// enabled flags and the saved voltages as they were.
        /// </summary>
        void IPowerSupply.Reset()
        {
            base.Reset();
        }
    }
}
