/*
 * Drives a power meter over the IEEE488Instrument base by sending SCPI text commands, and
 * implements the IPowerMeter contract through the base class's WriteString, ReadString and
 * ReadDouble. Some setup methods read one entry from the instrument error queue through IsError
 * after writing, and throw InstrumentException when that entry is not clean. Others only rewrite
 * the Source of any exception they catch and then rethrow it. Zeroing and calibration block the
 * calling thread with fixed sleeps. MeasurePower clears status, starts continuous triggering and
 * fetches a single reading.
 */
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using System.Windows.Forms;
using System;
using System.Globalization;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
	public class PM_KSN1913A : IEEE488Instrument, IPowerMeter
	{
		#region IPowerMeter Members

        const string Header = "PM_KSN1913A: ";

		public void EnableRefPower(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        /// <summary>
        /// Milliseconds ZeroMeter blocks after it starts auto-zero. The meter is not polled for
        /// completion, so this wait must cover the whole zero cycle.
        /// </summary>
        int ZeroMeterDelay = 10000;

		public void ZeroMeter()
		{
			try
			{
				WriteString("CAL1:ZERO:AUTO ONCE");
                Thread.Sleep(ZeroMeterDelay);
			}
			catch (Exception ex)
			{
				ex.Source =  Header + "ZeroMeter " + ex;
				throw ex;
			}
		}
        /// <summary>
        /// Milliseconds CalMeter waits after the full calibration command, again with no completion
        /// polling.
        /// </summary>
        int CalPowerMeterDelay = 20000;
		public void CalMeter()
		{

			try
			{
				// The dialog blocks until the operator answers. Cancel becomes an exception that
				// the catch below rethrows, so no calibration command is sent.
				if (MessageBox.Show("Connect Power Sensor to the Power Meter's Cal Port", "Calibration Setup", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					throw new Exception("User cancelled power meter calibration.");
				}

				WriteString("CAL1:ALL");
                Thread.Sleep(CalPowerMeterDelay);
			}
			catch (Exception ex)
			{
                ex.Source = "PM_KSN1913A: CalMeter " + ex;
				throw ex;
			}

		}

		public void SetUnit(PMUnit unit)
		{
            // Only DBM and MW send a command. Any other PMUnit value writes nothing but still
            // reads the error queue, so it throws only if an error is already queued.
            if (unit == PMUnit.DBM)
                WriteString("UNIT1:POW DBM");
            else if (unit == PMUnit.MW)
                WriteString("UNIT1:POW W");

            string errMsg;
            if (IsError(out errMsg))
                throw new InstrumentException(string.Format("Error ({0}) while trying to set the unit",errMsg));
		}

		public void SetSensorMode(PMSensorMode mode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetFrequency(double frequencyMHz)
		{
			try
			{

				// Both bounds are inclusive: 0 and 999000 MHz pass, while -1 or 999001 throw. The
				// throw is caught below and rethrown with a rewritten Source.
				if ((frequencyMHz < 0) || (frequencyMHz > 999.0E+3))
				{
					throw new ArgumentOutOfRangeException("Frequency ", frequencyMHz,
						" The acceptable range for frequency is 0 ~ 999000 MHz");
				}

				// The value is formatted with the invariant culture, so the meter always receives
				// a point decimal separator, e.g. "SENS1:FREQ 2402.5 MHZ".
				string cmd =
					string.Format(CultureInfo.InvariantCulture,
						"SENS1:FREQ {0} MHZ", frequencyMHz);

				WriteString(cmd);
			}
			catch (Exception ex)
			{
				ex.Source = Header +"SetFrequency " + ex;
				throw ex;
			}
		}

		public void SetOffset(bool onOff, double offset)
		{
            // The gain value is written and checked before the state. A rejected value therefore
            // throws before CALC:GAIN:STAT is sent. The value is written even when onOff is false.
            WriteString("CALC:GAIN " + offset.ToString(CultureInfo.InvariantCulture));
            string errMsg;

            if (IsError(out errMsg))
            {
                throw new InstrumentException("Error in setting offset" + errMsg);
            }

            string strOnOff;
            if (onOff)
                strOnOff = "1";            
            else
                strOnOff = "0";

            WriteString("CALC:GAIN:STAT " + strOnOff);
            if (IsError(out errMsg))
            {
                throw new InstrumentException("Error in setting offset state" + errMsg);
            }
		}

		public void EnablePeakHold(bool onOff)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void EnableAutoAverageMode()
		{
            WriteString("SENS:AVER:COUN:AUTO ON");
            string errMsg;

            if (IsError(out errMsg))
            {
                throw new InstrumentException("Error in enabling auto average mode" + errMsg);
            }		
		}
        
		public void EnableManualAverageMode(int count)
		{
            WriteString("SENS:AVER:COUN:AUTO OFF");
            // Auto is switched off first so that the explicit count applies. Both writes share the
            // single error check below; for example, count 16 sends SENS:AVER:COUN 16.
            WriteString(string.Format("SENS:AVER:COUN {0}",count));

            string errMsg;

            if (IsError(out errMsg))
            {
                throw new InstrumentException("Error in enabling manual average mode" + errMsg);
            }		

		}

		public void EnableAveraging(bool onOff)
		{
            string strOnOff;
            if (onOff)
                strOnOff = "1";
            else
                strOnOff = "0";

            WriteString("SENS:AVER:STAT " + strOnOff);
            string errMsg;

            if (IsError(out errMsg))
            {
                throw new InstrumentException("Error in enabling average mode" + errMsg);
            }		
		}

		public double MeasurePower()
		{
			try
			{
                // Clear the status first so stale buffer content does not hang the meter

                WriteString("*CLS");                
                // Continuous triggering keeps the meter measuring, so FETC? has a reading to
                // return. Unlike the setup methods, no error-queue query follows the fetch.
                WriteString("INIT:CONT ON");
                WriteString("FETC?");
				
				double pwr = ReadDouble();

				return pwr;
			}
			catch (Exception ex)
			{
				ex.Source = Header +"MeasurePower " + ex;
				throw ex;
                 			}
		}

		public double MeasurePowerSensorB()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public double MeasurePeakPower()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public double MeasurePeakToAvgRatio()
		{
			throw new Exception("The method or operation is not implemented.");
		}

        private bool IsError(out string errMsg)
        {
            // Reads one SYST:ERROR? reply and returns true unless it contains the exact,
            // case-sensitive text "No error". errMsg keeps the raw reply so callers can put it in
            // their exception message.
            errMsg = "";
            try
            {
                WriteString("SYST:ERROR?");
                errMsg = ReadString();
                if (errMsg.Contains("No error"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ex.Source = "PM_KSN1913A:  IsError: " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class Reset, so it is
        /// reachable only through an IPowerMeter reference.
        /// </summary>
        void IPowerMeter.Reset()
        {
            base.Reset();
        }
		#endregion
	}
}
