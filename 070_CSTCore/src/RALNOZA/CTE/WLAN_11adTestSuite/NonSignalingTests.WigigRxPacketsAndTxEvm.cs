/*
 * Drives a WiGig test instrument: the signal generator sends receive-test packets, transmit EVM
 * and power are measured, and the analyzer is also set up directly with SCPI-style command
 * strings. channel2RFIFFreq maps a channel number to LO, IF and RF frequencies, and
 * GetFreqBasedOnIForRF uses it to choose the frequency passed to TxMeasureEvm. Path loss from the
 * station calibration manager is added to generator levels and subtracted from the expected
 * analyzer level, and measured power has it added back before it is compared with the requested
 * level. Every test calls getWIGIGTestBox before it uses WIGIGTestBox. Two helpers search paired
 * power and PER lists for a passing entry, one from each end.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public partial class NonSignalingTests : Common_Helper
    {
        /// <summary>
        /// DUT port mask passed to VsaSetPort before the analyzer is configured in
        /// WigigTester_ReadyToEVM.
        /// </summary>
        private UInt32 _activeDutPortMask;

        /// <summary>
        /// Scans from the last index toward the first and returns the power of the first entry it
        /// reaches whose PER is strictly below perLimit. For example, powers [-70,-65,-60] with
        /// PERs [0.5,0.05,0.01] and a limit of 0.1 return -60 at index 2. Returns Double.MaxValue
        /// if no entry passes, including for empty lists.
        /// </summary>
        private double findMinPerPowerThatPassed(List<double> perPowerList, List<double> measuredPerList, double perLimit)
        {
            double[] perPowerArray = perPowerList.ToArray();
            double[] measuredPerArray = measuredPerList.ToArray();
            double minPowerFound = Double.MaxValue;

            // The two lists are read by the same index, so their lengths must match.
            if (perPowerArray.Length != measuredPerArray.Length)
            {
                throw new Exception("Measured PER list and PER power list sizes don't match up!");
            }

            for (int loop = measuredPerArray.Length - 1; loop >= 0; loop--)
            {
                //Find minimum power that PER limit is passed at
                if ((perPowerArray[loop] < minPowerFound) && (measuredPerArray[loop] < perLimit))
                {
                    minPowerFound = perPowerArray[loop];
                    return minPowerFound;
                }
                else if (minPowerFound != Double.MaxValue) //Already passed power sweep, just exit
                {
                    break;
                }
            }

            return minPowerFound;
        }

        /// <summary>
        /// Scans from index 0 upward and returns the power of the first entry whose PER is strictly
        /// below perLimit. With the same lists, index 0 fails (0.5) and index 1 passes (0.05), so
        /// the result is -65. Returns Double.MinValue if nothing passes or the lists are empty.
        /// </summary>
        private double findMaxPerPowerThatPassed(List<double> perPowerList, List<double> measuredPerList, double perLimit)
        {
            double[] perPowerArray = perPowerList.ToArray();
            double[] measuredPerArray = measuredPerList.ToArray();
            double maxPowerFound = Double.MinValue;

            if (perPowerArray.Length != measuredPerArray.Length)
            {
                throw new Exception("Measured PER list and PER power list sizes don't match up!");
            }

            for (int loop = 0; loop < measuredPerArray.Length; loop++)
            {
                //Find maximume power that PER limit is passed at
                if ((perPowerArray[loop] > maxPowerFound) && (measuredPerArray[loop] < perLimit))
                {
                    maxPowerFound = perPowerArray[loop];
                    break;
                }
            }

            return maxPowerFound;
        }


		#region MCW Wigig tests
		
		public bool WigigSendRxPacketsTest(double chFreqGHz, double Power, uint numPackets, RALNOZA.TILib.WiGigTester.WIGIGRates rate)
        {
            errorMessage = "";
            try
            {
                getWIGIGTestBox();
                // The channel frequency is multiplied by 1e3 for the lookup, so 60.48 GHz is
                // looked up as 60480.
                double pathLoss = RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss("WIGIG", (chFreqGHz * 1e3));
                // The generator is disabled before modulation and level change and re-enabled
                // afterward with the packet count.
                WIGIGTestBox.VsgEnable(false, 1);
                WIGIGTestBox.VsgSetModulation((uint)rate);
                // The path loss is added to the requested power, so with Power -50 and a loss of 6
                // the generator is set to -44.
                WIGIGTestBox.VsgSetFreqLevel(chFreqGHz, (Power + pathLoss));
                WIGIGTestBox.VsgEnable(true, numPackets);

                // With zero packets there is no wait for completion and the method returns at
                // once.
                if (numPackets > 0)
                {
                    Thread.Sleep(50);
                    // After an initial 50 ms it polls every 10 ms for at most 100 rounds, about
                    // 1.05 s in total, before it throws a timeout.
                    int maxLoopCount = 100;
                    while (WIGIGTestBox.VSGSentDone() == false)
                    {
                        Thread.Sleep(10);
                        maxLoopCount -= 1;

                        if (maxLoopCount <= 0)
                        {
                            throw new Exception("Error: timed out waiting for VSG to idle");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the timeout, is logged and turned into a false return.
                LogError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only channels 1 to 3 are mapped. IF is twice the LO and RF is eight times the LO, so
        /// channel 2 gives LO 7.56, IF 15.12 and RF 60.48 GHz.
        /// </summary>
        public static void channel2RFIFFreq(UInt32 chanID, out double rfFreq, out double ifFreq, out double loFreq)
        {
            switch (chanID)
            {
                case 1: loFreq = 7.29; break;
                case 2: loFreq = 7.56; break;
                case 3: loFreq = 7.83; break;
                // Any other channel throws, so callers never receive unassigned out values.
                default: throw new Exception("Unrecognized channel number: " + chanID.ToString() + "; Channel value should be 1 to 4 or value in MHz");
            }

            ifFreq = loFreq * 2;
            rfFreq = loFreq * 8;
        }

        /// <summary>
        /// Turns a pending stop or abort request into an exception so the surrounding test unwinds
        /// through its catch block. Otherwise returns true.
        /// </summary>
        private static bool checkAbort()
        {
            if (RALNOZA.QTMDotNetKernelInterface.QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new Exception("User Aborted test");
            }
            return true;
        }

        [QTMTest]
            [QTMParameter("mcs", "12", " ", " ", " ", "mcs value")]
            [QTMParameter("channel", "2", " ", " ", "", "Wigig Channel freqGHz")]
            [QTMParameter("freqRange", "RFFreq", "", "", "", "Frequency Range")]
            [QTMParameter("powerLevel", "-10.0", " ", " ", "dBm", "TX Power Level")]
            [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", " ", "ChannelEstimationOption Enums")]
            [QTMParameter("numAverages", "3", " ", " ", "unitless", "Number of EVM averages")]
            [QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level")]
            [QTMParameter("captureTimeMSec", "0.2", " ", " ", "MSec", "Capture Time in MSec")]
            [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]
            [QTMParameter(ArgumentName = "evmDataRate", Description = "MCS Rate", LowerLimit = "-999", UpperLimit = "999", UnitOfMeasure = " ")]
            [QTMParameter(ArgumentName = "avgTxPower", Description = "Tx Avg Power", LowerLimit = "6.5", UpperLimit = "22", UnitOfMeasure = "dB")]
            [QTMParameter(ArgumentName = "avgTxPowerDelta", Description = "delta between requested and measured tx power", LowerLimit = "-3", UpperLimit = "3", UnitOfMeasure = "dB")]
            [QTMParameter(ArgumentName = "minEvm", Description = "Minimum EVM out of all numAverages times requested", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]
            [QTMParameter(ArgumentName = "maxEvm", Description = "Maximum EVM out of all numAverages times requested", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]
		public bool WigigMeasureTxEvmTest(UInt32 channel, FreqRange freqRange, double powerLevel, uint mcs, RALNOZA.TILib.WiGigTester.ChannelEstimationOption chEstimationMethod, uint numAverages,  double vsaTriggerLevel, double captureTimeMSec, out double evm,  out double evmDataRate, out double avgTxPower, out double avgTxPowerDelta, out double minEvm, out double maxEvm, out string errorMsg)
		{
			// Every measured output starts at the sentinel 999.99, so an output that was never set
			// before a failure reports that value.
			evm = minEvm = maxEvm = evmDataRate = 999.99;
			errorMsg = "";
			// INVALID is replaced with preambleOnly before it reaches the instrument.
			if (chEstimationMethod == RALNOZA.TILib.WiGigTester.ChannelEstimationOption.INVALID)
			{
				chEstimationMethod = RALNOZA.TILib.WiGigTester.ChannelEstimationOption.preambleOnly;
			}
			avgTxPower = avgTxPowerDelta = 999.99;
			bool retVal = true;
			errorMessage = "";

			double power;
			try
			{
				getWIGIGTestBox();

				// Despite its name, power holds the IF or RF frequency in GHz for the channel. It
				// is used both for the path-loss lookup and as the measurement frequency.
				power = GetFreqBasedOnIForRF(channel, freqRange);
				double pathLoss = RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss(wigigCablePathName, (power*1e3));

				getWIGIGTestBox();
                QTALogMgr.Debug("powerLevel: " + powerLevel);
                WIGIGTestBox.TxSetVSACaptureTime(captureTimeMSec);
                // Receives the frequency and the expected level as separate arguments; the expected
                // level is the requested power less the path loss looked up above.
                WIGIGTestBox.TxMeasureEvm(mcs, power, (powerLevel - pathLoss), vsaTriggerLevel, numAverages, chEstimationMethod,
					out evm, out maxEvm, out minEvm, out evmDataRate, out avgTxPower);

				// round power to 2 digits
				evm         = Math.Round(evm, 2); // instrument displays in 2 digits
				// The path loss is added back to measured power. With powerLevel -10 and a loss of
				// 5, the analyzer expects -15, and a reading of -14.8 becomes -9.8.
				avgTxPower  = Math.Round(avgTxPower + pathLoss, 2); // instrument displays in 2 digits

				// round power to 2 digits
				maxEvm      = Math.Round(maxEvm, 2); // instrument displays in 2 digits
				minEvm      = Math.Round(minEvm, 2); // instrument displays in 2 digits
				// calculate final power minus desired power and round
				avgTxPowerDelta = Math.Round((avgTxPower - powerLevel), 2);
			}
			catch (Exception e)
			{
				// The error text from LogError is returned through errorMsg, and the return value
				// becomes false.
				errorMsg = LogError(e);
				retVal = false;
			}
			return retVal;
		}

        /// <summary>
        /// Returns the IF or RF frequency for the channel, or -999 for any other FreqRange value.
        /// An unmapped channel throws from channel2RFIFFreq.
        /// </summary>
        private static double GetFreqBasedOnIForRF(UInt32 channel, FreqRange freqRange)
        {
            double rfFreq, ifFreq, loFreq;
            double retFreq = -999;
            channel2RFIFFreq(channel, out rfFreq, out ifFreq, out loFreq);

            switch (freqRange)
            {
                case FreqRange.IFFreq:
                    retFreq = ifFreq;
                    break;
                case FreqRange.RFFreq:
                    retFreq = rfFreq;
                    break;
            }
            return retFreq;
        }

	    #endregion

        #region For EVM test

        /// <summary>
        /// Sets the source to a continuous, unmodulated 15.220 GHz tone at -60 from PATH3. Any
        /// exception gives false without being logged.
        /// </summary>
        [QTMTest]
        public bool Initialize_Tx()
        {
            try
            {
                double freqGhz = 15.220;
                double level = -60;
                getWIGIGTestBox();

                // Output is switched off before ports, frequency and play mode change and back on
                // only after them, so it is re-enabled with the new settings.
                WIGIGTestBox.manualSendCommand(":OUTPut:STATe OFF");
                WIGIGTestBox.SetSourceInputPort(RALNOZA.TILib.WiGigTester.WiGigPortName.FIFTY_OHM);
                WIGIGTestBox.SetSourceOutputPort(RALNOZA.TILib.WiGigTester.WiGigPortName.PATH3);
                WIGIGTestBox.VsgSetFreqLevel(freqGhz, level);
                WIGIGTestBox.manualSendCommand(":OUTPut:MODulation OFF");
                WIGIGTestBox.SetSourcePlayMode(RALNOZA.TILib.WiGigTester.WiGigSourcePlay.CONTINUOUS);
                WIGIGTestBox.manualSendCommand(":OUTPut:STATe ON");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

	    [QTMTest]
	    [QTMParameter("mcs", "12", " ", " ", " ", "mcs value")]
	    [QTMParameter("channel", "2", " ", " ", "", "Wigig Channel freqGHz")]
	    [QTMParameter("freqRange", "RFFreq", "", "", "", "Frequency Range")]
	    [QTMParameter("powerLevel", "-10.0", " ", " ", "dBm", "TX Power Level")]
	    [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", " ", "ChannelEstimationOption Enums")]
	    [QTMParameter("numAverages", "3", " ", " ", "unitless", "Number of EVM averages")]
	    [QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level")]
	    [QTMParameter("captureTimeMSec", "0.2", " ", " ", "MSec", "Capture Time in MSec")]

	    [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "evmDataRate", Description = "MCS Rate", LowerLimit = "-999", UpperLimit = "999", UnitOfMeasure = " ")]
		[QTMParameter(ArgumentName = "avgTxPower", Description = "Tx Avg Power", LowerLimit = "6.5", UpperLimit = "22", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "avgTxPowerDelta", Description = "delta between requested and measured tx power", LowerLimit = "-3", UpperLimit = "3", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "minEvm", Description = "Minimum EVM out of all numAverages times requested", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "maxEvm", Description = "Maximum EVM out of all numAverages times requested", LowerLimit = "-100", UpperLimit = "-25", UnitOfMeasure = "dB")]

		public void WigigTester_ReadyToEVM(uint mcs, double chFreqGHz, double powerLevelDbm, double vsaTriggerLevelOffsetDbr, uint vsaAverages, RALNOZA.TILib.WiGigTester.ChannelEstimationOption chEstimationMethod, out double evmAvg, out double evmAvgMax, out double evmAvgMin, out double evmDataRate, out double avgTxPowerDbm)
		{
            // Sets up the analyzer step by step through raw commands, then queries EVM, average
            // power and rate, and throws if a response has fewer comma-separated fields than
            // required. The out values are set to 999.99 here.
            double captureTimems = 50;

            getWIGIGTestBox();
            // initialize all out variables
            evmAvg = evmAvgMax = evmAvgMin = avgTxPowerDbm = evmDataRate = 999.99;

            // specify center frequency in Hz; convert to UInt64 in Hz
            ulong frequencyCenterHz_UInt64 = Convert.ToUInt64(chFreqGHz * 1e9);

            // The port is selected before any measurement configuration is sent.
            WIGIGTestBox.VsaSetPort(_activeDutPortMask);
            // vsaMeasAuto
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:CONFigure:MODulation 1,ON");
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:CONFigure:POWer 1,ON");
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:CONFigure:SMASk 1,OFF");

            // scpiSetWaveformMcs
            if (mcs > 12)
            {
                // The mcs check runs after port and measurement-mode commands were already sent,
                // so a bad mcs leaves those settings applied. Values 0 to 12 yield waveform names
                // such as WIFI_11AD_MCS12.
                throw new Exception("TxMeasureEvm() ERROR: invalid mcs value: " + mcs);
            }
            WIGIGTestBox.manualSendCommand("QCOM:WIG:SENSe:PARameters 1," + "'WIFI_11AD_MCS" + Convert.ToString(mcs) + "'");

            // scpiSetMeasureFreqHz
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:FREQuency:CENTer 1,"+frequencyCenterHz_UInt64);

            // vsaMeasAutoSetPower
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:POWer:REFerence:LEVel 1,"+powerLevelDbm);
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:TRIGger:LEVel 1,"+vsaTriggerLevelOffsetDbr); // Set Trigger Level
            WIGIGTestBox.manualSendCommand(@"QCOM:WIG:SENSe:AVERage:COUNt 1,"+vsaAverages); // Set Average Count
            // The time unit is set before the dwell command, so the capture time of 50 is read in
            // that unit.
            WIGIGTestBox.manualSendCommand(@"QCOM:UNIT:TIME us");
            WIGIGTestBox.manualSendCommandPollForCompletion(@"QCOM:WIG:SENSe:DWELl 1,"+captureTimems, 5000); // Set Capture Time
 
            // vsaMeasAutoMeasure
            WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIG:SENSe:INITiate", 5000); // Start Measurement
            // Initiate and fetch both wait up to 5000 for completion, so a query does not run
            // before the measurement finishes.
            WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIG:FETCh", 5000); // Fetch has to be called to "flush" the read cache memory

            // query for EVM
            var queryStr = "QCOM:WIG:CALCulate:EVM?";
            string responseStr = WIGIGTestBox.manualSendReceiveQuery(queryStr, 6000);
            // EVM and power responses need at least five comma-separated fields and rate needs
            // three. A shorter reply throws and includes the query and the raw response.
            var strArray = responseStr.Split(',');
            if (strArray.Length < 5)
            {
                throw new Exception("Error: '" + queryStr + "' invalid response: '" + responseStr + "'");
            }

            // query for Power
            queryStr = "QCOM:WIGig:CALCulate:POWer:AVERage?";
            responseStr = WIGIGTestBox.manualSendReceiveQuery(queryStr, 6000);
            strArray = responseStr.Split(',');
            if (strArray.Length < 5)
            {
                throw new Exception("Error: '" + queryStr + "' invalid response: '" + responseStr + "'");
            }

            // query for Rate
            queryStr = "QCOM:WIG:CALCulate:RATE?";
            responseStr = WIGIGTestBox.manualSendReceiveQuery(queryStr, 6000);
            strArray = responseStr.Split(',');
            if (strArray.Length < 3)
            {
                throw new Exception("Error: '" + queryStr + "' invalid response: '" + responseStr + "'");
            }
        }
	    #endregion
    }
}
