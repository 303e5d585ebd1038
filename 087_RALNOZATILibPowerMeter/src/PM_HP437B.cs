using System;
using System.Globalization;
using System.Windows.Forms;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.PowerMeter
{
	/// <summary>
	/// Provides support to communicate with and control the Agilent/HP 437B Power Meter
	/// </summary>
	public class PM_HP437B : Instrument.IEEE488Instrument, IPowerMeter
	{
		/// <summary>
		/// Same role as in the other drivers: the mode and count that EnableAveraging(true) sends
		/// again.
		/// </summary>
		private string averageMode;
		private int averageCount;
		
		private const double MinOffset = -99.999;
		private const double MaxOffset = 99.999;
		/// <summary>
		/// Timeout in milliseconds for the completion polls in ZeroMeter and CalMeter (25 s).
		/// </summary>
		private const int CalibrationTimeOut = 25000;
		private const int ZeroTimeOut = 25000;
		private const string Header = "PM_HP437B: ";

		/// <summary>
		/// Constructor
		/// </summary>
		public PM_HP437B()
		{
			averageMode = "AUTO";
			averageCount = 1;
		}

		/// <summary>
		/// Enables or disables the zero reference mode. When enabled, the reference level is stored as current level and when disabled, the reference is cleared. 
		/// </summary>
		/// <param name="onOff">true=ON, false=OFF</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Thrown when error is returned by the instrument when trying to enable or disable the REFMODE</exception>
		public void EnableRefPower(bool onOff)
		{
			try
			{
				if (onOff)
				{
					// CS clears status before the reference commands are sent, so the ESR check
					// below reflects only these commands.
					WriteString("CS");
					WriteString("OC1");
					WriteString("RL1");
				}
				else
				{
					WriteString("OC0");
					WriteString("RL0");
				}
				byte esrValue;
				if (IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable/disable ref power mode.", esrValue));
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: EnableRefPower " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Method to perform zero operation
		/// <para>
		///	This method allows to perform zero operations on the power meter. Zero operations are required before performing any measurement operations using the same sensor.
		/// </para>
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Thrown when error is returned by the instrument when trying to perform a zero operation.</exception>
		public void ZeroMeter()
		{
			try
			{
				WriteString("CS");
				
				// Start zero operation with RF = 0
				WriteString("ZE");
					
				// Poll for completion of zero operation				
				int StatusByteRegister;
				// Polls the status byte until bit 1 (value 2) shows completion; bit 3 (value 8)
				// means a zero error.
				int Loop = 1;
				DateTime StartTime = System.DateTime.Now;
				while (Loop == 1)
				{
					WriteString("*STB?");
					StatusByteRegister = ReadInteger();
					// Convert.ToByte throws OverflowException if the reported value is outside
					// 0..255.
					byte statusByteValue = Convert.ToByte(StatusByteRegister);
					if ((statusByteValue & 2) == 2)
					{
						Loop = 0;
						break;
					}
					if ((statusByteValue & 8) == 8)
						throw new CustomException.InstrumentException("STB Error: Measurement or Cal Zero Error ");
					else
					{
						DateTime CurrentTime = System.DateTime.Now;
						if ((CurrentTime - StartTime).TotalMilliseconds > ZeroTimeOut)
							throw new TimeoutException("Zeroing exceeded the time limit of 25 seconds");
					}
				}
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: ZeroMeter " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Performs a calibration operation of the connected power sensor using the 50 MHz reference port
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Thrown when error is returned by the instrument when trying to perform a calibration.</exception>
		public void CalMeter()
		{
			try
			{
				WriteString("CS");
				// Connect power sensor to DUT CAL port. Connect also to PM 50mHz reference port
				MessageBox.Show("Connect the power sensor to the power meter. Also connect the sensor to 50 MHz reference signal port",
					"Alert: Connect Power Sensor", MessageBoxButtons.OK);
				// CS is sent again after the operator prompt, before zeroing starts.
				WriteString("CS");
				// Zeroing runs first and must finish before the cal factor is entered and the cal
				// mode completes.
				ZeroMeter();

				// Select cal mode
				WriteString("CL");
				// The cal factor is entered by hand on the front panel; this dialog blocks until
				// the operator clicks OK.
				MessageBox.Show("Enter the Calibration factor manually in the instrument using Up/Down and Side Arrows. " +
					"After you are finished, click 'OK' on the pop-up message box", "Alert: Enter Calibration Factor!!", MessageBoxButtons.OK);

				// Enable power meter
				WriteString("EN");

				int Loop = 1;
				DateTime StartTime = System.DateTime.Now;
				int StatusByteRegister;
				while (Loop == 1)
				{
					WriteString("*STB?");
					StatusByteRegister = ReadInteger();
						
					byte statusByteValue = Convert.ToByte(StatusByteRegister);
					if ((statusByteValue & 8) == 8)
						throw new CustomException.InstrumentException("STB Error: Measurement or Cal Zero Error ");
					if ((statusByteValue & 2) == 2)
					{
						Loop = 0;
						break;
					}
					else
					{
						DateTime CurrentTime = System.DateTime.Now;
						// While the status byte shows neither done nor error, polling
						// continues until the elapsed time passes the limit.
						if ((CurrentTime-StartTime).TotalMilliseconds > CalibrationTimeOut)
							throw new TimeoutException("Calibration exceeded the time limit of 25 seconds");
					}
				}
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: CalMeter " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Sets the internal measurement unit used by the DUT
		/// </summary>
        /// <param name="unit">a PMUnit value---either DBM or W</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when unit value is invalid.</exception>
		public void SetUnit(PMUnit unit)
		{
			try
			{
				byte esrValue;
				WriteString("CS");

				// Set unit
                switch (unit)
				{
					case PMUnit.DBM:
						WriteString("LG");
						break;
                    case PMUnit.MW:
						WriteString("LN");
						break;
                    default:
                        // Values other than DBM and W throw before the ESR check.
                        throw new System.ArgumentException("Unit", "Acceptable values for units are DBM/MW");
                }

				if (IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set unit..", esrValue));

			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: SetUnit " + e.Source;
				throw e;			
			}		
		}

		/// <summary>
		///  Sets the sensor mode of the DUT
		/// </summary>
		/// <param name="sensorMode">sensorMode</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when SensorMode parameter is not within acceptable range of values.</exception>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to set the measurement mode.</exception>
		public void SetSensorMode(PMSensorMode sensorMode)
		{
			try
			{
				throw new NotImplementedException("SetSensorMode not implemented in HP 437B.");
			}
			catch(Exception e)
			{
				e.Source = "PM_HP437B: SetSensorMode " + e.Source;
				throw e;
			} 
		}

		/// <summary>
		///  Method to set the frequency
		/// </summary>
		/// <param name="frequencyMHz"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when frequency parameter is not within acceptable range of values.</exception>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to set frequency.</exception>
		public void SetFrequency(double frequencyMHz)
		{
			try
			{
				byte esrValue;
				WriteString("CS");
				
				// Set frequency value
				if (frequencyMHz < 0.1 || frequencyMHz > 999999.9)
					throw new System.ArgumentOutOfRangeException("frequencyMHz ", frequencyMHz, 
											"The acceptable range for frequency is 0.1 MHz ~ 999999.9 MHz");
				
				// Sent in MHz, for example 2400 gives "FR 2400 MZ"; the number uses the invariant
				// culture's format.
				string scpiCmd = string.Format(CultureInfo.InvariantCulture, "FR {0} MZ", frequencyMHz);
				WriteString(scpiCmd);

				if (IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set frequency.", esrValue));
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: SetFrequency " + e.Source;
				throw e;			
			}		
		}

		/// <summary>
		/// Enables or disables the offset mode. When enabled, the offset mode adds the specified offset to the reading.
		/// </summary>
		/// <param name="onOff">Enable/Disable the offset mode.</param>
		/// <param name="offset">Offset value to be added to the power reading.</param>
		public void SetOffset(bool onOff, double offset)
		{
			try
			{
				byte esrValue;
				WriteString("CS");
				
				if (onOff)
				{
					// Using relative value for offset. The instrument adds the value specified to power level readings.
					if (offset < MinOffset || offset > MaxOffset)
						throw new System.ArgumentOutOfRangeException("offset ", offset, "Offset value is out of the expected range.");
				
					WriteString("OF1");
		
					if(IsError(out esrValue))
						throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable offset mode", esrValue));
				
					// OFS enters offset for relative value
					WriteString("OS "+ offset.ToString(CultureInfo.InvariantCulture) +" EN");		

					if(IsError(out esrValue))
						throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set offset value",esrValue));
				}
				else
				{
					WriteString("OF0");

					if(IsError(out esrValue))
						throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to disable offset mode.", esrValue));
				}
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: SetOffset " + e.Source;
				throw e;
			}		
		}

		/// <summary>
		/// Enables or disables the peak hold mode. When enabled, the power meter shows the max or min value during the measurement cycles.
		/// </summary>
		/// <param name="onOff">Enable/Disable the peak hold mode.</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to set the peak hold mode</exception>
		public void EnablePeakHold(bool onOff)
		{
			try
			{
				throw new NotImplementedException("EnablePeakHold not implemented in HP 437B ");
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: EnablePeakHold " + e.Source;
				throw e;
			}		
		}

		/// <summary>
		/// Sets auto average mode
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to enable and set the auto average mode.</exception>
		public void EnableAutoAverageMode()
		{
			try
			{
				byte esrValue;
				WriteString("FA");

				if(IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable average mode.", esrValue));
				
				averageMode = "AUTO";
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: EnableAutoAverageMode " + e.Source;
				throw e;			
			}
		}

		/// <summary>
		/// Sets a specified manual average mode
		/// </summary>
		/// <param name="averageNumber">count can be any integer between 1 and 512</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to enable and set manual average mode.</exception>
		public void EnableManualAverageMode(int averageNumber)
		{
			try
			{
				byte esrValue;
				
                // Counts from 1 to 512 are accepted; 0, negative or larger values throw before
                // anything is sent.
                if(averageNumber <= 0 || averageNumber > 512)
					throw new System.ArgumentOutOfRangeException("averageNumber", averageNumber, "Acceptable range of values for 'count' is 1 ~ 512");

				string scpiCmd = string.Format("FM{0}EN",averageNumber);
				WriteString(scpiCmd);

				if(IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable manual average mode.", esrValue));
			
				averageMode = "MANUAL";
				averageCount = averageNumber;
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: EnableManualAverageMode " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Method to turn averaging ON or OFF
		/// </summary>
		/// <param name="onOff">true=ON and false=OFF</param>
		public void EnableAveraging(bool onOff)
		{
			try
			{
				if (onOff)
				{
					if (averageMode == "AUTO")
						EnableAutoAverageMode();
					else if (averageMode == "MANUAL")
						EnableManualAverageMode(averageCount);
				}
				else
				{
					string savedMode = averageMode;
					int savedCount = averageCount;
					EnableManualAverageMode(1);
					averageMode = savedMode;
					averageCount = savedCount;
				}
			}
			catch(Exception e)
			{
				e.Source = "PM_HP437B: EnableAveraging " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Measures power with the current average setting
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to perform measurement.</exception>
		/// <returns>value retrieved from instrument</returns>
		public double MeasurePower()
		{	
			try
			{
				byte esrValue;
				WriteString("CS");
				// TR2 triggers one reading; the value is read before the error check.
				WriteString("TR2");

				double meas = ReadDouble();

				if(IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read measurement.", esrValue));
				
				// Puts the meter back into free-run mode after the single reading; its reply is
				// read and dropped so it is not left in the output buffer.
				WriteString("TR3");				// Free run mode
				ReadDouble();
				
				if(IsError(out esrValue))
					throw new CustomException.InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set free run mode.", esrValue));
				
				return meas;
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: MeasurePower " + e.Source;
				throw e;
			}		
		}

		public double MeasurePowerSensorB()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Measures peak power
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to measure the peak power.</exception>
		/// <returns>value retrieved from instrument</returns>
		public double MeasurePeakPower()
		{
			try
			{
				throw new NotImplementedException("MeasurePeakPower not implemented in HP 437B");
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: MeasurePeakPower " + e.Source;
				throw e;
			}		
		}
		
		/// <summary>
		/// Measures Peak-To-Average ratio
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to retrieve the Peak-To-Avg value.</exception>
		/// <returns>value retrieved from instrument</returns>
		public double MeasurePeakToAvgRatio()
		{
			try
			{
				throw new NotImplementedException("MeasurePeakToAvgRatio not implemented in HP 437B");
			}
			catch (Exception e)
			{
				e.Source = "PM_HP437B: MeasurePeakToAvgRatio " + e.Source;
				throw e;
			}		
		}

		// Returns true if error bit is set
		private bool IsError(out byte esrValue)
		{
			// 0xFF is left in esrValue if GetESR throws.
			esrValue = 0xFF;
			try
			{
				esrValue = GetESR();
				// Mask 0x38 tests ESR bits 3 to 5; any of them set counts as an error.
				if ((esrValue & (byte)(0x38)) != 0)
					return true;
				return false;
			}
			catch(Exception e)
			{
				e.Source = "PM_HP437B:  Is Error: "+e.Source;
				throw e;
			}
		}

	    void IPowerMeter.Reset()
	    {
	        Reset();
	    }
	}
}
