/*
 * Drives a multi-output SCPI power supply over IEEE 488, keeping one selected output number that
 * every per-output operation sends as INSTRUMENT:NSELECT before its own command. The
 * channel-taking overloads store their argument through the range-checked Channel property and
 * then call the parameterless forms, so the selection outlives the call and steers later
 * parameterless calls. All traffic passes through SendCommand, which clears the interface, writes
 * the string and, for settings, checks the Event Status Register; queries read their numeric reply
 * first and check the register afterwards. Each public method catches any exception, prefixes its
 * Source with Header and the method name, and rethrows it. Derived classes supply Header and the
 * valid channel range.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    ///  E363XA GPIB-interfaced Programmable Power Supply
    /// </summary>
    public abstract class PS_AgilentE363XA : Instrument.IEEE488Instrument, IMultiChannelPS
    {
        #region Private Data...
        /// <summary>
        /// Output number sent by SelectCurrentChannel; it changes only through the Channel setter,
        /// which keeps it within ChannelMin..ChannelMax. It starts at 1, the lowest channel of the
        /// three-output subclass.
        /// </summary>
        private int channel = 1;                  // current power supply channel (default = 1)
        /// <summary>
        /// Per-output gates read by SetVoltage: when an output's flag is false, its voltage is
        /// recorded but no VOLTAGE command is sent.
        /// </summary>
        private bool channel1Enabled = true;
        private bool channel2Enabled = true;
        private bool channel3Enabled = true;
        /// <summary>
        /// Last voltage passed to SetVoltage for each output, stored whether or not the command
        /// went to the device.
        /// </summary>
        private double savedChannel1Voltage;
        private double savedChannel2Voltage;
        private double savedChannel3Voltage;
        #endregion // Private Data...

        #region Abstract Properties & Methods...
        /// <summary>
        /// Text put in front of exception Source strings, e.g. "PS_AgilentE3631A: "; the method
        /// name is appended straight after it, so it should end with a space.
        /// </summary>
        public abstract string Header {get;}
        /// <summary>
        /// Inclusive bounds checked by the Channel setter; SetVoltage only acts on channels 1 to 3,
        /// so a wider range would select an output whose voltage this code never sets.
        /// </summary>
        public abstract int ChannelMax {get;}
        public abstract int ChannelMin {get;}
        #endregion // Abstract Properities & Methods...

        #region IPowerSupply Methods ...
        /// <summary>
        /// Sends OUTPUT ON or OUTPUT OFF without selecting an output first, so the stored Channel
        /// does not affect it; the ESR is checked after the write.
        /// </summary>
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
                ex.Source = Header + "EnableOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Selects the stored output, then sends VOLTAGE with the value in invariant culture, e.g.
        /// 12.5 gives "VOLTAGE 12.5" on any host culture. The command is skipped when that output's
        /// enabled flag is false, but the saved voltage is updated in either case.
        /// </summary>
        public void SetVoltage(double volts)
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // set voltage, if enabled
                if (Channel == 1) {
                    if (channel1Enabled) {
                        SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    savedChannel1Voltage = volts;
                }
                if (Channel == 2) {
                    if (channel2Enabled) {
                        SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    savedChannel2Voltage = volts;
                }
                if (Channel == 3) {
                    if (channel3Enabled) {
                        SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                    }
                    savedChannel3Voltage = volts;
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Selects the stored output, sends VOLTAGE? without the usual ESR check, reads the reply
        /// as a double and only then checks the ESR, so the reply is read before any status check
        /// runs. An error bit in the ESR discards the value read and throws.
        /// </summary>
        public double GetVoltage()
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // get voltage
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
        /// Same select, query, read, check order as GetVoltage, but the SCPI MEASURE:VOLTAGE? query
        /// returns the value measured at the output rather than the programmed setting.
        /// </summary>
        public double MeasureVoltage()
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // measure voltage on current channel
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
        /// Selects the stored output and sends CURRENT with the value in invariant culture; unlike
        /// SetVoltage, no per-output enabled flag gates it and nothing is saved.
        /// </summary>
        public void SetCurrent(double amps)
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // set current 
                SendCommand("CURRENT " + amps.ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Reads back the programmed current of the stored output, with the ESR checked only after
        /// the reply is read.
        /// </summary>
        public double GetCurrent()
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // get current 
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
        /// Measured current of the stored output; the ESR is checked after ReadDouble, as in the
        /// other queries.
        /// </summary>
        public double MeasureCurrent()
        {
            try
            {
                // select current power supply output channel on hardware
                SelectCurrentChannel();
                // measure current on current channel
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
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }
        }
        #endregion // IPowerSupply Methods ...
        #region IMuliChannel Methods ...

        /// <summary>
        /// The setter rejects values outside ChannelMin..ChannelMax with an
        /// ArgumentOutOfRangeException naming "channel" and leaves the field unchanged; for the
        /// three-output model, 0 or 4 throws and 2 is stored. Setting it sends nothing to the
        /// device; the selection reaches the hardware only on the next per-output call.
        /// </summary>
        public int Channel
        {
            get { return channel; }
            set
            {
                if ((value < ChannelMin) || (value > ChannelMax))
                {
                    throw new ArgumentOutOfRangeException("channel", value, "Invalid channel");
                }
                channel = value;
            }
        }

        #endregion	// IMuliChannel Methods ...

        #region IMultiChannelPS Methods...
        /// <summary>
        /// Sends the same OUTPUT ON/OFF command as EnableOutput(bool), with no output selection and
        /// the ESR checked after the write.
        /// </summary>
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

        public void EnableOutput(int channel, bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableOutput(int channel, bool onOff) " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Stores channel through the range-checked setter and then calls SetVoltage(double), so an
        /// invalid channel throws before anything is sent. The new selection stays in place
        /// afterwards, even when the inner call throws. A failure inside gets two prefixes, e.g.
        /// "PS_AgilentE3631A: SetVoltage PS_AgilentE3631A: SetVoltage " followed by the original
        /// Source.
        /// </summary>
        public void SetVoltage(int channel, double volts)
        {
            try
            {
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
        /// Changes the stored selection and returns the programmed voltage of that output; later
        /// parameterless calls also act on this output.
        /// </summary>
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
        /// Leaves channel selected after returning its measured voltage.
        /// </summary>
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
        /// Same store-then-delegate pattern as SetVoltage(int, double); a bad channel throws
        /// ArgumentOutOfRangeException before any command is sent.
        /// </summary>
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
        /// Leaves channel selected after returning its programmed current.
        /// </summary>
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
        /// Leaves channel selected after returning its measured current.
        /// </summary>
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
        /// Sets the over-voltage protection parameters and turns protection On/Off
        /// </summary>
        /// <param name="thresholdVolts">Threshold voltage in Volts</param>
        /// <param name="enabled">Sets protection On(true) or Off(false)</param>
        public void SetOverVoltageProtection(int channel, double thresholdVolts, bool enabled)
        {
            try
            {
                // The Channel assignment persists even if the call that follows it throws.
                Channel = channel;
                SetOverVoltageProtection(thresholdVolts, enabled);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
                throw ex;
            }

        }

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
        /// Sets the over-current protection parameters and turns protection On/Off
        /// </summary>
        /// <param name="thresholdAmps">Threshold current in Amps</param>
        /// <param name="enabled">Sets protection On(true) or Off(false)</param>
        public void SetOverCurrentProtection(int channel, double thresholdAmps, bool enabled)
        {
            try
            {
                // The Channel assignment persists even if the call that follows it throws.
                Channel = channel;
                SetOverCurrentProtection(thresholdAmps, enabled);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
                throw ex;
            }
        }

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

        public void SetRange(int channel, double current, double voltage)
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

        #endregion // IMultiChannelPS Methods...

        #region Private & Protected Methods...

        /// <summary>
        /// Send command to Power Supply via GPIB
        /// </summary>
        /// <param name="commandString">SCPI formatted Command String</param>
        private void SendCommand(string commandString)
        {
            // Setting commands go through here, so each one is followed by an ESR check.
            SendCommand(commandString, true);
        }

        /// <summary>
        /// Send command to Power Supply via GPIB and optionally check Event Status Register (ESR)
        /// </summary>
        /// <param name="commandString">SCPI formatted Command String</param>
        /// <param name="checkESR">if <i>true</i> the ESR is checked after command is sent</param>
        private void SendCommand(string commandString, bool checkESR)
        {
            // Every command, query or setting, is preceded by base.Clear(); queries pass checkESR
            // as false so that their reply can be read before the status check.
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
            // The mask 0x3c keeps bits 2 to 5, the IEEE 488.2 query, device-dependent, execution
            // and command error bits; other bits, such as operation complete in bit 0, are
            // ignored. For example, esr 0x20 gives 0x20 & 0x3c = 0x20 and throws with "ESR 0x20
            // indicates error", while 0x01 passes.
            byte esr = base.GetESR();

            // Check for command syntax or execution errors
            if ((esr & 0x3c) != 0)
            {
                throw new TILib.CustomException.InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        /// <summary>
        /// Sends SCPI formatted command to select currently selected power 
        /// supply output channel.  Used to set up where subsequent SCPI commands
        /// are applied
        /// </summary>
        private void SelectCurrentChannel() {
            // Sends the stored output number, e.g. channel 2 gives "INSTRUMENT:NSELECT 2", with an
            // ESR check, so a selection the device rejects throws before the per-output command
            // goes out.
            SendCommand("INSTRUMENT:NSELECT " + channel.ToString());
        }
        #endregion // Private & Protected Methods...
        /// <summary>
        /// Explicit interface member, reachable only through an IPowerSupply reference; it calls
        /// the base Reset and leaves the stored channel, enabled flags and saved voltages as they
        /// were.
        /// </summary>
        void IPowerSupply.Reset() {
            base.Reset();
        }


    }	// PS_AgilentE363XA
}	// namespace
