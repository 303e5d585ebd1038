/*
 * Drives a signal generator over IEEE 488 by turning ISignalGenerator calls into SCPI-style text
 * commands and sending each one through the inherited WriteString. Amplitude commands take their
 * unit suffix from the AmplitudeUnits state, which the constructor sets to DBM. Frequency commands
 * take the unit passed in each call. SetAmplitude, SetFrequency and EnableRFOutput each prefix any
 * failure's Exception.Source with the class and method name before rethrowing it.
 */
using System;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
	public class SG_Agilent83712B : IEEE488Instrument, ISignalGenerator
	{
		private const string Header = "SG_Agilent83712B: ";
		private SGFrequencyUnits frequencyUnit;
		private SGAmplitudeUnits amplitudeUnits;

		public SG_Agilent83712B()
		{
			// DBM is the suffix SetAmplitude appends until a caller assigns another unit.
			AmplitudeUnits = SGAmplitudeUnits.DBM;
		}

		private SGFrequencyUnits FrequencyUnit
		{
			get { return frequencyUnit; }
			set
			{
				// Only Hz, KHz, MHz and GHz pass this check; any other value, such as an integer
				// cast to the enum, throws ArgumentOutOfRangeException and leaves the stored unit
				// as it was.
				if ((value != SGFrequencyUnits.Hz) &&
				    (value != SGFrequencyUnits.KHz) &&
				    (value != SGFrequencyUnits.MHz) &&
				    (value != SGFrequencyUnits.GHz))
				{
					throw new ArgumentOutOfRangeException("Frequency Unit", value,
					                                      " Acceptable values are Hz/KHz/MHz/GHz");
				}
				frequencyUnit = value;
			}
		}

		#region ISignalGenerator Members

		public SGAmplitudeUnits AmplitudeUnits
		{
			get { return amplitudeUnits; }
			set { amplitudeUnits = value; }
		}

		/// <summary>
		/// Both range bounds are fixed constants, and SetFrequency sends its argument without
		/// comparing it to them.
		/// </summary>
		public double MaxFreqRange
		{
			get { return 20000000000; }
		}

		public double MinFreqRange
		{
			get { return 10000000; }
		}

		public void EnableModulation(bool onOff)
		{
			// Do Nothing This Command Hangs Box
		}

		public void EnablePulseModulation(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void EnableRFOutput(bool onOff)
		{
			try
			{
				if (onOff)
				{
					WriteString("OUTP:STAT ON");
				}
				else
				{
					WriteString("OUTP:STAT OFF");
				}
			}
			catch (Exception ex)
			{
				// Prefixing Source instead of wrapping the exception keeps its type and message
				// for the caller while showing which driver and method it came through. If a lower
				// layer also prefixes Source, the strings stack with this one leftmost.
				ex.Source = "SG_Agilent83712B: EnableRFOutput " + ex.Source;
				throw ex;
			}
		}

		public double GetAmplitude()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public double GetFrequency(SGFrequencyUnits freqUnit)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public SGModulationType GetModulationType()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsModulationEnabled()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsRFOutputEnabled()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetAMModulationParams(double rateKhz, double depthPCT)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetAmplitude(double level)
		{
			try
			{
				// Number and unit are joined with no space, e.g. level -10 in dBm gives "POW:LEV
				// -10dBm"; the number is formatted with the invariant culture.
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "POW:LEV {0}{1}", level, AmplitudeUnits);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent83712B: SetAmplitude " + ex.Source;
				throw ex;
			}
		}

		public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
		{
			try
			{
				// Number and unit name are joined with no space, so freq 2.5 with GHz gives
				// "SOUR:FREQ 2.5GHz". The enum is written by its member name.
				String Command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "SOUR:FREQ {0}{1}", freq, freqUnit);
				WriteString(Command);
			}
			catch (Exception ex)
			{
				ex.Source = "SG_Agilent83712B: SetFrequency " + ex.Source;
				throw ex;
			}
		}

		public void SetModulationType(SGModulationType modulation)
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
