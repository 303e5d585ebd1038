namespace RALNOZA.TILib.DigitalMultiMeter
{
	#region Enums

	/// <summary>
	/// These members pick the sensor model used by SetProbeType. Thermistor sizing is set
	/// separately through SetThermistorResistor, and thermocouple type through SetThermocoupleType.
	/// </summary>
	public enum ProbeType
	{
		THERmistor,
		FTHermistor,
		RTD,
		FRTD,
		THERMOCUPLE
	}

	/// <summary>
	/// Fixed pairs with the SetReferenceJunction(double) overload, which supplies the fixed
	/// reference value.
	/// </summary>
	public enum ReferenceJunction
	{
		Internal,
		External,
		Fixed
	}

	/// <summary>
	/// The chosen unit decides what GetTemperatureDegrees returns. No unit is carried with the
	/// number.
	/// </summary>
	public enum TemperatureUnits
	{
		Celcius,
		Fahrenheit,
		Kelvin
	}

	/// <summary>
	/// Single-letter members match the standard thermocouple letter designations.
	/// </summary>
	public enum ThermocoupleType
		{
			B,
			E,
			J,
			K,
			N,
			R,
			S,
			T
		}

	/// <summary>
	/// Each value equals the resistance in ohms, e.g. Res5000 is 5000, so the enum casts directly
	/// to ohms. 0 is not a member, so default(ThermistorResistor) matches none.
	/// </summary>
	public enum ThermistorResistor
	{
		Res2252 = 2252,
		Res5000 = 5000,
		Res10000 = 10000
	}

	#endregion enums

	/// <summary>
	/// Digital Multimeter Instrument interface.
	/// </summary>
	public interface IDigitalMultiMeter
	{
		/// <summary>
		/// This command resets the instrument to a factory state.
		/// </summary>
		void Reset();
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetACCurrentRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep AC current
		/// </summary>
		/// <param name="rangeAmps">Searching range</param>
		void SetACCurrentRangeManual(double rangeAmps);
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetACVoltageRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep AC Voltage
		/// </summary>
		/// <param name="rangeVolts">Searching range</param>
		void SetACVoltageRangeManual(double rangeVolts);
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetDCCurrentRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep DC current
		/// </summary>
		/// <param name="rangeAmps">Searching range</param>
		void SetDCCurrentRangeManual(double rangeAmps);
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetDCVoltageRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep DC Voltage
		/// </summary>
		/// <param name="rangeVolts">Searching range</param>
		void SetDCVoltageRangeManual(double rangeVolts);
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetResistanceRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep resistance value
		/// </summary>
		/// <param name="rangeOhms">Searching range</param>
		void SetResistanceRangeManual(double rangeOhms);
		/// <summary>
		/// Puts the instrument in automatic range mode (the multimeter selects the range based on the input).
		/// </summary>
		void SetTemperatureRangeAuto();
		/// <summary>
		/// Sets the manual range used when sweep temperature value
		/// </summary>
		/// <param name="rangeDegrees">Searching range</param>
		void SetTemperatureRangeManual(double rangeDegrees);
		/// <summary>
		/// Sets units for temperature.
		/// </summary>
		/// <param name="units">type of unit to sue defined by the TemperatureUnits enum</param>
		void SetTemperatureUnits(TemperatureUnits units);
		/// <summary>
		/// Sets probe type.
		/// </summary>
		void SetProbeType(ProbeType ptype);
		/// <summary>
		/// Sets resistor ratating mode.
		/// </summary>
		void SetThermistorResistor(ThermistorResistor tRes);
		/// <summary>
		/// Sets the thermocouple type.
		/// </summary>
		void SetThermocoupleType(ThermocoupleType ttype);
		/// <summary>
		/// Sets the reference junction.
		/// </summary>
		/// <param name="junction">Reference junction to use or type</param>
		void SetReferenceJunction(ReferenceJunction junction);
		/// <summary>
		/// Sets the reference junction.
		/// </summary>
		/// <param name="fixedReference">the fixed reference junction value</param>
		void SetReferenceJunction(double fixedReference);
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Amps</returns>
		double GetACCurrentAmps();
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Volts</returns>
		double GetACVoltageVolts();
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Amps</returns>
		double GetDCCurrentAmps();
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Volts</returns>
		double GetDCVoltageVolts();
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Resistance Ohms</returns>
		double GetResistanceOhms();
		/// <summary>
		/// Gets a reading from the instrument.  Trigers and measureses.
		/// </summary>
		/// <returns>Temperature</returns>
		double GetTemperatureDegrees();
	}

	/// <summary>
	/// Four-wire resistance measurement support.
	/// </summary>
	public interface I4WireMeasurement
	{
		/// <summary>
		/// Puts the instrument in automatic selection of range in 4-wire resistance mode.
		/// </summary>
		void Set4WireResistanceRangeAuto();
		/// <summary>
		/// Sets the manual range used when measuring 4-wire resistance
		/// </summary>
		/// <param name="rangeOhms">Searching range in ohms</param>
		void Set4WireResistanceRangeManual(double rangeOhms);
		/// <summary>
		/// Gets a 4-wire resistance reading from the instrument.
		/// </summary>
		/// <returns>Resistance Ohms</returns>
		double Get4WireResistanceOhms();
	}

	/// <summary>
	/// Digital Multimeter Instrument interface.
	/// </summary>
	public interface IMultiChannelDMM : IDigitalMultiMeter, RALNOZA.TILib.GenericInterface.IMultiChannel
	{
		/// <summary>
		/// Puts the instrument in automatic selection of range in AC current mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetACCurrentRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep AC current 
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeAmps">the Searching range in amps</param>
		void SetACCurrentRangeManual(int channel, double rangeAmps);
		/// <summary>
		/// Puts the instrument in automatic selection of range in AC Volts mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetACVoltageRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep AC Voltage
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeVolts">Searching range</param>
		void SetACVoltageRangeManual(int channel, double rangeVolts);
		/// <summary>
		/// Puts the instrument in automatic selection of range in DC current mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetDCCurrentRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep DC current
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeAmps">the Searching range in amps</param>
		void SetDCCurrentRangeManual(int channel, double rangeAmps);
		/// <summary>
		/// Puts the instrument in automatic selection of range in DC voltage mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetDCVoltageRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep DC Voltage
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeVolts">Searching range</param>
		void SetDCVoltageRangeManual(int channel, double rangeVolts);
		/// <summary>
		/// Puts the instrument in automatic selection of range in resistance mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetResistanceRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep resistance value
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeOhms">the Searching range in ohms</param>
		void SetResistanceRangeManual(int channel, double rangeOhms);
		/// <summary>
		/// Puts the instrument in automatic selection of range in temperature mode.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		void SetTemperatureRangeAuto(int channel);
		/// <summary>
		/// Sets the manual range used when sweep temperature value
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="rangeDegrees">Searching range in degrees</param>
		void SetTemperatureRangeManual(int channel, double rangeDegrees);
		/// <summary>
		/// Sets temperature units.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="units">the type unit to use TemperatureUnits</param>
		void SetTemperatureUnits(int channel, TemperatureUnits units);
		/// <summary>
		/// Sets the Thermocouple type.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="ttype">Type of Thermocouple</param>
		void SetThermocoupleType(int channel, ThermocoupleType ttype);
		/// <summary>
		/// Sets the reference junction.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="junction">reference junction type or channel to use</param>
		void SetReferenceJunction(int channel, ReferenceJunction junction);
		/// <summary>
		/// Sets the reference junction.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <param name="fixedReference">the fixed reference junction</param>
		void SetReferenceJunction(int channel, double fixedReference);
		/// <summary>
		/// Puts the instrument in AC Amps mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>value of measurement in Amps</returns>
		double GetACCurrentAmps(int channel);
		/// <summary>
		/// Puts the instrument in AC Volts mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>value of measurement in Volts</returns>
		double GetACVoltageVolts(int channel);
		/// <summary>
		/// Puts the instrument in DC current mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>the value of current in Amps</returns>
		double GetDCCurrentAmps(int channel);
		/// <summary>
		/// Puts the instrument in DC Volts mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>value of measurement in Volts</returns>
		double GetDCVoltageVolts(int channel);
		/// <summary>
		/// Puts the instrument in ohm mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>resistance value in ohms</returns>
		double GetResistanceOhms(int channel);
		/// <summary>
		/// Puts the instrument in temperature mode and get a reading.
		/// </summary>
		/// <param name="channel">the channel to set the range on</param>
		/// <returns>a temperature value in celcius, fahrenheit or kelvin</returns>
		double GetTemperatureDegrees(int channel);
	}

}
