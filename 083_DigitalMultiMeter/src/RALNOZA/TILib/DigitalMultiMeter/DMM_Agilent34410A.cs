using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.DigitalMultiMeter
{
	/// <summary>
	/// IEEE488 Instrument Class for the Agilent 34410A
	/// Digital MultiMeter.
	/// </summary>
	/// <remarks>
	/// This class declaration and definition is done by hand since
	/// the Agilent 34410A does not respond to the command queries
	/// that are needed by the IEEE488Instrument class at start up.
	/// </remarks>
	public class DMM_Agilent34410A : IEEE488Instrument, IDigitalMultiMeter, I4WireMeasurement
	{
		const string Header = "DMM_Agilent34410A: ";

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
		private double resistanceRangeManual;		// These defaults to 0 at start.
		private double fresistanceRangeManual;

		/// <summary>
		/// The default struct value holds the zero value of each enum until SetProbeType or
		/// SetThermistorResistor is called. TemperatureSettingFactory is not used to set it.
		/// </summary>
		private TemperatureSetting temperatureSetting = new TemperatureSetting();
		#endregion	//	Private fields

		#region Constructor
		/// <summary>
		/// Constructor for Agilent34410A.
		/// </summary>
		public DMM_Agilent34410A()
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
		///		Valid Ranges for the Agilent34410A are 1A to 3A
		/// </remarks>
		public void SetACCurrentRangeManual(double rangeAmps)
		{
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
		///		Valid Ranges for the Agilent34410A are 0.1V to 750V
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
		///		Valid Ranges for the Agilent34410A are 10mA to 3A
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
		///		Valid Ranges for the Agilent34410A are 0.1V to 1000V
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
		///		Valid Ranges for the Agilent34410A are 100 OHms to 100 Mohms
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
				"Agilent34410A"));
		}

		/// <summary>
		///   Not Implemented.
		/// </summary>
		public void SetTemperatureRangeManual(double rangeDegrees)
		{
			throw( new NotImplementedException("SetTemperatureRangeManual not " +
				"implemented for Agilent34410A"));
		}

		/// <summary>
		///  Set the Agilent34410A resistor temperature Utints.
		/// </summary>
		/// <param name="units">An enumeration of F (Fahrenheit) or C (Celcius).</param>
		public void SetTemperatureUnits(TemperatureUnits units)
		{
			// The unit is stored before it is sent, so a failed write still leaves the stored
			// setting changed.
			temperatureSetting.temperatureUnits = units;
			// An overkill, but makes sense for reusablity.
			WriteString("UNIT:TEMPerature " + units.ToString().Substring(0, 1));
		}

		/// <summary>
		/// Used to set the  Agilent34410A
		/// </summary>
		/// <param name="ptype">Temperature Transducer Type: FRTD, TC or THER</param>
		public void SetProbeType(ProbeType ptype)
		{
			temperatureSetting.probeType = ptype;
			// The enum name is sent as it stands, so each ProbeType name must be a token the
			// instrument accepts.
			WriteString("TEMPerature:TRANsducer:TYPE " + ptype.ToString());
		}

		/// <summary>
		/// Thermistor Resistor Nominals.
		/// </summary>
		public void SetThermistorResistor(ThermistorResistor tRes)
		{
			// Nothing is sent to the instrument here. The value only takes effect at the next
			// GetTemperatureDegrees.
			temperatureSetting.thermistorResistor = tRes;
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetThermocoupleType(ThermocoupleType ttype)
		{
			throw( new NotImplementedException("SetThermocoupleType not " +
												  "implemented for Agilent34410A"));
		}
		
		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetReferenceJunction(ReferenceJunction junction)
		{
			throw( new NotImplementedException("SetReferenceJunction not " +
												  "implemented for Agilent34410A"));
		}

		/// <summary>
		/// Not Implemented.
		/// </summary>
		public void SetReferenceJunction(double fixedReference)
		{
			throw( new NotImplementedException("SetReferenceJunction not " +
												  "implemented for Agilent34410A"));
		}
		#endregion	// IDigitalMultiMeter Setup methods

		#region IDigitalMultiMeter Measurement methods

		/// <summary>
		/// Get the value of an AC Current Mesurement for an Agilent34410A
		/// </summary>
		/// <returns> The amount of current fond at the Agilent34410As prode</returns>
		public double GetACCurrentAmps()
		{
			// Auto range tolerates an overload reading, while a manual range always throws on one.
			if (aCCurrentRangeAuto)
				return GetReading("CONF:CURR:AC", "DEF", "DEF", true);
			else
				return GetReading("CONF:CURR:AC", aCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Get the value of an AC Voltage Measurement 
		/// </summary>
		/// <returns>The amount of voltage found at the probe in volts.</returns>
		public double GetACVoltageVolts()
		{
			if (aCVoltageRangeAuto)
				return GetReading("CONF:VOLT:AC", "DEF", "DEF", true);
			else
				return GetReading("CONF:VOLT:AC", aCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Get the value of a DC Current Measurement 
		/// </summary>
		/// <returns>The amount of current found at the probe in amps.</returns>
		public double GetDCCurrentAmps()
		{
			if (dCCurrentRangeAuto)
				return GetReading("CONF:CURR:DC", "DEF", "DEF", true);
			else
				return GetReading("CONF:CURR:DC", dCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Get the value of a DC Voltage Mesurement for an Agilent34410A
		/// </summary>
		/// <returns>Returns the value of the last DC Voltage Measurement.</returns>
		public double GetDCVoltageVolts()
		{
			if (dCVoltageRangeAuto)
				return GetReading("CONF:VOLT:DC", "DEF", "DEF", true);
			else
				return GetReading("CONF:VOLT:DC", dCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Get the value of a Resisitnce Mesurement for an Agilent34410A
		/// </summary>
		/// <returns>Returns the value of the last Resistance Measurement.</returns>
		public double GetResistanceOhms()
		{
			if (resistanceRangeAuto)
				return GetReading("CONF:RES", "DEF", "DEF", true);
			else
				return GetReading("CONF:RES", resistanceRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}

		/// <summary>
		/// Only you the Agilent34410A in for FRDT, TC or THER.
		/// </summary>
		/// <returns>Get the temperature in degrees.</returns>
		public double GetTemperatureDegrees()
		{
			// The probe type is formatted by its enum name and the resistor by its integer value,
			// followed by the fixed fields 1 and 0.1. For example, Thermistor with R5000 gives
			// "Thermistor,5000,1,0.1" if R5000 has the value 5000.
			string tempSettingString = String.Format("{0},{1},1,0.1", 
				temperatureSetting.probeType, (int) temperatureSetting.thermistorResistor);
			// No Clear is sent before this configure, unlike GetReading, so status bits left from
			// earlier commands can make this check throw.
			WriteString("CONFigure:TEMPerature " +tempSettingString);
			byte esr = GetESR();
			if((esr & 0x3C) != 0)
			{
				throw( new InstrumentException(
							String.Format("ESR 0x{0:x} indicates error", esr)));
			}
			// Temperature readings are taken with overload never tolerated, so any error bit after
			// READ? throws.
			return GetMeasurement(false);
		}
		#endregion	// IDigitalMultiMeter Measurement methods

		#region IDigitalMultiMeter Composite methods
		/// <summary>
		/// A method to reset the IEEE488Instrument fields for an Agilent34410A.
		/// </summary>
		void IDigitalMultiMeter.Reset()
		{
			// Only the base instrument state is reset. The range flags, manual ranges and
			// temperature setting in this class keep their values.
			this.Reset();
		}
		#endregion	// IDigitalMultiMeter Composite methods


		#endregion	// IDigitalMultiMeter Implementation

		/// <summary>
		/// Set to AutoRange for the Resistance Function.
		/// </summary>
		public void Set4WireResistanceRangeAuto()
		{
			fresistanceRangeAuto = true;
		}

		/// <summary>
		///   Set to a specific range for the Resistance Function.
		/// </summary>
		/// <remarks>
		///		Valid Ranges for the Agilent34410A are 100 OHms to 100 Mohms
		/// </remarks>
		public void Set4WireResistanceRangeManual(double rangeOhms)
		{
			if (rangeOhms < 100.0 || rangeOhms > 100000000.0)
				throw( new ArgumentOutOfRangeException("rangeOhms"));
			fresistanceRangeAuto = false;
			fresistanceRangeManual = rangeOhms;
		}

		/// <summary>
		/// Get the value of a 4Wire Resisitnce Mesurement for an Agilent34410A.
		/// </summary>
		/// <returns>Returns the value of the last 4Wire Resistance Measurement.</returns>
		public double Get4WireResistanceOhms()
		{
			// The 4-wire range is kept apart from the 2-wire resistance range, and each has its
			// own setters.
			if (fresistanceRangeAuto)
				return GetReading("CONF:FRES", "DEF", "DEF", true);
			else
				return GetReading("CONF:FRES", fresistanceRangeManual.ToString(CultureInfo.InvariantCulture), "DEF", false);
		}
		/// <summary>
		/// Return a reading specified by the configuration string, the range string
		/// and the resultion string.
		/// </summary>
		/// <param name="configurationString">The Configuration Mode.</param>
		/// <param name="rangeString">The Range.</param>
		/// <param name="resolutionString">The resolution.</param>
		/// <param name="ignoreOverload">Whether overload error are accepted </param>
		/// <returns>Return a reading specified by the configuration string, the range string
		/// and the resultion string.</returns>
		/// <exception cref="System.Exception">An exception occured.</exception>
		protected double GetReading(string configurationString, string rangeString, string resolutionString, 
			bool ignoreOverload)
		{
			try
			{
				// Clearing first stops stale status from an earlier command from being taken as a
				// failure of this configuration.
				base.Clear();
				// The configure string takes the form "CONF:RES DEF,DEF" for auto, or for example
				// "CONF:RES 1000,DEF" for a manual 1 kΩ range.
				base.WriteString(configurationString + " " + rangeString + "," + resolutionString);
				// Checking here, before READ?, makes a rejected configuration throw instead of
				// returning a reading in the old mode.
				byte esr = base.GetESR();
				// Bits 0x3C are the IEEE 488.2 standard event error bits: query, device-dependent,
				// execution and command errors.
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
					// Only a lone device-dependent error (0x08) can be tolerated. Any other error
					// bit set with it still throws.
					if ((esr & 0x3C) == 0x08)
					{
						if (ignoreOverload)
						{
							// Reading the questionable event register also clears it. Only bits
							// under mask 0x203 count as a tolerated overload.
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
				return(reading);
			}
			catch(Exception e)
			{
				// The driver and method name are added to Source before rethrowing, so the failing
				// layer can be seen.
				e.Source = "DMM_Agilent34410A:  " + "GetReading: " + e.Source;
				throw(e);
			}
		}

		/// <summary>
		/// Returns the previously configured measurement
		/// </summary>
		/// <param name="ignoreOverload">True if overload errors should be ignored. 
		/// Temperature readings can sometimes cause overload errors.</param>
		/// <returns>value</returns>
		protected double GetMeasurement(bool ignoreOverload)
		{
			// Returns the previusly configured measurement.
			try
			{
				// No configure is sent here, so the reading uses whatever mode the instrument was
				// last set to.
				WriteString("READ?");
				double reading = ReadDouble();
				byte esr = GetESR();

				if ((esr & 0x3C) != 0)
				{
					bool throwIt = true;
					if ((esr & 0x3C) == 0x08)
					{
						if (ignoreOverload)
						{
							WriteString("STAT:QUES:EVEN?");
							int eventReg = ReadInteger();
							if ((eventReg & 0x203) != 0)
								throwIt = false;
						}
					}
					if (throwIt)
						throw( new InstrumentException(
							              String.Format("ESR 0x{0:x} indicates error", esr)));
				}
				return(reading);
			}
			catch(Exception e)
			{
				// This reports "GetReading" in Source even though the failure came from
				// GetMeasurement.
				e.Source = "DMM_Agilent34410A:  " + "GetReading: " + e.Source;
				throw(e);
			}
		}

		/// <summary>
		/// Builds a setting of Celsius, thermistor and R5000. Calling it does not change
		/// temperatureSetting or the instrument.
		/// </summary>
		protected TemperatureSetting TemperatureSettingFactory()
		{
			return new TemperatureSetting(TemperatureUnits.Celcius, 
				ProbeType.THERmistor, ThermistorResistor.Res5000 );
		}
	}
}
