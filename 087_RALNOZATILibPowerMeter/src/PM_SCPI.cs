/*
 * Implements IPowerMeter on a tester reached through the StreamInstrument base, using
 * :QCOM-prefixed SCPI commands. SetFrequency, SetOffset, EnableManualAverageMode, EnableAveraging
 * and MeasurePower first run ConnectToTester, which opens the interface and configures the tester
 * once, guarded by a flag. MeasurePower sends reference level, statistic count, trigger and dwell,
 * taken from optional configuration entries or field defaults. It brackets the measurement with a
 * one-point path-loss table at the last set frequency and parses a "code,power" reply. Fields such
 * as avgCount, pmOffset and powerMeterFrequency hold settings between calls, and QueryErrors
 * drains the error queue after many commands.
 */
using System;
using System.Text;

using RALNOZA.TILib.CustomException;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.PowerMeter
{
	/// <summary>
	/// Power meter controlled through SCPI commands over a stream instrument.
	/// </summary>


	public class PM_SCPI : StreamInstrument, IPowerMeter
	{

		const string Header = "PM_SCPI: ";

        /// <summary>
        /// Average count kept between calls. EnableManualAverageMode sets it, and
        /// EnableAveraging(true) and MeasurePowerSensorB send it again.
        /// </summary>
        int avgCount = 1;
        /// <summary>
        /// Reference offset sent by SetOffset and sent again by MeasurePowerSensorB;
        /// SetOffset(false, x) stores 0.
        /// </summary>
        double pmOffset = -10.0;

        #region IPowerMeter Members
        string eom = "\\n";

        public void EnableRefPower(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void ZeroMeter()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}


		public void CalMeter()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}


		public void SetUnit(PMUnit unit)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void Reset()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

        /// <summary>
        /// Reference-level value that SetReferenceLevel sends when no
        /// VSA_REFERENCE_LEVEL_HEADSPACE_DBR option is configured.
        /// </summary>
        string expectedPowerLevel = "12";

		public void SetSensorMode(PMSensorMode mode)
		{
            try
            {
                // Only CW is accepted, and it sends nothing. Any other mode throws
                // ArgumentOutOfRangeException, which is rethrown with a rewritten Source.
                switch (mode)
                {
                    case PMSensorMode.CW:
                        break;

                    default:
						throw new ArgumentOutOfRangeException("SensorMode ", mode,
							" Acceptable values for SensorMode: CW ");

                }
			}
			catch (Exception ex)
			{
                ex.Source = Header +"SetSensorMode " + ex;
				throw ex;
			}
		}



		/// <summary>
		/// Returns the configured value for optionName, or null when the key is absent. Callers
		/// treat null or empty as a signal to use their field default.
		/// </summary>
		protected string GetConfigOptionString(string optionName)
		{
			string option = null;

			if (OptionalConfigureInfoList.ContainsKey(optionName))
			{
				option = OptionalConfigureInfoList[optionName];
			}

			return option;
		}

		/// <summary>
		/// Builds one string from a fixed prefix, the *IDN? reply and the system version reply.
		/// Each query is written and its answer read before the next is sent.
		/// </summary>
		public string GetTesterVersion()
		{
			StringBuilder sb = new StringBuilder("SG_SCPI Firmware Rev.= 1.0.1");

			sb.Append(" ; Instrument ID= ");
			WriteString("*IDN?");
			sb.Append(ReadString());

			sb.Append(" ; System Ver.= ");
            WriteString(":QCOM:SYST:VERS?");
			sb.Append(ReadString());

			return sb.ToString();

		}

		/// <summary>
		/// Polls up to 256 times with no delay. Returns false if "1" never arrives.
		/// </summary>
		public bool QueryComplete()
		{
			try
			{
				for (int i = 0; i < 256; i++)
				{
					WriteString(":QCOM:SYSTem:OPC?");

					//remove the EOM from the returned value(this is a string)
					if (ReadString().Replace(eom, "") == "1")
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				ex.Source = Header + "QueryComplete " + ex;
				throw ex;
			}

			return false;
		}


		/// <summary>
		/// Reads error-queue entries until one has code 0 before its first comma. If a non-zero
		/// entry came first, it throws with that first entry; otherwise it returns true. For
		/// example, replies "5,x" then "0,x" throw "Tester error: 5,x". After 256 non-zero entries
		/// it returns false, and a reply with no comma makes Substring throw.
		/// </summary>
		public bool QueryErrors()
		{
			try
			{
				string firstError = null;
				for (int i = 0; i < 256; i++)
				{
					WriteString(":QCOM:SYSTem:ERRor?");
					string error = ReadString();

					if (error.Substring(0, error.IndexOf(',')).Trim() == "0")
					{
						if (firstError != null)
							throw new Exception("Tester error: " + firstError);
						return true;
					}

					if (firstError == null)
						firstError = error;
				}
			}
			catch (Exception ex)
			{
				ex.Source = Header + "QueryErrors " + ex;
				throw ex;
			}

			return false;
		}


        /// <summary>
        /// Set only after the whole connect sequence succeeds, so a failure part way through makes
        /// the next call start again from the beginning.
        /// </summary>
        bool connecttoTester; 
		public void ConnectToTester()
		{
            if (connecttoTester)
                return;

			if (!this.HWInterface.IsOpen())
			{
				this.HWInterface.Open();
			}

			// The RF port defaults to 1 unless the RFPort option is non-empty. For example, RFPort
			// 2 produces ":QCOM:SENSe:ROUTe:PORT:OPEN (@2)".
			string rfPort = "1";

			string option = GetConfigOptionString("RFPort");

			if (!string.IsNullOrEmpty(option))
			{
				rfPort = option;
			}

			GetTesterVersion();


            // Units are written before the preset. SetFrequency writes the Hz unit again before
            // each frequency command.
            this.WriteString(":QCOM:UNIT:FREQ HZ;:QCOM:UNIT:POW:ABS DBM;:QCOM:UNIT:POW:REL DBC;:QCOM:UNIT:TIME MS");
            this.WriteString(":QCOM:SYST:PRES");

			string cmdString = ":QCOM:SENSe:ROUTe:PORT:OPEN ";
            cmdString = cmdString + "(@" + rfPort + ")";
            this.WriteString(cmdString);

			// The port is opened and then closed, and each step is followed by an error-queue
			// drain that throws on any queued error.
			QueryErrors();

            cmdString = ":QCOM:SENSe:ROUTe:PORT:CLOSE ";
            cmdString = cmdString + "(@" + rfPort + ")";
            this.WriteString(cmdString);

			QueryErrors();
            connecttoTester = true;
		}



		public void SetFrequency(double freqMHz)
		{
            
			ConnectToTester();

            // Converts MHz to Hz and keeps the result for MeasurePower's correction table; 2402
            // MHz becomes 2402000000.
            powerMeterFrequency = freqMHz * MHz_to_Hz;

			StringBuilder sbCmd = new StringBuilder();
 
            WriteString(":QCOM:UNIT:FREQ HZ");

            sbCmd = new StringBuilder();
            sbCmd.Append(":QCOM:SENSe:FREQuency:CENTer ");
            sbCmd.Append(powerMeterFrequency.ToString(System.Globalization.CultureInfo.InvariantCulture));

            WriteString(sbCmd.ToString());
			QueryErrors();
		}

        int MHz_to_Hz = 1000000;
        
		public void SetOffset(bool onOff, double offset)
		{
			ConnectToTester();

			// MeasurePowerSensorB later sends the stored pmOffset again, so turning the offset off
			// zeroes it there as well.
			if (!onOff)
			{
				pmOffset = 0.0;
			}
            else
            {
                pmOffset = offset;
            }
		    WriteString(":QCOM:WLAN:SENS:CW:POW:REF 1," + pmOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public void EnablePeakHold(bool onOff)
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public void EnableAutoAverageMode()
		{
            //Not implemented
		}


		public void EnableManualAverageMode(int count)
		{
			ConnectToTester();

			// Stored so that EnableAveraging(true) can restore it. For example, manual 8, then
			// averaging off sends count 1, then on sends 8 again.
			avgCount = count;
            WriteString(":QCOM:WLAN:SENS:AVER:COUN 1," + avgCount.ToString());
		}

		public void EnableAveraging(bool onOff)
		{
			ConnectToTester();

			if (onOff)
			{
                WriteString(":QCOM:WLAN:SENS:AVER:COUN 1," + avgCount.ToString());
			}
			else
			{
                WriteString(":QCOM:WLAN:SENS:AVER:COUN 1,1");
			}
		}

		/// <summary>
		/// Name of the temporary table that MeasurePower creates and deletes around each
		/// measurement.
		/// </summary>
		string correctionTableName = "PM_ExternalAttenuation";
        /// <summary>
        /// Holds the frequency in Hz once SetFrequency has run; MeasurePower uses it as the single
        /// table frequency.
        /// </summary>
        double powerMeterFrequency =2402;
		public double MeasurePower()
		{


			ConnectToTester();

			// Each of the four setters writes one setting and drains the error queue, so a
			// rejected setting throws before the correction table exists.
			SetReferenceLevel();

			SetStatisticCount();

			SetTriggerLevel();

			SetMeasurmentDuration();

			double[] frequencyHzArr =
			{ 
				powerMeterFrequency
			};

			double[] pathLossDbArr =
			{ 
				0
			};

			// One point at the current frequency with 0 dB loss. After SetFrequency(2402), for
			// example, the table holds 2402000000 Hz with 0 dB.
			CreatePathLossCorrectionTable(correctionTableName, frequencyHzArr, pathLossDbArr);

			WriteString(":QCOM:SENSe:POWer:INITiate");
			QueryErrors();

			WriteString(":QCOM:FETCh:SENSe:POWer?");
			// The reply is split on commas: field 0 is an error code and field 1 is the power. For
			// example, "0,-12.5" returns -12.5.
			string[] readBackArray = ReadString().Replace(eom, "").Split(',');

			int errorCode = Int32.Parse(readBackArray[0]);
			double powerMeasured = -999.00;

			// The table is deleted on both branches, so a non-zero code also removes it before the
			// exception is thrown.
			if (errorCode == 0)
			{
				string measurePower = readBackArray[1];
				powerMeasured = Double.Parse(measurePower, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);

				DeletePAthLossCorrectionTable(correctionTableName);

				return powerMeasured;
			}
			else
			{
				DeletePAthLossCorrectionTable(correctionTableName);

				throw new Exception("Power Measurement  value is invalid.");
			}
		}

        public double MeasurePowerSensorB()
        {
            // Sends the stored offset and average count again, then starts a CW measurement.
            // ConnectToTester is not called here, so this relies on an earlier call having
            // connected.
            WriteString(":QCOM:WLAN:SENS:CW:POW:REF 1," + pmOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            WriteString(":QCOM:WLAN:SENS:AVER:COUN 1," + avgCount.ToString());
            // this next command is blocking configures and returns
            WriteString(":QCOM:WLAN:SENS:CW:INIT");
            // this next command is a trigger, is not blocking
            // this is hack to make it blocking until measurement is complete
            WriteString(":QCOM:WLAN:CW:FETC");
            // QueryComplete polls the completion query. If it returns false, an exception is
            // raised before the result is read.
            if (!QueryComplete())
                throw new Exception("Measurement did not complete.");
            QueryErrors();

            WriteString(":QCOM:WLAN:CALC:CW:POW:AVER?");
            string[] readBackArray = ReadString().Replace(eom, "").Split(',');
            double powerMeasured = 0;
            // Only a three-field reply is parsed, with the third field taken as the power; any
            // other shape returns 0.
            if (readBackArray.Length == 3)
            {
                powerMeasured = Convert.ToDouble(readBackArray[2], System.Globalization.CultureInfo.InvariantCulture);
            }
            return powerMeasured;
        }

		public double MeasurePeakPower()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		public double MeasurePeakToAvgRatio()
		{
			throw new NotSupportedException("The method or operation is not implemented.");
		}

		#endregion

        /// <summary>
        /// Validates first: the name is trimmed and must be non-empty, and both arrays must be
        /// non-null and equal in length. It then sends a store command for the name and adds all
        /// points in one command, for example ":QCOM:MMEM:ADD:CORRection
        /// 'PM_ExternalAttenuation',2402000000,0". Any later failure, including a tester error from
        /// QueryErrors, is rethrown wrapped with the "Failed CreatePathLossCorrectionTable(): "
        /// prefix.
        /// </summary>
        private void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb)
      	{

      		//Parameters check
      		if (!string.IsNullOrEmpty(correctionTableName))
      		{
                correctionTableName = correctionTableName.Trim();
      		}

      		if (string.IsNullOrEmpty(correctionTableName))
      		{
      			throw new Exception("Failed CreatePathLossCorrectionTable(): Correction Table name is null or empty");
      		}
      		else if (frequencyHz == null || pathLossDb == null || (frequencyHz.Length != pathLossDb.Length))
      		{
      			throw new Exception("Failed CreatePathLossCorrectionTable(): Frequency array size does not equal the Path Loss array size");
      		}

      		try
      		{
      			int numberOfFrequencyData = frequencyHz.Length;

      			//Create the command to create a correction table
      			StringBuilder sb = new StringBuilder();

                sb.Append(":QCOM:MMEM:STORe:CORRection");
      			sb.Append(" '");
      			sb.Append(correctionTableName);
      			sb.Append("'");

                WriteString(sb.ToString());


                sb = new StringBuilder();

                sb.Append(":QCOM:MMEM:ADD:CORRection");
      			sb.Append(" '");
      			sb.Append(correctionTableName);
      			sb.Append("'");

      			for (int i = 0; i < numberOfFrequencyData; ++i)
      			{
      				sb.Append(",");
      				sb.Append(frequencyHz[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
      				sb.Append(",");
      				sb.Append(pathLossDb[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
      			}

                WriteString(sb.ToString());
                QueryErrors();
      		}
      		catch (Exception ex)
      		{
      			throw new Exception("Failed CreatePathLossCorrectionTable(): " + ex);
      		}
      	}





      	/// <summary>
      	/// Sends the delete command for the quoted table name and drains the error queue, so a
      	/// tester error here throws out of MeasurePower.
      	/// </summary>
      	private void DeletePAthLossCorrectionTable(string correctionTableName)
      	{
      		//Create the command to delete a correction table
      		StringBuilder sb = new StringBuilder();

                sb.Append(":QCOM:MMEMory:DELete:CORRection");
      		sb.Append(" '");
      		sb.Append(correctionTableName);
      		sb.Append("'");

      		WriteString(sb.ToString());
      		QueryErrors();

      	}


      	private void SetMeasurmentDuration()
      	{

      		//Parameters check
      		string durationString;
            TimeSpan measureDuration = TimeSpan.FromMilliseconds(1.0);

      		durationString = GetConfigOptionString("VSA_MEASUREMENTDURATION_Milliseconds");

   
      		if (!string.IsNullOrEmpty(durationString))
      		{
       
                measureDuration = TimeSpan.FromMilliseconds(Convert.ToDouble(durationString));

      		}
      		else
      		{
                measureDuration = TimeSpan.FromMilliseconds(this.measurementDurationInMilliseconds);
      		}

            StringBuilder sb = new StringBuilder(":QCOM:SENSe:DWELl " + measureDuration.TotalMilliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

      		WriteString(sb.ToString());
      		QueryErrors();


      	}

        /// <summary>
        /// Fallback trigger level used when VSA_TRIGGER_LEVEL_MAX_DBM is absent or empty.
        /// </summary>
        double triggerLevel = -25;
      	private void SetTriggerLevel()
      	{
      		//Parameters check
      		string triggerString;
            double triggerLevelDouble=0;

      		triggerString = GetConfigOptionString("VSA_TRIGGER_LEVEL_MAX_DBM");

      		if (!string.IsNullOrEmpty(triggerString))
      		{
                triggerLevelDouble = Convert.ToDouble(triggerString);

      		}
      		else
      		{
                triggerLevelDouble = this.triggerLevel;
      		}

      		// The level is sent first, then trigger type FREE. Each write is followed by an
      		// error-queue drain.
      		StringBuilder sb = new StringBuilder(":QCOM:SENSe:TRIGger:LEVel  " + triggerLevelDouble.ToString(System.Globalization.CultureInfo.InvariantCulture));

      		WriteString(sb.ToString());
      		QueryErrors();

            sb = new StringBuilder(":QCOM:SENSe:TRIGger:TYPE FREE ");

      		WriteString(sb.ToString());
      		QueryErrors();
            
      	}


        int statisticCount = 10;
      	/// <summary>
      	/// Uses VSA_Statistic_Count when set, parsed by Convert.ToInt32, which throws
      	/// FormatException for non-integer text. Otherwise 10 is sent, for example
      	/// ":QCOM:SENSe:SWEep:COUNt 10".
      	/// </summary>
      	private void SetStatisticCount()
      	{
      		//Parameters check
      		string countString;
            int statisticCountValue=0;

      		countString = GetConfigOptionString("VSA_Statistic_Count");

      		if (!string.IsNullOrEmpty(countString))
      		{
      			statisticCountValue = Convert.ToInt32(countString);

      		}
      		else
      		{
      			statisticCountValue = statisticCount;
      		}

      		StringBuilder sb = new StringBuilder(":QCOM:SENSe:SWEep:COUNt " + statisticCountValue);

      		WriteString(sb.ToString());
      		QueryErrors();

      	}

        /// <summary>
        /// Fallback dwell for SetMeasurmentDuration when its option is absent.
        /// </summary>
        double measurementDurationInMilliseconds = 5; 
        private void SetReferenceLevel()
        {         
            //This function is to configure the reference level

            string headSpaceString;           
            headSpaceString = GetConfigOptionString("VSA_REFERENCE_LEVEL_HEADSPACE_DBR");

            // The option text is sent as written, with no numeric check, so its format must
            // already suit the tester. Otherwise expectedPowerLevel "12" is used.
            if (!string.IsNullOrEmpty(headSpaceString))
            {
                WriteString(":QCOM:SENSe:POWer:REFerence:LEVel " + headSpaceString);
                QueryErrors();
            }
            else
            {
                WriteString(":QCOM:SENSe:POWer:REFerence:LEVel " + expectedPowerLevel);
                QueryErrors();
            }
        }

    }
}
