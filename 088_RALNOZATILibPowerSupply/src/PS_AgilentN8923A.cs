/*
 * Drives a single-output programmable supply over IEEE 488 by sending SCPI text commands and
 * reading numeric replies. Derived classes such as PS_AgilentN8920A supply the header text and the
 * voltage and current limits used for range checks. Settings go through the private SendCommand,
 * which calls Clear before each write and checks the event status register straight after. Queries
 * write with that check off, read the reply, and then call CheckESR themselves. Any failure,
 * including a status error raised as InstrumentException, is rethrown after Header and the method
 * name are put in front of its Source.
 */
using System;
using System.Globalization;

using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.PowerSupply
{
    public abstract class PS_AgilentN89XXA_single : IEEE488Instrument, IPowerSupply
        {
            /// <summary>
            /// Text put before the method name in each rethrown exception's Source. For example, a
            /// failed SetVoltage on PS_AgilentN8920A ends with Source "PS_AgilentN8920A: SetVoltage
            /// " followed by the original Source.
            /// </summary>
            public abstract string Header
            { get; }
            /// <summary>
            /// These limits are read only by SetRange. A voltage at or below RangeLowMaxVoltage is
            /// checked against RangeLowMaxCurrent; a voltage above it is checked against both high
            /// limits.
            /// </summary>
            public abstract double RangeLowMaxVoltage
            { get; }
            public abstract double RangeHighMaxVoltage
            { get; }
            public abstract double RangeLowMaxCurrent
            { get; }
            public abstract double RangeHighMaxCurrent
            { get; }

            public void EnableOutput(bool onOff)
            {
                try
                {
                        if (onOff) { SendCommand("OUTPUT ON"); }
                        else { SendCommand("OUTPUT OFF"); }
                }
                catch (Exception err)
                {
                    // Source is changed on the same exception object, which is then rethrown, so
                    // the caller still sees the original type and message with this class and
                    // method named first.
                    err.Source = Header + "EnableOutput " + err.Source;
                    throw err;
                }
            }

            public void SetVoltage(double volts)
            {
                try
                {
                    // The value is formatted with the invariant culture, so 1.5 is sent as "1.5"
                    // whatever the machine's decimal separator.
                    SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
                }
                catch (Exception err)
                {
                    err.Source = Header + "SetVoltage " + err.Source;
                    throw err;
                }
            }

            public double GetVoltage()
            {
                try
                {
                    // Passing false defers the status check until ReadDouble has taken the reply,
                    // keeping the query's write and read back to back. CheckESR then runs before
                    // the value is returned, so an error status throws and the reading is
                    // discarded.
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

            /// <summary>
            /// GetVoltage asks for the programmed setpoint with VOLTAGE?, whereas this asks with
            /// MEASURE:VOLTAGE? for the value measured at the output.
            /// </summary>
            public double MeasureVoltage()
            {
                try
                {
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

            public void SetCurrent(double amps)
            {
                try
                {
                    SendCommand("CURRENT " + amps.ToString(CultureInfo.InvariantCulture));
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

            public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
            {
                try
                {
                    if (enabled)
                    {
                        SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    { SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture)); }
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
                    // Reads the questionable condition register and keeps only the bit worth 1. A
                    // reply of 3 gives true here and also in IsOverCurrentTripped, which keeps the
                    // bit worth 2; a reply of 2 gives false here.
                    SendCommand("STATUS:QUESTIONABLE:COND?", false);
                    int reading = ReadInteger();
                    CheckESR();
                    reading &= 1;
                    return Convert.ToBoolean(reading);
                }
                catch (Exception err)
                {
                    err.Source = Header + "IsOverVoltageTripped " + err.Source;
                    throw err;
                }
            }

            /// <summary>
            /// Enabling writes the threshold before switching protection on, and disabling switches
            /// protection off before writing it. In SCPI the LEVEL:IMMEDIATE:AMPLITUDE nodes are
            /// optional, so this is the same setting that SetCurrent writes and GetCurrent and
            /// GetOverCurrentThreshold read.
            /// </summary>
            public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
            {
                try
                {
                    if (enabled)
                    {
                        SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
                        SendCommand("CURRENT:PROTECTION:STATE ON");
                    }
                    else
                    {
                        SendCommand("CURRENT:PROTECTION:STATE OFF");
                        SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
                    }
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
                    SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE?", false);
                    double reading = ReadDouble();
                    CheckESR();
                    return reading;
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
                    SendCommand("STATUS:QUESTIONABLE:COND?", false);
                    int reading = ReadInteger();
                    CheckESR();
                    // Same register read as IsOverVoltageTripped, but only the bit worth 2 is
                    // kept. Convert.ToBoolean turns 2 into true and 0 into false.
                    reading &= 2;
                    return Convert.ToBoolean(reading);
                }
                catch (Exception err)
                {
                    err.Source = Header + "IsOverCurrentTripped " + err.Source;
                    throw err;
                }

            }

            /// <summary>
            /// With PS_AgilentN8920A's limits, SetRange(10, 12) takes the else branch because 12 is
            /// above 0.0, passes 12 &lt;= 80 and 10 &lt;= 170, and sends VOLTAGE:RANGE HIGH.
            /// SetRange(200, 12) throws for the current before anything is sent. That
            /// ArgumentOutOfRangeException is caught below, so it too leaves with the prefixed
            /// Source.
            /// </summary>
            public void SetRange(double current, double voltage)
            {
                try
                {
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
                    SendCommand("OUTPUT:PROTECTION:CLEAR");
                }
                catch (Exception err)
                {
                    err.Source = Header + "ClearTripCondition " + err.Source;
                    throw err;
                }
            }

            /// <summary>
            /// Short form used for settings: the status is checked right after the write.
            /// </summary>
            private void SendCommand(string commandString)
            {
                SendCommand(commandString, true);
            }

            /// <summary>
            /// Clear runs before every write, for settings and queries alike. A true flag makes a
            /// status error surface as InstrumentException from the very call that sent the
            /// command.
            /// </summary>
            private void SendCommand(string commandString, bool checkESR)
            {
                Clear();
                WriteString(commandString);
                if (checkESR) { CheckESR(); }
            }

            private void CheckESR()
            {
                byte esr = GetESR();
                // 0x3C keeps bits 2 to 5 of the IEEE 488.2 standard event status register, which
                // are the query, device-dependent, execution and command error bits. A value of
                // 0x01 passes, while 0x10 throws with the message "ESR 0x10 indicates error".
                if ((esr & 0x3C) != 0) { throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esr)); }
            }

            /// <summary>
            /// Explicit IPowerSupply implementation: Reset called through the interface runs the
            /// base instrument's Reset, while a Reset call on the class type resolves to the
            /// inherited member.
            /// </summary>
            void IPowerSupply.Reset()
            {
                base.Reset();
            }
        }

    /// <summary>
    /// Fixes the header and limits for one model. Because both low-range limits are 0.0, SetRange
    /// selects the low range only for a voltage and current at or below 0. Any positive voltage up
    /// to 80 V goes to the high range, with up to 170 A allowed.
    /// </summary>
    public class PS_AgilentN8920A : PS_AgilentN89XXA_single
    {
        public override string Header { get { return "PS_AgilentN8920A: "; } }
        public override double RangeLowMaxVoltage { get { return 0.0; } }
        public override double RangeHighMaxVoltage { get { return 80.0; } }
        public override double RangeLowMaxCurrent { get { return 0.0; } }
        public override double RangeHighMaxCurrent { get { return 170.0; } }
    }
}
