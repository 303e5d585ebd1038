/*
 * Controls a signal generator over IEEE 488 by formatting ISignalGenerator calls as text commands
 * and sending them with the inherited WriteString. Frequency commands carry the unit passed with
 * each call, and amplitude commands carry the AmplitudeUnits value, which starts as DBM. In both,
 * a space separates the number from the unit name. Any failure in a setter or in EnableRFOutput is
 * rethrown with the class and method name added to the front of Exception.Source.
 */
using System;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
	public class SG_Agilent8648X : IEEE488Instrument, ISignalGenerator
	{
		private const string Header = "SG_Agilent8648X: ";
		private SGAmplitudeUnits amplitudeUnits;

		public SG_Agilent8648X()
		{
			// This gives SetAmplitude a unit suffix before any caller sets one.
			AmplitudeUnits = SGAmplitudeUnits.DBM;
		}

		#region ISignalGenerator Members

		/// <summary>
		/// The bounds are constants from 9000 to 4000000000, and SetFrequency does not check its
		/// argument against them.
		/// </summary>
		public double MinFreqRange
		{
			get { return 9000; }
		}

		public double MaxFreqRange
		{
			get { return 4000000000; }
		}

		public SGAmplitudeUnits AmplitudeUnits
		{
			get { return amplitudeUnits; }
			set { amplitudeUnits = value; }
		}

		public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
		{
			try
			{
				// Freq 100 with MHz gives "FREQ:CW 100 MHz"; the unit is the enum member's name.
				// Invariant formatting keeps the decimal separator a point whatever the machine's
				// culture.
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:CW {0} {1}", freq, freqUnit);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent8648X: SetFrequency " + ex.Source;
				throw ex;
			}
		}

		public double GetFrequency(SGFrequencyUnits freqUnit)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetAmplitude(double level)
		{
			try
			{
				// Sends, for example, "POW:AMPL -20 dBm"; the number uses the invariant culture's
				// format.
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW:AMPL {0} {1}", level, AmplitudeUnits);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent8648X: SetAmplitude " + ex.Source;
				throw ex;
			}
		}

		public double GetAmplitude()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void EnableRFOutput(bool onOff)
		{
			try
			{
				if (onOff)
				{
					WriteString("OUTPUT:STAT ON");
				}
				else
				{
					WriteString("OUTPUT:STAT OFF");
				}
			}
			catch (Exception ex)
			{
				// The method name is prepended to Source and the same exception object is
				// rethrown, so callers still see the original type and message.
				ex.Source = "SG_Agilent8648X: EnableRFOutput " + ex.Source;
				throw ex;
			}
		}

		public bool IsRFOutputEnabled()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetModulationType(SGModulationType modulation)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public SGModulationType GetModulationType()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void EnableModulation(bool onOff)
		{
			// Do Nothing This Command Hangs Box
		}

		public bool IsModulationEnabled()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetAMModulationParams(double rateKhz, double depthPCT)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void EnablePulseModulation(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void LockAttenuator(bool locked)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetIntoSGMode()
		{
			throw new NotImplementedException();
		}

		public void SetVSGModuleNumber(int moduleNumber = 1)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is an explicit implementation, so it is reachable only through an ISignalGenerator
		/// reference, and it forwards to the Reset this class inherits.
		/// </summary>
		void ISignalGenerator.Reset()
		{
			Reset();
		}

		#endregion
	}
}
