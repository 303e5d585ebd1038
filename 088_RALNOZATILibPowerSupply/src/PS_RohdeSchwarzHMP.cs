/*
 * Drives multi-channel bench supplies using the inherited instrument write and read methods. The
 * instrument acts on one selected channel at a time: the Channel setter checks the number against
 * the subclass bounds and sends a select command only on first use or when the number changes.
 * Each per-channel overload sets Channel before calling the matching single-output method.
 * SendCommand clears and writes, and for settings it also checks the event status register;
 * queries check it after reading their reply. Trip state comes from bits of a status event
 * register, and failures are rethrown with the model header and method name prefixed to Source.
 */
using System;
using System.Globalization;

namespace RALNOZA.TILib.PowerSupply
{
	/// <summary>
	/// Subclasses supply the header, range limits and channel bounds; all command text and channel
	/// handling live here.
	/// </summary>
	public abstract class PS_RohdeSchwarzHMP : Instrument.IEEE488Instrument, IMultiChannelPS
	{
		#region Constructors
		protected PS_RohdeSchwarzHMP() : base()
		{
		}
		#endregion

		#region Channel Abstract or Virutal Properties
		public abstract string Header { get; }
		public abstract double RangeLowMaxVoltage { get; }
		public abstract double RangeHighMaxVoltage { get; }
		public abstract double RangeLowMaxCurrent { get; }
		public abstract double RangeHighMaxCurrent { get; }
		/// <summary>
		/// ChannelMin and ChannelMax bound the values the Channel setter accepts; anything outside
		/// throws ArgumentOutOfRangeException before any command is sent.
		/// </summary>
		public abstract int ChannelMax { get; }
		public abstract int ChannelMin { get; }
		#endregion

		#region IPowerSupply_Members
		public void EnableOutput(bool onOff)
		{
			try
			{
				// The command carries no channel number and is the same text that EnableAllOutput
				// sends.
				if(onOff)
					SendCommand("OUTPUT ON");
				else
					SendCommand("OUTPUT OFF");
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableOutput " + e.Source;
				throw e;
			}
		}
		
