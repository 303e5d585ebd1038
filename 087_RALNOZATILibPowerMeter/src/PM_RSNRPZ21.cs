/*
 * Drives a pair of power sensor channels with SCPI over the IEEE488Instrument base, implementing
 * IPowerMeter. Setup methods write each command once for channel 1 and once for channel 2, so both
 * sensors are configured alike. They then call CheckForErrors, which reads one error-queue entry
 * through IsError and throws an InstrumentException naming the caller. MeasurePower reads channel
 * 1 and MeasurePowerSensorB reads channel 2; each stops continuous mode, triggers one measurement
 * and waits in WaitForCompletion on the same status register. Each returns the fetched value
 * without unit conversion. The avgCount field, written by EnableManualAverageMode, sets how long
 * that wait may poll.
 */
using System;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

using System.Diagnostics;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
    public class PM_RSNRPZ21 : IEEE488Instrument, IPowerMeter
    {
		#region IPowerMeter Members

        const string Header = "PM_RSNRPZ21: ";

		public void EnableRefPower(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void ZeroMeter()
		{
            WriteString("CAL:ZERO:AUTO ONCE");
            // Fixed 5 s wait for auto-zero before the error queue is checked; the sensor is not
            // polled.
            Thread.Sleep(5000);
            CheckForErrors();
		}


		/// <summary>
		/// Same auto-zero sequence as ZeroMeter.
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
                string function1;
                string function2;
                // CW and MAP both select average power, and BAP selects burst average. The
                // matching pair of strings goes to SENS1 and SENS2. Any other mode throws before
                // either channel's function is written.
                switch (mode)
                {
                    case PMSensorMode.CW:
                        function1 = "SENS1:FUNC \"POW:AVG\"";
                        function2 = "SENS2:FUNC \"POW:AVG\"";
                        break;

		            case PMSensorMode.MAP:
                        function1 = "SENS1:FUNC \"POW:AVG\"";
                        function2 = "SENS2:FUNC \"POW:AVG\"";
                        break;
                    case PMSensorMode.BAP:
                        function1 = "SENS1:FUNC \"POW:BURS:AVG\"";
                        function2 = "SENS2:FUNC \"POW:BURS:AVG\"";
                        break;

                    default:
						throw new ArgumentOutOfRangeException("SensorMode ", mode,
							" Acceptable values for SensorMode: CW/MAP/BAP ");
                }
                WriteString("INIT:CONT OFF");
                WriteString(function1);
                // Each channel's continuous mode is stopped just before its function is written.
                WriteString("INIT2:CONT OFF");
                WriteString(function2);
			}
            catch (Exception ex)
            {
                ex.Source = Header +"SetSensorMode " + ex;
                throw ex;
            }
		}

		public void SetFrequency(double freqMHz)
		{
			// Inclusive range of 0 to 8000 MHz. Both sensors get the same frequency in Hz, and one
			// error check after both writes covers them.
			if ((freqMHz < 0) || (freqMHz > 8.0E3))
			{
				throw new ArgumentOutOfRangeException(Header +" Frequency ", freqMHz,
					" The acceptable range for frequency is 0 ~ 8000 MHz");
			}

            // The value is in Hz: 2402 MHz is sent as 2402000000 to both sensors. ToString uses
            // the invariant culture.
            WriteString("SENS1:FREQ " + (freqMHz * 1.0E6).ToString(System.Globalization.CultureInfo.InvariantCulture));
            WriteString("SENS2:FREQ " + (freqMHz * 1.0E6).ToString(System.Globalization.CultureInfo.InvariantCulture));
            CheckForErrors();
		}

		public void SetOffset(bool onOff, double offset)
        {
            // Off turns the offset state off on both channels without sending a value. On enables
            // the state first and then writes the same offset to each channel; for example, on
            // with 1.5 sends SENS1:CORR:OFFS 1.5 and SENS2:CORR:OFFS 1.5.
            if (!onOff)
            {
                offset = 0.0;
                WriteString("SENS1:CORR:OFFS:STAT OFF");
                WriteString("SENS2:CORR:OFFS:STAT OFF");
            }
            else
            {
                WriteString("SENS1:CORR:OFFS:STAT ON");
                WriteString("SENS1:CORR:OFFS " + offset.ToString(System.Globalization.CultureInfo.InvariantCulture));
                WriteString("SENS2:CORR:OFFS:STAT ON");
                WriteString("SENS2:CORR:OFFS " + offset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            CheckForErrors();
		}

		public void EnablePeakHold(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void EnableAutoAverageMode()
		{
            WriteString("SENS1:AVER:COUN:AUTO ON");
            WriteString("SENS2:AVER:COUN:AUTO ON");
            CheckForErrors();
		}

        // should be the number of measurements
        int avgCount;
		public void EnableManualAverageMode(int count)
		{
            // Need to disable auto, then set count
            WriteString("SENS1:AVER:COUN:AUTO OFF");
            WriteString("SENS2:AVER:COUN:AUTO OFF");
            // Checking after the auto-off pair means a rejected auto-off throws before any count
            // is written.
            CheckForErrors();
            WriteString("SENS1:AVER:COUN " + count.ToString());
            WriteString("SENS2:AVER:COUN " + count.ToString());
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
            WriteString("SENS1:AVER:STAT " + onoffstring);
            WriteString("SENS2:AVER:STAT " + onoffstring);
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

            WriteString("FETCH1?");
            // The reply goes straight to ReadDouble, with no format check or unit conversion.
            double pwr = ReadDouble();
            return pwr;
		}

		public double MeasurePowerSensorB()
		{
            // stop measurement mode
            WriteString("INIT2:CONT OFF");
            CheckForErrors();
            // trigger a single measurement
            WriteString("INIT2:IMM");
            CheckForErrors();
            // Wait for completion of measurement
            WaitForCompletion();

            WriteString("FETCH2?");
            double pwr = ReadDouble();
            return pwr;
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
                // One reply is read per call, so only one queued error is reported even when both
                // channels queued one.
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
                // Frame 1 names the method that called CheckForErrors, for example "Error:
                // SetOffset: <reply>".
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
            // The limit is the larger of 20 and avgCount, with 100 ms between polls; avgCount 30
            // allows up to about 3 s.
            int count=20;
            if (avgCount > 20)
                count = avgCount;  // for longer averaging waits
            for (int ndx = 0; ndx < count; ndx++)
            {
            // this is the status register for the measuring process.  Bit0 = 0 when it's done.
                WriteString("STAT:OPER:COND?\n");
                operationState = ReadInteger();
                // Completion requires the whole register to read 0. The same register is polled
                // whichever channel was triggered.
                if (operationState == 0)
                {
                    functionReturnedOk = true;
                    break;
                }
                Thread.Sleep(100);
            }
            if (!functionReturnedOk)
            {
                StackTrace t = new StackTrace();
                string msg = String.Format("{0} : Driver status indicated pending state: {1}",
                    t.GetFrame(1).GetMethod().Name, operationState);
                throw new InstrumentException(msg);
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the base Reset.
        /// </summary>
        void IPowerMeter.Reset()
        {
            base.Reset();
        }
		#endregion
	}
}
