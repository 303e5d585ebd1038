using System;
using System.Windows.Forms;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
	/// <summary>
	/// Provides functions to communicate with and control the Giga-tronics 8651A Power Meter
	/// </summary>
	public class PM_GIG8651A : Instrument.IEEE488Instrument, IPowerMeter
	{
		/// <summary>
		/// Last averaging mode set, "AUTO" or "MANUAL"; EnableAveraging(true) uses it to restore
		/// averaging after it was turned off.
		/// </summary>
		private string averageMode;
		/// <summary>
		/// Count sent by the last successful EnableManualAverageMode; EnableAveraging(true) sends
		/// it again in manual mode.
		/// </summary>
		private int averageCount;

		/// <summary>
		/// Offsets outside MinOffset..MaxOffset are refused before anything reaches the instrument,
		/// so the instrument never sees them.
		/// </summary>
		private const double MinOffset = -99.999;
		private const double MaxOffset = 99.999;
		private const string Header = "PM_GIG8651A: ";

		/// <summary>
		/// Constructor
		/// </summary>
		public PM_GIG8651A()
		{
			// A new instance starts in auto averaging, so EnableAveraging(true) sends auto mode
			// until a manual count has been set.
			averageMode = "AUTO";
			averageCount = 1;
		}

		/// <summary>
		/// Reads one entry from the instrument error queue and counts anything without "No error"
		/// as a failure. Each caller clears the queue with *CLS first, so the entry read belongs to
		/// that call's commands.
		/// </summary>
		private bool IsError(out string errMsg)
		{
			errMsg = "";
			try
			{
				WriteString("SYST:ERROR?");
				errMsg = ReadString();
				if (errMsg.Contains("No error"))
					return false;
				return true;
			}
			catch (Exception e)
			{
				// Adds this class and method to Source and rethrows the same exception object to
				// the caller.
				e.Source = "PM_GIG8651A:  IsError: " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Enables or disables the zero reference mode.
		/// </summary>
		/// <param name="onOff">true to enable refmode, false to disable refmode</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Thrown when error is returned by the instrument when trying to enable or disable the REFMODE</exception>
		public void EnableRefPower(bool onOff)
		{
			try
			{
				// Clears old error queue entries so the check below reports only the result of the
				// reference command.
				WriteString("*CLS");

                if (onOff)
				    WriteString("CALC:REF:STAT ON");
                else
                    WriteString("CALC:REF:STAT OFF");

                string errMsg;
                if (IsError(out errMsg))
                    throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to enable/disable reference power:", errMsg));

			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: EnableRefPower " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Performs a zero operation of the connected power sensor
		/// </summary>
		public void ZeroMeter()
		{
			try
			{
				// Cancel throws before any command is sent, so the instrument is left untouched.
				if (MessageBox.Show("Connect Power Sensor to the test unit and deactivate test unit's RF output",
					"Calibration Setup", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					throw new Exception("User cancelled zeroing power meter.");

				// Waits after the operator confirms, before zeroing starts.
				System.Threading.Thread.Sleep(2000);
				WriteString("*CLS");
				WriteString("*WAI");
				WriteString("CAL:ZERO");
				// Waits a fixed 40 seconds for the zero and does not poll for completion, so each
				// call blocks the calling thread this long.
				System.Threading.Thread.Sleep(40000);
				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to zero power meter:", errMsg));

				// Clears the queue again so later commands start from an empty error queue.
				WriteString("*CLS");
			}
			catch (Exception e)
			{
				// Here Source is built from the whole exception text, not the old Source, unlike
				// EnableRefPower.
				e.Source = "PM_GIG8651A: ZeroMeter " + e;
				throw e;
			}		
		}

		/// <summary>
		/// Performs a calibration operation of the connected power sensor
		/// </summary>
		public void CalMeter()
		{
			try
			{
				if (MessageBox.Show("Connect Power Sensor to the Power Meter's Cal Port",
					"Calibration Setup", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					throw new Exception("User cancelled power meter calibration.");

				WriteString("*CLS");
				// Be sure to give enough time for input power level to stabilize before initiating calibration
				System.Threading.Thread.Sleep(2000);
				WriteString("CAL");
				// Fixed wait with no completion poll; the UI thread is blocked if this runs on it.
				System.Threading.Thread.Sleep(30000);	// Manual requires 30 second to cal
				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to cal power meter:", errMsg));

				WriteString("*CLS");
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: CalMeter " + e;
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
                WriteString("*CLS");
                // An unit value other than DBM or W sends no unit command; only the error check
                // runs.
                if (unit == PMUnit.DBM)
				    WriteString("CALC:UNIT DBM");
                else if (unit == PMUnit.MW)
                    WriteString("CALC:UNIT W");

                string errMsg;
                if (IsError(out errMsg))
                    throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to set the unit", errMsg));
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: SetUnit " + e;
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
				WriteString("*CLS");
				string scpi1, errMsg;
                // Only CW, MAP and BAP map to a command; any other value throws before anything is
                // written.
                switch (sensorMode)
                {
                    case PMSensorMode.CW:
                        scpi1 = "SENS:CONF:CW";
                        break;
                    case PMSensorMode.MAP:
                        scpi1 = "SENS:CONF:MAP";
                        break;
                    case PMSensorMode.BAP:
                        scpi1 = "SENS:CONF:BAP";
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("SensorMode ", sensorMode,
						" Acceptable values for SensorMode: CW/MAP/BAP ");
                }

				WriteString(scpi1);

				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(string.Format("Error ({0}) while trying " +
						"to set sensor mode.", errMsg));
			}
			catch(Exception e)
			{
				e.Source = "PM_GIG8651A: SetSensorMode " + e;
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
                WriteString("*CLS");
				// The range is checked in MHz before conversion; both 0 and 18000 are allowed.
				if (frequencyMHz < 0 || frequencyMHz > 18000)
					throw new System.ArgumentOutOfRangeException("Frequency ", frequencyMHz,
						" The acceptable range for frequency is 0 ~ 18000 MHz");

                // The command is sent in Hz, so the MHz value is scaled here; for example 2400 MHz
                // becomes 2400000000.
                frequencyMHz = frequencyMHz * 1000000;
	
				// Uses the invariant culture to format the number, so the text sent does not depend
				// on the machine's decimal settings.
				string scpiCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SENS:CORR:FREQ {0}", frequencyMHz);
                WriteString(scpiCmd);

				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying " +
						"to set the frequency.", errMsg));

			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: SetFrequency " + e;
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
                WriteString("*CLS");
				if (onOff)
				{
					// The range is checked only when turning offset on; when turning it off the
					// offset argument is ignored.
					if (offset < MinOffset || offset > MaxOffset)
						throw new System.ArgumentOutOfRangeException("offset ", offset,
							" Acceptable range of values for offset: -99.99 ~ +99.99 ");

					// The offset state is turned on and checked first, and the value is sent and
					// checked after that, so each error message names the step that failed.
					WriteString("SENS:CORR:OFFS:STAT ON");
					string errMsg;
					if (IsError(out errMsg))
						throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to enable offset mode.", errMsg));

					string scpiCmd = String.Format(System.Globalization.CultureInfo.InvariantCulture, "SENS:CORR:OFFS {0}", offset);
                    WriteString(scpiCmd);

					if (IsError(out errMsg))
						throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to set offset value.", errMsg));
				}
				else
				{
                    WriteString("SENS:CORR:OFFS:STAT OFF");
					string errMsg;
					if (IsError(out errMsg))
						throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to disable offset mode.", errMsg));
				}
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: SetOffset " + e;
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
				WriteString("*CLS");
				if (onOff)
                    WriteString("CALC:PHOL:STAT ON");
				else
                    WriteString("CALC:PHOL:STAT OFF");
				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to enable peak hold value.", errMsg));
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: EnablePeakHold " + e;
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
				WriteString("*CLS");
				WriteString("SENS:AVER:COUN:AUTO ON");

				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to enable auto average mode.", errMsg));

				// The mode is recorded only after the instrument reports no error, so a failed
				// call leaves the saved state unchanged.
				averageMode = "AUTO";
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: EnableAutoAverageMode "+e;
				throw e;			
			}
		}

		/// <summary>
		/// Sets a specified manual average mode
		/// </summary>
		/// <param name="averageNumber">count can be any integer between 1 and 1024</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to enable and set manual average mode.</exception>
		public void EnableManualAverageMode(int averageNumber)
		{
			try
			{
				WriteString("*CLS");
				// The count is not checked here; an out of range count is caught only by the
				// instrument error check.
				string scpiCmd = string.Format("SENS:AVER:COUN {0}", averageNumber);
				WriteString(scpiCmd);

				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to enable the manual average mode.", errMsg));

				// Mode and count are saved together only on success, for EnableAveraging to send
				// again.
				averageMode = "MANUAL";
				averageCount = averageNumber;
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: EnableManualAverageMode "+e;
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
				e.Source = "PM_GIG8651A: EnableAveraging "+e;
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
				WriteString("*CLS");
                // Sets continuous triggering so that FETCH? can return a reading.
                WriteString("INIT:CONT 1");
                WriteString("FETCH?");
				double meas = ReadDouble();
				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to read power from the instrument.", errMsg));

				return meas;
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: MeasurePower " + e;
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
				WriteString("*CLS");
                // Peak hold is turned on as part of the read, so it stays on after this call.
                WriteString("CALC:PHOL:STAT ON");
                WriteString("CALC:PHOL:DAT?");
				double meas = ReadDouble();
				string errMsg;
				if (IsError(out errMsg))
					throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to read peak power value.", errMsg));

				return meas;
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: MeasurePeakPower " + e;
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
				WriteString("*CLS");
				// No error queue check follows this read, unlike the other measurements.
				WriteString("CALC:CFAC:STAT ON");
                WriteString("CALC:CFAC:DAT?");
				double meas = ReadDouble();	
				return meas;
			}
			catch (Exception e)
			{
				e.Source = "PM_GIG8651A: MeasurePeakToAvgRatio " + e;
				throw e;
			}		
		}

	    void IPowerMeter.Reset()
	    {
	        Reset();
	    }
	}
}
