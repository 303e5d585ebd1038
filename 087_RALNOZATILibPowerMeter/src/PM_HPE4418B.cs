using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace RALNOZA.TILib.PowerMeter
{
	/// <summary>
	/// Provides functions to communicate with and control the HP E4418B Power Meter
	/// </summary>
	public class PM_HPE4418B : Instrument.IEEE488Instrument, IPowerMeter
	{
		private const string Header = "PM_HPE4418B: ";
		/// <summary>
		/// Fixed wait in milliseconds after starting a zero; no completion poll follows.
		/// </summary>
		private int ZeroMeterDelay = 10000;
		/// <summary>
		/// Fixed wait in milliseconds after starting a calibration.
		/// </summary>
		private int CalPowerMeterDelay = 20000;

		public void EnableRefPower(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Performs a zero operation of the connected power sensor
		/// </summary>
		public void ZeroMeter()
		{
			try
			{
				// ZeroMeter does not prompt the operator and does not check the error queue.
				WriteString("CAL1:ZERO:AUTO ONCE");
				Thread.Sleep(ZeroMeterDelay);
			}
			catch (Exception e)
			{
				e.Source = "PM_HPE4418B: ZeroMeter " + e;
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

				WriteString("CAL1:ALL");
				Thread.Sleep(CalPowerMeterDelay);	// Manual requires 8 second to cal
			}
			catch (Exception e)
			{
				e.Source = "PM_HPE4418B: CalMeter " + e;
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
			// Unlike the other drivers, no *CLS is sent first, so the error check may report an
			// entry left by earlier commands.
			if (unit == PMUnit.DBM)
				WriteString("UNIT1:POW DBM");
            else if (unit == PMUnit.MW)
                WriteString("UNIT1:POW W");

			string errMsg;
			if (IsError(out errMsg))
				throw new CustomException.InstrumentException(String.Format("Error ({0}) while trying to set the unit", errMsg));
		}

		/// <summary>
		///  Sets the sensor mode of the DUT
		/// </summary>
		/// <param name="mode">sensorMode</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when SensorMode parameter is not within acceptable range of values.</exception>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to set the measurement mode.</exception>
		public void SetSensorMode(PMSensorMode mode)
		{
			throw new Exception("The method or operation is not implemented.");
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
                if (frequencyMHz < 0 || frequencyMHz > 999000)
                    throw new System.ArgumentOutOfRangeException("Frequency ", frequencyMHz,
						" The acceptable range for frequency is 0 ~ 999000 MHz");

				// Sent in MHz with an explicit MHZ suffix, using the invariant culture to format the
				// number.
				string scpiCmd = string.Format(CultureInfo.InvariantCulture, "SENS1:FREQ {0} MHZ", frequencyMHz);
				WriteString(scpiCmd);
			}
			catch (Exception e)
			{
				e.Source = "PM_HPE4418B: SetFrequency " + e;
				throw e;			
			}		
		}

		public void SetOffset(bool onOff, double offset)
		{
			// The gain value is sent even when turning offset off; the state is sent after it.
			WriteString("CALC:GAIN " + offset.ToString(CultureInfo.InvariantCulture));
			string errMsg;
			if (IsError(out errMsg))
			{
				throw new CustomException.InstrumentException("Error in setting offset" + errMsg);
			}
			string state;
			if (onOff)
				state = "1";
			else
				state = "0";
			WriteString("CALC:GAIN:STAT " + state);
			if (IsError(out errMsg))
			{
				throw new CustomException.InstrumentException("Error in setting offset state" + errMsg);
			}
		}

		public void EnablePeakHold(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Sets auto average mode
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to enable and set the auto average mode.</exception>
		public void EnableAutoAverageMode()
		{
			WriteString("SENS:AVER:COUN:AUTO ON");
            string errMsg;
            if (IsError(out errMsg))
            {
                throw new CustomException.InstrumentException("Error in enabling auto average mode" + errMsg);
            }
		}

		/// <summary>
		/// Sets a specified manual average mode
		/// </summary>
		/// <param name="count">count can be any integer between 1 and 512</param>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to enable and set manual average mode.</exception>
		public void EnableManualAverageMode(int count)
		{
			// Auto averaging is turned off first so the count that follows is used.
			WriteString("SENS:AVER:COUN:AUTO OFF");
			WriteString(String.Format("SENS:AVER:COUN {0}", count));
            string errMsg;
            if (IsError(out errMsg))
            {
                throw new CustomException.InstrumentException("Error in enabling manual average mode" + errMsg);
            }
		}

		/// <summary>
		/// Method to turn averaging ON or OFF
		/// </summary>
		/// <param name="onOff">true=ON and false=OFF</param>
		public void EnableAveraging(bool onOff)
		{
			string state;
			if (onOff)
				state = "1";
			else
				state = "0";
			// Averaging is turned on or off directly; the saved count is not sent again.
			WriteString("SENS:AVER:STAT " + state);
			string errMsg;
			if (IsError(out errMsg))
			{
				throw new CustomException.InstrumentException("Error in enabling average mode" + errMsg);
			}
		}

		public double MeasurePower()
		{	
			try
			{
				WriteString("*CLS");
				// The event status enable mask is written before the triggered measurement.
				WriteString("*ESE 0;*ESE 1");
				// Continuous triggering is turned off so that the INIT:IMM that follows starts one
				// measurement for FETC? to return.
				WriteString("INIT1:CONT OFF");
				WriteString("INIT:IMM;*OPC");
				// No error queue check follows this read.
				WriteString("FETC?");
				double value = ReadDouble();
				return value;
			}
			catch (Exception e)
			{
				e.Source = "PM_HPE4418B: MeasurePower " + e;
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
			throw new Exception("The method or operation is not implemented.");
		}
		
		/// <summary>
		/// Measures Peak-To-Average ratio
		/// </summary>
		/// <exception cref="RALNOZA.TILib.CustomException.InstrumentException">Throws exception when error is returned by the instrument when trying to retrieve the Peak-To-Avg value.</exception>
		/// <returns>value retrieved from instrument</returns>
		public double MeasurePeakToAvgRatio()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		// Returns true if there is an error in the instrument's queue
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
				e.Source = "PM_HPE4418B:  IsError: " + e.Source;
				throw e;
			}
		}

	    void IPowerMeter.Reset()
	    {
	        Reset();
	    }
	}
}