		public void SetVoltage(double volts)
		{
			try
			{
				// Acts on the currently selected channel; invariant culture keeps the decimal
				// separator a period, e.g. 1.25 goes out as "1.25".
				SendCommand("VOLTAGE " + volts.ToString(CultureInfo.InvariantCulture));
			}
			catch(Exception e)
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
				// Queries skip the status check on write and run CheckESR only after ReadDouble
				// has taken the reply.
				SendCommand("VOLTAGE?", false);
				volts = ReadDouble();
				CheckESR();
			}
			catch(Exception e)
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
				volts = ReadDouble();
				CheckESR();
			}
			catch(Exception e)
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
				SendCommand("CURRENT " + amps.ToString(CultureInfo.InvariantCulture));
			}
			catch(Exception e)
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
			catch(Exception e)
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
			catch(Exception e)
			{
				e.Source = Header + "MeasureCurrent " + e.Source;
				throw e;
			}
			return amps;
		}
		
		/// <summary>
		/// As SetOverCurrentProtection: enabling writes the level before turning protection on;
		/// disabling switches protection off first and still stores the level.
		/// </summary>
		public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
		{
			try
			{
				if(enabled)
				{
					SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
					SendCommand("VOLTAGE:PROTECTION:STATE ON");
				}
				else
				{
					SendCommand("VOLTAGE:PROTECTION:STATE OFF");
					SendCommand("VOLTAGE:PROTECTION:LEVEL " + thresholdVolts.ToString(CultureInfo.InvariantCulture));
				}
			}
			catch(Exception e)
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
			catch(Exception e)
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
				// Both trip queries read the same register: bit 0 is taken as over-voltage here,
				// and bit 1 as over-current in IsOverCurrentTripped.
				SendCommand("STATUS:QUESTIONABLE:EVENT?", false);
				overProt = ReadInteger();
				CheckESR();
				// Masked only after CheckESR passes; a reply of 3 gives true here, and a reply of
				// 2 gives 0 and therefore false.
				overProt &= 0x0001;
			}
			catch(Exception e)
			{
				e.Source = Header + "IsOverVoltageTripped " + e.Source;
				throw e;
			}
			return Convert.ToBoolean(overProt);
		}

		public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
		{
			try
			{
				if(enabled)
				{
					// The threshold is written to the same setting that GetOverCurrentThreshold
					// reads back. The order matches over-voltage protection: level first when
					// enabling, state first when disabling.
					SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
					SendCommand("CURRENT:PROTECTION:STATE ON");
				}
				else
				{
					SendCommand("CURRENT:PROTECTION:STATE OFF");
					SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE " + thresholdAmps.ToString(CultureInfo.InvariantCulture));
				}
			}
			catch(Exception e)
			{
				e.Source = Header + "SetOverCurrentProtection " + e.Source;
				throw e;
			}
		}
		
		public double GetOverCurrentThreshold()
		{
			double thresholdAmps;
			try
			{
				SendCommand("CURRENT:LEVEL:IMMEDIATE:AMPLITUDE?", false);
				thresholdAmps = ReadDouble();
				CheckESR();
			}
			catch(Exception e)
			{
				e.Source = Header + "GetOverCurrentThreshold " + e.Source;
				throw e;
			}
			return thresholdAmps;
		}
		public bool IsOverCurrentTripped()
		{
			int overProt;
			try
			{
				SendCommand("STATUS:QUESTIONABLE:EVENT?", false);
				overProt = ReadInteger();
				CheckESR();
				// Example: a reply of 2 or 3 keeps bit 1 and returns true; a reply of 1 leaves 0
				// and returns false.
				overProt &= 0x0002;
			}
			catch(Exception e)
			{
				e.Source = Header + "IsOverCurrentTripped " + e.Source;
				throw e;
			}
			return Convert.ToBoolean(overProt);
		}

		/// <summary>
		/// Same selection rule as the single-output supplies. With the HMP4040 limits, SetRange(5,
		/// 12) has 12 V above 0 and passes 12 ≤ 32 and 5 ≤ 10, so it sends HIGH; SetRange(12, 12)
		/// throws because 12 A exceeds 10 A.
		/// </summary>
		public void SetRange(double current, double voltage)
		{
			try
			{
				if( voltage <= RangeLowMaxVoltage )
				{
					if( current > RangeLowMaxCurrent )
						throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeLowMaxCurrent.ToString());
					SendCommand("VOLTAGE:RANGE LOW");
				}
				else
				{
					if( voltage > RangeHighMaxVoltage )
						throw new ArgumentOutOfRangeException("Voltage", voltage, "Invalid voltage, max is " + RangeHighMaxVoltage.ToString());
					if( current > RangeHighMaxCurrent )
						throw new ArgumentOutOfRangeException("Current", current, "Invalid current for specified voltage, max is " + RangeHighMaxCurrent.ToString());
					SendCommand("VOLTAGE:RANGE HIGH");
				}
			}
			catch(Exception e)
			{
				e.Source = Header + "SetRange " + e.Source;
				throw e;
			}
		}

		public void ClearTripCondition()
		{
			try
			{
				// Sent like any setting, with the status register checked right after.
				SendCommand("OUTPUT:PROTECTION:CLEAR");
			}
			catch(Exception e)
			{
				e.Source = Header + "ClearTripCondition " + e.Source;
				throw e;
			}
		}
		#endregion

		#region IMultiChannel Members
		/// <summary>
		/// Last channel number written by the setter; starts at 1, and SelectCurrentChannel sends
		/// this field's value.
		/// </summary>
		private int channel = 1;
		/// <summary>
		/// Forces the first assignment to send a select command even when the value equals the
		/// initial 1, so the instrument and this cache agree after first use.
		/// </summary>
		private bool firstRun = true;

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The Channel.</value>
		public int Channel
		{
			get
			{
				return channel;
			}
			set
			{
				if( ( value >= ChannelMin ) && ( value <= ChannelMax ) )
				{
					// Repeated calls with the same channel send nothing after the first. For
					// example, setting Channel = 2 twice selects once, and then Channel = 1
					// selects again. A rejected value leaves the cached channel unchanged.
					if( ( channel != value ) || firstRun )
					{
						channel = value;
						SelectCurrentChannel();
						firstRun = false;
					}
				}
				else
					throw new ArgumentOutOfRangeException("channel", value, "Invalid channel");
			}
		}

		#endregion

		#region Internal Functions
		
		/// <summary>
		/// Per-channel record written only by EnableOutput(int, bool): the programmed voltage read
		/// just before switching, and the requested on or off state. Voltages start at 0.0 and
		/// states at true.
		/// </summary>
		double savedChannel1Voltage = 0.0;
		bool channel1Enabled = true;
		double savedChannel2Voltage = 0.0;
		bool channel2Enabled = true;
		double savedChannel3Voltage = 0.0;
		bool channel3Enabled = true;
		double savedChannel4Voltage = 0.0;
		bool channel4Enabled = true;
        /// <summary>
        /// Enables the output.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
		public void EnableAllOutput( bool onOff )
		{
			try
			{
				if(onOff)
					SendCommand("OUTPUT ON");
				else
					SendCommand("OUTPUT OFF");
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableAllOutput " + e.Source;
				throw e;
			}
		}
		
		
		/// <summary>
		/// Selects the channel and records its programmed voltage and requested state in that
		/// channel's fields. It then sends the same OUTPUT ON or OFF text as EnableAllOutput.
		/// </summary>
		public void EnableOutput(int channel, bool onOff)
		{
			try
			{
				Channel = channel;
				// Sends the select command again even when the Channel setter has just sent it, so
				// the channel is selected before GetVoltage runs whatever the cached value.
				SelectCurrentChannel();
				if (Channel == 1)
				{
				    savedChannel1Voltage = GetVoltage();
					channel1Enabled = onOff;
				   	EnableAllOutput ( onOff );
				}
				else if (Channel == 2)
				{
				    savedChannel2Voltage = GetVoltage();
				    channel2Enabled = onOff;
					EnableAllOutput ( onOff );
				}
				else if (Channel == 3)
				{
				    savedChannel3Voltage = GetVoltage();
				    channel3Enabled = onOff;
					EnableAllOutput ( onOff );
				}
				else if (Channel == 4)
				{
				    savedChannel4Voltage = GetVoltage();
				    channel4Enabled = onOff;
					EnableAllOutput ( onOff );
				}
				else
					throw new ArgumentOutOfRangeException("Channel", Channel, "Channel out of range");
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableOutput " + e.Source;
				throw e;
			}
		}

		public void SetVoltage(int channel, double volts)
		{
			try
			{
				// Each per-channel overload sets Channel first, so an out-of-range channel throws
				// before the value is sent; the single-output method then acts on the selected
				// channel.
				Channel = channel;
				SetVoltage(volts);
			}
			catch(Exception e)
			{
				// Errors pass through two catch blocks, so Source carries the prefix twice, e.g.
				// "PS_RohdeSchwarzHMP4040: SetVoltage PS_RohdeSchwarzHMP4040: SetVoltage "
				// followed by the original Source.
				e.Source = Header + "SetVoltage " + e.Source;
				throw e;
			}
		}

		public double GetVoltage(int channel)
		{
			try
			{
				Channel = channel;
				return GetVoltage();
			}
			catch(Exception e)
			{
				e.Source = Header + "GetVoltage " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "MeasureVoltage " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "SetCurrent " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "GetCurrent " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "MeasureCurrent " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "SetOverVoltageProtection " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "GetOverVoltageThreshold " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "IsOverVoltageTripped " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "SetOverCurrentProtection " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "GetOverCurrentThreshold " + e.Source;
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
			catch(Exception e)
			{
				e.Source = Header + "IsOverCurrentTripped " + e.Source;
				throw e;
			}
		}

		public void SetRange(int channel, double current, double voltage)
		{
			try
			{
				Channel = channel;
				SetRange(current, voltage);
			}
			catch(Exception e)
			{
				e.Source = Header + "SetRange " + e.Source;
				throw e;
			}
		}
		#endregion

		#region Private_Functions
		/// <summary>
		/// Routes the interface Reset to the inherited instrument Reset; the channel cache and
		/// firstRun are left as they were.
		/// </summary>
		void IPowerSupply.Reset ()
		{
		    base.Reset();
		}
        
		private void SendCommand(string commandString)
		{
			SendCommand(commandString, true);
		}
		
		private void SendCommand(string commandString, bool checkESR)
		{
			// Clear precedes every write, including the channel-select command.
			Clear();
			WriteString(commandString);
			if (checkESR)
				CheckESR();
		}
		
		private void CheckESR()
		{
			byte esr = GetESR();
			// Keeps bits 2 through 5 of the register through mask 0x3c; for example, 0x20 throws
			// "ESR 0x20 indicates error" while 0x80 passes.
			if ((esr & 0x3c) != 0)
			{
				throw new CustomException.InstrumentException(string.Format("ESR " + "0x{0:x}"
					+ " indicates error", esr));
			}
		}

		private void SelectCurrentChannel()
		{
			// Uses the field rather than the property, so it sends the cached number with no range
			// check or change test, e.g. "INSTRUMENT:NSELECT 3".
			SendCommand("INSTRUMENT:NSELECT " + this.channel.ToString());
		}
		#endregion
	}

	/// <summary>
	/// Four channels numbered 1 to 4. The low-range limits of 0 make every positive voltage take
	/// the high branch of SetRange, where the limits are 32 V and 10 A.
	/// </summary>
	public class PS_RohdeSchwarzHMP4040 : PS_RohdeSchwarzHMP
	{
		#region Constructors
		public PS_RohdeSchwarzHMP4040() : base()
		{
		}
		#endregion

		#region Channel Constants
		public override string Header
		{
			get
			{
				return "PS_RohdeSchwarzHMP4040: ";
			}
		}

		public override double RangeLowMaxVoltage
		{
			get
			{
				return 0.0;
			}
		}

		public override double RangeHighMaxVoltage
		{
			get
			{
				return 32.0;
			}
		}

		public override double RangeLowMaxCurrent
		{
			get
			{
				return 0.0;
			}
		}

		public override double RangeHighMaxCurrent
		{
			get
			{
				return 10.0;
			}
		}
		public override int ChannelMax
		{
			get
			{
				return 4;
			}
		}

		public override int ChannelMin
		{
			get
			{
				return 1;
			}
		}
		#endregion
	}
}
