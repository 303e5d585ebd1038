/*
 * Measures Bluetooth LE receiver sensitivity: a signal generator sends a known number of LE
 * packets at a set power, and packet error rate comes from the count the device reports as
 * received. Measure_LE_RxSensitivity sets the switch path and tester modes and scales packet
 * counts for dirty or integrity mode. It then either measures one power, when start and stop
 * match, or calls PER_loop for a coarse pass and then a fine pass. PER_loop steps the power until
 * it has seen both a passing and a failing level, and GetPER turns received counts into a
 * percentage. The methods share state through fields such as phyType, modulationIndexForRxTests,
 * globalBERLoopSign and berLoopEarlyExit, and the measurement resets some of them when it ends.
 */
using System;
using System.IO;
using System.Linq;
using QC.QMSL;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.WLANTester;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Display hint applied to the PACKET_INTEGRITY parameter in place of a named DisplayHints
        /// member.
        /// </summary>
        private const DisplayHints TrueFalseDropDownHint = (DisplayHints)12288;
        /// <summary>
        /// PHY enum values at or above this threshold make SetupRxSensitivityLE use the
        /// production-test RX command instead of the enhanced LE command.
        /// </summary>
        private const int FirstProdTestPhyType = 6;

		/// <summary>
		/// The upper limit on PACKET_ERROR_RATE is read back at run time through QTMInfo.ParamUL
		/// and decides Pass or Fail for each logged power, so changing that attribute changes where
		/// the search stops.
		/// </summary>
		[QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DefaultValue = "No", Description = "Use stable modulation index", UnitOfMeasure = "", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
		[QTMParameter(ArgumentName = "DATA_RATE", DefaultValue = "LE_1M_PHY", Description = "PHY options", UnitOfMeasure = "", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
		[QTMParameter(ArgumentName = "RX_CHANNEL", DefaultValue = "0", Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SWITCHBOX_PATH", DefaultValue = "NONE", Description = "RF Switch Path Type", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_START", DefaultValue = "-70", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DefaultValue = "-70", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMTest(Description = @"TP/RCV-LE/CA/BV-01-C [Receiver sensitivity at 1 Ms/s]
TP/RCV-LE/CA/BV-07-C [PER Report Integrity at 1 Ms/s]
TP/RCV-LE/CA/BV-08-C [Receiver sensitivity at 2 Ms/s]
TP/RCV-LE/CA/BV-13-C [PER Report Integrity at 2 Ms/s]
TP/RCV-LE/CA/BV-14-C [Receiver sensitivity at 1 Ms/s, Stable Modulation Index]
TP/RCV-LE/CA/BV-19-C [PER Report Integrity at 1 Ms/s, Stable Modulation Index]
TP/RCV-LE/CA/BV-20-C [Receiver sensitivity at 2 Ms/s, Stable Modulation Index]
TP/RCV-LE/CA/BV-25-C [PER Report Integrity at 2 Ms/s, Stable Modulation Index]
TP/RCV-LE/CA/BV-26-C [Receiver sensitivity, LE Coded (S=2)]
TP/RCV-LE/CA/BV-27-C [Receiver sensitivity, LE Coded (S=8)]
TP/RCV-LE/CA/BV-30-C [PER Report Integrity, LE Coded (S=2)]
TP/RCV-LE/CA/BV-31-C [PER Report Integrity, LE Coded (S=8)]
TP/RCV-LE/CA/BV-32-C [Receiver sensitivity, LE Coded (S=2), Stable Modulation Index]
TP/RCV-LE/CA/BV-33-C [Receiver sensitivity, LE Coded (S=8), Stable Modulation Index]
TP/RCV-LE/CA/BV-36-C [PER Report Integrity, LE Coded (S=2), Stable Modulation Index]
TP/RCV-LE/CA/BV-37-C [PER Report Integrity, LE Coded (S=8), Stable Modulation Index]")]
		[QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DefaultValue = "50", Description = "Minimum coarse number of packets required for test", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DefaultValue = "", Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0", IOType = ParameterIOType.Output)]
		[QTMParameter(ArgumentName = "RX_LEVEL", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", UpperLimit = "-70", LowerLimit = "-70", IOType = ParameterIOType.Output)]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", Description = "step size for PER fine search loop", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", Description = "step size for BER coarse search loop", UnitOfMeasure = "dB")]
		[QTMParameter(ArgumentName = "PACKET_INTEGRITY", DefaultValue = "False", Description = "LE packet integrity is on or off,not valid if using waveforms", IOType = ParameterIOType.Input, DisplayHint = TrueFalseDropDownHint)]
		[QTMParameter(ArgumentName = "DIRTY_TX", DefaultValue = "No", Description = "Dirty mode,not valid if using waveforms", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
		[QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DefaultValue = "37", Description = "LE Payload length extension", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", Description = "error message from test", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DefaultValue = "2000", Description = "Minimum fine number of packets required for test", IOType = ParameterIOType.Input)]
		public bool Measure_LE_RxSensitivity(
			int RX_CHANNEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
			double SEARCH_POWER_START, double SEARCH_POWER_STOP, ushort NUMBER_OF_PACKETS,
			ushort COARSE_NUM_PACKETS, out double PACKET_ERROR_RATE, out double RX_LEVEL,
			double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, bool PACKET_INTEGRITY,
			bool DIRTY_TX, LePhyTypeEnum DATA_RATE, bool USE_STABLE_MODULATION,
			out string errorMessage, int PACKET_PAYLOAD_LENGTH = 37)
		{
			errorMessage = "";
			string waveFilePath = "";
			RxTestType testType = RxTestType.Sensitivity;

			// phyType is a shared field read later by SetupRxSensitivityLE, so it must be set
			// before any RX command is sent; the finally block puts it back to LE_1M_PHY.
			phyType = DATA_RATE;
			// -999 marks outputs that were never measured, for example when an exception or an
			// unsupported search setup ends the method early.
			PACKET_ERROR_RATE = -999;
			RX_LEVEL = -999;
			ushort numOfReceivedPackets = 0;
			rxTestType = testType;
			bool isQTISCPIDirty = false;
			bool isQTISCPIPer = false;
			// Packet total that PER is computed against in the single-power branch; the integrity
			// and dirty blocks below rewrite it after they rescale the DUT packet count.
			ushort originalNumberOfPackets = NUMBER_OF_PACKETS;
			// In ALL AP, RF Channel = 2402+2*(index of channel) ==> TI equivalence
			RX_CHANNEL *= 2;

			// Each exit path, including returns and exceptions, runs the finally block, which
			// turns the generator off and resets the shared PHY state.
			try
			{
				SetRFSwitchPath(SWITCHBOX_PATH);
				// The calibration path name is kept only for a real switch path; with NONE,
				// GetPathLoss goes on using the previously stored name.
				if (SWITCHBOX_PATH.ToString() != "NONE")
				{
					BTStationCalPathName = SWITCHBOX_PATH.ToString();
				}

				if (BTTestBox_LE != null)
				{
					// The tester PHY option is taken from the DUT PHY enum by a numeric cast, so
					// the two enums must share values.
					BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
				}

				if (BTTestBox_LE != null)
				{
					//make sure the packet integrity is set
					if (DIRTY_TX)
					{
						// The tester reports through isQTISCPIDirty whether dirty mode is actually
						// active, and it is this flag, not DIRTY_TX, that drives the packet
						// scaling below.
						BTTestBox_LE.SetLEDirtyOrClean(true, out isQTISCPIDirty);
					}
					else
					{
						BTTestBox_LE.SetLEDirtyOrClean(false, out isQTISCPIDirty);
					}
					if (PACKET_INTEGRITY)
					{
						BTTestBox_LE.SetPERIntegrity(true, out isQTISCPIPer);
					}
					else
					{
						BTTestBox_LE.SetPERIntegrity(false, out isQTISCPIPer);
					}
					BTTestBox_LE.SetLEStableModulation(USE_STABLE_MODULATION);
					BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
					// waveFilePath is always empty here.
					BTTestBox_LE.VSGLoadWaveform(waveFilePath);
				}
				// RF is switched off before any measurement so no packets reach the DUT until
				// SetupTesterForRxSensitivityLE enables the generator at the first power.
				BTTestBox_LE.VSGEnableRF(false, 1);

				QTALogMgr.Log(" ");
				QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));
				QTALogMgr.Log(string.Format("{0}\t{1}\t\t{2}\t{3}", "Power", "PER%", "Bad/Total", "Result"));
				QTALogMgr.Log(string.Format("{0}\t{1}\t\t{2}\t{3}", "---------", "------", "--------------", "---------"));


				//PER integrity Determine number of packets
				if (isQTISCPIPer)
				{
					// In integrity mode the DUT count is halved and the PER total is restored to
					// twice that. Example: 2000 becomes 1000 and the total is 2000; an odd 2001
					// becomes 1000 and a total of 2000.
					NUMBER_OF_PACKETS = (ushort)(NUMBER_OF_PACKETS / 2);
					COARSE_NUM_PACKETS = (ushort)(COARSE_NUM_PACKETS / 2);
					originalNumberOfPackets = (ushort)(NUMBER_OF_PACKETS * 2);
				}

				modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

				//Dirty Tx mode (20 packets)
				if (isQTISCPIDirty)
				{
					// Counts are clamped up to 20 first because the division by 20 below would
					// otherwise give zero packets.
					if (COARSE_NUM_PACKETS < 20)
					{
						QTALogMgr.Log(string.Format("Minimum Coarse Number of packets must be 20"));
						COARSE_NUM_PACKETS = 20;
					}
					if (NUMBER_OF_PACKETS < 20)
					{
						QTALogMgr.Log(string.Format("Minimum Fine Number of packets must be 20"));
						NUMBER_OF_PACKETS = 20;
					}

					// In dirty mode the DUT count becomes a number of 20-packet bursts. Example:
					// 2000 becomes 100 with a total of 2000, and 45 becomes 2 with a total of 40.
					// If integrity mode is also active, this runs on the already halved values.
					NUMBER_OF_PACKETS = (ushort)(NUMBER_OF_PACKETS / 20);
					COARSE_NUM_PACKETS = (ushort)(COARSE_NUM_PACKETS / 20);
					originalNumberOfPackets = (ushort)(NUMBER_OF_PACKETS * 20);
				}

				// Only a JTAG DUT is told the packet count and payload length directly; other DUT
				// interfaces get neither call.
				if (dutInterface is BTDUT_JTAG)
				{
					((BTDUT_JTAG)dutInterface).SetNumPackets(NUMBER_OF_PACKETS);
					((BTDUT_JTAG)dutInterface).SetPayloadLength(PACKET_PAYLOAD_LENGTH);
				}
				//Clear the receive packet count.
				dutInterface.BT_LE_Test_End(out numOfReceivedPackets);

				//Single Sensitivity when start and stop power are the same
				if (SEARCH_POWER_START == SEARCH_POWER_STOP)
				{
					SetupRxSensitivityLE(RX_CHANNEL);
					SetupTesterForRxSensitivityLE((int)RX_CHANNEL, SEARCH_POWER_START, NUMBER_OF_PACKETS);
					GetPER(originalNumberOfPackets, ref PACKET_ERROR_RATE, ref numOfReceivedPackets);

					//log per just for the one power
					double passFailCutOff = QTMInfo.ParamUL("PACKET_ERROR_RATE");

					// PER exactly equal to the upper limit counts as Pass.
					string isPassingString = PACKET_ERROR_RATE > passFailCutOff ? "Fail" : "Pass";
					QTALogMgr.Log($"{SEARCH_POWER_START:0.00}\t{PACKET_ERROR_RATE:0.0000}\t\t{originalNumberOfPackets - numOfReceivedPackets:0}/{originalNumberOfPackets:0}\t\t" + isPassingString);

					RX_LEVEL = SEARCH_POWER_START;
					return true;
				}

				//loop until found
				if (testType == RxTestType.Sensitivity)
				{
					// A sign of 1 makes PER_loop step to lower power after a pass and to higher
					// power after a fail; testType is fixed to Sensitivity above, so this branch
					// is the one taken.
					globalBERLoopSign = 1;
					if (SEARCH_POWER_START < SEARCH_POWER_STOP)
					{
						throw new Exception("For sensitivity test, start power needs to be bigger than stop power.");
					}
				}
				else if (testType == RxTestType.MaxInput)
				{
					globalBERLoopSign = -1;
					if (SEARCH_POWER_START > SEARCH_POWER_STOP)
					{
						throw new Exception("For max input test, start power needs to be smaller than stop power.");
					}
				}
				else
				{
					throw new Exception("The receiver test type is not supported.");
				}

				//skip the search if we are just measuring at one resolution
				if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
				{
					// When both resolutions are equal, the single PER_loop call uses the fine
					// packet count, and the fine pass below is skipped.
					COARSE_NUM_PACKETS = NUMBER_OF_PACKETS; //remove the coarse limit
				}

				// The coarse pass covers the whole range with the coarse packet count and step
				// size.
				PER_SearchResults loopResults = PER_loop(isQTISCPIDirty, isQTISCPIPer, testType, SEARCH_POWER_START, SEARCH_POWER_STOP,
					COARSE_NUM_PACKETS, RX_CHANNEL, POWER_RESOLUTION_COARSE);

				//only do the second part if we are using course search and we found a power.
				if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && loopResults.pass)
				{
					// The fine pass starts at the lowest coarse passing power, not at
					// SEARCH_POWER_START, and uses the full packet count with the finer step.
					// Example: coarse steps of 2 dB ending with -72 passing and -74 failing give a
					// fine search that starts at -72 in 0.5 dB steps.
					loopResults = PER_loop(isQTISCPIDirty, isQTISCPIPer, testType, loopResults.goodPower, SEARCH_POWER_STOP,
						NUMBER_OF_PACKETS, RX_CHANNEL, POWER_RESOLUTION);
				}

				if (loopResults.pass)
				{
					PACKET_ERROR_RATE = loopResults.measuredPER;
					RX_LEVEL = loopResults.goodPower;
					return true;
				}
				// The early-exit flag is cleared here so the next call does not see it.
				if (berLoopEarlyExit)
				{
					PACKET_ERROR_RATE = loopResults.measuredPER;
					RX_LEVEL = loopResults.goodPower;
					berLoopEarlyExit = false;
					return false;
				}

				return false;
			}
			catch (Exception e)
			{
				// Failures from configuration, the search-direction checks or the user abort in
				// PER_loop all end up here and return false with the message.
				SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxSensitivity()");
				return false;
			}
			finally
			{
				try
				{
					string vsgErrorMessage = "";
					// Zero frames is passed while turning the generator off.
					TesterLEVsgEnable(out vsgErrorMessage, false, 0);
					// Reset the PHY type and modulation index to their defaults.
                    phyType = LePhyTypeEnum.LE_1M_PHY;
					modulationIndexForRxTests = 0;
					// The VSG message is appended to any error already set by the catch above; if
					// turning off throws, the catch below replaces errorMessage instead.
					errorMessage += vsgErrorMessage;
				}
				catch (Exception e)
				{
					SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxSensitivity() in finally");
				}
			}
		}

		/// <summary>
		/// Wraps VSGEnableRF so a tester failure becomes a false return and an error message
		/// instead of an exception.
		/// </summary>
		private bool TesterLEVsgEnable(out string errorMessage, bool enable, int numberOfFramesZeroForContinuous)
		{
			errorMessage = "";

			try
			{
				BTTestBox_LE.VSGEnableRF(enable, numberOfFramesZeroForContinuous);
				return true;
			}
			catch (Exception e)
			{
				SetAndPrintExceptionError(out errorMessage, e, "TesterLEVsgEnable()");
				return false;
			}
		}

        /// <summary>
        /// Loops through sensitivity or max input search params until PER is reached, then fine tunes the search. Checks for early exits
        /// </summary>
        /// <param name="startPower"></param>
        /// <param name="stopPower"></param>
        /// <param name="numofPackets"></param>
        /// <param name="channel"></param>
        /// <param name="stepSize"></param>
        /// <returns></returns>
		private PER_SearchResults PER_loop(bool isQTISCPIDirty, bool isQTISCPIPER,
			RxTestType rxTestType, double startPower, double stopPower, ushort numofPackets, int channel, double stepSize)
		{
            ushort expectedNumofPackets = numofPackets;
            PER_SearchResults result = new PER_SearchResults();
            result.pass = false;
			double per = -999;
			berLoopEarlyExit = false;

			// This starting value is always overwritten, because the two valid branches assign
			// their own limit and any other type throws.
			double limitPower = startPower + deltaFromMaxStartPowerForLESensitivitySearch;
			if (rxTestType == RxTestType.Sensitivity)
			{
				// The limit is the furthest power the loop may climb to while every level fails,
				// measured from startPower by the delta field.
				limitPower = startPower + deltaFromMaxStartPowerForSensitivitySearch;
			}
			else if (rxTestType == RxTestType.MaxInput)
			{
				limitPower = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
			}
			else
			{
				throw new BTException($"Invalid test type: {rxTestType}");
			}

			//set PER tests
			if (dutInterface is BTDUT_JTAG)
			{
				((BTDUT_JTAG)dutInterface).SetNumPackets(numofPackets);
			}

			bool lowPowerFail = false;
			bool highPowerFail = false;
			double lastPower = startPower;
			double loopSign = globalBERLoopSign;
			ushort numOfReceivedPackets = 0;

			double passFailCutoff = QTMInfo.ParamUL("PACKET_ERROR_RATE");

			// Each pass re-arms the DUT receiver, sends the packets at lastPower, then reads the
			// count; the DUT must be listening before the generator sends.
			while (true)
			{
				if (QTMInfo.CheckForAnyStopAbortMsg) throw new BTException("User aborted the test");

				SendLE_RxCommand(channel);
				SetupTesterForRxSensitivityLE(channel, lastPower, numofPackets);
				//Determine Packet Count
				if (isQTISCPIDirty)
				{
                    // The DUT is loaded with the burst count, but the PER is computed against the
                    // packets actually sent. Only one multiplier applies, and dirty mode takes
                    // precedence when both are on.
                    expectedNumofPackets = (ushort)(numofPackets * 20);
                }
				else if (isQTISCPIPER)
				{
					// Only one multiplier applies: dirty mode takes precedence over integrity when
					// both are on.
					expectedNumofPackets = (ushort)(numofPackets * 2);
				}
				GetPER(expectedNumofPackets, ref per, ref numOfReceivedPackets);

				string isPassingString = per > passFailCutoff ? "Fail" : "Pass";
				string line = string.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t", lastPower, per, (expectedNumofPackets - numOfReceivedPackets), expectedNumofPackets) + isPassingString;
				QTALogMgr.Log(line);

				if (isPassingString == "Pass")
				{
					// Pass and fail trace, start -70 dBm, step 2: -70 passes, -72 passes, -74
					// fails, so both flags are set and the loop ends with goodPower -72 and
					// failedPower -74. If -70 had failed first, the power would rise to -68, and a
					// pass there would end the loop with goodPower -68.
					lowPowerFail = true;
					result.goodPower = lastPower;
					result.measuredPER = per;
					result.pass = true;

					// Once a failing power is known, a pass does not move the power again; the
					// break below ends the loop instead.
					if (!highPowerFail)
						lastPower -= loopSign * stepSize;

				}
				else
				{
					highPowerFail = true;
					result.failedPER = per;
					result.failedPower = lastPower;

					if (!lowPowerFail)
					{
						lastPower += loopSign * stepSize;
					}
				}

				//exit once both a passing and a failing power were found
				if (highPowerFail && lowPowerFail) break;

				//check for stuck power conditions
				if (rxTestType == RxTestType.Sensitivity)
				{
					// Example: start -70, stop -75, step 2. Passes at -70, -72 and -74 move the
					// power to -76, which is below the stop, so the loop returns the -74 result
					// with a true final flag.
					if (lastPower < stopPower)
					{
						berLoopEarlyExit = true;
						QTALogMgr.Error($"Hit the stop Power with no PER test failures. Stop limit: {stopPower:0.00}");
						return new PER_SearchResults(result.goodPower, result.failedPower, result.measuredPER, result.failedPER, true);
					}

					// Reached only while every power fails and the power keeps rising; the result
					// carries a false final flag, and failedPower holds the last power tried.
					if (lastPower > limitPower)
					{
						berLoopEarlyExit = true;
						QTALogMgr.Error($"Hit the {"upper"} Power limit with no PER test passes. {"Upper"} limit: {limitPower:0.00}");
						//early exit and unstuck the loop
						return new PER_SearchResults(result.goodPower, result.failedPower, result.measuredPER, result.failedPER, false);
					}
				}

				if (rxTestType == RxTestType.MaxInput)
				{
					if (lastPower > stopPower)
					{
						berLoopEarlyExit = true;
						QTALogMgr.Error($"Hit the stop Power with no PER test failures. Stop limit: {stopPower:0.00}");
						return new PER_SearchResults(result.goodPower, result.failedPower, result.measuredPER, result.failedPER, true);
					}

					if (lastPower < limitPower)
					{
						berLoopEarlyExit = true;
						QTALogMgr.Error($"Hit the {"upper"} Power limit with no PER test passes. {"Upper"} limit: {limitPower:0.00}");
						//early exit and unstuck the loop
						return new PER_SearchResults(result.goodPower, result.failedPower, result.measuredPER, result.failedPER, false);
					}
				}

			}

			// Reached only through the break, when result holds the last passing power and its
			// PER.
			return result;
		}

		/// <summary>
		/// Ends the DUT test to read the received count, so each call also clears that count for
		/// the next measurement.
		/// </summary>
		private void GetPER(int NumberOfPackets, ref double PER, ref ushort NumOfReceivedPackets)
		{

			NumOfReceivedPackets = GetRxNumOfPackets();
			// 999 marks no packets received; it is above any PER limit and so logs as Fail.
			PER = 999;
			if (NumOfReceivedPackets > 0)
			{
				// Example: 2000 packets expected and 1400 received give 600/2000, which is 30
				// percent.
				PER = (double)(NumberOfPackets - NumOfReceivedPackets) / NumberOfPackets;
				PER = PER * 100;
			}
		}

		private ushort GetRxNumOfPackets()
		{
			ushort numOfReceivedPackets = 0;
			dutInterface.BT_LE_Test_End(out numOfReceivedPackets);
			return numOfReceivedPackets;
		}

		/// <summary>
		/// setup the Bluetooth LE Rx for sensitivity tests
		/// </summary>
		/// <param name="rxChannel"></param>
		private void SetupRxSensitivityLE(int rxChannel)
		{

			// The 1M PHY uses the basic LE RX command, which takes no PHY or modulation index.
			if (phyType == LePhyTypeEnum.LE_1M_PHY)
			{
				dutInterface.BT_LE_RX_Command(rxChannel);
			}
			else if ((int)phyType >= FirstProdTestPhyType)
			{
				// Production-test PHYs get a PN9 payload and the shared modulation index.
				dutInterface.BT_QHS_PROD_TEST_RX_Command(rxChannel, phyType, modulationIndexForRxTests, BT_LE_TransmittPatternPayload.PN_9, 0, 0, 0);
			}
			else
			{
				dutInterface.BT_LE_ENHANCED_RX_Command(rxChannel, phyType, modulationIndexForRxTests);
			}
		}
		private void SetupTesterForRxSensitivityLE(int rxChannel, double powerdBm, ushort numOfPackets)
		{
			// rxChannel is already doubled, so the frequency is 2402 plus 2 MHz per LE channel
			// index; for example, index 39 gives 2402 + 78 = 2480 MHz. The requested power is
			// raised by the path loss of the stored calibration path so the level at the DUT
			// matches powerdBm.
			BTTestBox_LE.VSGSet(2402 + rxChannel, powerdBm+GetPathLoss(BTStationCalPathName, rxChannel));
			// The generator sends exactly numOfPackets frames, the same count the DUT was told to
			// expect.
			BTTestBox_LE.VSGEnableRF(true, numOfPackets);
            BTTestBox_LE.VSGSentDone();
		}

	}
}
