/*
 * Drives a multi-output Keysight E36300 supply over IEEE 488. It addresses one output at a time
 * through a stored channel number, which each command carries as a SCPI channel list such as "
 * (@2)". The single-channel methods act on that stored channel. Each overload that takes a channel
 * validates and stores it through the Channel property before delegating, so the choice persists
 * for later calls. All writes go through SendCommand, which calls the base Clear, writes the text
 * and, for non-query commands, checks the event status register. Queries skip that check until
 * their reply has been read.
 */
using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerSupply
{
    public abstract class PS_KeysightE36300 : IEEE488Instrument, IMultiChannelPS
	{
		private int channel = 1; // Current Channel determines which channel will be acted upon. 1 is default (mimics other supply's).
       
		protected PS_KeysightE36300()
		{
			
		}
        public abstract string Header { get;}
        /// <summary>
        /// Inclusive bounds that the Channel setter enforces and that EnableAllOutput uses to build
        /// its all-channel list.
        /// </summary>
        public abstract int ChannelMax { get; }
		public abstract int ChannelMin { get; }

		public void EnableOutput(bool onOff)
		{ //Using currentChannel
			try
			{
				// With channel 2 selected this sends "OUTPUT ON, (@2)"; the comma here and the
				// leading space from SelectCurrentChannel together form the separator.
				if ( onOff )
					SendCommand("OUTPUT ON," + SelectCurrentChannel());
				else
					SendCommand("OUTPUT OFF," + SelectCurrentChannel());
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableOutput " + e.Source;
				throw e;
			}
			  
		}

		public void SetVoltage(double volts)
		{ //Using currentChannel
			try
			{
				// The value is formatted with the invariant culture so its decimal separator
				// cannot merge with the comma that separates the channel list.
				SendCommand("VOLTAGE " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + SelectCurrentChannel());
			}
			catch(Exception e)
			{
				e.Source = Header + "SetVoltage " + e.Source;
				throw e;
			} 
		}

		public double GetVoltage()
		{ //Using currentChannel
			try
			{
				// The query form has no comma, as in "VOLTAGE? (@2)". The immediate ESR check is
				// turned off because reading status before the reply would interrupt the pending
				// answer.
				SendCommand("VOLTAGE?" + SelectCurrentChannel(), false);
				double voltage = base.ReadDouble();
				CheckESR(); // Since above telling the system not the check, we'll catch any errors here.
				return voltage;
			}
			catch(Exception e)
			{
				e.Source = Header + "GetVoltage " + e.Source;
				throw e;
			} 
		}

		public double MeasureVoltage()
		{ //Using currentChannel
			try
			{
				// Same query-then-read order as GetVoltage, but for the measured value instead of
				// the programmed one.
				SendCommand("MEASURE:VOLTAGE?" + SelectCurrentChannel(), false);
				double voltage = base.ReadDouble();
				CheckESR();
				return voltage;
			}
			catch(Exception e)
			{
				e.Source = Header + "MeasureVoltage " + e.Source;
				throw e;
			} 
		}

		public void SetCurrent(double amps)
		{ //Using currentChannel
			try
			{
				// Formatted like SetVoltage: 0.25 A on channel 1 gives "CURRENT 0.25, (@1)".
				SendCommand("CURRENT " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + SelectCurrentChannel());
			}
			catch(Exception e)
			{
				e.Source = Header + "SetCurrent " + e.Source;
				throw e;
			}
			  
		}

		public double GetCurrent()
		{ //Using currentChannel
			try
			{
				// Reads the programmed current with the same query, read, then status order as
				// GetVoltage.
				SendCommand("CURRENT?" + SelectCurrentChannel(), false);
				double voltage = base.ReadDouble();
				CheckESR();
				return voltage;
			}
			catch(Exception e)
			{
				e.Source = Header + "GetCurrent " + e.Source;
				throw e;
			}   
		}

		public double MeasureCurrent()
		{ //Using currentChannel
			try
			{
				SendCommand("MEASURE:CURRENT?" + SelectCurrentChannel(), false);
				double voltage = base.ReadDouble();
				CheckESR();
				return voltage;
			}
			catch(Exception e)
			{
				e.Source = Header + "MeasureCurrent " + e.Source;
				throw e;
			} 
		}

		public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "SetOverVoltageProtection " + e.Source;
				throw e;
			}
		}

		public double GetOverVoltageThreshold()
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "GetOverVoltageThreshold " + e.Source;
				throw e;
			} 
		}

		public bool IsOverVoltageTripped()
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "IsOverVoltageTripped " + e.Source;
				throw e;
			} 
		}

		public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "SetOverCurrentProtection " + e.Source;
				throw e;
			} 
		}

		public double GetOverCurrentThreshold()
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "GetOverCurrentThreshold " + e.Source;
				throw e;
			} 
		}

		public bool IsOverCurrentTripped()
		{
			try
			{
				throw new Exception("The method or operation is not implemented.");
			}
			catch(Exception e)
			{
				e.Source = Header + "IsOverCurrentTripped " + e.Source;
				throw e;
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
			catch(Exception e)
			{
				e.Source = Header + "ClearTripCondition " + e.Source;
				throw e;
			} 
		}
		#region IMultiChannelPS Members

		/// <summary>
		/// The stored channel used by every method that takes no channel. An out-of-range value
		/// throws before the field changes, so the previous channel stays selected.
		/// </summary>
		public int Channel
		{
			get
			{
				return channel;
			}
			set
			{	
				// Make sure value is in range.
				if(value < ChannelMin || value > ChannelMax)
				{
					// We can't set to that value.
					throw new ArgumentOutOfRangeException("channel", value, "Invalid channel");
				}

				channel = value;
			}
		}

		public void EnableAllOutput(bool onOff)
		{
			try
			{
				// Builds a range list from the bounds, such as ", (@1:3)" for ChannelMin 1 and
				// ChannelMax 3. All outputs switch in one command, and the stored channel is not
				// changed.
				string commType = String.Format(", (@{0}:{1})", ChannelMin.ToString(), ChannelMax.ToString());
				if ( onOff )
					SendCommand("OUTPUT ON" + commType);
				else
					SendCommand("OUTPUT OFF" + commType);
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableAllOutput " + e.Source;
				throw e;
			} 
		}


		/// <summary>
		/// The channel stays selected after this returns, so later EnableOutput(bool) calls act on
		/// it too. The same holds for every channel overload below.
		/// </summary>
		public void EnableOutput(int channel, bool onOff)
		{
			try
			{
				this.Channel = channel; // Eval's chanel to make sure it's OK.
				EnableOutput(onOff);
			}
			catch(Exception e)
			{
				e.Source = Header + "EnableOutput(int channel, bool onOff) " + e.Source;
				throw e;
			}
		}

		public void SetVoltage(int channel, double volts)
		{
			try
			{
				this.Channel = channel; // Eval's chanel to make sure it's OK first.
				SetVoltage(volts);
			}
			catch(Exception e)
			{
				e.Source = Header + "SetVoltage " + e.Source;
				throw e;
			} 
		}

		public double GetVoltage(int channel)
		{
			try
			{
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel; // Eval's chanel to make sure it's OK.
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
				this.Channel = channel;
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
				this.Channel = channel;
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
				this.Channel = channel;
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
				this.Channel = channel;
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
				this.Channel = channel;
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
				this.Channel = channel;
				SetRange(current, voltage);
			}
			catch(Exception e)
			{
				e.Source = Header + "SetRange " + e.Source;
				throw e;
			} 
		}

		#endregion

		// Private functions specific to instrument.
		private void SendCommand ( string commandString )
		{
			// Commands sent through this overload always get an immediate ESR check.
			SendCommand (commandString, true);
		}

		/// <summary>
		/// Calls the base Clear before every write, then checks status straight away when checkESR
		/// is true. Queries pass false and call CheckESR themselves after reading the reply.
		/// </summary>
		private void SendCommand ( string commandString, bool checkESR )
		{
			base.Clear ();
			base.WriteString ( commandString );
			if ( checkESR )
				CheckESR ();
		}

		/// <summary>
		/// Uses the same mask as the 2200 classes: 0x24 &amp; 0x3C = 0x24 throws, while 0x01 &amp;
		/// 0x3C = 0 passes. A failing value is reported by an exception thrown from here rather
		/// than returned to the caller.
		/// </summary>
		private void CheckESR ()
		{
			byte esr = base.GetESR ();
			if ( ( esr & 0x3C ) != 0 ) //Operation error, Query error or Execution error or Command error bits are set
				throw new InstrumentException ( String.Format ( "ESR 0x{0:x} indicates error", esr ) );
		}

		private string SelectCurrentChannel ()
		{
			return String.Format (" (@{0})", channel);
		}
        /// <summary>
        /// The interface's Reset is implemented explicitly and forwards to the Reset this class
        /// inherits.
        /// </summary>
        void IPowerSupply.Reset()
        {
            this.Reset();
        }


    }
}
