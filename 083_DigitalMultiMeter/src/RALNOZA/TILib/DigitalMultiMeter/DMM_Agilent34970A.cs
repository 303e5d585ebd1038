#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.Win32;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.DigitalMultiMeter;

#endregion

namespace RALNOZA.TILib.DigitalMultiMeter
{
    /// <summary>
    /// Instrument DMM_Agilent34970A
    /// </summary>
    public class DMM_Agilent34970A : IEEE488Instrument, IMultiChannelDMM
    {
        /// <summary>
        /// Used for constructing error messages
        /// </summary>
        private const String Header = "DMM_Agilent34970A: ";

        /// <summary>
        /// Range Setting
        /// </summary>
        protected struct RangeSetting
        {
            /// <summary>
            /// Automatically set range?
            /// </summary>
            public bool auto;

            /// <summary>
            /// Manually set range amount in expected units
            /// </summary>
            public double range;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="auto">Automatically set range</param>
            /// <param name="range">Manually set range in expected units</param>
            public RangeSetting(bool  auto, double range)
            {
                this.auto = auto;
                this.range = range;
            }
        }

        /// <summary>
        /// Temperature Setting
        /// </summary>
        protected struct TemperatureSetting
        {
            /// <summary>
            /// Temperature Units expected from the measurement
            /// </summary>
            public TemperatureUnits temperatureUnits;

            /// <summary>
            /// Thermocouple type expected
            /// </summary>
            public ThermocoupleType thermocoupleType;

            /// <summary>
            /// Refernce Junction type expected during measurement
            /// </summary>
            public ReferenceJunction referenceJunction;

            /// <summary>
            /// Fixed temperature to use during measurement
            /// </summary>
            public double referenceJunctionFixed;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="temperatureUnits">Temperature Units</param>
            /// <param name="thermocoupleType">Thermocouple Type</param>
            /// <param name="referenceJunction">Reference Junction</param>
            /// <param name="referenceJunctionFixed">Reference Junction Fixed Temperature</param>
            public TemperatureSetting(TemperatureUnits temperatureUnits,
                                          ThermocoupleType thermocoupleType,
                                          ReferenceJunction referenceJunction,
                                          double referenceJunctionFixed)
            {
                this.temperatureUnits = temperatureUnits;
                this.thermocoupleType = thermocoupleType;
                this.referenceJunction = referenceJunction;
                this.referenceJunctionFixed = referenceJunctionFixed;
            }
        }

        /// <summary>
        /// Dictionary of ACCurrentRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> aCCurrentRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of aCVoltageRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> aCVoltageRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of dCCurrentRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> dCCurrentRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of dCVoltageRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> dCVoltageRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of resistanceRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> resistanceRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of temperatureRanges for multiple channels
        /// </summary>
        Dictionary<int, RangeSetting> temperatureRange = new Dictionary<int, RangeSetting>();

        /// <summary>
        /// Dictionary of temperature settings for multiple channels
        /// </summary>
        Dictionary<int, TemperatureSetting> temperatureSetting = new Dictionary<int, TemperatureSetting>();

        /// <summary>
        /// Backing for current channel
        /// </summary>
        int channel = 101;

        #region IMultiChannel Members

        /// <summary>
        /// This is the channel that every parameterless setter and reader acts on. The per-channel
        /// overloads assign it before they delegate, so the last channel named stays selected for
        /// later parameterless calls. The value is not checked against ChannelMin or ChannelMax.
        /// </summary>
        public int Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }

        /// <summary>
        /// Gets the maximum channel as an integer
        /// </summary>
        /// <returns>int ex: 101 or 325</returns>
        public int ChannelMax
        {
            // The value is fixed rather than read from the instrument. Numbers run as slot
            // hundreds plus channel, so 399 is slot 3, channel 99.
            get { return 399; }
        }

