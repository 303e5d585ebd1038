/*
 * Drives a signal generator over IEEE 488 by sending text commands through the inherited
 * WriteString for the ISignalGenerator calls it carries out. Frequency goes out under FREQ:CW with
 * the caller's unit. Amplitude goes under the bare AMPL keyword with the AmplitudeUnits suffix,
 * which the constructor sets to DBM. The RF output switch is AMPL:STAT, so level and output state
 * share one command root. Failures are rethrown with the class and method name added to the front
 * of Exception.Source.
 */
using System;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
	public class SG_Agilent8665B : IEEE488Instrument, ISignalGenerator
	{
		private const string Header = "SG_Agilent8665B: ";
		private SGAmplitudeUnits amplitudeUnits;

		public SG_Agilent8665B()
		{
			AmplitudeUnits = SGAmplitudeUnits.DBM;
		}

		#region ISignalGenerator Members

		public double MinFreqRange
		{
			// These are fixed bounds, 100000 to 6000000000, and SetFrequency sends its value
			// without comparing it to them.
			get { return 100000; }
		}

		public double MaxFreqRange
		{
			get { return 6000000000; }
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
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "FREQ:CW {0} {1}", freq, freqUnit);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent8665B: SetFrequency " + ex.Source;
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
				// Level -20 with DBM gives "AMPL -20 DBM": a space separates the number from the
				// enum member name, and the invariant culture keeps the decimal point.
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "AMPL {0} {1}", level, AmplitudeUnits);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent8665B: SetAmplitude " + ex.Source;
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
				// Output is switched through the amplitude subsystem with AMPL:STAT ON or OFF, not
				// through an OUTP command.
				if (onOff)
				{
					WriteString("AMPL:STAT ON");
				}
				else
				{
					WriteString("AMPL:STAT OFF");
				}
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent8665B: EnableRFOutput " + ex.Source;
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
		/// This is an explicit implementation, callable only through an ISignalGenerator reference,
		/// and it forwards to the inherited Reset.
		/// </summary>
		void ISignalGenerator.Reset()
		{
			Reset();
		}

		#endregion
	}
}
