using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.DigitalMultiMeter
{
	/// <summary>
	///     IEEE488 Instrument Class for the Agilent 34401A
	///     Digital MultiMeter.
	/// </summary>
	/// <remarks>
	///     This class declaration and definition is done by hand since
	///     the Agilent 34401A does not respond to the command queries
	///     that are needed by the IEEE488Instrument class at start up.
	/// </remarks>
	public class DMM_Agilent34401A : IEEE488Instrument, IDigitalMultiMeter, I4WireMeasurement
	{
		const string Header = "DMM_Agilent34401A: ";

		#region Inner structures
		/// <summary>
		/// A structure to hold Temperature Measurement settings.
		/// </summary>
		protected struct TemperatureSetting 
		{
			public TemperatureUnits temperatureUnits;
			public ProbeType probeType;
			public ThermistorResistor thermistorResistor;
			public TemperatureSetting(TemperatureUnits temperatureUnits, 
				ProbeType probeType, ThermistorResistor thermistorResistor)
			{
				this.temperatureUnits = temperatureUnits;
				this.probeType = probeType;
				this.thermistorResistor = thermistorResistor;
			}
		}
		#endregion //  Inner structures

		#region Private fields
		private bool aCCurrentRangeAuto = true;				// Defaults to auto range at start.
		private bool aCVoltageRangeAuto = true;
		private bool dCCurrentRangeAuto = true;
		private bool dCVoltageRangeAuto = true;
		private bool resistanceRangeAuto = true;
		private bool fresistanceRangeAuto = true;

		private double aCCurrentRangeManual;
		private double aCVoltageRangeManual;
		private double dCCurrentRangeManual;
		private double dCVoltageRangeManual;
		/// <summary>
		/// These stay at 0 until a manual setter stores a checked value. They are only read when
		/// the matching auto flag is false, and that happens only after such a store.
		/// </summary>
		private double resistanceRangeManual;		// These defaults to 0 at start.
		private double fresistanceRangeManual;

		/// <summary>
		/// No shown path on this model reads or changes this field, because all temperature members
		/// throw.
		/// </summary>
		private TemperatureSetting temperatureSetting = new TemperatureSetting();
		#endregion	//	Private fields

		#region Constructor
		/// <summary>
		/// Constructor for Agilent34401A.
		/// </summary>
		public DMM_Agilent34401A()
		{
		}
		#endregion	// Constructor

		#region IDigitalMultiMeter Implementation

		#region IDigitalMultiMeter Setup methods
		/// <summary>
		/// Set to AutoRange for the ACCurrent Function.
		/// </summary>
		public void SetACCurrentRangeAuto()
		{
			aCCurrentRangeAuto = true;
		}
		
		/// <summary>
		///   Set to a specific Range for the ACCurrent Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 1A to 3A
		/// </remarks>
		public void SetACCurrentRangeManual(double rangeAmps)
		{
			// The check runs before either field changes, so an out-of-range value throws and
			// leaves the previous auto or manual setting in force.
			if (rangeAmps < 1.0 || rangeAmps > 3.0)
				throw( new ArgumentOutOfRangeException("rangeAmps"));
			aCCurrentRangeAuto = false;
			aCCurrentRangeManual = rangeAmps;
		}

		/// <summary>
		/// Set to Autorange for the ACVoltage Function.
		/// </summary>
		public void SetACVoltageRangeAuto()
		{
			aCVoltageRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific Range for the ACVoltage Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 0.1V to 750V
		/// </remarks>
		public void SetACVoltageRangeManual(double rangeVolts)
		{
			if (rangeVolts < 0.1 || rangeVolts > 750.0)
				throw( new ArgumentOutOfRangeException("rangeVolts"));
			aCVoltageRangeAuto = false;
			aCVoltageRangeManual = rangeVolts;
		}

		/// <summary>
		/// Set to Autorange for the DCCurrent Function.
		/// </summary>
		public void SetDCCurrentRangeAuto()
		{
			dCCurrentRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific range for the DCCurrent Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 10mA to 3A
		/// </remarks>
		public void SetDCCurrentRangeManual(double rangeAmps)
		{
			if (rangeAmps < 0.01 || rangeAmps > 3.0)
				throw( new ArgumentOutOfRangeException("rangeAmps"));
			dCCurrentRangeAuto = false;
			dCCurrentRangeManual = rangeAmps;
		}
		
		/// <summary>
		/// Set to Autorange for the DCVoltage Function.
		/// </summary>
		public void SetDCVoltageRangeAuto()
		{
			dCVoltageRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific range for the DCVoltage Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 0.1V to 1000V
		/// </remarks>
		public void SetDCVoltageRangeManual(double rangeVolts)
		{
			if (rangeVolts < 0.1 || rangeVolts > 1000.0)
				throw( new ArgumentOutOfRangeException("rangeVolts"));
			dCVoltageRangeAuto = false;
			dCVoltageRangeManual = rangeVolts;
		}

		/// <summary>
		/// Set to Autorange for the Resistance Function.
		/// </summary>
		public void SetResistanceRangeAuto()
		{
			resistanceRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific range for the Resistance Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 100 OHms to 100 Mohms
		/// </remarks>
		public void SetResistanceRangeManual(double rangeOhms)
		{
			if (rangeOhms < 100.0 || rangeOhms > 100000000.0)
				throw( new ArgumentOutOfRangeException("rangeOhms"));
			resistanceRangeAuto = false;
			resistanceRangeManual = rangeOhms;
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetTemperatureRangeAuto()
		{
			throw( new NotImplementedException("SetTemperatureRangeAuto not implemented for " +
				"Agilent34401A"));
		}

		/// <summary>
		///   Not Implemented.
		/// </summary>
		public void SetTemperatureRangeManual(double rangeDegrees)
		{
			throw( new NotImplementedException("SetTemperatureRangeManual not " +
				"implemented for Agilent34401A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetTemperatureUnits(TemperatureUnits units)
		{
			throw( new NotImplementedException("SetTemperatureUnits not " +
				"implemented for Agilent34401A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetProbeType(ProbeType ptype)
		{
			throw( new NotImplementedException("SetProbeType not " +
												  "implemented for Agilent34401A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetThermistorResistor(ThermistorResistor tRes)
		{
			throw( new NotImplementedException("SetThermistorResistor not " +
												  "implemented for Agilent34401A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetThermocoupleType(ThermocoupleType ttype)
		{
			throw( new NotImplementedException("SetThermocoupleType not " +
												  "implemented for Agilent34401A"));
		}
		
		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetReferenceJunction(ReferenceJunction junction)
		{
			throw( new NotImplementedException("SetReferenceJunction not " +
												  "implemented for Agilent34401A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetReferenceJunction(double fixedReference)
		{
			throw( new NotImplementedException("SetReferenceJunction not " +
												  "implemented for Agilent34401A"));
		}
		#endregion	// IDigitalMultiMeter Setup methods

		#region IDigitalMultiMeter Measurement methods

		public double GetACCurrentAmps()
		{
			// Only auto range passes ignoreOverload as true. With a manual range, an overload
			// always throws.
			if (aCCurrentRangeAuto)
				return GetReading("CONF:CURR:AC", "DEF", "DEF", true);
			else
				return GetReading("CONF:CURR:AC", aCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		public double GetACVoltageVolts()
		{
			if (aCVoltageRangeAuto)
				return GetReading("CONF:VOLT:AC", "DEF", "DEF", true);
			else
				return GetReading("CONF:VOLT:AC", aCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		public double GetDCCurrentAmps()
		{
			if (dCCurrentRangeAuto)
				return GetReading("CONF:CURR:DC", "DEF", "DEF", true);
			else
				return GetReading("CONF:CURR:DC", dCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), 
					"DEF", false);
		}

		public double GetDCVoltageVolts()
		{
			if (dCVoltageRangeAuto)
				return GetReading("CONF:VOLT:DC", "DEF", "DEF", true);
			else
				return GetReading("CONF:VOLT:DC", dCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), 
					"DEF", false);
		}

		public double GetResistanceOhms()
		{
			if (resistanceRangeAuto)
				return GetReading("CONF:RES", "DEF", "DEF", true);
			else
				return GetReading("CONF:RES", resistanceRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public double GetTemperatureDegrees()
		{
			throw( new NotImplementedException("GetTemperatureDegrees not " +
				"implemented for Agilent34401A"));
		}
		#endregion	// IDigitalMultiMeter Measurement methods

		#region IDigitalMultiMeter Composite methods
		/// <summary>
		/// A method to reset the IEEE488Instrument fields for an Agilent34401A.
		/// </summary>
		void IDigitalMultiMeter.Reset()
		{
			// This forwards to the base class Reset. The auto and manual range fields in this
			// class keep their current values.
			this.Reset();
		}
		#endregion	// IDigitalMultiMeter Composite methods



		#endregion	// IDigitalMultiMeter Implementation

		/// <summary>
		/// Set to AutoRange for the 4Wire Resistance Function.
		/// </summary>
		public void Set4WireResistanceRangeAuto()
		{
			fresistanceRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific range for the 4Wire Resistance Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34401A are 100 Ohms to 100 Mohms
		/// </remarks>
		public void Set4WireResistanceRangeManual(double rangeOhms)
		{
			if (rangeOhms < 100.0 || rangeOhms > 100000000.0)
				throw( new ArgumentOutOfRangeException("rangeOhms"));
			fresistanceRangeAuto = false;
			fresistanceRangeManual = rangeOhms;
		}

		/// <summary>
		/// Get the value of a 4Wire Resistance Measurement for an Agilent34401A.
		/// </summary>
		/// <returns>Returns the value of the 4Wire Resistance Measurement.</returns>
		public double Get4WireResistanceOhms()
		{
			// Four-wire resistance keeps its own range flag and value, separate from 2-wire
			// resistance. Setting one never changes the other.
			if (fresistanceRangeAuto)
				return GetReading("CONF:FRES", "DEF", "DEF", true);
			else
				return GetReading("CONF:FRES", fresistanceRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		protected double GetReading(string configurationString, string rangeString, string resolutionString, 
			bool ignoreOverload)
		{
			try
			{
				// The clear comes first so that status left over from an earlier command is not
				// read back as an error of this configuration.
				base.Clear();
				// The range and resolution follow the configure command as comma-separated fields,
				// so auto gives "CONF:VOLT:DC DEF,DEF" and a manual 10 V range gives "CONF:VOLT:DC
				// 10,DEF".
				base.WriteString(configurationString + " " + rangeString + "," + resolutionString);
				// The status is checked before READ? so that a rejected configuration fails here
				// and never returns a reading taken in the previous mode.
				byte esr = base.GetESR();
				// The mask 0x3C covers the four IEEE 488.2 standard event error bits (query,
				// device-dependent, execution and command errors). Operation-complete and power-on
				// bits are left out so they never raise an error.
				if ((esr & 0x3C) != 0)
				{
					throw( new InstrumentException(
						String.Format("ESR 0x{0:x} indicates error", esr)));
				}
				base.WriteString("READ?");
				double reading = base.ReadDouble();
				esr = base.GetESR();
				if ((esr & 0x3C) != 0)
				{
					bool throwIt = true;
					// Overload is tolerated only when the device-dependent error bit (0x08) is the
					// sole error bit set. Any other error bit, alone or alongside it, still
					// throws.
					if ((esr & 0x3C) == 0x08)
					{
						if (ignoreOverload)
						{
							// This reads the questionable event register, which reading also
							// clears. Only a set bit under mask 0x203 lets the error pass, and any
							// other cause still throws.
							base.WriteString("STAT:QUES:EVEN?");
							int eventReg = base.ReadInteger();
							if ((eventReg & 0x203) != 0)
								throwIt = false;
						}
					}
					if (throwIt)
						throw( new InstrumentException(
							String.Format("ESR 0x{0:x} indicates error", esr)));
				}
				// If an overload is tolerated, the value returned is whatever the instrument
				// reported for that reading.
				return(reading);
			}
			catch(Exception e)
			{
				// The class and method name are prefixed to the exception's Source before
				// rethrowing, so the caller can tell which driver and step failed.
				e.Source = "DMM_Agilent34401A:  " + "GetReading: " + e.Source;
				throw(e);
			}
		}
	}
}
