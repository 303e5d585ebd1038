using System;


namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to Instek Power supply model PSM2010.
    /// </summary>
    public class PS_Instek_PSM2010 :  RALNOZA.TILib.Instrument.IEEE488Instrument, IPowerSupply
    {
        /// <summary>
        /// Clears a tripped power supply
        /// </summary>
        public void ClearTripCondition()
        {
            // This class writes directly and never checks the ESR, so a command the instrument
            // rejects raises no exception here.
            try
            {
                //reset the power supply trip
                WriteString(":OUTP:PROT:CLE");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }

        }

        /// <summary>
        /// Enable or disable the output
        /// </summary>
        /// <param name="onOff">True to enable the output</param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    WriteString(":OUTPUT:STATE 1");
                }
                else
                {
                    WriteString(":OUTPUT:STATE 0");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableOutput " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the current of the power supply
        /// </summary>
        /// <returns>The current of the power supply</returns>
        public double GetCurrent()
        {
            try
            {
                //Request current
                WriteString(":CURRENT?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the Over current threshold
        /// </summary>
        /// <returns>the Over current threshold</returns>
        public double GetOverCurrentThreshold()
        {
            try
            {
                //Request current
                WriteString(":CURRENT:PROTECTION?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the over voltage threshold of the power supply
        /// </summary>
        /// <returns>The over voltage threshold of the power supply</returns>
        public double GetOverVoltageThreshold()
        {
            try
            {
                //Request voltage
                WriteString(":VOLTAGE:PROTECTION?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverVoltageThreshold " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the voltage of the power supply
        /// </summary>
        /// <returns>The voltage of the power supply</returns>
        public double GetVoltage()
        {
            try
            {
                //Request voltage
                WriteString(":VOLTAGE?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether  over current has occurred
        /// </summary>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverCurrentTripped()
        {
            try
            {
                //Read over current Trip status
                WriteString(":CURRENT:PROTECTION:TRIPPED?");

                //Read response boolean entity
                int response = (int)ReadInteger();

                //return value as type bool
                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                // The source tag says IsOverVoltageTripped, so over-current errors are reported
                // under that name.
                ex.Source = Header + "IsOverVoltageTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether the over voltage trip has occurred
        /// </summary>
        /// <returns>True if trip has occurred</returns>
        public bool IsOverVoltageTripped()
        {
            try
            {
                //Read over voltage Trip status
                WriteString(":VOLTAGE:PROTECTION:TRIPPED?");

                //Read response boolean entity
                int response = (int)ReadInteger();

                //return value as type bool
                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverVoltageTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual current of the power supply
        /// </summary>
        /// <returns>The current measured on the power supply</returns>
        public double MeasureCurrent()
        {
            try
            {
                //Request current
                WriteString("MEASURE:CURRENT?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Gets the actual voltage measured on the power supply
        /// </summary>
        /// <returns>The voltage measured on the power supply</returns>
        public double MeasureVoltage()
        {
            try
            {
                //Request voltage
                WriteString("MEASURE:VOLTAGE?");
                //Read response entity
                double response = (double)ReadDouble();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the output range of the power supply.
        /// </summary>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(double current, double voltage)
        {
            try
            {
                //Select correct voltage range
                if (voltage <= 8.0)
                {
                    WriteString(":VOLTage:RANGe LOW");
                }
                if (voltage >= 8.01)
                {
                    WriteString(":VOLTage:RANGe HIGH");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetRange " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the current of the power supply
        /// </summary>
        /// <param name="amps">Amperes</param>
        public void SetCurrent(double amps)
        {
            try
            {
                WriteString(":CURRENT " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over current protection of the power supply
        /// </summary>
        /// <param name="thresholdAmps">Trip current</param>
        /// <param name="enabled">Enable the protection</param>
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                //Protection always enabled
                WriteString(":CURRent:PROTection " + thresholdAmps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over voltage protection of the power supply
        /// </summary>
        /// <param name="thresholdVolts">trip voltage</param>
        /// <param name="enabled">enable the protection</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                //Protection always enabled
                WriteString(":VOLTage:PROTection " + thresholdVolts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the voltage of the power supply
        /// </summary>
        /// <param name="volts">the specified voltage</param>
        public void SetVoltage(double volts)
        {
            try
            {
                WriteString(":VOLTAGE:LEVEL " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the instrument base class's Reset.
        /// </summary>
        void IPowerSupply.Reset()
        {
            Reset();
        }

        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        private const string Header = "PS_Instek_PSM2010 ";
    }
}
