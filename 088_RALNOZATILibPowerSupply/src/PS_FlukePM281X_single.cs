using System;

using RALNOZA.TILib;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to 2810 PowerSupply Modules.
    /// This is a base class to be derived by specific hardware implementations
    /// e.g. <see cref="PS_FlukePM2811"/>
    /// </summary>
    public abstract class PS_FlukePM281X_single : RALNOZA.TILib.Instrument.IEEE488Instrument, IPowerSupply
    {

        /// <summary>
        /// Constructor - use if already connected
        /// </summary>
        protected PS_FlukePM281X_single()
        {
        }

        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public abstract string Header { get; }

        /// <summary>
        /// Maximum voltage for the LOW range.
        /// </summary>
        public abstract double RangeLowMaxVoltage { get; }

        /// <summary>
        /// Maximum voltage for the HIGH range.
        /// </summary>
        public abstract double RangeHighMaxVoltage { get; }

        /// <summary>
        /// Maximum current for the LOW range.
        /// </summary>
        public abstract double RangeLowMaxCurrent { get; }

        /// <summary>
        /// Maximum current for the HIGH range.
        /// </summary>
        public abstract double RangeHighMaxCurrent { get; }

        /// <summary>
        /// Enable or disable all outputs
        /// </summary>
        /// <param name="onOff">True to enable all outputs</param>
        public void EnableOutput(bool onOff)
        {
            try
            {
                //enable the insturment
                SendCommand(":INST:STAT 1");
                if (onOff)
                {
                    SendCommand(":OUTP:STAT 1");
                }
                else
                {
                    SendCommand(":OUTP:STAT 0");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "EnableOutput " + ex.Source;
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
                SendCommand(":VOLT:LEV " + volts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetVoltage " + ex.Source;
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
                SendCommand("VOLT:LEV?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetVoltage " + ex.Source;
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
                SendCommand("MEAS:VOLT?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureVoltage " + ex.Source;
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
                SendCommand(":CURR:LEV " + amps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetCurrent " + ex.Source;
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
                SendCommand(":CURR:LEV?", false);
                double	response = (double)ReadDouble();
                CheckESR();
                return response;			
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetCurrent " + ex.Source;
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
                SendCommand("MEAS:CURR?", false);
                double	response = (double)ReadDouble();
                CheckESR();
                return response;			
            }
            catch (Exception ex)
            {
                ex.Source = Header + "MeasureCurrent " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the over voltage protection of the power supply
        /// </summary>
        /// <param name="thresholdVolts">Trip voltage</param>
        /// <param name="enabled">Enable the protection</param>
        public void SetOverVoltageProtection(double thresholdVolts, bool enabled)
        {
            try
            {
                // Only the level is sent; the enabled flag is not used on this model.
                SendCommand(":VOLT:PROT " + thresholdVolts.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverVoltageProtection " + ex.Source;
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
                SendCommand(":VOLT:PROT?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                ex.Source = Header + "GetOverVoltageThreshold " + ex.Source;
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
                SendCommand(":VOLT:PROT:TRIP?", false);			
                //Read response boolean entity
                int response = ReadInteger();
                CheckESR();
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
        /// Sets the over current protection of the power supply
        /// </summary>
        /// <param name="thresholdAmps">trip current</param>
        /// <param name="enabled">enable the protection</param>
        public void SetOverCurrentProtection(double thresholdAmps, bool enabled)
        {
            try
            {
                // The over-current threshold is written as the current level, so calling this
                // method also changes the current setpoint that SetCurrent set.
                SendCommand(":CURR:LEV " + thresholdAmps.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (enabled)
                {
                    SendCommand(":CURR:PROT:STAT 1");
                }
                else
                {
                    SendCommand(":CURR:PROT:STAT 0");
                }
            }
            catch (Exception ex)
            {
                ex.Source = Header + "SetOverCurrentProtection " + ex.Source;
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
                // This reads the current level, which is the same value that GetCurrent returns.
                SendCommand(":CURR:LEV?", false);
                double response = (double)ReadDouble();
                CheckESR();
                return response;
            }
            catch (Exception ex)
            {
                // The source tag says GetCurrent, so errors from this method appear under that
                // name.
                ex.Source = Header + "GetCurrent " + ex.Source;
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
                SendCommand(":CURR:PROT:TRIP?", false);			
                //Read response boolean entity
                int response = ReadInteger();
                CheckESR();
                //return value as type bool

                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                ex.Source = Header + "IsOverCurrentTripped " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Sets the output range of the power supply.
        /// 
        /// Not applicable to Flucke2810 PS
        /// </summary>
        /// <param name="current">Output current</param>
        /// <param name="voltage">Output voltage</param>
        public void SetRange(double current, double voltage)
        {
        }

        /// <summary>
        /// Clears a tripped power supply
        /// </summary>
        public void ClearTripCondition()
        {
            try
            {
                //Reset trip condition
                SendCommand(":OUTP:PROT:CLE");
            }
            catch (Exception ex)
            {
                ex.Source = Header + "ClearTripCondition " + ex.Source;
                throw ex;
            }

        }

        #region private members
        void IPowerSupply.Reset()
        {
            Reset();
        }

        /// <summary>
        /// Send a command without reading the response
        /// </summary>
        /// <param name="commandString"></param>
        void SendCommand(string commandString)
        {
            SendCommand(commandString,true);
        }

        /// <summary>
        /// Send a command without reading the response
        /// </summary>
        /// <param name="commandString"></param>
        /// <param name="checkESR">If true ESR will be checked</param>
        void SendCommand(string commandString, bool checkESR)
        {
            // Clear runs before each write so that stale responses or errors from an earlier
            // command do not leak into this one.
            Clear();
            WriteString(commandString);
            if (checkESR)
            {
                CheckESR();
            }
        }

        /// <summary>
        /// Checks for execution errors and throws an exception if error detected
        /// </summary>
        void CheckESR()
        {
            byte esr=GetESR();			
            // The mask 0x3C tests the query, device-dependent, execution and command error bits of
            // the ESR; other bits never cause an exception.
            if ((esr & 0x3C) != 0)
            {
                throw new RALNOZA.TILib.CustomException.InstrumentException(string.Format("ESR 0x{0:x} indicates error", esr));
            }
        }

        #endregion private members
    }
}