        /// <summary>
        /// Gets the minimum channel as an integer
        /// </summary>
        /// <returns>int ex: 101 or 325</returns>
        public int ChannelMin
        {
            // The lowest number is slot 1, channel 01. It is also the initial value of the channel
            // field.
            get { return 101; }
        }
        #endregion
        #region IDigitalMultiMeter Members
        /// <summary>
        /// Sets the range for aC current to auto
        /// </summary>
        public void SetACCurrentRangeAuto()
        {
            setRangeAuto(aCCurrentRange);
        }
        /// <summary>
        /// Sets the range for aC current to a manual amount
        /// </summary>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetACCurrentRangeManual(double rangeAmps)
        {
            setRangeManual(aCCurrentRange, rangeAmps);
        }
        /// <summary>
        /// Sets the range for aC voltage to auto
        /// </summary>
        public void SetACVoltageRangeAuto()
        {
            setRangeAuto(aCVoltageRange);
        }
        /// <summary>
        /// Sets the range for aC volgate to a manual value
        /// </summary>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetACVoltageRangeManual(double rangeVolts)
        {
            setRangeManual(aCVoltageRange, rangeVolts);
        }
        /// <summary>
        /// Sets the range for DC current to auto
        /// </summary>
        public void SetDCCurrentRangeAuto()
        {
            setRangeAuto(dCCurrentRange);
        }
        /// <summary>
        /// Sets the range for dC current to a manual value
        /// </summary>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetDCCurrentRangeManual(double rangeAmps)
        {
            setRangeManual(dCCurrentRange, rangeAmps);
        }
        /// <summary>
        /// Sets the range for dC voltage to auto
        /// </summary>
        public void SetDCVoltageRangeAuto()
        {
            setRangeAuto(dCVoltageRange);
        }
        /// <summary>
        /// Sets the range for dC voltage to a manual value
        /// </summary>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetDCVoltageRangeManual(double rangeVolts)
        {
            setRangeManual(dCVoltageRange, rangeVolts);
        }
        /// <summary>
        /// Sets the resistance range to auto
        /// </summary>
        public void SetResistanceRangeAuto()
        {
            setRangeAuto(resistanceRange);
        }
        /// <summary>
        /// Sets the resistance range to a manual value
        /// </summary>
        /// <param name="rangeOhms">double - amount in ohms</param>
        public void SetResistanceRangeManual(double rangeOhms)
        {
            setRangeManual(resistanceRange, rangeOhms);
        }
        /// <summary>
        /// Sets the temperature range to auto
        /// </summary>
        public void SetTemperatureRangeAuto()
        {
            // No range specified for this function
            setRangeAuto(temperatureRange);
        }
        /// <summary>
        /// Sets the temperature range to a manual value - irrelevant for this function
        /// </summary>
        /// <param name="rangeDegrees">double - </param>
        public void SetTemperatureRangeManual(double rangeDegrees)
        {
            // No range specified for this function
            setRangeManual(temperatureRange, rangeDegrees);
        }
        /// <summary>
        /// Sets the temperature units for conversion 
        /// </summary>
        /// <param name="units"></param>
        public void SetTemperatureUnits(TemperatureUnits units)
        {
            // TemperatureSetting is a struct, so the dictionary indexer returns a copy. The edited
            // copy has to be written back, or the change is lost.
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.temperatureUnits = units;
                temperatureSetting[channel]= tempSetting;
            }
            else
            {
                // When a channel has no entry, the other fields come from the defaults (C, K, INT,
                // 0.0). A single setter call then still stores a complete setting.
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.temperatureUnits = units;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Sets the specified  type of Thermocouple to measure
        /// </summary>
        /// <param name="ttype">Type of Thermocouple</param>
        public void SetThermocoupleType(ThermocoupleType ttype)
        {
            // The struct has to be read, changed and stored back, as in SetTemperatureUnits.
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.thermocoupleType = ttype;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.thermocoupleType = ttype;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Sets the reference junction of the thermocouple
        /// </summary>
        /// <param name="junction">Reference Junction</param>
        public void SetReferenceJunction(ReferenceJunction junction)
        {
            // Picking FIX here only chooses the branch in GetTemperatureDegrees. The fixed
            // temperature is set through the double overload.
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.referenceJunction = junction;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.referenceJunction = junction;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Sets the The temperature of the fixed reference junction ( which the external
        /// sensor should be at )
        /// </summary>
        /// <param name="fixedReference">The reference junction temperature in units specified by SetTemperatureUnits</param>
        public void SetReferenceJunction(double fixedReference)
        {
            // The fixed value is stored whatever the junction type is. It is sent only when the
            // channel's junction is FIX. Otherwise it stays unused, with the default of 0.0.
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.referenceJunctionFixed = fixedReference;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.referenceJunctionFixed = fixedReference;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Gets an AC current reading in amps
        /// </summary>
        /// <return>double - amount in amps</return>
		public double GetACCurrentAmps()
        {
            // Overload is never ignored here, so any device-specific error bit in the ESR throws.
            return GetReading("CONF:CURR:AC", aCCurrentRange, false);
        }
        /// <summary>
		/// Gets an AC voltage reading in volts
        /// </summary>
        /// <return>double - amount in volts</return>
		public double GetACVoltageVolts()
        {
            return GetReading("CONF:VOLT:AC", aCVoltageRange, false);
        }

        /// <summary>
        /// Gets a DC current reading in amps
        /// </summary>
        /// <return>double - amount in amps</return>
		public double GetDCCurrentAmps()
        {
            return GetReading("CONF:CURR:DC", dCCurrentRange, false);
        }
        /// <summary>
		/// Gets a DC voltage reading in volts
        /// </summary>
        /// <return>double - amount in volts</return>
		public double GetDCVoltageVolts()
        {
            return GetReading("CONF:VOLT:DC", dCVoltageRange, false);
        }
        /// <summary>
		/// Gets a resistance reading in ohms
        /// </summary>
        /// <return>double - amount in ohms</return>
		public double GetResistanceOhms()
        {
            return GetReading("CONF:RES", resistanceRange, false);
        }
        /// <summary>
        /// Gets the temperature in degrees ( units set by SetTemperatureUnits)
        /// </summary>
        /// <returns>double - amount in degrees</returns>
        public double GetTemperatureDegrees()
        {
            // configure the function
            TemperatureSetting useTempSetting = TemperatureSettingFactory();
            // A channel with no stored setting is measured as a type K thermocouple with an
            // internal reference junction.
            if (temperatureSetting.ContainsKey(channel))
            {
                useTempSetting = temperatureSetting[channel];
            }
            // The enum names are put into the command text as they stand, through ToString(), so
            // renaming an enum member changes the SCPI sent. The temperature units are stored but
            // never sent here.
            WriteString("CONF:TEMP TC," + useTempSetting.thermocoupleType + ",(@" + Channel + ")");
            // The FIX branch sends the fixed temperature value. Every other junction sends its
            // enum name as the junction type.
            if (useTempSetting.referenceJunction == ReferenceJunction.Fixed)
            {
                WriteString("TEMP:TRAN:TC:RJUN " + useTempSetting.referenceJunctionFixed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                WriteString("TEMP:TRAN:TC:RJUN:TYPE " + useTempSetting.referenceJunction);
            }
            
            // The configuration is checked before READ?, so a bad thermocouple or junction command
            // throws before any measurement is taken.
            byte esr = GetESR();
            if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esr));
            // Unlike GetReading, this does not clear the buffers first.
            return GetMeasurement (false);
        }
        #endregion
        #region IMultiChannelDMM Members

        /// <summary>
        /// Sets the range for AC current to auto for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        public void SetACCurrentRangeAuto(int channel)
        {
            // The field assignment is kept for later calls. It shadows the parameter name, so
            // "this." is required.
            this.channel = channel;
            setRangeAuto(aCCurrentRange);
        }
        /// <summary>
        /// Sets the range for AC current to a manual amount for a specific channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetACCurrentRangeManual(int channel, double rangeAmps)
        {
            this.channel = channel;
            setRangeManual(aCCurrentRange, rangeAmps);
        }
        /// <summary>
        /// Sets the range for AC voltage to auto for a specific channel
        /// </summary>
        public void SetACVoltageRangeAuto(int channel)
        {
            this.channel = channel;
            setRangeAuto(aCVoltageRange);
        }
        /// <summary>
        /// Sets the range for AC volgate to a manual value for a specific channel
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetACVoltageRangeManual(int channel, double rangeVolts)
        {
            this.channel = channel;
            setRangeManual(aCVoltageRange, rangeVolts);
        }
        /// <summary>
        /// Sets the range for DC current to auto for a specific channel
        /// </summary>
        public void SetDCCurrentRangeAuto(int channel)
        {
            this.channel = channel;
            setRangeAuto(dCCurrentRange);
        }
        /// <summary>
        /// Sets the range for dC current to a manual value for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetDCCurrentRangeManual(int channel, double rangeAmps)
        {
            this.channel = channel;
            setRangeManual(dCCurrentRange, rangeAmps);
        }
        /// <summary>
        /// Sets the range for dC voltage to auto for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        public void SetDCVoltageRangeAuto(int channel)
        {
            this.channel = channel;
            setRangeAuto(dCVoltageRange);
        }
        /// <summary>
        /// Sets the range for dC voltage to a manual value for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetDCVoltageRangeManual(int channel, double rangeVolts)
        {
            this.channel = channel;
            setRangeManual(dCVoltageRange, rangeVolts);
        }
        /// <summary>
        /// Sets the resistance range to auto for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        public void SetResistanceRangeAuto(int channel)
        {
            this.channel = channel;
            setRangeAuto(resistanceRange);
        }
        /// <summary>
        /// Sets the resistance range to a manual value for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="rangeOhms">double - amount in ohms</param>
        public void SetResistanceRangeManual(int channel, double rangeOhms)
        {
            this.channel = channel;
            setRangeManual(resistanceRange, rangeOhms);
        }
        /// <summary>
        /// Sets the temperature range to auto for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        public void SetTemperatureRangeAuto(int channel)
        {
            this.channel = channel;
            // No range specified for this function
            setRangeAuto(temperatureRange);
        }
        /// <summary>
        /// Sets the temperature range to a manual value - irrelevant for this function for a specific instrument
        /// channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="rangeDegrees">double - </param>
        public void SetTemperatureRangeManual(int channel, double rangeDegrees)
        {
            this.channel = channel;
            // No range specified for this function
            setRangeManual(temperatureRange, rangeDegrees);
        }
        /// <summary>
        /// Sets the temperature units for conversion for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="units">TemperatureUnits</param>
        public void SetTemperatureUnits(int channel, TemperatureUnits units)
        {
            this.channel = channel;
            // This looks up by the parameter, which equals the field after the assignment above.
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.temperatureUnits = units;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.temperatureUnits = units;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// The thermistor and probe options have no equivalent in this driver. They always throw.
        /// </summary>
        public void SetProbeType(ProbeType ptype)
        {
            throw new NotImplementedException("SetProbeType not implemented for Agilent34970A");
        }
        public void SetThermistorResistor(ThermistorResistor tRes)
        {
            throw new NotImplementedException("SetThermistorResistor not implemented for Agilent34970A");
        }
        /// <summary>
        /// Sets the specified  type of Thermocouple to measure for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="ttype">Type of Thermocouple</param>
        public void SetThermocoupleType(int channel, ThermocoupleType ttype)
        {
            this.channel = channel;
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.thermocoupleType = ttype;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.thermocoupleType = ttype;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Sets the reference junction of the thermocouple for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="junction">Reference Junction</param>
        public void SetReferenceJunction(int channel, ReferenceJunction junction)
        {
            this.channel = channel;
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.referenceJunction = junction;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.referenceJunction = junction;
                temperatureSetting.Add(channel, tempSetting);
            }
        }
        /// <summary>
        /// Sets the The temperature of the fixed reference junction ( which the external
        /// sensor should be at )
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <param name="fixedReference">The reference junction temperature in units specified by SetTemperatureUnits</param>
        public void SetReferenceJunction(int channel, double fixedReference)
        {
            this.channel = channel;
            if (temperatureSetting.ContainsKey(channel))
            {
                TemperatureSetting tempSetting = temperatureSetting[channel];
                tempSetting.referenceJunctionFixed = fixedReference;
                temperatureSetting[channel] = tempSetting;
            }
            else
            {
                TemperatureSetting tempSetting = TemperatureSettingFactory();
                tempSetting.referenceJunctionFixed = fixedReference;
                temperatureSetting.Add(channel, tempSetting);
            }  
        }
        /// <summary>
        /// Gets an AC current reading in amps for a specific channel
        /// </summary>
        /// <return>double - amount in amps</return>
        public double GetACCurrentAmps (int channel)
        {
            // The channel changes before delegation, so the shared method reads this channel and
            // later parameterless calls stay on it.
            this.channel = channel;
            return GetACCurrentAmps ();
        }
        /// <summary>
        /// Gets an AC voltage reading in volts
        /// </summary>
        /// <return>double - amount in volts</return>
		public double GetACVoltageVolts (int channel)
        {
            this.channel = channel;
            return GetACVoltageVolts ();
        }

        /// <summary>
        /// Gets a DC current reading in amps for a specific channel
        /// </summary>
        /// <return>double - amount in amps</return>
		public double GetDCCurrentAmps (int channel)
        {
            this.channel = channel;
            return GetDCCurrentAmps ();
        }
        /// <summary>
        /// Gets a DC voltage reading in volts for a specific channel
        /// </summary>
        /// <returns>double - amount in volts</returns>
        public double GetDCVoltageVolts (int channel)
        {
            this.channel = channel;
            return GetDCVoltageVolts();
        }
        /// <summary>
        /// Gets a resistance reading in ohms for a specific channel
        /// </summary>
        /// <returns>double - amount in ohms</returns>
		public double GetResistanceOhms (int channel)
        {
            this.channel = channel;
            return GetResistanceOhms ();
        }
        /// <summary>
        /// Gets the temperature in degrees ( units set by SetTemperatureUnits) for a specific channel
        /// </summary>
        /// <param name="channel">the channel</param>
        /// <returns>double - amount in degrees</returns>
        public double GetTemperatureDegrees(int channel)
        {
            this.channel = channel;
            return GetTemperatureDegrees();
        }
        /// <summary>
        /// Used for AC and DC current setting function
        /// </summary>
        /// <param name="rangeDict">the rangeDictionary</param>
        protected void setRangeAuto(Dictionary<int, RangeSetting> rangeDict)
        {
            // Auto is stored as (true, 0.0) rather than by removing the entry, so the channel
            // keeps an explicit record.
            if (rangeDict.ContainsKey(channel))
            {
                rangeDict[channel] = RangeSettingFactory();
            }
            else
            {
                rangeDict.Add(channel, RangeSettingFactory());
            }
        }
        /// <summary>
        /// Used for AC and DC current setting function
        /// </summary>
        /// <param name="rangeDict">the rangeDictionary</param>
        /// <param name="range">the range</param>
        protected void setRangeManual(Dictionary<int, RangeSetting> rangeDict, double range)
        {
            // There is no range check here. The value goes to the instrument as text, and an
            // out-of-range value shows up only as an ESR error at read time.
            if (rangeDict.ContainsKey(channel))
            {
                rangeDict[channel] = RangeSettingFactory (range);
            }
            else
            {
                rangeDict.Add (channel, RangeSettingFactory (range));
            }
        }

        /// <summary>
		/// Computes a reading using the given function, range (relative to the base expected), and resolution (relative 
        /// to the base expected).
        /// </summary>
		/// <param name="configurationString">Specifies the relevant SCPI function subsystem to set and read a value from</param>
		/// <param name="rangeDict">Specifies the RangeSetting structs per channel that contain whether the range should be auto (true) or a manual amount</param>
		/// <param name="ignoreOverload">Specifies whether an instrument overload error should be ignored</param>
        protected double GetReading(String configurationString, Dictionary<int, RangeSetting> rangeDict, bool ignoreOverload)
        {
            // The resolution is always the instrument default. Only the range varies per channel.
            String resolution = "DEF";
            try
            {
                // set the configuration string for relevant function and range
                this.Clear();       // flush the INPUT and OUTPUT buffers

                RangeSetting useRangeSetting = RangeSettingFactory();
                if (rangeDict.ContainsKey (channel))
                {
                    useRangeSetting = rangeDict[channel];
                }
                String range;
                if (useRangeSetting.auto == true)
                {
                    range = "DEF";
                }
                else
                {
                    // The invariant culture keeps 0.1 as "0.1" under any culture, so a decimal
                    // comma never breaks the argument list.
                    range = useRangeSetting.range.ToString (System.Globalization.CultureInfo.InvariantCulture);
                }

                // Example: channel 102 with a manual 10 V range sends "CONF:VOLT:DC
                // 10,DEF,(@102)".
                WriteString(configurationString + " " + range + "," + resolution + ",(@" + Channel + ")");

                byte esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                    throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esr));

                double value = GetMeasurement (ignoreOverload);

                return value;
            }
            catch (Exception ex)
            {
                // The method prefix is added to Source. "throw ex" resets the stack trace to this
                // frame.
                ex.Source = "DMM_Agilent34970A:  GetReading: " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Makes a measurement. Checks the Standard ESR.
        /// </summary>
        /// <param name="ignoreOverload">specifies whether a measurement overload should be ignored</param>
        /// <returns>the measurement</returns>
        protected double GetMeasurement(bool ignoreOverload)
        {
            try
            {
                WriteString("READ?");

                // The value is read before the ESR is checked, so the reply is consumed even when
                // an error is then thrown.
                double measurement = ReadDouble ();

                byte esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                {
                    // Ignore the Questionable data register overload if set on entry
                    bool throwErr = true;
                    // Overload is forgiven only when device_specific_error is the sole error bit
                    // set. Any command, execution or query error always throws.
                    if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) == (byte)(ESR_Flags.device_specific_error))
                    {
                        if (ignoreOverload == true)
                        {
                            // Reading the questionable event register also clears it on the
                            // instrument, so it is not queried a second time.
                            WriteString("STAT:QUES:EVEN?");
                            int questDataEvent = this.ReadInteger();

                            // Data overload error (bits 0, 1, and 9)
                            if ((questDataEvent & 0x0203) != 0)
                                throwErr = false;
                        }
                    }
                    if (throwErr == true)
                        throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esr));
                }

                return (measurement);
            }
            catch (Exception ex)
            {
                // This uses the same prefix text as GetReading, so Source does not tell the two
                // apart.
                ex.Source = "DMM_Agilent34970A:  GetReading: " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Constructs a range setting where auto is true
        /// </summary>
        protected RangeSetting RangeSettingFactory()
        {
            // The range value 0.0 is ignored whenever auto is true.
            return new RangeSetting (true, 0.0);  // true - the range is set automatically
        }
        /// <summary>
        /// Constructs a range setting with a range, and auto peicewise
        /// </summary>
        /// <param name="range"></param>
        protected RangeSetting RangeSettingFactory(double range)
        {
            return new RangeSetting (false, range); // false - a range is manually set
        }

        /// <summary>
        /// Constructs a range setting with a range, and auto peicewise
        /// </summary>
        /// <param name="range"></param>
        protected RangeSetting RangeSettingFactory(bool auto, double range)
        {
            return new RangeSetting (auto, range);
        }
        /// <summary>
        /// Default temperature setting struct
        /// </summary>
        /// <returns>TemperatureSetting</returns>
        protected TemperatureSetting TemperatureSettingFactory()
        {
            // These are the defaults for a channel with no stored temperature setting: Celsius,
            // type K, internal junction, fixed junction temperature 0.0.
            TemperatureSetting setting = new TemperatureSetting (
                TemperatureUnits.Celcius,
                ThermocoupleType.K,
                ReferenceJunction.Internal,
                0.0);
            return setting;
        }

        #endregion

        #region IDigitalMultiMeter Members

        /// <summary>
        /// This is an explicit interface implementation that sends IDigitalMultiMeter.Reset to the
        /// inherited Reset.
        /// </summary>
        void IDigitalMultiMeter.Reset()
        {
            this.Reset();
        }

        #endregion
    }
}
