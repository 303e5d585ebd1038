/*
 * Drives a single-channel power sensor with SCPI commands over the IEEE488Instrument base,
 * implementing IPowerMeter. Most setup commands are followed by CheckForErrors, which reads one
 * error-queue entry through IsError and throws an InstrumentException that names the calling
 * method. MeasurePower stops continuous mode, triggers one measurement and polls the operation
 * status register in WaitForCompletion. It then fetches the result and converts it to dBm. The
 * avgCount field, set by EnableManualAverageMode, links averaging setup to the measurement wait: a
 * larger count raises the polling limit.
 */
using System;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

using System.Diagnostics;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
    public class PM_RSNRPZ11 : IEEE488Instrument, IPowerMeter
    {
		#region IPowerMeter Members

        const string Header = "PM_RSNRPZ11: ";

		public void EnableRefPower(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void ZeroMeter()
		{
            WriteString("CAL:ZERO:AUTO ONCE");
            // Fixed 5 s wait for the auto-zero to finish before the error queue is read; the
            // sensor itself is not polled.
            Thread.Sleep(5000);
            CheckForErrors();
		}


		/// <summary>
		/// Runs the same auto-zero command and wait as ZeroMeter.
		/// </summary>
		public void CalMeter()
		{
            WriteString("CAL:ZERO:AUTO ONCE");
            Thread.Sleep(5000);  //time seconds required for auto zero
            CheckForErrors();
		}


		public void SetUnit(PMUnit unit)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void SetSensorMode(PMSensorMode mode)
		{
			try
			{
                WriteString("INIT:CONT OFF");
                string function;
                // CW and MAP both select average power, and BAP selects burst average. Any other
                // enum value throws ArgumentOutOfRangeException, which the catch rethrows with a
                // rewritten Source.
                switch (mode)
                {
                    case PMSensorMode.CW:
                        function = "SENS:FUNC \"POW:AVG\"";
                        break;

		            case PMSensorMode.MAP:
                        function = "SENS:FUNC \"POW:AVG\"";
                        break;
                    case PMSensorMode.BAP:
                        function = "SENS:FUNC \"POW:BURS:AVG\"";
                        break;

                    default:
						throw new ArgumentOutOfRangeException("SensorMode ", mode,
							" Acceptable values for SensorMode: CW/MAP/BAP ");
                }
                WriteString("INIT:CONT OFF");
                WriteString(function);
			}
            catch (Exception ex)
            {
                ex.Source = Header +"SetSensorMode " + ex;
                throw ex;
            }
		}

		public void SetFrequency(double freqMHz)
		{
			// Inclusive range of 0 to 8000 MHz. The check runs before any write, so an
			// out-of-range value sends nothing.
			if ((freqMHz < 0) || (freqMHz > 8.0E3))
			{
				throw new ArgumentOutOfRangeException(Header +" Frequency ", freqMHz,
					" The acceptable range for frequency is 0 ~ 8000 MHz");
			}

            // The sensor takes Hz, so MHz is scaled: 2402 MHz becomes "SENS:FREQ 2402000000".
            // ToString uses the invariant culture.
            WriteString("SENS:FREQ " + (freqMHz * 1.0E6).ToString(System.Globalization.CultureInfo.InvariantCulture));
            CheckForErrors();
		}

		public void SetOffset(bool onOff, double offset)
        {
            // Turning the offset off is expressed as a zero offset, not a separate state command.
            // Calling with false and 5.0 therefore sends SENS:CORR:OFFS 0.
            if (!onOff)
                offset = 0.0;
            
            WriteString("SENS:CORR:OFFS " + offset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            CheckForErrors();
		}

		public void EnablePeakHold(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void EnableAutoAverageMode()
		{
            WriteString("SENS:AVER:COUN:AUTO ON");
            CheckForErrors();
		}

        // should be the number of measurements
        int avgCount;
		public void EnableManualAverageMode(int count)
		{
            // Need to disable auto, then set count
            WriteString("SENS:AVER:COUN:AUTO OFF");
            CheckForErrors();
            WriteString("SENS:AVER:COUN " + count.ToString());
            CheckForErrors();
            avgCount = count;
		}

		public void EnableAveraging(bool onOff)
		{
            string onoffstring;
            if (onOff)
            {
                onoffstring = "ON";
            }
            else
            {
                onoffstring = "OFF";
            }
            WriteString("SENS:AVER:STAT " + onoffstring);
            CheckForErrors();
		}

		public double MeasurePower()
		{
            // This function returns the value of the most recent
            // measurement AFTER completing a new measurement

            // stop measurement mode
            WriteString("INIT:CONT OFF");
            CheckForErrors();
            // trigger a single measurement
            WriteString("INIT:IMM");
            CheckForErrors();
            // Wait for completion of measurement
            WaitForCompletion();

            WriteString("FETCH?");
            string pmVal = ReadString();
            // The reply is accepted only when it holds a comma. A bare number without a second
            // field is rejected with InstrumentException.
            if (pmVal.Contains(","))// This has a timestamp
            {
                // it has a timestamp, make into an array of two strings
                // strings should be average power and mean time stamp
                string[] times = pmVal.Split(',');
                double pwr;
                // Convert the first string to a double
                if (Double.TryParse(times[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out pwr))
                {
                    // Treats the first field as watts and converts it to dBm: 0.001 W gives 30 +
                    // 10*log10(0.001) = 0 dBm. Abs and the 1e-32 keep Log10 defined, so a zero
                    // reading becomes 30 - 320 = -290 dBm.
                    return 30.0 + 10.0 * Math.Log10(Math.Abs(pwr) + 1.0E-32);
                }
                else
                {
                    throw new InstrumentException(Header +" Readback invalid value: " + pmVal);
                }
            }
            else
            {
                throw new InstrumentException(Header + " Readback invalid value: " + pmVal);
            }
		}

		public double MeasurePowerSensorB()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public double MeasurePeakPower()
		{
            throw new NotSupportedException("The method or operation is not implemented.");
		}

		public double MeasurePeakToAvgRatio()
		{
            throw new NotSupportedException("The method or operation is not implemented.");
		}

        /// <summary>
        /// True when the reply lacks "No error" (in any case), so a queued error is reported;
        /// false for the clean queue's 0,"No error".
        /// </summary>
        private bool IsError(out string errMsg)
        {
            errMsg = "";
            try
            {
                // Only one queue entry is read per call. With several errors queued,
                // CheckForErrors reports the first one read and leaves the rest queued.
                WriteString("SYST:ERR?\n");
                errMsg = ReadString();
                if (errMsg.ToUpperInvariant().Contains("NO ERROR"))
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
                ex.Source = Header +" IsError: " + ex.Source;
                throw ex;
            }
        }

        private void CheckForErrors()
        {
            // Check for errors
            string err;
            if (IsError(out err))
            {
                // Frame 1 of a new StackTrace is the method that called CheckForErrors, which
                // gives messages such as "Error: SetFrequency: <reply>".
                StackTrace t = new StackTrace();
                throw new InstrumentException(
                    String.Format("Error: {0}: {1}",
                    t.GetFrame(1).GetMethod().Name, err));
            }
        }

        private void WaitForCompletion()
        {
            bool functionReturnedOk = false;
            Int32 operationState = 255;
            // The poll limit is 20 or avgCount, whichever is larger, with polls 100 ms apart. With
            // avgCount 50 the wait lasts up to about 5 s; with the default 0 it lasts about 2 s.
            int count=20;
            if (avgCount > 20)
                count = avgCount;  // for longer averaging waits
            for (int ndx = 0; ndx < count; ndx++)
            {
            // this is the status register for the measuring process.  Bit0 = 0 when it's done.
                WriteString("STAT:OPER:COND?\n");
                operationState = ReadInteger();
                // The whole register value must be 0, not just bit 0, for the measurement to count
                // as finished.
                if (operationState == 0)
                {
                    functionReturnedOk = true;
                    break;
                }
                Thread.Sleep(100);
            }
            // On timeout, the message includes the last register value read and the caller's name.
            if (!functionReturnedOk)
            {
                StackTrace t = new StackTrace();
                string msg = String.Format("{0} : Driver status indicated pending state: {1}",
                    t.GetFrame(1).GetMethod().Name, operationState);
                throw new InstrumentException(msg);
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the base Reset, reachable only through
        /// IPowerMeter.
        /// </summary>
        void IPowerMeter.Reset()
        {
            base.Reset();
        }
		#endregion
	}
}
