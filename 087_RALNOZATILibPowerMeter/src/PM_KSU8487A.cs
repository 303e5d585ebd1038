using System;
using System.Windows.Forms;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
	/// <summary>
	/// Provides functions to communicate with and control the KEYsight/Agilent/HP 8487A Power Meter
	/// </summary>
	public class PM_KSU8487A : Instrument.IEEE488Instrument, IPowerMeter
	{
		private const string Header = "PM_KSU8487A: ";
		private int ZeroMeterDelay = 10000;
		private int CalPowerMeterDelay = 20000;
		/// <summary>
		/// Readings below this value (dBm if the unit is DBM) are replaced by -999 in MeasurePower.
		/// </summary>
		private double LowerLimit = -35;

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
				// This driver ends each command with a newline, unlike the other drivers.
				WriteString("CAL:ZERO:AUTO ONCE\n");
				Thread.Sleep(ZeroMeterDelay);
			}
			catch (Exception e)
			{
				e.Source = "PM_KSU8487A: ZeroMeter " + e;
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

				WriteString("CAL:ALL\n");
				Thread.Sleep(CalPowerMeterDelay);	// Manual requires 8 second to cal
			}
			catch (Exception e)
			{
				e.Source = "PM_KSU8487A: CalMeter " + e;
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
            if (unit == PMUnit.DBM)
				WriteString("UNIT:POW DBM\n");
            else if (unit == PMUnit.MW)
                WriteString("UNIT:POW W\n");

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

				string scpiCmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SENS:FREQ {0} MHZ\n", frequencyMHz);
				WriteString(scpiCmd);
			}
			catch (Exception e)
			{
				e.Source = "PM_KSU8487A: SetFrequency " + e;
				throw e;			
			}		
		}

		public void SetOffset(bool onOff, double offset)
		{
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
			WriteString("SENS:AVER:COUN:AUTO ON\n");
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
			WriteString(String.Format("SENS:AVER:COUN {0}\n", count));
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
			WriteString("SENS:AVER:STAT " + state + "\n");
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
				WriteString("*CLS\n");
				// Single-shot measurement: triggering is made non-continuous, then INIT starts one
				// measurement for FETC? to read.
				WriteString("INIT:CONT OFF\n");
				WriteString("INIT;*OPC\n");
				WriteString("FETC?\n");
				double value = ReadDouble();
				// Any reading under LowerLimit is returned as -999, so callers can tell it from a
				// real value; for example -40 returns -999.
				if (value < LowerLimit)
					value = -999;
				return value;
			}
			catch (Exception e)
			{
				e.Source = "PM_KSU8487A: MeasurePower " + e;
				throw e;
			}		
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
				WriteString("SYST:ERROR?\n");
				errMsg = ReadString();
				if (errMsg.Contains("No error"))
					return false;
				return true;
			}
			catch (Exception e)
			{
				e.Source = "PM_KSU8487A:  IsError: " + e.Source;
				throw e;
			}
		}

		public double MeasurePowerSensorB()
		{
			throw new NotImplementedException();
		}

	    void IPowerMeter.Reset()
	    {
	        Reset();
	    }
	}
}
