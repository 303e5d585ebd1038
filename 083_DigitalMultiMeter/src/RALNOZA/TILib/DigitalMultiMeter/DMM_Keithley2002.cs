#region Using directives

using System;
using System.ComponentModel.Design;
using System.Globalization;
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
    /// Instrument DMM_Keithley2002
    /// </summary>
    public class DMM_Keithley2002 : IEEE488Instrument, IDigitalMultiMeter, I4WireMeasurement
    {
        /// <summary>
        /// Used for constructing error messages
        /// </summary>
        private const String Header = "DMM_Keithley2002: ";

        /// <summary>
        /// This driver has no channels. One auto flag and one manual value are kept for each
        /// function, and every function starts on auto.
        /// </summary>
        private bool aCCurrentRangeAuto = true;
        private bool aCVoltageRangeAuto = true;
        private bool dCCurrentRangeAuto = true;
        private bool dCVoltageRangeAuto = true;
        private bool resistanceRangeAuto = true;
        private bool fresistanceRangeAuto = true;

        /// <summary>
        /// A manual value is used only while its auto flag is false. Going back to auto leaves the
        /// old value in place.
        /// </summary>
        private double aCCurrentRangeManual;
        private double aCVoltageRangeManual;
        private double dCCurrentRangeManual;
        private double dCVoltageRangeManual;
        private double resistanceRangeManual;
        private double fresistanceRangeManual;

        #region IDigitalMultiMeter Members
        /// <summary>
        /// Sets the range for aC current to auto
        /// </summary>
        public void SetACCurrentRangeAuto()
        {
            aCCurrentRangeAuto = true;
        }
        /// <summary>
        /// Sets the range for aC current to a manual amount
        /// </summary>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetACCurrentRangeManual(double rangeAmps)
        {
            // Values are checked against fixed limits before they are stored. A rejected value
            // leaves the previous mode and value unchanged.
            if ((rangeAmps < 0)
                || (rangeAmps > 2.1))
                throw new ArgumentOutOfRangeException("rangeAmps");

            aCCurrentRangeAuto = false;
            aCCurrentRangeManual = rangeAmps;
        }
        /// <summary>
        /// Sets the range for aC voltage to auto
        /// </summary>
        public void SetACVoltageRangeAuto()
        {
            aCVoltageRangeAuto = true;
        }
        /// <summary>
        /// Sets the range for aC volgate to a manual value
        /// </summary>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetACVoltageRangeManual(double rangeVolts)
        {
            // The lower limit here is 0.1 V, not 0 as for the other functions.
            if ((rangeVolts < 0.1)
                || (rangeVolts > 775))
                throw new ArgumentOutOfRangeException("rangeVolts");

            aCVoltageRangeAuto = false;
            aCVoltageRangeManual = rangeVolts;
        }
        /// <summary>
        /// Sets the range for DC current to auto
        /// </summary>
        public void SetDCCurrentRangeAuto()
        {
            dCCurrentRangeAuto = true;
        }
        /// <summary>
        /// Sets the range for dC current to a manual value
        /// </summary>
        /// <param name="rangeAmps">double - amount in amps</param>
        public void SetDCCurrentRangeManual(double rangeAmps)
        {
            if ((rangeAmps < 0)
                || (rangeAmps > 2.1))
                throw new ArgumentOutOfRangeException("rangeAmps");

            dCCurrentRangeAuto = false;
            dCCurrentRangeManual = rangeAmps;
        }
        /// <summary>
        /// Sets the range for dC voltage to auto
        /// </summary>
        public void SetDCVoltageRangeAuto()
        {
            dCVoltageRangeAuto = true;
        }
        /// <summary>
        /// Sets the range for dC voltage to a manual value
        /// </summary>
        /// <param name="rangeVolts">double - amount in volts</param>
        public void SetDCVoltageRangeManual(double rangeVolts)
        {
            if ((rangeVolts < 0)
                || (rangeVolts > 1100))
                throw new ArgumentOutOfRangeException("rangeVolts");

            dCVoltageRangeAuto = false;
            dCVoltageRangeManual = rangeVolts;
        }
        /// <summary>
        /// Sets the resistance range to auto
        /// </summary>
        public void SetResistanceRangeAuto()
        {
            resistanceRangeAuto = true;
        }
        /// <summary>
        /// Sets the resistance range to a manual value
        /// </summary>
        /// <param name="rangeOhms">double - amount in ohms</param>
        public void SetResistanceRangeManual(double rangeOhms)
        {
            if ((rangeOhms < 0)
                || (rangeOhms > 1.05e9))
                throw new ArgumentOutOfRangeException("rangeOhms");

            resistanceRangeAuto = false;
            resistanceRangeManual = rangeOhms;
        }
        /// <summary>
        /// Sets the temperature range to auto
        /// </summary>
        public void SetTemperatureRangeAuto()
        {
            // No temperature function is supported by this driver. Each such member always throws
            // NotImplementedException.
            throw new NotImplementedException("SetTemperatureRangeAuto not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the temperature range to a manual value
        /// </summary>
        /// <param name="rangeDegrees">double - </param>
        public void SetTemperatureRangeManual(double rangeDegrees)
        {
            throw new NotImplementedException("SetTemperatureRangeManual not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the temperature units for conversion 
        /// </summary>
        public void SetTemperatureUnits(TemperatureUnits units)
        {
            throw new NotImplementedException("SetTemperatureUnits not implemented for Keithley2002");
        }
        public void SetProbeType(ProbeType ptype)
        {
            throw new NotImplementedException("SetProbeType not implemented for Keithley2002");
        }
        public void SetThermistorResistor(ThermistorResistor tRes)
        {
            throw new NotImplementedException("SetThermistorResistor not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the specified  type of Thermocouple to measure
        /// </summary>
        /// <param name="ttype">Type of Thermocouple</param>
        public void SetThermocoupleType(ThermocoupleType ttype)
        {
            throw new NotImplementedException("SetThermocoupleType not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the reference junction of the thermocouple
        /// </summary>
        /// <param name="junction">Reference Junction</param>
        public void SetReferenceJunction (ReferenceJunction junction)
        {
            throw new NotImplementedException("SetReferenceJunction not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the The temperature of the fixed reference junction ( which the external
        /// sensor should be at )
        /// </summary>
        /// <param name="fixedReference">The reference junction temperature in units specified by SetTemperatureUnits</param>
        public void SetReferenceJunction (double fixedReference)
        {
            throw new NotImplementedException("SetReferenceJunction not implemented for Keithley2002");
        }
        /// <summary>
        /// Gets an AC current reading in amps
        /// </summary>
        /// <return>double - amount in amps</return>
		public double GetACCurrentAmps()
        {
            if (aCCurrentRangeAuto == true)
            {
                // Overload is ignored only on auto range. In this class's GetReading, though, the
                // flag is never read, so any error bit throws either way.
                return GetReading("CURR:AC", ":AUTO ON", "MAX", true);
            }
            else
            {
                // The leading space builds "SENS:CURR:AC:RANG 1.5". In auto mode the suffix
                // becomes ":RANG:AUTO ON". The value is formatted with the invariant culture.
                return GetReading("CURR:AC", " " + aCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }
        /// <summary>
		/// Gets an AC voltage reading in volts
        /// </summary>
        /// <return>double - amount in volts</return>
		public double GetACVoltageVolts()
        {
            if (aCVoltageRangeAuto == true)
            {
                return GetReading("VOLT:AC", ":AUTO ON", "MAX", true);
            }
            else
            {
                return GetReading("VOLT:AC", " " + aCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }

        /// <summary>
        /// Gets a DC current reading in amps
        /// </summary>
        /// <return>double - amount in amps</return>
		public double GetDCCurrentAmps()
        {
            if (dCCurrentRangeAuto == true)
            {
                return GetReading("CURR:DC", ":AUTO ON", "MAX", true);
            }
            else
            {
                return GetReading("CURR:DC", " " + dCCurrentRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }
        /// <summary>
		/// Gets a DC voltage reading in volts
        /// </summary>
        /// <return>double - amount in volts</return>
		public double GetDCVoltageVolts()
        {
            if (dCVoltageRangeAuto == true)
            {
                return GetReading("VOLT:DC", ":AUTO ON", "MAX", true);
            }
            else
            {
                return GetReading("VOLT:DC", " " + dCVoltageRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }
        /// <summary>
		/// Gets a resistance reading in ohms
        /// </summary>
        /// <return>double - amount in ohms</return>
		public double GetResistanceOhms()
        {
            if (resistanceRangeAuto == true)
            {
                return GetReading("RES", ":AUTO ON", "MAX", true);
            }
            else
            {
                return GetReading("RES", " " + resistanceRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }
        /// <summary>
        /// Gets the temperature in degrees ( units set by SetTemperatureUnits)
        /// </summary>
        /// <returns>double - amount in degrees</returns>
        public double GetTemperatureDegrees()
        {
            throw new NotImplementedException("GetTemperatureDegrees not implemented for Keithley2002");
        }
        /// <summary>
        /// Sets the resistance range to auto via a four-wire measurement (if not set via two-wire, both 
        /// switch to four-wire)
        /// </summary>
        public void Set4WireResistanceRangeAuto()
        {
            fresistanceRangeAuto = true;
        }
        /// <summary>
        /// Sets the resistance range to the specified manual value via a four-wire measurement (if not 
        /// set via two-wire, both switch to four-wire)
        /// </summary>
        /// <param name="rangeOhms">double - amount in ohms</param>
        public void Set4WireResistanceRangeManual(double rangeOhms)
        {
            // The limit for four-wire resistance, 2.1e6, is lower than the two-wire limit of
            // 1.05e9.
            if ((rangeOhms < 0)
                || (rangeOhms > 2100000))
                throw new ArgumentOutOfRangeException("rangeOhms");

            fresistanceRangeAuto = false;
            fresistanceRangeManual = rangeOhms;
        }
        /// <summary>
        /// Gets a resistance reading in ohms via a four-wire measurement (if not set via two-wire, both 
        /// switch to four-wire)
        /// </summary>
        /// <return>double - amount in ohms</return>
        public double Get4WireResistanceOhms()
        {
            if (fresistanceRangeAuto == true)
            {
                // This is separate from the two-wire resistance state. Its own flag and value are
                // sent under the FRES function.
                return GetReading("FRES", ":AUTO ON", "MAX", true);
            }
            else
            {
                return GetReading("FRES", " " + fresistanceRangeManual.ToString(CultureInfo.InvariantCulture), "MAX", false);
            }
        }
        
        /// <summary>
		/// Computes a reading using the given function, range (relative to the base expected), and resolution (relative 
        /// to the base expected).
        /// </summary>
		/// <param name="function">Specifies the relevant SCPI function subsystem to set and read a value from</param>
		/// <param name="range">Specifies a string that contains whether the range should be auto (true) or a manual amount with
		///	relative magnitude</param>
		/// <param name="resolution">Specifies a string that contains specifies a string that is absolute (such as set by a user
		///	interface) or relative to the instrument's selected range</param>
		/// <param name="ignoreOverload">Specifies whether an instrument overload error should be ignored</param>
        protected double GetReading(String function, String range, String resolution, bool ignoreOverload)
        {
            // CONF is sent first because it resets the function's settings. The range and
            // resolution commands have to follow it, or they would be overwritten.
            try
            {
                // set up the function and check for errors
                WriteString("CONF:" + function);

                // The ESR is checked after every step, so the exception message names the step
                // that failed.
                byte esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                    throw new InstrumentException(String.Format("Configure Function : ESR 0x{0:x} indicates error", esr));

                // now set the range and check for errors
                WriteString("SENS:" + function + ":RANG" + range);

                esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                    throw new InstrumentException(String.Format("Configure Range : ESR 0x{0:x} indicates error", esr));

                // now set the resolution and check for errors
                WriteString ("SENS:" + function + ":DIG " + resolution);

                esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                    throw new InstrumentException(String.Format("Configure Resolution : ESR 0x{0:x} indicates error", esr));

                // take a reading
                WriteString ("READ?");
                // The reply is read before the ESR check, which keeps the output buffer empty even
                // when an error is thrown.
                double reading = ReadDouble();
                esr = GetESR();
                if ((esr & (byte)(ESR_Flags.command_error | ESR_Flags.execution_error | ESR_Flags.device_specific_error | ESR_Flags.query_error)) != 0)
                    throw new InstrumentException(String.Format("Read : ESR 0x{0:x} indicates error", esr));

                return reading;
            }
            catch (Exception ex)
            {
                // The prefix is added to Source. "throw ex" replaces the original stack trace.
                ex.Source = "DMM_Keithley2002:  GetReading: " + ex.Source;
                throw ex;
            }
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
